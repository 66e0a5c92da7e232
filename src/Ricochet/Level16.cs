/*
 * Supplies the layout for one level by overriding the Level getters for targets, obstacles, custom
 * objects, moving obstacles, plank count, ball start, end point and launch direction. The target
 * and obstacle getters first run a Create method that fills the field list, then pass it through
 * SetUpListForScreen and keep the list that call returns. The custom-object and moving-obstacle
 * getters add their entries directly to the field lists. None of the getters clears a list first,
 * so calling a list getter twice on one instance leaves the entries in it twice.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    class Level16 : Level
    {
        #region Members
        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();

        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<float> CustomObjectRotations = new List<float>();

        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();

        /// <summary>
        /// Both points go through ConvertUnits.ToSimUnits once, when the object is built. The list
        /// positions below are returned without that call.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1000, 550));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(500, 600));

        private int PlankAmount = 4;
        #endregion
        /// <summary>
        /// Adds three targets, then replaces the field with the list that SetUpListForScreen
        /// returns. A second call adds three more entries to that returned list.
        /// </summary>
        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(300, 300));
            TargetPostions.Add(new Vector2(850, 200));
            TargetPostions.Add(new Vector2(1100, 350));

            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {
            // No positions are added, so SetUpListForScreen receives an empty list.
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        private void CreateObsticalRotationList()
        {

        }

        /// <summary>
        /// CreateObsticalRotationList adds nothing, so this returns an empty list.
        /// </summary>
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
            //Corridor battler
            CustomObjectPositions.Add(new Vector2(580, 410));


            //Corridor blocker
            CustomObjectPositions.Add(new Vector2(600, 590));
            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            //Corridor battler
            CustomObjectTextureNames.Add("Obstical");


            //Corridor blocker
            CustomObjectTextureNames.Add("CustomObjects/LSection");
            return CustomObjectTextureNames;
        }

        /// <summary>
        /// 3.132 is exactly twice 1.566.
        /// </summary>
        public override List<float> GetCustomObjectRotations()
        {
            //Corridor battler
            CustomObjectRotations.Add(1.566f);


            //Corridor blocker
            CustomObjectRotations.Add(-1.566f);


            //Corridor blocker
            CustomObjectRotations.Add(-3.132f);
            return CustomObjectRotations;
        }

        /// <summary>
        /// The first entry passes the same point for both position arguments, with 0 as its third
        /// argument, 0.02 as its fifth and true. The second spans two points on y = 450, with 0.08,
        /// 0 and false. Both use ObstacleType.Bad.
        /// </summary>
        public override List<MovingObsticle> GetMovingObsticles()
        {
            MovingObsticles.Add(new MovingObsticle(new Vector2(600, 325), new Vector2(600, 325), 0f, "PlatformLarge", 0.02f, true, ObstacleType.Bad));

            MovingObsticles.Add(new MovingObsticle(new Vector2(0, 450), new Vector2(600, 450), 0.08f, "PlatformLarge", 0f, false, ObstacleType.Bad));
            return MovingObsticles;
        }

        public override float GetLaunchDirection()
        {
            return -1.5f;
        }
    }
}
