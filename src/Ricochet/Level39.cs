/*
 * Sets up a level with two fixed obstacles, two moving square obstacles, three targets, five
 * planks and a launch direction override, and no custom objects or teleports. As in the other
 * levels, each list getter fills a field of this instance and returns it, appending again on every
 * call. The value 1.568 is used both as the rotation of each obstacle and as the launch direction
 * returned by GetLaunchDirection.
 */
#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Ricochet
{
    class Level39 : Level
    {
        private void CreateTargetList()
        {
            // Three targets. The list is replaced by the SetUpListForScreen result before
            // GetTargetPostions returns it.
            TargetPostions.Add(new Vector2(325, 600));
            TargetPostions.Add(new Vector2(600, 200));
            TargetPostions.Add(new Vector2(1050, 450));
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {
            // Two obstacles at the same height, y = 360. Their rotations are added in the same
            // order by CreateObsticalRotationList.
            ObsticalPostions.Add(new Vector2(100, 360));
            ObsticalPostions.Add(new Vector2(600, 360));
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        private void CreateObsticalRotationList()
        {
            // One rotation per obstacle, both 1.568, so the position and rotation lists have equal
            // length.
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
        }

        /// <summary>
        /// Calculates and returns the rotations of the all the obsticals in a list
        /// </summary>
        /// <returns>List of floats</returns>
        public override List<float> GetDefaultObsticalRotations()
        {
            CreateObsticalRotationList();
            return ObsticalRotations;
        }

        /// <summary>
        /// Get a list of the target postions for the ball
        /// </summary>
        /// <returns></returns>
        public override List<Vector2> GetTargetPostions()
        {
            CreateTargetList();
            return TargetPostions;
        }

        /// <summary>
        /// Get a list of the original obstical postions, final obstical is the one the user controls
        /// </summary>
        /// <returns></returns>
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
            // Nothing is added to any of the three custom object lists, so each of these getters
            // returns an empty list.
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
            // Both moving obstacles pass the same 0.04f, texture, 0.01f, true and
            // ObstacleType.Normal arguments and differ only in their two points. The first goes
            // from (350, 120) to (350, 600), and the second from (850, 625) to (850, 120), which
            // lists the low and high y values in the opposite order.
            MovingObsticles.Add(new MovingObsticle(new Vector2(350, 120), new Vector2(350, 600), 0.04f, "CustomObjects/Square", 0.01f, true, ObstacleType.Normal));
            MovingObsticles.Add(new MovingObsticle(new Vector2(850, 625), new Vector2(850, 120), 0.04f, "CustomObjects/Square", 0.01f, true, ObstacleType.Normal));
            

            return MovingObsticles;
        }

        public override List<Teleport> GetTeleports()
        {
            // No teleports are added, so the empty field list is returned.
            return Teleports;
        }

        public override float GetLaunchDirection()
        {
            // The same value as the obstacle rotations in CreateObsticalRotationList.
            return 1.568f;
        }

        #region Private  Members

        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();
        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<float> CustomObjectRotations = new List<float>();
        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();
        private List<Teleport> Teleports = new List<Teleport>();
        /// <summary>
        /// The end point shares the ball start's x of 100 but sits at y = 600 rather than 50. Both
        /// are converted with ConvertUnits.ToSimUnits.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(100, 600));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(100, 50));
        /// <summary>
        /// Five planks, returned by GetPlankAmount.
        /// </summary>
        private int PlankAmount = 5;
        private List<Button> Buttons = new List<Button>();
        #endregion
    }
}
