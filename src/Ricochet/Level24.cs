/*
 * Sets up the teleport level: four targets, six unrotated obstacles in two columns at x 400 and
 * 800, six planks, two teleports and a message of four strings. Targets and obstacles are written
 * in screen coordinates and converted to simulation units by SetUpListForScreen inside their
 * getters. Teleport positions go to Teleport in screen coordinates. Custom objects and moving
 * obstacles stay empty. The fields are separate from the base class's private fields of the same
 * names, so only these overrides read them.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    class Level24 : Level
    {
        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();
        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<float> CustomObjectRotations = new List<float>();
        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();
        private List<Teleport> Teleports = new List<Teleport>();

        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1100, 600));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(100, 50));
        private int PlankAmount = 6;

        

        /// <summary>
        /// Four targets; after the conversion at the end the list holds simulation units, the same
        /// units as the start and end points.
        /// </summary>
        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(100, 350));
            TargetPostions.Add(new Vector2(600, 400));
            TargetPostions.Add(new Vector2(1150, 250));
            TargetPostions.Add(new Vector2(1100, 450));
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        /// <summary>
        /// Three rows, at y 150, 400 and 650, in each column, giving six entries to match the six
        /// rotations below.
        /// </summary>
        private void CreateObsticalList()
        {
            ObsticalPostions.Add(new Vector2(400, 150));
            ObsticalPostions.Add(new Vector2(400, 400));
            ObsticalPostions.Add(new Vector2(400, 650));
            ObsticalPostions.Add(new Vector2(800, 150));
            ObsticalPostions.Add(new Vector2(800, 400));
            ObsticalPostions.Add(new Vector2(800, 650));
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        /// <summary>
        /// One zero per obstacle position, so after one call each, both lists have six entries.
        /// </summary>
        private void CreateObsticalRotationList()
        {
            ObsticalRotations.Add(0.0f);
            ObsticalRotations.Add(0.0f);
            ObsticalRotations.Add(0.0f);
            ObsticalRotations.Add(0.0f);
            ObsticalRotations.Add(0.0f);
            ObsticalRotations.Add(0.0f);
        }

        public override List<float> GetDefaultObsticalRotations()
        {
            CreateObsticalRotationList();
            return ObsticalRotations;
        }

        public override List<Vector2> GetTargetPostions()
        {
            CreateTargetList();
            return TargetPostions;
        }

        public override List<Vector2> GetDefaultObsticalPostions()
        {
            CreateObsticalList();
            return ObsticalPostions;
        }

        public override int GetPlankAmount()
        {
            return PlankAmount;
        }

        public override Vector2 GetBallStartPostion()
        {
            return BallStartPostion;
        }

        public override Vector2 GetEndPostion()
        {
            return EndPostion;
        }


        public override List<Vector2> GetCustomObjectPositions()
        {
            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            return CustomObjectTextureNames;
        }

        public override List<float> GetCustomObjectRotations()
        {
            return CustomObjectRotations;
        }

        public override List<MovingObsticle> GetMovingObsticles()
        {
            return MovingObsticles;
        }

        /// <summary>
        /// Each call appends both teleports again, so only a single call yields exactly two
        /// entries.
        /// </summary>
        public override List<Teleport> GetTeleports()
        {
            Teleports.Add(new Teleport(new Vector2(200, 500), new Vector2(600, 100)));
            Teleports.Add(new Teleport(new Vector2(600, 600), new Vector2(1000, 300)));
            return Teleports;
        }

        /// <summary>
        /// Builds a new message on every call instead of returning the base instance, and passes
        /// false where the base class passes true.
        /// </summary>
        public override LevelMessage GetLevelMessages()
        {
            List<string> TheText = new List<string>();
            TheText.Add("Welcome to the land of teleports!");
            TheText.Add("Green blocks represent the entrance to a teleport.\nYou can only enter a teleport through these blocks");
            TheText.Add("Red blocks represent the exit to a teleport");
            TheText.Add("The balls direction and velocity\nwill be unchanged by the teleport");
            
            return new LevelMessage(TheText, false);
        }
    }
}
