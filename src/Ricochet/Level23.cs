/*
 * Describes a level with four targets in a row, three Wave custom objects and six planks. It adds
 * no fixed obstacles, no moving obstacles and no teleports. Getters fill their lists on call, and
 * target and obstacle positions go through the inherited SetUpListForScreen. The start and end
 * points are converted from pixels to simulation units when the instance is created.
 */
using System.Collections.Generic;
using FarseerPhysics.Common;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    class Level23 : Level
    {
        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();
        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<float> CustomObjectRotations = new List<float>();
        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();
        /// <summary>
        /// Nothing ever adds to Teleports, so GetTeleports returns an empty list.
        /// </summary>
        private List<Teleport> Teleports = new List<Teleport>();

        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1100,600));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(100,50));
        private int PlankAmount = 6;

        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(100,350));
            TargetPostions.Add(new Vector2(500,350));
            TargetPostions.Add(new Vector2(800,350));
            // The four targets sit at y 350, at x 100, 500, 800 and 1100.
            TargetPostions.Add(new Vector2(1100,350));

            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {


            // Nothing is added before this call, so SetUpListForScreen receives an empty list and
            // the level has no fixed obstacles.
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        /// <summary>
        /// This is left empty to match the empty obstacle position list.
        /// </summary>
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
            // Each Wave lies between two neighbouring targets and 50 pixels below their row: 350
            // between 100 and 500, 650 between 500 and 800, and 950 between 800 and 1100.
            CustomObjectPositions.Add(new Vector2(650, 400));
            CustomObjectPositions.Add(new Vector2(350, 400));
            CustomObjectPositions.Add(new Vector2(950, 400));
            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            // The three identical names line up by order with the three positions and the three
            // rotations.
            CustomObjectTextureNames.Add("CustomObjects/Wave");
            CustomObjectTextureNames.Add("CustomObjects/Wave");
            CustomObjectTextureNames.Add("CustomObjects/Wave");
            return CustomObjectTextureNames;
        }

        public override List<float> GetCustomObjectRotations()
        {
            // 1.566 is just under π/2, and all three waves get the same rotation, one entry for
            // each position.
            CustomObjectRotations.Add(1.566f);
            CustomObjectRotations.Add(1.566f);
            CustomObjectRotations.Add(1.566f);
            return CustomObjectRotations;
        }

        public override List<MovingObsticle> GetMovingObsticles()
        {
            // No moving obstacles are added, so this returns the empty field list.
            return MovingObsticles;
        }

        public override List<Teleport> GetTeleports()
        {
            return Teleports;
        }
    }
}
