/*
 * Describes level 19: three targets, four planks, two custom objects, no fixed or moving
 * obstacles, and a fixed launch direction. Each override hands one piece of the layout to the
 * Level base type. Target and obstacle lists are passed through SetUpListForScreen. The custom
 * object positions, texture names and rotations are appended inside their getters, two entries
 * each in matching order.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.Factories;

namespace Ricochet
{
    class Level19:Level
    {
                List<Vector2> TargetPostions = new List<Vector2>();
        List<Vector2> ObsticalPostions = new List<Vector2>();
        List<float> ObsticalRotations = new List<float>();
        List<Vector2> CustomObjectPositions = new List<Vector2>();
        List<String> CustomObjectTextureNames = new List<String>();
        List<float> CustomObjectRotations = new List<float>();
        List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();

        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1100, 650));

        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(200, 500));

        /// <summary>
        /// Four planks are available in this level.
        /// </summary>
        private int PlankAmount = 4;

        private void CreateTargetList()
        {
            // The three target points are replaced by the list SetUpListForScreen returns.
            TargetPostions.Add(new Vector2(150, 600));
            TargetPostions.Add(new Vector2(600, 350));
            TargetPostions.Add(new Vector2(300, 100));
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        /// <summary>
        /// Left empty, so GetDefaultObsticalRotations returns an empty list to match the empty
        /// obstacle position list.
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

        /// <summary>
        /// Entry i here goes with entry i of the texture name and rotation lists; each call appends
        /// two more points to the shared list.
        /// </summary>
        public override List<Vector2> GetCustomObjectPositions()
        {
            CustomObjectPositions.Add(new Vector2(400,200));
            CustomObjectPositions.Add(new Vector2(700, 450));
            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            // Both custom objects use the same content asset.
            CustomObjectTextureNames.Add("CustomObjects/Wave");
            CustomObjectTextureNames.Add("CustomObjects/Wave");
            return CustomObjectTextureNames;
        }

        public override List<float> GetCustomObjectRotations()
        {
            // Both custom objects keep a rotation of zero.
            CustomObjectRotations.Add(0.0f);
            CustomObjectRotations.Add(0.0f);
            return CustomObjectRotations;
        }

        /// <summary>
        /// No moving obstacles are added, so this returns an empty list.
        /// </summary>
        public override List<MovingObsticle> GetMovingObsticles()
        {
            return MovingObsticles;
        }

        /// <summary>
        /// Overrides the launch direction with a fixed value for this level.
        /// </summary>
        public override float GetLaunchDirection()
        {
            return 0.75f;
        }
    }
}
