using System;
using System.Collections.Generic;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework.Graphics;




namespace Ricochet
{
    /// <summary>
    /// THIS IS LEVEL 18, EEEK, TOO LATE TO TURN BACK NOW!
    /// </summary>
    class Level18 : Level
    {
        #region Target Creator
        /// <summary>
        /// Creats a list for storing targets
        /// </summary>
        List<Vector2> TargetPostions = new List<Vector2>();
        void CreateTargetList()
        {
            // Target positions are in pixels and are converted by SetUpListForScreen.
            TargetPostions.Add(new Vector2(150, 600));

            TargetPostions.Add(new Vector2(600, 375));

            TargetPostions.Add(new Vector2(850, 500));

            TargetPostions = SetUpListForScreen(TargetPostions);
        }
        #endregion

        #region Static Collision Obstacle Creator

        /// <summary>
        /// This method simple creates a colleciton of default obsticals that are required for all 
        /// levels if desired
        /// </summary>
        List<Vector2> ObsticalPostions = new List<Vector2>();
        void CreateObsticalList()
        {
            // No positions are added, so this level has no default static obstacles, only an empty
            // converted list.
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        //Creates a list for the obstacle creator
        List<float> ObsticalRotations = new List<float>();
        /// <summary>
        /// Left empty to match the empty obstacle position list, since rotations pair with
        /// positions by index.
        /// </summary>
        void CreateObsticalRotationList()
        {

        }
        #endregion
        //---------------------------------------------------

        #region Get All Properties From Level
        //-------------------------------------------------
        #region Get Obstacles Creator
        /// <summary>
        /// Gets the obstacle rotations for adding custom obstacles.
        /// </summary>
        public override List<float> GetDefaultObsticalRotations()
        {
            CreateObsticalRotationList();
            return ObsticalRotations;
        }
        #endregion Obstacles Creator

        #region Get Target Creator
        /// <summary>
        /// Creates a list of target postions
        /// </summary>
        public override List<Vector2> GetTargetPostions()
        {
            CreateTargetList();
            return TargetPostions;
        }
        #endregion

        #region Get Obstacles Creator
        /// <summary>
        /// Gets the static obstacles list
        /// </summary>
        public override List<Vector2> GetDefaultObsticalPostions()
        {
            CreateObsticalList();
            return ObsticalPostions;
        }
        #endregion Obstacles Creator

        /// <summary>
        /// Gets the Platform Amount value
        /// </summary>
        public override int GetPlankAmount()
        {
            return PlankAmount;
        }

        /// <summary>
        /// Gets the ball start postion value
        /// </summary>
        public override Vector2 GetBallStartPostion()
        {
            return BallStartPostion;
        }

        /// <summary>
        /// gets the end postion value
        /// </summary>
        public override Vector2 GetEndPostion()
        {
            return EndPostion;
        }
        //------------------------------------------

        #region Get Custom Object Creator

        /// <summary>
        /// creates a list for custom obstacles
        /// </summary>
        List<Vector2> CustomObjectPositions = new List<Vector2>();
        public override List<Vector2> GetCustomObjectPositions()
        {
            // Five triangles. Each position pairs by index with a texture name and a rotation
            // below.
            CustomObjectPositions.Add(new Vector2(600, 200));

            CustomObjectPositions.Add(new Vector2(300, 300));

            CustomObjectPositions.Add(new Vector2(1050, 500));

            CustomObjectPositions.Add(new Vector2(600, 550));
            
            CustomObjectPositions.Add(new Vector2(850, 200));

            return CustomObjectPositions;
        }

        /// <summary>
        /// creates a list for custom obstacle texuture names
        /// </summary>
        List<string> CustomObjectTextureNames = new List<string>();
        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("CustomObjects/Triangle");

            CustomObjectTextureNames.Add("CustomObjects/Triangle");

            CustomObjectTextureNames.Add("CustomObjects/Triangle");

            CustomObjectTextureNames.Add("CustomObjects/Triangle");

            CustomObjectTextureNames.Add("CustomObjects/Triangle");

            return CustomObjectTextureNames;
        }

        /// <summary>
        /// creates a list for custom obstacle rotations
        /// </summary>
        List<float> CustomObjectRotations = new List<float>();
        public override List<float> GetCustomObjectRotations()
        {
            // Rotations are in radians. 3.132 is close to pi, a half turn. 1.566 is close to a
            // quarter turn. 0.010 leaves the triangle almost unrotated.
            CustomObjectRotations.Add(3.132f);

            CustomObjectRotations.Add(0.010f);

            CustomObjectRotations.Add(1.856f);

            CustomObjectRotations.Add(0.010f);

            CustomObjectRotations.Add(1.566f);

            return CustomObjectRotations;
        }

        #endregion Custom Objects Creator
        //---------------------------------------------

        #region Get Dynamic Object Creator

        // Creates a list for dynamic movement
        List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();
        public override List<MovingObsticle> GetMovingObsticles()
        {
            // The list is never filled, so this level has no moving obstacles.
            return this.MovingObsticles;
        }

        #endregion Dynamic Obstacles

        //-----------------------------------------

        // The end postion that is desired
        Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(900, 100));

        // The ball start position, simple self explanittory

        Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(200, 50));
        // Amount of planks needed for the player to use to complete the level
        int PlankAmount = 4;
#endregion
    }
}
