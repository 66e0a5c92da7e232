/*
 * Supplies a level with three targets, three unrotated obstacles, four planks and no custom
 * objects. It overrides neither GetLaunchDirection nor GetLevelMessages, so both come from Level.
 * Target and obstacle getters append their points on each call and pass them through
 * SetUpListForScreen, and ball start and end points are converted to simulation units when the
 * object is created.
 */
using Microsoft.Xna.Framework;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Collision.Shapes;
using System.Collections.Generic;

namespace Ricochet
{
    class Level4 : Level
    {
        List<Vector2> TargetPostions = new List<Vector2>();
        List<Vector2> ObsticalPostions = new List<Vector2>();
        List<float> ObsticalRotations = new List<float>();
        List<Vector2> CustomObjectPositions = new List<Vector2>();
        List<string> CustomObjectTextureNames = new List<string>();
        Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1150, 650));
        Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(200, 50));
        /// <summary>
        /// Returned unchanged by GetPlankAmount.
        /// </summary>
        int PlankAmount = 4;

        void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(700, 525));
            TargetPostions.Add(new Vector2(200, 375));
            TargetPostions.Add(new Vector2(1100, 200));

            // The list SetUpListForScreen returns becomes the field.
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        void CreateObsticalList()
        {
            ObsticalPostions.Add(new Vector2(400, 175));
            ObsticalPostions.Add(new Vector2(900, 350));
            ObsticalPostions.Add(new Vector2(500, 700));

            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        void CreateObsticalRotationList()
        {
            // One zero rotation per obstacle position; 0 divided by 57.29578 (degrees per radian)
            // is 0 radians.
            ObsticalRotations.Add(0f / 57.29578f);
            ObsticalRotations.Add(0f / 57.29578f);
            ObsticalRotations.Add(0f / 57.29578f);
        }

        public override List<float> GetDefaultObsticalRotations()
        {
            CreateObsticalRotationList();
            return ObsticalRotations;
        }

        /// <summary>
        /// A second call would append three more targets to the same list.
        /// </summary>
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
    }
}
