using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using FarseerPhysics;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ricochet
{
    /// <summary>
    /// 'Up we go'
    /// 
    /// |***|---||---|***|
    /// |***|---||---|***|
    /// |***|---||---|***|
    /// |***|---||---|***|
    /// 
    /// 3 Targets spaced out across the level. 
    /// 1 Goal near the bottom right, and launcher at the top right.
    /// 1 Button that moves a platform along the Y axis.
    /// </summary>
    class Level43 : Level
    {
        /// <summary>
        /// Sets the target position list with 3 values that are spaced out on
        /// the display.
        /// </summary>
        private void CreateTargetList()
        {
            // Target coordinates are display pixels; SetUpListForScreen is applied once the whole
            // list is built.
            TargetPostions.Add(new Vector2(300, 100));
            TargetPostions.Add(new Vector2(500, 500));
            TargetPostions.Add(new Vector2(900, 350));

            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        /// <summary>
        /// Obstical list left empty for the time being.
        /// </summary>
        private void CreateObsticalList()
        {
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        /// <summary>
        /// Rotation list left empty for the time being.
        /// </summary>
        private void CreateObsticalRotationList()
        {
        }

        /// <summary>
        /// Gets the default level object rotations
        /// </summary>
        /// <returns>The obstical rotations</returns>
        public override List<float> GetDefaultObsticalRotations()
        {
            // The rotation list stays empty, matching the empty obstacle position list index for
            // index.
            CreateObsticalRotationList();

            return ObsticalRotations;
        }

        /// <summary>
        /// Gets the postions of the targets
        /// </summary>
        /// <returns>The list of target positions</returns>
        public override List<Vector2> GetTargetPostions()
        {
            CreateTargetList();

            return TargetPostions;
        }

        /// <summary>
        /// Gets the default object positions for the level
        /// </summary>
        /// <returns>The list of object positions</returns>
        public override List<Vector2> GetDefaultObsticalPostions()
        {
            CreateObsticalList();

            return ObsticalPostions;
        }

        /// <summary>
        /// Gets the amount of planks for this level
        /// </summary>
        /// <returns>The amount of planks</returns>
        public override int GetPlankAmount()
        {
            return PlankAmount;
        }

        /// <summary>
        /// Returns the position where the ball is launched from.
        /// </summary>
        /// <returns>Launch position</returns>
        public override Vector2 GetBallStartPostion()
        {
            return BallStartPostion;
        }

        /// <summary>
        /// Returns the position of the goal for this level.
        /// </summary>
        /// <returns>The position of the goal</returns>
        public override Vector2 GetEndPostion()
        {
            return EndPostion;
        }

        /// <summary>
        /// Gets the position of the custom objects 
        /// </summary>
        /// <returns>List of custom object positions</returns>
        public override List<Vector2> GetCustomObjectPositions()
        {
            // Positions, texture names and rotations of custom objects are matched by index, so
            // all three lists must keep the same count and order (three each here).
            CustomObjectPositions.Add(new Vector2(650, -100));
            CustomObjectPositions.Add(new Vector2(650, 200));
            CustomObjectPositions.Add(new Vector2(1150, 375));

            return CustomObjectPositions;
        }

        /// <summary>
        /// Gets the names of the custom object textures for the level.
        /// </summary>
        /// <returns>The names of the textures for custom objects</returns>
        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("Obstical");
            CustomObjectTextureNames.Add("Obstical");
            CustomObjectTextureNames.Add("Obstical");

            return CustomObjectTextureNames;
        }

        /// <summary>
        /// Gets the rotation of the custom objects
        /// </summary>
        /// <returns>The custom object rotations per object</returns>
        public override List<float> GetCustomObjectRotations()
        {
            // Rotations are in radians; 4.712 is about 3π/2, a quarter turn short of a full
            // circle, which stands the third obstacle on end.
            CustomObjectRotations.Add(0f);
            CustomObjectRotations.Add(0f);
            CustomObjectRotations.Add(4.712f);

            return CustomObjectRotations;
        }

        /// <summary>
        /// Gets the moving obsticles of the level
        /// </summary>
        /// <returns>The moving obsticles</returns>
        public override List<MovingObsticle> GetMovingObsticles()
        {
            // Start and end positions are both (300, 300).
            MovingObsticles.Add(new MovingObsticle(
                new Vector2(300, 300), //Start Position
                new Vector2(300, 300), //End Position
                0f, //Body Rotation
                "CustomObjects/Square", //Texture Name
                0, //Start Rotation
                true, //Movment value
                ObstacleType.Normal
                ));

            return MovingObsticles;
        }

        /// <summary>
        /// Gets the teleports of the level
        /// </summary>
        /// <returns>The teleports</returns>
        public override List<Teleport> GetTeleports()
        {
            return Teleports;
        }

        /// <summary>
        /// Gets the launch direction of the ball for this level.
        /// </summary>
        /// <returns>The launch direction</returns>
        public override float GetLaunchDirection()
        {
            // -1.568 radians is just under -π/2, so the launch points straight up on screen (Y
            // grows downward) from the launcher at the top right.
            return -1.568f;
        }

        /// <summary>
        /// Gets the buttons of the level.
        /// </summary>
        /// <returns>The list of buttons</returns>
        public override List<Button> GetButtons()
        {
            // The button sits at (200, 600). The large platform travels between (1025, 600) and
            // (1025, 850), so it moves only along Y. Both rotations are about π/2, which keeps it
            // upright.
            Buttons.Add(new Button(
                new Vector2(200, 600),
                new Vector2(1025, 600),
                new Vector2(1025, 850),
                "PlatformLarge",
                1.568f, 1.568f));

            return Buttons;
        }

        //List of target postions
        List<Vector2> TargetPostions = new List<Vector2>();
        //List of obstical postions
        List<Vector2> ObsticalPostions = new List<Vector2>();
        //List of obstical rotations
        List<float> ObsticalRotations = new List<float>(); 

        /// <summary>
        /// These three lists are read in step by index. An entry added to one needs matching
        /// entries in the other two.
        /// </summary>
        List<Vector2> CustomObjectPositions = new List<Vector2>();
        List<string> CustomObjectTextureNames = new List<string>();
        List<float> CustomObjectRotations = new List<float>();

        List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();

        List<Teleport> Teleports = new List<Teleport>();

        //Postion for the goal of the level
        Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1100, 575));
        //Postion where the ball is launched
        Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(1150, 150));

        //The amount of planks in this level
        int PlankAmount = 4;
        List<Button> Buttons = new List<Button>();
    }
}
