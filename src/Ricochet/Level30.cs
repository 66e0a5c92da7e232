/*
 * Supplies the fixed layout of one level to the shared Level base: screen-space coordinates for
 * targets and default obstacles, a plank count, ball start and end points in simulation units, six
 * moving-obstacle entries, one teleport and a launch angle. Target and obstacle points are passed
 * through SetUpListForScreen before being returned, while the ball and end points go through
 * ConvertUnits.ToSimUnits once, when the object is built. The list getters fill field-held lists
 * on each call, and the custom-object getters return lists that nothing in this class fills.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerPhysics.Factories;

namespace Ricochet
{
    class Level30 : Level
    {
        //First we need list to store the target postions
        private List<Vector2> TargetPostions = new List<Vector2>();

        //Create a function to create our targets and put our Vector2 positions in the TargetPostions list
        private void CreateTargetList()
        {
            // Each call appends these three points to the same field list, so the list keeps
            // earlier entries and grows by three per call.
            TargetPostions.Add(new Vector2(150, 400));
            TargetPostions.Add(new Vector2(1100, 500));
            TargetPostions.Add(new Vector2(850, 400));

            // The field is replaced by whatever SetUpListForScreen returns, so the caller gets
            // that result rather than the raw points.
            TargetPostions = SetUpListForScreen(TargetPostions);

        }

        //We will do the same to create an oBsticals including a list to store ito
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private void CreateObsticalList()
        {
            // All three obstacles share x = 610, stacked at y 590, 50 and 340.
            ObsticalPostions.Add(new Vector2(610, 590));
            ObsticalPostions.Add(new Vector2(610, 50));
            ObsticalPostions.Add(new Vector2(610, 340));
            

            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }



        //We will do the exact same for the rotation of the Obstical which are floats
        private List<float> ObsticalRotations = new List<float>();
        private void CreateObsticalRotationList()
        {
            // Three zeros, matching the three obstacle positions in count; like the other lists,
            // each call appends three more.
            ObsticalRotations.Add(0);
            ObsticalRotations.Add(0);
            ObsticalRotations.Add(0);
        }

        //For our default obsticals

        public override List<float> GetDefaultObsticalRotations()
        {
            CreateObsticalRotationList();
            return ObsticalRotations;
        }


        //Out target and obstical list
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


        /// <summary>
        /// Returned unchanged by GetPlankAmount.
        /// </summary>
        private int PlankAmount = 5;

        public override int GetPlankAmount()
        {
            return PlankAmount;
        }

        //ball intial start Postion
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(100, 75));

        public override Vector2 GetBallStartPostion()
        {
            return BallStartPostion;
        }


        //End Postion
        //Level end rocket postion
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1100, 650));

        public override Vector2 GetEndPostion()
        {
            return EndPostion;
        }


        //Do the same for custom objects
        private List<Vector2> CustomObjectPositions = new List<Vector2>();

        /// <summary>
        /// Stays empty here, as do the texture-name and rotation lists below.
        /// </summary>
        public override List<Vector2> GetCustomObjectPositions()
        {
            return CustomObjectPositions;
        }
        private List<string> CustomObjectTextureNames = new List<string>();

        public override List<string> GetCustomObjectTextureNames()
        {
            return CustomObjectTextureNames;
        }
        private List<float> CustomObjectRotations = new List<float>();

        public override List<float> GetCustomObjectRotations()
        {
            return CustomObjectRotations;
        }

        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();

        public override List<MovingObsticle> GetMovingObsticles()
        {
            // Each entry passes the same point as both of its first two arguments; the six form
            // two mirrored columns, x 150 and 395 on the left and x 830 and 1125 on the right, at
            // y 200, 400 and 600.
            MovingObsticles.Add(new MovingObsticle(new Vector2(150, 200), new Vector2(150, 200), 0.04f, "PlatformLarge", 0, false, ObstacleType.Bad));
            MovingObsticles.Add(new MovingObsticle(new Vector2(395, 400), new Vector2(395, 400), 0.04f, "PlatformLarge", 0, false, ObstacleType.Bad));
            MovingObsticles.Add(new MovingObsticle(new Vector2(150, 600), new Vector2(150, 600), 0.04f, "PlatformLarge", 0, false, ObstacleType.Bad));

            MovingObsticles.Add(new MovingObsticle(new Vector2(830, 200), new Vector2(830, 200), 0.04f, "PlatformLarge", 0, false, ObstacleType.Bad));
            MovingObsticles.Add(new MovingObsticle(new Vector2(1125, 400), new Vector2(1125, 400), 0.04f, "PlatformLarge", 0, false, ObstacleType.Bad));
            MovingObsticles.Add(new MovingObsticle(new Vector2(830, 600), new Vector2(830, 600), 0.04f, "PlatformLarge", 0, false, ObstacleType.Bad));

            return MovingObsticles;
        }

        private List<Teleport> Teleports = new List<Teleport>();
        public override List<Teleport> GetTeleports()
        {
            // One teleport with points (400, 550) and (800, 100), added again on every call.
            Teleports.Add(new Teleport(new Vector2(400, 550), new Vector2(800, 100)));

            return Teleports;
        }

        /// <summary>
        /// 1.566 radians, just under π/2 (about 1.571).
        /// </summary>
        public override float GetLaunchDirection()
        {
            return 1.566f;
        }
    }


}
