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
    /// 'Maze'
    /// 
    /// [S#     T1]
    /// [###   ###]
    /// [###   ###]
    /// [###   ###]
    /// 
    /// 1 Target at the top of the level, the others are on the 
    /// rows below. 1 Launcher at the top left corner and the goal
    /// at the bottom right. Teleports carry the ball down between the rows.
    /// </summary>
    class Level32 : Level
    {
        /// <summary>
        /// Sets the target position list with 3 values, one on each row of the level.
        /// </summary>
        private void CreateTargetList()
        {
            // One target per row: the rows are centred near Y 35, 335 and 635, which line up with
            // the teleport and goal heights below.
            TargetPostions.Add(new Vector2(450, 35));
            TargetPostions.Add(new Vector2(350, 335));
            TargetPostions.Add(new Vector2(250, 635));

            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        /// <summary>
        /// Obstical list filled with 3 rows of 4 obsticals for the level.
        /// </summary>
        private void CreateObsticalList()
        {
            // Three rows of four obstacles at Y 185, 485 and 780 form the walls between the play
            // rows. Each position is matched by index with an entry in CreateObsticalRotationList.
            ObsticalPostions.Add(new Vector2(200, 185));
            ObsticalPostions.Add(new Vector2(500, 185));
            ObsticalPostions.Add(new Vector2(800, 185));
            ObsticalPostions.Add(new Vector2(1100, 185));

            ObsticalPostions.Add(new Vector2(200, 485));
            ObsticalPostions.Add(new Vector2(500, 485));
            ObsticalPostions.Add(new Vector2(800, 485));
            ObsticalPostions.Add(new Vector2(1100, 485));

            ObsticalPostions.Add(new Vector2(200, 780));
            ObsticalPostions.Add(new Vector2(500, 780));
            ObsticalPostions.Add(new Vector2(800, 780));
            ObsticalPostions.Add(new Vector2(1100, 780));

            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        /// <summary>
        /// Sets the rotation of each obstical object.
        /// </summary>
        private void CreateObsticalRotationList()
        {
            // Twelve rotations, one for each obstacle position, in the same order. 1.568 radians
            // is about π/2, which turns each obstacle a quarter turn.
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
        }

        /// <summary>
        /// Gets the default object rotations for the level.
        /// </summary>
        /// <returns>List of default object rotations</returns>
        public override List<float> GetDefaultObsticalRotations()
        {
            CreateObsticalRotationList();

            return ObsticalRotations;
        }

        /// <summary>
        /// Gets a list of target positions
        /// </summary>
        /// <returns>A list of target postions</returns>
        public override List<Vector2> GetTargetPostions()
        {
            CreateTargetList();

            return TargetPostions;
        }

        /// <summary>
        /// Gets a list of the obsitcal positions 
        /// </summary>
        /// <returns>A list of obstical positions</returns>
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
        /// Gets the position where the ball starts.
        /// </summary>
        /// <returns>Ball start position</returns>
        public override Vector2 GetBallStartPostion()
        {
            return BallStartPostion;
        }

        /// <summary>
        /// Gets the end postion also known as the goal
        /// </summary>
        /// <returns>Postion of goal</returns>
        public override Vector2 GetEndPostion()
        {
            return EndPostion;
        }

        /// <summary>
        /// Gets the custom object positions attached to the level
        /// </summary>
        /// <returns>List of custom object positions</returns>
        public override List<Vector2> GetCustomObjectPositions()
        {
            return CustomObjectPositions;
        }

        /// <summary>
        /// Gets the custom object names for the texture
        /// </summary>
        /// <returns>Custom object names</returns>
        public override List<string> GetCustomObjectTextureNames()
        {
            return CustomObjectTextureNames;
        }

        /// <summary>
        /// Gets the custom object rotations for the level
        /// </summary>
        /// <returns>List of custom object rotations</returns>
        public override List<float> GetCustomObjectRotations()
        {
            return CustomObjectRotations;
        }

        /// <summary>
        /// Gets the list of moving obsticles for the level
        /// </summary>
        /// <returns>List of moving obsticles</returns>
        public override List<MovingObsticle> GetMovingObsticles()
        {
            return MovingObsticles;
        }

        /// <summary>
        /// Gets the list of teleports for this level.
        /// </summary>
        /// <returns>List of teleports</returns>
        public override List<Teleport> GetTeleports()
        {
            // The first teleport is at the right end of the top row (900, 35). Its exit and
            // entrance both sit on the second row at Y 335, carrying the ball down one row.
            Teleports.Add(new Teleport(
                new Vector2(900, 35), //Tele Position
                new Vector2(100, 335), //Exit Position
                new Vector2(1100, 335), //Entrance Position
                2f //Delay between transport
                ));

            // The second teleport repeats the pattern one row lower: taken at (1200, 335), with
            // exit and entrance on the bottom row at Y 635, where the goal is.
            Teleports.Add(new Teleport(
                new Vector2(1200, 335), //Tele Position
                new Vector2(100, 635), //Exit Position
                new Vector2(1100, 635), //Entrance Position
                2f //Delay between transport
                ));

            return Teleports;
        }

        /// <summary>
        /// Gets the launch direction
        /// </summary>
        /// <returns>Launch direction</returns>
        public override float GetLaunchDirection()
        {
            // 1.566 radians is about π/2, so with Y growing downward the ball leaves the top-left
            // launcher heading down.
            return 1.566f;
        }

        //List of target postion
        List<Vector2> TargetPostions = new List<Vector2>();
        //List of obstical postions
        List<Vector2> ObsticalPostions = new List<Vector2>();
        //List of obstical rotations
        List<float> ObsticalRotations = new List<float>();

        //List of custom object positions
        List<Vector2> CustomObjectPositions = new List<Vector2>();
        //List of custom objects texture names
        List<string> CustomObjectTextureNames = new List<string>();
        //List of custom object rotations
        List<float> CustomObjectRotations = new List<float>();

        //List of moving obsticles
        List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();

        //List of teleports
        List<Teleport> Teleports = new List<Teleport>();

        //The goal of the level
        Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1200, 635));
        //Where the ball is launched from
        Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(50, 40));

        //The amount of planks for this level
        int PlankAmount = 1;
    }
}
