/*
 * Supplies one level's layout as fixed data through overrides of Level: three targets, three
 * custom objects, a ball start point and an end point, with no obstacles, planks or moving
 * obstacles. Each Get method that builds a list appends to a field of this instance and returns
 * that same list object. Target and obstacle lists are passed through SetUpListForScreen before
 * they are returned. Custom object data is returned exactly as written.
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
    class Level17 : Level
    {
        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(225, 300));
            TargetPostions.Add(new Vector2(425,500));
            TargetPostions.Add(new Vector2(700, 500));
            // The list returned by SetUpListForScreen replaces the field, so GetTargetPostions
            // hands back the adjusted list rather than the three raw entries.
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {
            // No obstacle positions are added here, so an empty list goes through
            // SetUpListForScreen.
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        /// <summary>
        /// Left empty, so ObsticalRotations stays an empty list, matching the zero obstacle
        /// positions.
        /// </summary>
        private void CreateObsticalRotationList()
        {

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
            // Appended on every call like the other custom object getters, so a second call on one
            // instance returns six entries. The three positions match the three texture names and
            // three rotations below in count and order.
            CustomObjectPositions.Add(new Vector2(500, 175));
            CustomObjectPositions.Add(new Vector2(350, 480));
            CustomObjectPositions.Add(new Vector2(1050, 300));
            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("CustomObjects/LSection");
            CustomObjectTextureNames.Add("CustomObjects/Ramp");
            CustomObjectTextureNames.Add("PlatformLarge");
            return CustomObjectTextureNames;
        }

        public override List<float> GetCustomObjectRotations()
        {
            // Rotation values are kept in the same order as the positions and texture names above.
            CustomObjectRotations.Add(1.566f);
            CustomObjectRotations.Add(0.01f);
            CustomObjectRotations.Add(1.856f);
            return CustomObjectRotations;
        }

        public override List<MovingObsticle> GetMovingObsticles()
        {
            
            // No moving obstacles are added, so the empty field list is returned.
            return MovingObsticles;
        }

        public override LevelMessage GetLevelMessages()
        {
            // There is a single message and the timer is disabled, so LevelMessage never advances
            // it by itself; it stays until SetNextMessage is called.
            List<string> messages = new List<string>();
            messages.Add("This level is all about the launch speed\nand direction of the ball");
            return new LevelMessage(messages, false);
        }

        #region Private  Members

        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();
        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<float> CustomObjectRotations = new List<float>();
        List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();
        /// <summary>
        /// The end point and ball start are stored already converted by ConvertUnits.ToSimUnits.
        /// The target and custom object getters instead return coordinates as written or as
        /// SetUpListForScreen outputs them.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(600,125));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(200, 50));
        /// <summary>
        /// Zero planks is the value GetPlankAmount returns for this level.
        /// </summary>
        private int PlankAmount = 0;
        #endregion
    }
}
