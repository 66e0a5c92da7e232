using System.Collections.Generic;
using Microsoft.Xna.Framework; // Vector2

namespace Ricochet
{
    /// <summary>
    /// Every Get method that builds a list appends to a field, so each is meant to be called once
    /// per Level44 instance. A second call returns every entry twice.
    /// </summary>
    class Level44: Level
    {

        private void CreateTargetList()
        {

            // Add in all the default objecct positions
            // These are the coordinates that the artist specified in the Art Assets document
            TargetPostions.Add(new Vector2(100, 100));
            TargetPostions.Add(new Vector2(500, 500));
            TargetPostions.Add(new Vector2(1100, 500));


            // This method updates the object position values we just created to operate with the sceen
            // You need to call this method after creating every list of default object postions that will need to change with the screen(its not perminant)    
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {
            // The three obstacles stand in one column at x 900. Rotations are matched to them by
            // index, so both lists need three entries.
            ObsticalPostions.Add(new Vector2(900, 100));   
            ObsticalPostions.Add(new Vector2(900, 400));
            ObsticalPostions.Add(new Vector2(900, 700));   


            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }
        private void CreateObsticalRotationList()
        {
            // There is one rotation per obstacle position, in the same order. Zero leaves each
            // obstacle unrotated.
            ObsticalRotations.Add(0);
            ObsticalRotations.Add(0);
            ObsticalRotations.Add(0);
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
            // Custom objects are raw coordinates here. Unlike targets and obstacles, they are not
            // passed through SetUpListForScreen.
            CustomObjectPositions.Add(new Vector2(250, 350));

            return CustomObjectPositions;
        }
        public override List<string> GetCustomObjectTextureNames()
        {
            // Index 0 here goes with position index 0 and rotation index 0.
            CustomObjectTextureNames.Add("Obstical");

            return CustomObjectTextureNames;
        }


        public override List<float> GetCustomObjectRotations()
        {
            // Put all your rotations here
            // float rotations matching the vector2 object postions will go here
            CustomObjectRotations.Add(0.00f);

            return CustomObjectRotations;
        }
        public override List<MovingObsticle> GetMovingObsticles()
        {
            return MovingObsticles;
        }


        public override List<Teleport> GetTeleports()
        {

            // The exit of the first pair at (1100, 300) lies in the same column as the entrance of
            // the second pair at (1100, 175).
            Teleports.Add(new Teleport(new Vector2(750, 600), new Vector2(1100, 300)));
            Teleports.Add(new Teleport(new Vector2(1100, 175), new Vector2(400, 400)));

            return Teleports;
        }



        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();
        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<float> CustomObjectRotations = new List<float>();
        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();
        private List<Teleport> Teleports = new List<Teleport>();

        /// <summary>
        /// These points are converted straight to simulation units at construction, without
        /// SetUpListForScreen. They do not get the screen adjustment applied to targets and
        /// obstacles.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(100, 600));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(550, 300));

        private int PlankAmount = 3;


        public override float GetLaunchDirection()
        {
            // This is about -π/2 radians (π/2 ≈ 1.5708), a quarter turn.
            return -1.568f;
        }

        private List<Button> Buttons = new List<Button>();

        public override List<Button> GetButtons()
        {

            // This is where the button gets its hitbox and renderbox position data
            Buttons.Add(new Button(new Vector2(750, 75), new Vector2(250, 600), new Vector2(250, 375), "PlatformLarge", 1.568f, 1.568f));
            // Both switch platforms pass 1.568 for both angle arguments, about a quarter turn in
            // radians.
            Buttons.Add(new Button(new Vector2(1100, 650), new Vector2(250, 100), new Vector2(250, 325), "PlatformLarge", 1.568f, 1.568f));

            return Buttons;
        }
    }
}
