/*
 * Provides a level with four targets, two fixed obstacles, two L-shaped custom pieces and two
 * teleports, with six planks and no moving platforms. Targets and obstacles go through
 * SetUpListForScreen inside the Create methods their getters call. Start and end points are
 * converted with ConvertUnits.ToSimUnits when the instance is built, and teleports keep their
 * pixel values. Each list getter appends to its field and returns it.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    class Level25 : Level
    {
        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(100, 350));
            TargetPostions.Add(new Vector2(600, 650));
            TargetPostions.Add(new Vector2(1150, 250));
            TargetPostions.Add(new Vector2(475, 100));

            // Four targets here, where most levels have three.
            TargetPostions = SetUpListForScreen(TargetPostions);
        }
        /// <summary>
        /// Both obstacles share x=900 and sit 260 apart vertically (560 and 300).
        /// CreateObsticalRotationList adds a 0 for each, so both lists hold two entries.
        /// </summary>
        private void CreateObsticalList()
        {
            ObsticalPostions.Add(new Vector2(900, 560));
            ObsticalPostions.Add(new Vector2(900, 300));
            

            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        private void CreateObsticalRotationList()
        {
            ObsticalRotations.Add(0);
            ObsticalRotations.Add(0);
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
            CustomObjectPositions.Add(new Vector2(300, 150));
            CustomObjectPositions.Add(new Vector2(630, 150));

            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("CustomObjects/LSection");
            CustomObjectTextureNames.Add("CustomObjects/LSection");

            return CustomObjectTextureNames;
        }

        public override List<float> GetCustomObjectRotations()
        {
            // By order, the first LSection at (300, 150) is turned about a quarter turn, and the
            // second at (630, 150) is left at 0.
            CustomObjectRotations.Add(1.566f);
            CustomObjectRotations.Add(0f);

            return CustomObjectRotations;
        }

        /// <summary>
        /// There are no moving platforms, so the empty field is returned untouched and repeated
        /// calls stay empty.
        /// </summary>
        public override List<MovingObsticle> GetMovingObsticles()
        {
            return MovingObsticles;
        }

        /// <summary>
        /// Each call adds two teleports built from two points apiece, so a second call on the same
        /// instance returns four.
        /// </summary>
        public override List<Teleport> GetTeleports()
        {
            Teleports.Add(new Teleport(new Vector2(300, 600), new Vector2(350, 100)));
            Teleports.Add(new Teleport(new Vector2(580, 100), new Vector2(1100, 450)));

            return Teleports;
        }

        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();
        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<float> CustomObjectRotations = new List<float>();
        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();
        private List<Teleport> Teleports = new List<Teleport>();
        /// <summary>
        /// These pixel values are converted once when the instance is constructed.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(600, 400));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(100, 50));
        private int PlankAmount = 6;

    }
}
