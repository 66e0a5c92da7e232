/*
 * Supplies the layout for level 5: three targets, three unrotated obstacles, no custom objects,
 * five planks and a single hint message. Target and obstacle positions pass through
 * SetUpListForScreen before being returned, while ball start and end are held in simulation units.
 * The target, obstacle and rotation getters append on every call, so a repeat call on the same
 * instance returns the entries twice.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    class Level5 : Level
    {
        List<Vector2> TargetPostions = new List<Vector2>();
        List<Vector2> ObsticalPostions = new List<Vector2>();
        List<float> ObsticalRotations = new List<float>();
        List<Vector2> CustomObjectPositions = new List<Vector2>();
        List<string> CustomObjectTextureNames = new List<string>();

        /// <summary>
        /// Converted to simulation units when the level object is created; the getter returns it
        /// unchanged.
        /// </summary>
        Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(850, 650));
        Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(600, 50));
        int PlankAmount = 5;

        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(100, 100));
            TargetPostions.Add(new Vector2(650, 500));
            TargetPostions.Add(new Vector2(1100, 300));
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {
            // Two obstacles share y=175 at x=300 and x=800, and one sits low at (200,600).
            ObsticalPostions.Add(new Vector2(300, 175));
            ObsticalPostions.Add(new Vector2(800, 175));
            ObsticalPostions.Add(new Vector2(200, 600));

            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        private void CreateObsticalRotationList()
        {
            // One rotation per obstacle added in CreateObsticalList, in the same order.
            ObsticalRotations.Add(0f);
            ObsticalRotations.Add(0f);
            ObsticalRotations.Add(0f);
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
            // Both custom-object lists stay empty, so this level places no custom objects.
            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            return CustomObjectTextureNames;
        }

        /// <summary>
        /// The message timer is off; the single message is shown as the level hint.
        /// </summary>
        public override LevelMessage GetLevelMessages()
        {
            List<string> messages = new List<string>();

            messages.Add("This level requires you to\nthink outside of the box...");

            return new LevelMessage(messages, false);
        }
    }
}
