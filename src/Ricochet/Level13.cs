/*
 * Defines a level with three targets, no fixed obstacles or custom objects, and four rotating
 * crosses that slide along the edges of the area between x 340 and 940 and y 10 and 710. Its
 * private fields are separate from the base class's fields of the same names, so only these
 * overrides read them. The target and obstacle lists are built inside their getters. Each getter
 * adds raw screen points and then replaces the list with the simulation-unit copy from
 * SetUpListForScreen.
 */
using System.Collections.Generic;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Common;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.Controllers;

namespace Ricochet
{
    class Level13 : Level
    {
        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();
        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<float> CustomObjectRotations = new List<float>();
        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();


        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(640, 365));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(100, 100));
        private int PlankAmount = 4;

        

        /// <summary>
        /// Each call adds the three screen points to whatever list the previous call left and then
        /// converts the whole list, so a single call yields exactly three targets in simulation
        /// units.
        /// </summary>
        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(150, 300));
            TargetPostions.Add(new Vector2(600, 250));
            TargetPostions.Add(new Vector2(1150, 550));
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {
            // Nothing is added here, so this converts an empty list and the level has no fixed
            // obstacles.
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
            // Adds one zero rotation per call, although no custom object positions are set in this
            // level.
            CustomObjectRotations.Add(0.0f);
            return CustomObjectRotations;
        }

        public override List<MovingObsticle> GetMovingObsticles()
        {
            // These positions are screen coordinates, passed unchanged to MovingObsticle. Start
            // minus end is (-600, 0), which is labelled Negative and makes the body step toward
            // larger x. Each cross heads from its start toward its end first: the bottom one moves
            // right, the right one up, the top one left and the left one down, so all four
            // circulate the same way around the border. Every call appends four more crosses.
            MovingObsticles.Add(new MovingObsticle(new Vector2(340, 710), new Vector2(940, 710), 0.05f, "CustomObjects/Cross", -0.02f, true, ObstacleType.Normal));
            MovingObsticles.Add(new MovingObsticle(new Vector2(940, 10), new Vector2(340, 10), 0.05f, "CustomObjects/Cross", -0.02f, true, ObstacleType.Normal));
            MovingObsticles.Add(new MovingObsticle(new Vector2(340, 60), new Vector2(340, 660), 0.05f, "CustomObjects/Cross", -0.02f, true, ObstacleType.Normal));
            MovingObsticles.Add(new MovingObsticle(new Vector2(940, 660), new Vector2(940, 60), 0.05f, "CustomObjects/Cross", -0.02f, true, ObstacleType.Normal));
            return MovingObsticles;
        }

    }
}
