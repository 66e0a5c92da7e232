using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerPhysics.Factories;

namespace Ricochet
{
    /// <summary>
    /// Layout with no default obstacles. It uses one button-driven platform, three custom objects
    /// and one teleport.
    /// </summary>
    class Level42 : Level
    {
        //First we need list to store the target postions
        private List<Vector2> TargetPostions = new List<Vector2>();

        //Create a function to create our targets and put our Vector2 positions in the TargetPostions list
        private void CreateTargetList()
        {
            // Target pixel positions, adjusted by SetUpListForScreen below.
            TargetPostions.Add(new Vector2(600, 100));
            TargetPostions.Add(new Vector2(500, 350));
            TargetPostions.Add(new Vector2(1000, 500));

            TargetPostions = SetUpListForScreen(TargetPostions);

        }

        //We will do the same to create an oBsticals including a list to store ito
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private void CreateObsticalList()
        {
            
            // The list is still empty here, so SetUpListForScreen receives zero entries.
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }



        //We will do the exact same for the rotation of the Obstical which are floats
        private List<float> ObsticalRotations = new List<float>();
        /// <summary>
        /// This is left empty to match the empty obstacle list, since rotations pair with obstacles
        /// by index.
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
        /// The ball start was converted from pixel (100, 325) to simulation units when the field
        /// was initialised.
        /// </summary>
        public override Vector2 GetBallStartPostion()
        {
            return BallStartPostion;
        }

        private List<Button> Buttons = new List<Button>();

        public override List<Button> GetButtons()
        {
            // Each call adds one more button, so call this once per level instance. The button
            // uses the PlatformLarge texture with both angle arguments at 0.
            Buttons.Add(new Button(new Vector2(100, 100), new Vector2(575, 230), new Vector2(875, 230), "PlatformLarge", 0, 0));
            return Buttons;
        }


        //End Postion
        //Level end rocket postion
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(955, 135));

        /// <summary>
        /// The exit sits at pixel (955, 135), converted to simulation units.
        /// </summary>
        public override Vector2 GetEndPostion()
        {
            return EndPostion;
        }


        //Do the same for custom objects
        private List<Vector2> CustomObjectPositions = new List<Vector2>();

        public override List<Vector2> GetCustomObjectPositions()
        {
            // Positions pair by index with the texture names and rotations below, so all three
            // lists must stay the same length.
            CustomObjectPositions.Add(new Vector2(350, 100));
            CustomObjectPositions.Add(new Vector2(800, 100));
            CustomObjectPositions.Add(new Vector2(1060, 274));
            return CustomObjectPositions;
        }
        private List<string> CustomObjectTextureNames = new List<string>();

        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("Obstical");
            CustomObjectTextureNames.Add("Obstical");
            // The third object is an L section. Its rotation of 4.712 radians, about three quarter
            // turns, is set in the rotation list.
            CustomObjectTextureNames.Add("CustomObjects/LSection");
            return CustomObjectTextureNames;
        }

        private List<float> CustomObjectRotations = new List<float>();

        public override List<float> GetCustomObjectRotations()
        {
            CustomObjectRotations.Add(0f);
            CustomObjectRotations.Add(0f);
            // About three quarter turns, applied only to the LSection entry at index 2.
            CustomObjectRotations.Add(4.712f);
            return CustomObjectRotations;
        }

        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();

        public override List<MovingObsticle> GetMovingObsticles()
        {
            // No moving obstacles in this level. The list stays empty.
            return MovingObsticles;
        }
        private List<Teleport> Teleports = new List<Teleport>();
        public override List<Teleport> GetTeleports()
        {
            // The teleport's end moves between (1200, 0) and (1200, 650) at speed 2.
            Teleports.Add(new Teleport(new Vector2(100, 600), new Vector2(1200, 0), new Vector2(1200, 650), 2));
            return Teleports;
        }

        public override float GetLaunchDirection()
        {
            // About a quarter turn in radians, as in Level41.
            return 1.568f;
        }
    }
}
