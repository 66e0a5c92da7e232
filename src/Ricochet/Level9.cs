/*
 * Describes a level with three targets, five custom objects, two moving obstacles typed Bad, six
 * planks and a warning message. Each list getter appends its hard-coded entries to a field and
 * returns it. Target and obstacle positions go through the inherited SetUpListForScreen. The start
 * and end points are converted from pixels to simulation units when the instance is created.
 */
using System.Collections.Generic;
using FarseerPhysics.Common;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    class Level9 : Level
    {
        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();
        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<float> CustomObjectRotations = new List<float>();
        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();

        /// <summary>
        /// The end point (600,300) lies 60 pixels above the CSection object at (595,360) and just
        /// above where the two moving platforms meet at (600,400).
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(600,300));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(900,50));
        private int PlankAmount = 6;

        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(180,200));
            TargetPostions.Add(new Vector2(1100,520));
            // Two targets at (180,200) and (180,520) share the left side, and (1100,520) mirrors
            // the lower one on the right.
            TargetPostions.Add(new Vector2(180,520));

            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {


            // Nothing is added before this call, so SetUpListForScreen gets an empty list and
            // there are no fixed obstacles.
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
            // The five entries follow the same order as the five texture names and five rotations:
            // one CSection first, then four PointBox objects at the bottom, top, left edge and
            // right edge.
            CustomObjectPositions.Add(new Vector2(595,360));
            CustomObjectPositions.Add(new Vector2(595,650));
            CustomObjectPositions.Add(new Vector2(610,60));
            CustomObjectPositions.Add(new Vector2(80,360));
            CustomObjectPositions.Add(new Vector2(1200, 360));
            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("CustomObjects/CSection");
            CustomObjectTextureNames.Add("CustomObjects/PointBox");
            CustomObjectTextureNames.Add("CustomObjects/PointBox");
            CustomObjectTextureNames.Add("CustomObjects/PointBox");
            CustomObjectTextureNames.Add("CustomObjects/PointBox");
            return CustomObjectTextureNames;
        }

        public override List<float> GetCustomObjectRotations()
        {
            // The CSection gets -1.566, close to -π/2. The PointBoxes at the left edge (80,360)
            // and right edge (1200,360) get 1.566 and -1.566, values of opposite sign.
            CustomObjectRotations.Add(-1.566f);
            CustomObjectRotations.Add(0);
            CustomObjectRotations.Add(-3.132f);
            CustomObjectRotations.Add(1.566f);
            CustomObjectRotations.Add(-1.566f);
            return CustomObjectRotations;
        }

        public override List<MovingObsticle> GetMovingObsticles()
        {
            // Both platforms end at (600,400), one starting 250 pixels to its left at x 350 and
            // the other 250 to its right at x 850. They share the value 0.05 and are typed Bad.
            MovingObsticles.Add(new MovingObsticle(new Vector2(350,400),new Vector2(600,400),0.05f,"PlatformLarge",0,false,ObstacleType.Bad));
            MovingObsticles.Add(new MovingObsticle(new Vector2(850,400),new Vector2(600,400),0.05f,"PlatformLarge",0,false,ObstacleType.Bad));
            return MovingObsticles;
        }

        public override LevelMessage GetLevelMessages()
        {
            List<string> messages = new List<string>();
            // The two \n breaks split the warning over three lines. The moving obstacles this
            // level adds are the ones created with ObstacleType.Bad.
            messages.Add("Watch out for the red blocks.\nThey will send you back to\nthe start of the level!");
            return new LevelMessage(messages,true);
        }
    }
}
