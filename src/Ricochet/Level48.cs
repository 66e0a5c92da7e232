/*
 * Supplies one level's layout to the Level base. Target and obstacle lists are built inside their
 * getters and passed through SetUpListForScreen. The end and ball start points are converted once
 * with ConvertUnits.ToSimUnits when the object is made. Each list lives in a field and is appended
 * to rather than rebuilt, so calling a building getter a second time duplicates its entries.
 * Obstacle positions and rotations pair by index, so both lists must keep the same count and
 * order.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    /// <summary>
    /// Level layout combining five default obstacles, two teleports and a button.
    /// </summary>
    class Level48 : Level
    {
        #region Members
        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();

        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<float> CustomObjectRotations = new List<float>();

        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();

        private List<Teleport> Teleports = new List<Teleport>();

        /// <summary>
        /// These two points are converted when the object is made, unlike the target and obstacle
        /// lists, which go to SetUpListForScreen instead.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(450, 400));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(400, 600));

        private int PlankAmount = 3;

        /// <summary>
        /// This list fills only through GetButtons.
        /// </summary>
        private List<Button> Buttons = new List<Button>();
        #endregion
        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(600, 100));
            TargetPostions.Add(new Vector2(600, 600));
            TargetPostions.Add(new Vector2(850, 450));

            // The returned list replaces the field, so a later call appends to whatever
            // SetUpListForScreen returned.
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        /// <summary>
        /// These obstacles sit at 300-unit steps along y 250, paired by index with the five
        /// rotations below.
        /// </summary>
        private void CreateObsticalList()
        {
            ObsticalPostions.Add(new Vector2(150, 250));
            ObsticalPostions.Add(new Vector2(450, 250));
            ObsticalPostions.Add(new Vector2(750, 250));
            ObsticalPostions.Add(new Vector2(1050, 250));
            ObsticalPostions.Add(new Vector2(1350, 250));


            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        private void CreateObsticalRotationList()
        {
            // 1.568 radians is just under a quarter turn (π/2 ≈ 1.5708). All five obstacles share
            // this angle, and the count must stay at five to match the positions.
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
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
            // The obstacle list is rebuilt by appending on each call, so a second call gives ten
            // entries against five rotations unless GetDefaultObsticalRotations is also called
            // again.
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



        /// <summary>
        /// Each call appends both teleports again.
        /// </summary>
        public override List<Teleport> GetTeleports()
        {
            Teleports.Add(new Teleport(new Vector2(150, 550), new Vector2(1100, 100)));
            Teleports.Add(new Teleport(new Vector2(180, 100), new Vector2(1100, 425)));

            return Teleports;
        }

        public override float GetLaunchDirection()
        {
            // This is the launch angle in radians, about a quarter turn in the negative direction.
            return -1.568f;
        }

        public override List<Button> GetButtons()
        {
            // Adds one button on each call, using the EndProtection texture turned about half a
            // turn.
            Buttons.Add(new Button(new Vector2(1100, 550), new Vector2(150, 550), new Vector2(140, 550), "CustomObjects/EndProtection", -3.132f, 0f));
            // The button list grows by one entry per call.
            return Buttons;
        }

    }
}
