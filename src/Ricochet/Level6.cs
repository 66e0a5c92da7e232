using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerPhysics.Factories;

namespace Ricochet
{
    /// <summary>
    /// Layout with three flat obstacles, four planks and a launch angle of 2.25.
    /// </summary>
    class Level6 : Level
    {
        //First we need list to store the target postions
        private List<Vector2> TargetPostions = new List<Vector2>();

        //Create a function to create our targets and put our Vector2 positions in the TargetPostions list
        private void CreateTargetList()
        {
            // Target pixel positions, adjusted by SetUpListForScreen below.
            TargetPostions.Add(new Vector2(200, 200));
            TargetPostions.Add(new Vector2(600, 500));
            TargetPostions.Add(new Vector2(1150, 300));

            TargetPostions = SetUpListForScreen(TargetPostions);

        }

        //We will do the same to create an oBsticals including a list to store ito
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private void CreateObsticalList()
        {
            // Three obstacles, which need three matching rotations.
            ObsticalPostions.Add(new Vector2(200, 600));
            ObsticalPostions.Add(new Vector2(500, 175));
            ObsticalPostions.Add(new Vector2(1000, 600));

            // Keep this reassignment after the Adds.
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }



        //We will do the exact same for the rotation of the Obstical which are floats
        private List<float> ObsticalRotations = new List<float>();
        private void CreateObsticalRotationList()
        {
            // All three obstacles lie flat at rotation 0.
            ObsticalRotations.Add(0);
            ObsticalRotations.Add(0);
            ObsticalRotations.Add(0);
        }

        //For our default obsticals

        public override List<float> GetDefaultObsticalRotations()
        {
            // Appends on each call, so call once per level instance.
            CreateObsticalRotationList();
            return ObsticalRotations;
        }


        //Out target and obstical list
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


        /// <summary>
        /// The number of planks the player may place.
        /// </summary>
        private int PlankAmount = 4;

        public override int GetPlankAmount()
        {
            return PlankAmount;
        }

        //ball intial start Postion
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(100, 50));

        /// <summary>
        /// The ball starts near the top left, at pixel (100, 50).
        /// </summary>
        public override Vector2 GetBallStartPostion()
        {
            return BallStartPostion;
        }


        //End Postion
        //Level end rocket postion
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(850, 200));

        /// <summary>
        /// The exit sits at pixel (850, 200), converted to simulation units.
        /// </summary>
        public override Vector2 GetEndPostion()
        {
            return EndPostion;
        }


        //Do the same for custom objects
        private List<Vector2> CustomObjectPositions = new List<Vector2>();

        /// <summary>
        /// No custom objects in this level.
        /// </summary>
        public override List<Vector2> GetCustomObjectPositions()
        {
            return CustomObjectPositions;
        }
        private List<string> CustomObjectTextureNames = new List<string>();

        public override List<string> GetCustomObjectTextureNames()
        {
            return CustomObjectTextureNames;
        }

        /// <summary>
        /// The launch angle in radians.
        /// </summary>
        public override float GetLaunchDirection()
        {
            return 2.25f;
        }

    }
}
