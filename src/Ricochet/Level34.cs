/*
 * Describes a level with three targets, four fixed obstacles split into two pairs, two moving
 * obstacles and five planks. It has no custom objects. The list getters fill their fields on call,
 * except the three custom object getters, which return their fields untouched. Target and obstacle
 * positions go through the inherited SetUpListForScreen. The level also overrides the launch
 * direction with 1.568.
 */
using System.Collections.Generic;
using FarseerPhysics.Common;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    class Level34 : Level
    {
        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();
        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<float> CustomObjectRotations = new List<float>();
        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();
        private List<Teleport> Teleports = new List<Teleport>();

        /// <summary>
        /// The end point (1200,550) and the start point (50,50) are at opposite corners of the
        /// layout. Both are converted from pixels to simulation units when the instance is created.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1200,550));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(50,50));
        private int PlankAmount = 5;

        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(360,100));
            TargetPostions.Add(new Vector2(650,375));
            TargetPostions.Add(new Vector2(350,550));

            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {
            // The four obstacles are at y 350, two on the left at x 75 and 375 and two on the
            // right at x 900 and 1200, leaving a gap from x 375 to x 900.
            ObsticalPostions.Add(new Vector2(75,350));
            ObsticalPostions.Add(new Vector2(375,350));
            ObsticalPostions.Add(new Vector2(900,350));
            ObsticalPostions.Add(new Vector2(1200,350));

            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        private void CreateObsticalRotationList()
        {
            // There is one rotation for each of the four obstacle positions. 1.568 is just under
            // π/2.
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
            // No custom objects are added, so this getter and the two below return their empty
            // lists.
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
            // The two obstacles run in opposite directions. The first goes from (200,100) to
            // (1100,100) along the top, the second from (1000,600) to (100,600) along the bottom,
            // and both use 0.04 and the "Obstical" texture.
            MovingObsticles.Add(new MovingObsticle(new Vector2(200,100),new Vector2(1100,100),0.04f,"Obstical",0,false,ObstacleType.Normal));
            MovingObsticles.Add(new MovingObsticle(new Vector2(1000,600),new Vector2(100,600),0.04f,"Obstical",0,false,ObstacleType.Normal));
            return MovingObsticles;
        }

        public override float GetLaunchDirection()
        {
            // This is the same launch direction value that Level45 returns.
            return 1.568f;
        }
    }
}
