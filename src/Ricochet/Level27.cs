/*
 * Supplies the layout for a level that has five static obstacles, three targets and a single
 * teleport, and no custom objects or moving obstacles. Each list getter runs its Create method and
 * then returns the field. Targets and obstacle positions go through SetUpListForScreen, and the
 * rotations are returned as they were added. Every call appends to the same lists again.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    class Level27 : Level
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
        /// The end and ball start points are converted with ConvertUnits.ToSimUnits when the object
        /// is built, unlike the list positions.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1000, 650));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(520, 100));

        private int PlankAmount = 3;
        #endregion
        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(520, 380));
            TargetPostions.Add(new Vector2(130, 450));
            TargetPostions.Add(new Vector2(975, 320));

            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {
            // There are five positions here and five rotations in CreateObsticalRotationList,
            // added in the same order. The two entries at y = 350 get 1.566, and the other three
            // get 0.
            ObsticalPostions.Add(new Vector2(320, 360));
            ObsticalPostions.Add(new Vector2(320, 100));

            ObsticalPostions.Add(new Vector2(1200, 350));
            ObsticalPostions.Add(new Vector2(750, 350));
            ObsticalPostions.Add(new Vector2(700, 600));


            // The field is swapped for the list that SetUpListForScreen returns, so later
            // additions go to that list.
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        private void CreateObsticalRotationList()
        {
            ObsticalRotations.Add(0f);
            ObsticalRotations.Add(0f);
            ObsticalRotations.Add(1.566f);
            ObsticalRotations.Add(1.566f);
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
        /// Nothing in this class adds to the custom-object or moving-obstacle lists. These four
        /// getters therefore return empty lists.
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
            // This teleport's end moves between (800, 200) and (1150, 200) at speed 2. A repeat
            // call appends another copy.
            Teleports.Add(new Teleport(new Vector2(100, 100), new Vector2(800, 200), new Vector2(1150, 200), 2));
            return Teleports;
        }
    }
}
