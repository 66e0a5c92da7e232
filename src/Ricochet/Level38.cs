/*
 * Supplies the layout for a level whose moving obstacles are four wedges, along with one static
 * wedge and one teleport. Targets and obstacle positions are created and passed through
 * SetUpListForScreen when asked for. The other list getters add their entries directly to the
 * field lists. The obstacle lists stay empty. Every list getter that adds entries does so on each
 * call, so repeated calls duplicate its entries.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    class Level38 : Level
    {
        #region Members
        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();

        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<float> CustomObjectRotations = new List<float>();

        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();

        private List<Teleport> Teleports = new List<Teleport>();

        /// <summary>
        /// The start (100, 50) and end (1050, 600) are converted with ConvertUnits.ToSimUnits once,
        /// at construction.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1050, 600));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(100, 50));

        private int PlankAmount = 5;
        #endregion
        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(325, 600));
            TargetPostions.Add(new Vector2(600, 300));
            TargetPostions.Add(new Vector2(1050, 450));

            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {
            

            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        private void CreateObsticalRotationList()
        {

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

        /// <summary>
        /// Position, texture and rotation each hold one entry at index 0, describing a single wedge
        /// at (150, 450) with rotation 3.132.
        /// </summary>
        public override List<Vector2> GetCustomObjectPositions()
        {
            CustomObjectPositions.Add(new Vector2(150, 450));
            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("CustomObjects/Wedge");
            return CustomObjectTextureNames;
        }

        public override List<float> GetCustomObjectRotations()
        {
            CustomObjectRotations.Add(3.132f);
            return CustomObjectRotations;
        }

        /// <summary>
        /// The two "Wedge" entries have a second point 200 below the first (500→700, 800→625 from
        /// 425). The two "WedgeFlipped" entries have a second point 200 above the first (300→100,
        /// 225→25). All four use 0.04, 0 and false.
        /// </summary>
        public override List<MovingObsticle> GetMovingObsticles()
        {
            MovingObsticles.Add(new MovingObsticle(new Vector2(500,500), new Vector2(500,700), 0.04f, "CustomObjects/Wedge", 0f, false, ObstacleType.Normal));

            MovingObsticles.Add(new MovingObsticle(new Vector2(800, 425), new Vector2(800,625), 0.04f, "CustomObjects/Wedge", 0f, false, ObstacleType.Normal));
            MovingObsticles.Add(new MovingObsticle(new Vector2(800, 300), new Vector2(800, 100), 0.04f, "CustomObjects/WedgeFlipped", 0f, false, ObstacleType.Normal));
            MovingObsticles.Add(new MovingObsticle(new Vector2(500, 225), new Vector2(500, 25),  0.04f, "CustomObjects/WedgeFlipped", 0f, false, ObstacleType.Normal));



            return MovingObsticles;
        }

        public override List<Teleport> GetTeleports()
        {
            // Uses the two-point Teleport constructor, not the four-argument form that also takes
            // a speed.
            Teleports.Add(new Teleport(new Vector2(1100, 250), new Vector2(200, 625)));
            return Teleports;
        }
    }
}
