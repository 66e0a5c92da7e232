using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerPhysics.Factories;

namespace Ricochet
{
    /// <summary>
    /// Layout for this level: three targets, three upright obstacles, four planks, and two hint
    /// messages about launch speed.
    /// </summary>
    class Level7 : Level
    {
        //First we need list to store the target postions
        private List<Vector2> TargetPostions = new List<Vector2>();

        //Create a function to create our targets and put our Vector2 positions in the TargetPostions list
        private void CreateTargetList()
        {
            // Target positions are in screen pixels. SetUpListForScreen runs on them afterwards,
            // so they are not simulation units.
            TargetPostions.Add(new Vector2(450, 350));
            TargetPostions.Add(new Vector2(1100, 200));
            TargetPostions.Add(new Vector2(850, 400));

            // The list is replaced by the value SetUpListForScreen returns, so keep this
            // assignment after all the Add calls.
            TargetPostions = SetUpListForScreen(TargetPostions);

        }

        //We will do the same to create an oBsticals including a list to store ito
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        /// <summary>
        /// Entries here pair up by index with ObsticalRotations, so both lists must keep the same
        /// count and order.
        /// </summary>
        private void CreateObsticalList()
        {
            ObsticalPostions.Add(new Vector2(150, 350));
            ObsticalPostions.Add(new Vector2(800, 625));
            ObsticalPostions.Add(new Vector2(700, 100));

            // Obstacles go through the same SetUpListForScreen step as the targets, so give both
            // in the same pixel space.
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        

        //We will do the exact same for the rotation of the Obstical which are floats
        private List<float> ObsticalRotations = new List<float>();
        private void CreateObsticalRotationList()
        {
            // Each rotation pairs with the obstacle at the same index. At about 1.566 radians,
            // close to a quarter turn, all three stand upright.
            ObsticalRotations.Add(1.566f);
            ObsticalRotations.Add(1.566f);
            ObsticalRotations.Add(1.566f);
        }

        //For our default obsticals

        public override List<float> GetDefaultObsticalRotations()
        {
            // Each call appends three more rotations, so this getter is meant to be called once
            // per level instance.
            CreateObsticalRotationList();
            return ObsticalRotations;
        }


        //Out target and obstical list
        public override List<Vector2> GetTargetPostions()
        {
            // This also appends on every call, like the rotation getter.
            CreateTargetList();
            return TargetPostions;
        }

        public override List<Vector2> GetDefaultObsticalPostions()
        {
            CreateObsticalList();
            return ObsticalPostions;
        }


        /// <summary>
        /// The number of planks the player may place in this level.
        /// </summary>
        private int PlankAmount = 4;

        public override int GetPlankAmount()
        {
            return PlankAmount;
        }

        //ball intial start Postion
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(125, 600));

        /// <summary>
        /// Unlike targets, the ball start is converted to simulation units once, when the field is
        /// initialised.
        /// </summary>
        public override Vector2 GetBallStartPostion()
        {
            return BallStartPostion;
        }


        //End Postion
        //Level end rocket postion
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(200, 100));

        /// <summary>
        /// The exit goes through the same ToSimUnits conversion as the ball start, from pixel (200,
        /// 100).
        /// </summary>
        public override Vector2 GetEndPostion()
        {
            return EndPostion;
        }


        //Do the same for custom objects
        private List<Vector2> CustomObjectPositions = new List<Vector2>();

        /// <summary>
        /// Custom objects stay empty here, so only targets and the default obstacles are built.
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
            return 1.0f;
        }


        /// <summary>
        /// This level caps launch speed at 200, which is what the second hint message refers to.
        /// </summary>
        public override float GetMaxLaunchVelocity()
        {
            return 200;
        }

        public override LevelMessage GetLevelMessages()
        {
            List<string> messages = new List<string>();
            // The "\n" characters break the hint onto three lines when it is shown.
            messages.Add("Dont forget you can change\nthe launch speed of the ball\nby using LB and RB");
            messages.Add("The maximum launch speed will change\ndepending on the level layout");
            // The message timer is off, so each page stays until the player presses Next.
            return new LevelMessage(messages, false);
        }
    }
}
