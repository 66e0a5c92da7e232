/*
 * Builds a level with three targets, three fixed obstacles, one teleport and one button, and no
 * custom pieces or moving platforms, using three planks and its own launch direction. Targets and
 * obstacles go through SetUpListForScreen, and ball start and end through ConvertUnits.ToSimUnits
 * at construction. The teleport and button keep their pixel values, and getters that add entries
 * append to their fields on each call.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    class Level47 : Level
    {
        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(225, 100));
            TargetPostions.Add(new Vector2(450, 400));
            TargetPostions.Add(new Vector2(850, 450));

            TargetPostions = SetUpListForScreen(TargetPostions);
        }
        /// <summary>
        /// Three obstacles with three matching rotations below. The ones at (175, 300) and (1100,
        /// 450) take 1.568, about a quarter turn, and (640, 550) stays at 0.
        /// </summary>
        private void CreateObsticalList()
        {
            ObsticalPostions.Add(new Vector2(175, 300));
            ObsticalPostions.Add(new Vector2(1100, 450));
            ObsticalPostions.Add(new Vector2(640, 550));

            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        private void CreateObsticalRotationList()
        {
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(0f);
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

        /// <summary>
        /// There are no custom pieces, so this and the texture and rotation getters return empty
        /// fields, keeping all three at zero entries.
        /// </summary>
        public override List<Vector2> GetCustomObjectPositions()
        {
            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            return CustomObjectTextureNames;
        }

        public override List<float> GetCustomObjectRotations()
        {
            return CustomObjectRotations;
        }

        public override List<MovingObsticle> GetMovingObsticles()
        {
            return MovingObsticles;
        }

        public override List<Teleport> GetTeleports()
        {
            // Uses the two-point constructor to link (1150, 625), near the ball start at (1000,
            // 625), with (100, 100).
            Teleports.Add(new Teleport(new Vector2(1150, 625), new Vector2(100, 100)));
            return Teleports;
        }

        public override float GetLaunchDirection()
        {
            // About minus a quarter turn, the same magnitude as the 1.568 obstacle rotations.
            return -1.568f;
        }

        public override List<Button> GetButtons()
        {
            // One button at (825, 150), with two further points 200 apart on y=75 (x=300 and
            // x=500), a PlatformLarge texture and two 1.568 values.
            Buttons.Add(new Button(new Vector2(825, 150), new Vector2(300, 75), new Vector2(500, 75),
                "PlatformLarge", 1.568f, 1.568f));
            return Buttons;
        }

        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();
        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<float> CustomObjectRotations = new List<float>();
        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();
        private List<Teleport> Teleports = new List<Teleport>();
        private List<Button> Buttons = new List<Button>();
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(200, 600));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(1000, 625));
        private int PlankAmount = 3;

    }
}
