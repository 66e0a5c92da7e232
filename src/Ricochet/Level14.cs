/*
 * Supplies one level's layout through Level overrides: three targets, no fixed obstacles, three
 * custom objects, five moving platforms and four planks. Target and obstacle lists pass through
 * SetUpListForScreen when their getters run. Start and end points are converted with
 * ConvertUnits.ToSimUnits at construction. Custom objects and platforms keep the pixel values
 * written here. Each list getter appends to its field and returns that same list.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    class Level14 : Level
    {
        /// <summary>
        /// Positions must be added before SetUpListForScreen runs, because the field is then
        /// replaced by that call's result. The targets at x=830 and x=450 sit 190 either side of
        /// x=640, the first target's x.
        /// </summary>
        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(640, 650));
            TargetPostions.Add(new Vector2(830, 500));
            TargetPostions.Add(new Vector2(450, 500));

            TargetPostions = SetUpListForScreen(TargetPostions);
        }
        /// <summary>
        /// There are no fixed obstacles, so an empty list goes through SetUpListForScreen, and the
        /// rotation list below also stays at zero entries.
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

        /// <summary>
        /// CreateTargetList runs on each call, so a second call on one instance adds three more
        /// positions before SetUpListForScreen runs again.
        /// </summary>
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
            // This and the texture and rotation getters each add three entries in the same order.
            // The two Obstical pieces at x=280 and x=1000 lie 360 either side of x=640.
            CustomObjectPositions.Add(new Vector2(280, 350));
            CustomObjectPositions.Add(new Vector2(1000, 350));
            CustomObjectPositions.Add(new Vector2(640, 425));

            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("Obstical");
            CustomObjectTextureNames.Add("Obstical");
            CustomObjectTextureNames.Add("CustomObjects/CSection");

            return CustomObjectTextureNames;
        }

        public override List<float> GetCustomObjectRotations()
        {
            CustomObjectRotations.Add(0);
            CustomObjectRotations.Add(0);
            // The third rotation, about a quarter turn, lines up by index with CSection at (640,
            // 425). The two Obstical entries stay at 0.
            CustomObjectRotations.Add(1.566f);

            return CustomObjectRotations;
        }

        public override List<MovingObsticle> GetMovingObsticles()
        {
            // The four platforms form mirrored pairs about x=640, at offsets 280 (360/920) and 440
            // (200/1080). Each left one takes .02 and its mirror -.02.
            MovingObsticles.Add(new MovingObsticle(new Vector2(360, 350), new Vector2(360, 350), 0f,
                "PlatformLarge", .02f, true, ObstacleType.Normal));
            MovingObsticles.Add(new MovingObsticle(new Vector2(920, 350), new Vector2(920, 350), 0f,
                "PlatformLarge", -.02f, true, ObstacleType.Normal));
            MovingObsticles.Add(new MovingObsticle(new Vector2(200, 350), new Vector2(200, 350), 0f,
                "PlatformLarge", .02f, true, ObstacleType.Normal));
            MovingObsticles.Add(new MovingObsticle(new Vector2(1080, 350), new Vector2(1080, 350), 0f,
                "PlatformLarge", -.02f, true, ObstacleType.Normal));
            // The only platform that moves: a Bad platform traveling between x=50 and x=1230 along
            // y=700 at 0.05f, turned about minus a quarter turn, without continuous rotation.
            MovingObsticles.Add(new MovingObsticle(new Vector2(50, 700), new Vector2(1230, 700), 0.05f,
                "PlatformLarge", -1.566f, false, ObstacleType.Bad));
            return MovingObsticles;
        }

        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();
        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<float> CustomObjectRotations = new List<float>();
        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();
        /// <summary>
        /// These pixel values are converted once when the instance is created, and the getters hand
        /// back the converted results.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(640, 500));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(650, 50));
        private int PlankAmount = 4;

    }
}
