using System;
using System.Collections.Generic;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework.Graphics;




namespace Ricochet
{
    /// <summary>
    /// This is a class that creates a specified level to be played when in game play.
    /// </summary>
    class Level29 : Level
    {
        #region Target Creator
        /// <summary>
        /// Creats a list for storing targets
        /// </summary>
        List<Vector2> TargetPostions = new List<Vector2>();
        /// <summary>
        /// Target positions are written in pixels and handed to SetUpListForScreen for conversion.
        /// </summary>
        void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(625, 215));

            TargetPostions.Add(new Vector2(375, 600));

            TargetPostions.Add(new Vector2(1100, 400));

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
            // Three static obstacles. Their rotations come from CreateObsticalRotationList in the
            // same order.
            ObsticalPostions.Add(new Vector2(850, 590));

            ObsticalPostions.Add(new Vector2(425, 50));

            ObsticalPostions.Add(new Vector2(175, 395));

            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        //Creates a list for the obstacle creator
        List<float> ObsticalRotations = new List<float>();
        /// <summary>
        /// One rotation per obstacle position, matched by index. 1.566 radians is close to a
        /// quarter turn, so the third obstacle stands upright.
        /// </summary>
        void CreateObsticalRotationList()
        {
            ObsticalRotations.Add(0f);
            ObsticalRotations.Add(0f);

            ObsticalRotations.Add(1.566f);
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
            // Entries are appended to the field list on every call of this getter.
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
            // Positions pair by index with GetCustomObjectTextureNames and
            // GetCustomObjectRotations, so all three lists must keep the same length and order.
            CustomObjectPositions.Add(new Vector2(850, 325));

            CustomObjectPositions.Add(new Vector2(425, 345));

            return CustomObjectPositions;
        }

        /// <summary>
        /// creates a list for custom obstacle texuture names
        /// </summary>
        List<string> CustomObjectTextureNames = new List<string>();
        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("Obstical");

            CustomObjectTextureNames.Add("Obstical");

            return CustomObjectTextureNames;
        }

        /// <summary>
        /// creates a list for custom obstacle rotations
        /// </summary>
        List<float> CustomObjectRotations = new List<float>();
        public override List<float> GetCustomObjectRotations()
        {
            CustomObjectRotations.Add(0f);

            CustomObjectRotations.Add(0f);

            return CustomObjectRotations;
        }

        #endregion Custom Objects Creator
        //---------------------------------------------

        #region Get Dynamic Object Creator

        // Creates a list for dynamic movement
        List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();
        public override List<MovingObsticle> GetMovingObsticles()
        {
            // The first platform's two points share x = 450 and differ only in y (350 and 600).
            // The second platform's two points are identical.
            MovingObsticles.Add(new MovingObsticle(new Vector2(450, 350), new Vector2(450, 600), 0.04f, "PlatformLarge", 1.566f, false, ObstacleType.Normal));
            MovingObsticles.Add(new MovingObsticle(new Vector2(850, 200), new Vector2(850, 200), 0.04f, "PlatformLarge", 0.010f, true, ObstacleType.Normal));
            return MovingObsticles;
        }

#endregion Dynamic Obstacles

        #region Teleport Creator

        // Creates a list for teleports
        List<Teleport> Teleports = new List<Teleport>();
        public override List<Teleport> GetTeleports()
        {
            // Both teleport points are in pixels: the first is (200, 150), the second is (150,
            // 550).
            Teleports.Add(new Teleport(new Vector2(200, 150), new Vector2(150, 550)));
            return Teleports;
        }

        #endregion Teleport Creator

        //-----------------------------------------
       
        /// <summary>
        /// Gets the launch direction
        /// </summary>
        public override float GetLaunchDirection()
        {
            // 1.566 radians is close to pi / 2.
            return 1.566f;
        }

        /// <summary>
        /// Gets the max launch velocity
        /// </summary>
        public override float GetMaxLaunchVelocity()
        {
            return 200f;
        }

        // The end postion that is desired
        Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1100, 650));

        // The ball start position, simple self explanittory

        Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(100, 150));
        // Amount of planks needed for the player to use to complete the level
        int PlankAmount = 4;
#endregion
    }
}
