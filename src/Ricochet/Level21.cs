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
    /// 'Rotation'
    /// 
    /// 
    ///   T1
    /// |*** |-|       |-|
    /// |    | |       | |
    /// |    | |       | |
    /// |    | |       | |
    /// |    | |  T3   | |
    /// |****| |       | |
    ///        T2
    ///
    /// 3 targets in the level, the launcher is at the top and the goal is
    /// in the centre. The level has 2 ramps, one at the left hand side
    /// and one at the right hand side of the screen.
    /// </summary>
    class Level21 : Level
    {
        /// <summary>
        /// Sets the target postions with 3 vector2s that are spaced out
        /// relative to the screen size.
        /// </summary>
        private void CreateTargetList()
        {
            // The targets are placed roughly symmetrically about X 650, the launcher's X.
            TargetPostions.Add(new Vector2(225, 350));
            TargetPostions.Add(new Vector2(650, 550));
            TargetPostions.Add(new Vector2(1080, 350));

            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        /// <summary>
        /// Obstical list is left empty, as all objects are custom objects.
        /// </summary>
        private void CreateObsticalList()
        {
            // The list is empty but still passes through SetUpListForScreen, so it is handled like
            // every other level's list.
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        /// <summary>
        /// So no rotations are required for default objects, this method is left empty.
        /// </summary>
        private void CreateObsticalRotationList()
        {
        }

        /// <summary>
        /// Gets the obstical rotations for the level
        /// </summary>
        /// <returns>List of default obsticals</returns>
        public override List<float> GetDefaultObsticalRotations()
        {
            CreateObsticalRotationList();

            return ObsticalRotations;
        }

        /// <summary>
        /// Gets the target postions of this level
        /// </summary>
        /// <returns>List of target postions</returns>
        public override List<Vector2> GetTargetPostions()
        {
            CreateTargetList();

            return TargetPostions;
        }

        /// <summary>
        /// Gets the default obstical positions of the level
        /// </summary>
        /// <returns>Obstical positions</returns>
        public override List<Vector2> GetDefaultObsticalPostions()
        {
            CreateObsticalList();

            return ObsticalPostions;
        }

        /// <summary>
        /// Gets the amount of planks for this level.
        /// </summary>
        /// <returns>The amount of planks</returns>
        public override int GetPlankAmount()
        {
            return PlankAmount;
        }

        /// <summary>
        /// Gets the ball start position
        /// </summary>
        /// <returns>Ball start position</returns>
        public override Vector2 GetBallStartPostion()
        {
            return BallStartPostion;
        }

        /// <summary>
        /// Gets the end postion
        /// </summary>
        /// <returns>The end of the level</returns>
        public override Vector2 GetEndPostion()
        {
            return EndPostion;
        }

        /// <summary>
        /// Gets the positions of the custom objects for this level
        /// </summary>
        /// <returns>List of custom object positions</returns>
        public override List<Vector2> GetCustomObjectPositions()
        {
            // The two ramps sit at the left and right edges. They are matched by index with the
            // texture names and rotations below.
            CustomObjectPositions.Add(new Vector2(200, 400));
            CustomObjectPositions.Add(new Vector2(1100, 380));

            return CustomObjectPositions;
        }

        /// <summary>
        /// Gets the texture names of the custom objects
        /// </summary>
        /// <returns>Custom object names, relative to Content path</returns>
        public override List<string> GetCustomObjectTextureNames()
        {
            // Names are content paths, so they include the CustomObjects folder.
            CustomObjectTextureNames.Add("CustomObjects/Ramp");
            CustomObjectTextureNames.Add("CustomObjects/Ramp");

            return CustomObjectTextureNames;
        }

        /// <summary>
        /// Gets the list of rotations for the custom objects
        /// </summary>
        /// <returns>List of custom object rotations</returns>
        public override List<float> GetCustomObjectRotations()
        {
            // The rotations are in radians. The left ramp tilts 0.5 and the right tilts -1.75, so
            // the two slopes face inward toward the centre.
            CustomObjectRotations.Add(0.5f);
            CustomObjectRotations.Add(-1.75f);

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

        //List of target postions
        List<Vector2> TargetPostions = new List<Vector2>();
        //List of obstical postions
        List<Vector2> ObsticalPostions = new List<Vector2>();
        //List of obstical rotations
        List<float> ObsticalRotations = new List<float>();

        //List of custom object postions
        List<Vector2> CustomObjectPositions = new List<Vector2>();
        //List of custom object names
        List<string> CustomObjectTextureNames = new List<string>();
        //List of custom object rotations
        List<float> CustomObjectRotations = new List<float>();

        //List of moving obsticles
        List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();

        //Goal for the level
        Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(650, 350));
        //Launcher postion
        Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(650, 100));

        //Amount of planks for the level
        int PlankAmount = 2;
    }
}
