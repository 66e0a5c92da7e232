using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerPhysics.Factories;

namespace Ricochet
{
    /// <summary>
    /// Layout driven by four buttons. Each button moves a PlatformLarge between two points, and
    /// there are no default obstacles.
    /// </summary>
    class Level41 : Level
    {
        //First we need list to store the target postions
        private List<Vector2> TargetPostions = new List<Vector2>();

        //Create a function to create our targets and put our Vector2 positions in the TargetPostions list
        private void CreateTargetList()
        {
            // Target pixel positions, adjusted by SetUpListForScreen below.
            TargetPostions.Add(new Vector2(200, 100));
            TargetPostions.Add(new Vector2(675, 350));
            TargetPostions.Add(new Vector2(1100, 400));

            TargetPostions = SetUpListForScreen(TargetPostions);

        }

        //We will do the same to create an oBsticals including a list to store ito
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private void CreateObsticalList()
        {

            // The list is empty here, so SetUpListForScreen receives zero entries.
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }



        //We will do the exact same for the rotation of the Obstical which are floats
        private List<float> ObsticalRotations = new List<float>();
        /// <summary>
        /// Left empty to match the empty obstacle list.
        /// </summary>
        private void CreateObsticalRotationList()
        {
        }

        //For our default obsticals

        public override List<float> GetDefaultObsticalRotations()
        {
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
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(100, 325));

        /// <summary>
        /// The ball starts at pixel (100, 325), converted to simulation units.
        /// </summary>
        public override Vector2 GetBallStartPostion()
        {
            return BallStartPostion;
        }

        private List<Button> Buttons = new List<Button>();

        public override List<Button> GetButtons()
        {
            // The two vertical buttons use y = -150 as a second point, above the top edge of the
            // screen at y = 0.
            Buttons.Add(new Button(new Vector2(500, 575), new Vector2(900, 375), new Vector2(900, -150), "PlatformLarge", 1.568f, 1.568f));
            // The two horizontal buttons use x = 1400 as a second point, past the right edge of
            // the screen.
            Buttons.Add(new Button(new Vector2(900, 575), new Vector2(700, 175), new Vector2(1400, 175), "PlatformLarge", 0, 0));
            Buttons.Add(new Button(new Vector2(900, 175), new Vector2(500, 375), new Vector2(500, -150), "PlatformLarge", 1.568f, 1.568f));
            Buttons.Add(new Button(new Vector2(500, 175), new Vector2(700, 575), new Vector2(1400, 575), "PlatformLarge", 0, 0));

            // Each call appends all four buttons again, so call once per level instance.
            return Buttons;
        }


        //End Postion
        //Level end rocket postion
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(700, 650));

        /// <summary>
        /// The exit sits at pixel (700, 650), converted to simulation units.
        /// </summary>
        public override Vector2 GetEndPostion()
        {
            return EndPostion;
        }


        //Do the same for custom objects
        private List<Vector2> CustomObjectPositions = new List<Vector2>();

        public override List<Vector2> GetCustomObjectPositions()
        {
            return CustomObjectPositions;
        }
        private List<string> CustomObjectTextureNames = new List<string>();

        public override List<string> GetCustomObjectTextureNames()
        {
            return CustomObjectTextureNames;
        }
        private List<float> CustomObjectRotations = new List<float>();
        /// <summary>
        /// These stay empty but are still returned, as in the other layouts.
        /// </summary>
        public override List<float> GetCustomObjectRotations()
        {
            return CustomObjectRotations;
        }

        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();

        public override List<MovingObsticle> GetMovingObsticles()
        {
            return MovingObsticles;
        }
        private List<Teleport> Teleports = new List<Teleport>();
        public override List<Teleport> GetTeleports()
        {
            return Teleports;
        }

        public override float GetLaunchDirection()
        {
            // About a quarter turn in radians.
            return 1.568f;
        }
    }
}
