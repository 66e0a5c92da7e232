/*
 * Supplies a level with three targets, two unrotated obstacles, two planks and empty custom object
 * lists, and also overrides the launch direction. Its tutorial messages cover changing the launch
 * direction with the triggers and the launch velocity with the bumpers. Targets and obstacles are
 * appended when their getters run and passed through SetUpListForScreen, rotations are appended as
 * they are, and ball start and end points are converted to simulation units when the object is
 * created.
 */
using System;
using Microsoft.Xna.Framework;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Collision.Shapes;
using System.Collections.Generic;

namespace Ricochet
{
    class Level3 : Level
    {
        List<Vector2> TargetPostions = new List<Vector2>();
        List<Vector2> ObsticalPostions = new List<Vector2>();
        List<float> ObsticalRotations = new List<float>();
        List<Vector2> CustomObjectPositions = new List<Vector2>();
        List<string> CustomObjectTextureNames = new List<string>();
        Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1100, 550));
        /// <summary>
        /// Start and end share y 550 in display coordinates before conversion.
        /// </summary>
        Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(200, 550));
        int PlankAmount = 2;

        void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(300, 350));
            TargetPostions.Add(new Vector2(600, 200));
            TargetPostions.Add(new Vector2(950, 400));

            // The field is replaced by the list SetUpListForScreen returns.
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        void CreateObsticalList()
        {
            ObsticalPostions.Add(new Vector2(600, 650));
            ObsticalPostions.Add(new Vector2(600, 400));

            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        void CreateObsticalRotationList()
        {
            // Multiplying degrees by 3.1415 / 180 converts them to radians with π rounded; 90
            // degrees would give 1.57075.
            ObsticalRotations.Add(0f / 180f * 3.1415f);
            ObsticalRotations.Add(0f / 180f * 3.1415f);
        }

        /// <summary>
        /// Each call appends two more rotations, so repeated calls grow the list.
        /// </summary>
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

        /// <summary>
        /// 1.568 radians is about 89.8 degrees (1.568 × 57.29578), just short of a quarter turn;
        /// Level50 returns the negative of this value.
        /// </summary>
        public override float GetLaunchDirection()
        {
            return 1.568f;
        }

        /// <summary>
        /// A new list is built on every call.
        /// </summary>
        public override LevelMessage GetLevelMessages()
        {
            List<String> messages = new List<String>();
            messages.Add("Its not just planks that can effect the\ndirection of the ball");
            messages.Add("The ball's launch direction and\npower can also be changed");
            messages.Add("To change the direction the ball is launched\nuse the LEFT and RIGHT Triggers");
            messages.Add("To change the launch velocity of the\nball use LB and RB");
            return new LevelMessage(messages, false);
        }
    }
}
