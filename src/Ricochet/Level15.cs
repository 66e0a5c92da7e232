/*
 * Supplies one level's data through Level overrides: three targets, one Bad spinning platform, two
 * L-shaped custom pieces, four planks and its own launch direction. Target and obstacle lists go
 * through SetUpListForScreen, and start and end points through ConvertUnits.ToSimUnits at field
 * initialization. The rest are returned as written, and the list getters add to and return their
 * own fields.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace Ricochet
{
    class Level15 : Level
    {
        /// <summary>
        /// The pixel positions have to be added first, since the field is then swapped for whatever
        /// list SetUpListForScreen returns.
        /// </summary>
        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(300, 300));
            TargetPostions.Add(new Vector2(850, 200));
            TargetPostions.Add(new Vector2(1100, 350));

            TargetPostions = SetUpListForScreen(TargetPostions);
        }
        /// <summary>
        /// There are no fixed obstacles, but the empty list still goes through SetUpListForScreen,
        /// so the returned list comes from that call rather than the field initializer.
        /// </summary>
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
            CustomObjectPositions.Add(new Vector2(600, 160));
            CustomObjectPositions.Add(new Vector2(700, 590));

            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("CustomObjects/LSection");
            CustomObjectTextureNames.Add("CustomObjects/LSection");

            return CustomObjectTextureNames;
        }

        public override List<float> GetCustomObjectRotations()
        {
            CustomObjectRotations.Add(0);
            // By order, the second LSection is turned by -3.132, close to a half turn, while the
            // first stays at 0.
            CustomObjectRotations.Add(-3.132f);

            return CustomObjectRotations;
        }

        public override List<MovingObsticle> GetMovingObsticles()
        {
            // The start and end points are the same and the speed is 0, so the platform does not
            // travel; with continuous rotation on, it spins in place by .02 each frame.
            MovingObsticles.Add(new MovingObsticle(new Vector2(640, 375), new Vector2(640, 375), 
                0f, "PlatformLarge", .02f, true, ObstacleType.Bad));

            return MovingObsticles;
        }

        /// <summary>
        /// Overrides the inherited launch direction with -2; Level14 and Level25 do not override it
        /// and keep the base value.
        /// </summary>
        public override float GetLaunchDirection()
        {
            return -2;
        }

        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();
        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<float> CustomObjectRotations = new List<float>();
        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();
        /// <summary>
        /// Converted to simulation units at construction, unlike the target list, which is adjusted
        /// only when GetTargetPostions runs.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(800, 650));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(500, 100));
        private int PlankAmount = 4;

    }
}
