/*
 * Lays out a level with three targets, fixed obstacles, two Obstical custom pieces and two Bad
 * spinning platforms, with five planks and an empty teleport list. Targets and obstacles go
 * through SetUpListForScreen when their getters run. Ball start and end points are converted with
 * ConvertUnits.ToSimUnits at construction. The list getters append to and return their own fields.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    class Level36 : Level
    {
        /// <summary>
        /// Targets are added in pixels in this order, and then the field is replaced by
        /// SetUpListForScreen's result.
        /// </summary>
        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(1150, 600));
            TargetPostions.Add(new Vector2(800, 100));
            TargetPostions.Add(new Vector2(575, 475));

            TargetPostions = SetUpListForScreen(TargetPostions);
        }
        private void CreateObsticalList()
        {
            // Two obstacles share x=350 and sit 200 apart vertically; the third stands alone at
            // (1150, 300).
            ObsticalPostions.Add(new Vector2(350, 50));
            ObsticalPostions.Add(new Vector2(350, 250));
            ObsticalPostions.Add(new Vector2(1150, 300));

            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        private void CreateObsticalRotationList()
        {
            ObsticalRotations.Add(0f);
            ObsticalRotations.Add(0f);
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

        public override List<Vector2> GetCustomObjectPositions()
        {
            // Two Obstical pieces; by order in GetCustomObjectRotations, the first is at 0 and the
            // second about a quarter turn.
            CustomObjectPositions.Add(new Vector2(575, 700));
            CustomObjectPositions.Add(new Vector2(600, 300));

            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("Obstical");
            CustomObjectTextureNames.Add("Obstical");

            return CustomObjectTextureNames;
        }

        public override List<float> GetCustomObjectRotations()
        {
            CustomObjectRotations.Add(0);
            CustomObjectRotations.Add(1.568f);

            return CustomObjectRotations;
        }

        public override List<MovingObsticle> GetMovingObsticles()
        {
            // Two Bad platforms are stacked on x=575, 200 apart (y=375 and y=575). Each has its
            // start equal to its end, and their rotation values of -.02 and .02 are of opposite
            // sign.
            MovingObsticles.Add(new MovingObsticle(new Vector2(575, 375), new Vector2(575, 375),
                .04f, "PlatformLarge", -.02f, true, ObstacleType.Bad));
            MovingObsticles.Add(new MovingObsticle(new Vector2(575, 575), new Vector2(575, 575), 
                .04f, "PlatformLarge", .02f, true, ObstacleType.Bad));
            return MovingObsticles;
        }

        /// <summary>
        /// There are no teleports, so this override returns the field as initialized, with nothing
        /// added.
        /// </summary>
        public override List<Teleport> GetTeleports()
        {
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
        /// Converted from pixel values once when the instance is constructed, before any getter
        /// runs.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(550, 100));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(100, 50));
        /// <summary>
        /// Five planks, two more than Level26 and Level47.
        /// </summary>
        private int PlankAmount = 5;

    }
}
