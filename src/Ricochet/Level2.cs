/*
 * Describes one fixed level: three targets, two obstacles at zero rotation, a ball start and end
 * point, three planks, no custom objects, and four tutorial messages about adding, cycling and
 * deleting planks. The target, obstacle and rotation getters fill their fields when called and
 * append on every call, so each returns the expected entries only on its first call for an
 * instance. Ball start and end points are converted from display coordinates to simulation units
 * when the object is created.
 */
using System;
using Microsoft.Xna.Framework;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Collision.Shapes;
using System.Collections.Generic;

namespace Ricochet
{
    class Level2 : Level
    {
        List<Vector2> TargetPostions = new List<Vector2>();
        List<Vector2> ObsticalPostions = new List<Vector2>();
        List<float> ObsticalRotations = new List<float>();
        List<Vector2> CustomObjectPositions = new List<Vector2>();
        List<string> CustomObjectTextureNames = new List<string>();
        Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(900, 150));
        Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(200, 50));
        int PlankAmount = 3;

        void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(200, 325));
            TargetPostions.Add(new Vector2(600, 550));
            TargetPostions.Add(new Vector2(900, 325));

            // The list returned by SetUpListForScreen replaces the field, so the getter hands out
            // that result rather than the raw points.
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        void CreateObsticalList()
        {
            ObsticalPostions.Add(new Vector2(600, 0));
            ObsticalPostions.Add(new Vector2(600, 300));

            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        void CreateObsticalRotationList()
        {
            // Dividing by 57.29578, the degrees in one radian, turns degrees into radians; 0
            // degrees stays 0, while 45 would give about 0.785.
            ObsticalRotations.Add(0f / 57.29578f);
            ObsticalRotations.Add(0f / 57.29578f);
        }

        /// <summary>
        /// Adds two rotations on each call, one for each of the two obstacle positions.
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

        /// <summary>
        /// Both custom object lists stay empty for this level.
        /// </summary>
        public override List<Vector2> GetCustomObjectPositions()
        {
            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            return CustomObjectTextureNames;
        }

        /// <summary>
        /// Builds a new message list on every call, so unlike the layout getters it does not grow
        /// when called again.
        /// </summary>
        public override LevelMessage GetLevelMessages()
        {
            List<String> messages = new List<String>();
            messages.Add("Not all levels are as easy as the last one!\nMost levels have obstacles in them\nthat you will need to navigate.\nFor this you will need to use more than one plank");
            messages.Add("To add a new plank to the screen\npress UP on the Dpad");
            messages.Add("To cycle through the planks on screen\npress LEFT and RIGHT on the Dpad");
            messages.Add("To delete the selected plank\npress DOWN on the Dpad");
            return new LevelMessage(messages, false);
        }
    }
}
