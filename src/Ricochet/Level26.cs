/*
 * Defines a level of three targets, four L-shaped custom pieces and two teleports, with three
 * planks, no fixed or moving obstacles and its own launch direction. Targets and the empty
 * obstacle list pass through SetUpListForScreen, and the start and end points through
 * ConvertUnits.ToSimUnits at construction. Custom pieces and teleports keep the pixel values
 * written here. Getters append to their fields and return them, so one call per instance yields
 * one copy of the layout.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace Ricochet
{
    class Level26 : Level
    {
        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(550, 380));
            TargetPostions.Add(new Vector2(300, 450));
            TargetPostions.Add(new Vector2(800, 320));

            TargetPostions = SetUpListForScreen(TargetPostions);
        }
        private void CreateObsticalList()
        {
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        private void CreateObsticalRotationList()
        {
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
            // These four positions pair by order with the four LSection textures and four
            // rotations. The two at y=150 are 200 apart in x, and the two at y=550 are 300 apart.
            CustomObjectPositions.Add(new Vector2(400, 150));
            CustomObjectPositions.Add(new Vector2(600, 150));
            CustomObjectPositions.Add(new Vector2(800, 550));
            CustomObjectPositions.Add(new Vector2(500, 550));

            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("CustomObjects/LSection");
            CustomObjectTextureNames.Add("CustomObjects/LSection");
            CustomObjectTextureNames.Add("CustomObjects/LSection");
            CustomObjectTextureNames.Add("CustomObjects/LSection");

            return CustomObjectTextureNames;
        }

        public override List<float> GetCustomObjectRotations()
        {
            // The rotations step round in roughly quarter turns: 1.566, then 0, then 4.71 (about
            // three quarters) and 3.132 (about a half).
            CustomObjectRotations.Add(1.566f);
            CustomObjectRotations.Add(0f);
            CustomObjectRotations.Add(4.71f);
            CustomObjectRotations.Add(3.132f);

            return CustomObjectRotations;
        }

        public override List<MovingObsticle> GetMovingObsticles()
        {
            return MovingObsticles;
        }

        public override List<Teleport> GetTeleports()
        {
            // The first teleport's end moves between (1100, 150) and (1100, 570) at speed 2f,
            // while the second uses the shorter constructor with a fixed end.
            Teleports.Add(new Teleport(new Vector2(450, 100), new Vector2(1100, 150), new Vector2(1100, 570), 2f));
            // Uses the two-point constructor, with both points at y=575 and 650 apart in x.
            Teleports.Add(new Teleport(new Vector2(100, 575), new Vector2(750, 575)));
            return Teleports;
        }

        /// <summary>
        /// Overrides the inherited launch direction with 4.6, where Level15 and Level47 use
        /// negative values.
        /// </summary>
        public override float GetLaunchDirection()
        {
            return 4.6f;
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
        /// Before conversion, the end at (575, 650) sits almost straight below the ball start at
        /// (570, 100).
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(575, 650));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(570, 100));
        private int PlankAmount = 3;

    }
}
