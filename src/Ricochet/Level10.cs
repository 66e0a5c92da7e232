/*
 * Describes one level's layout by overriding the Level getters. It has four targets, no fixed
 * obstacles, six triangle custom objects in two rows, three moving platforms and two planks. Each
 * getter fills one of the private list fields below on demand and returns that same list instance.
 * Target and obstacle positions pass through SetUpListForScreen before they are returned. The ball
 * start and end points are converted with ConvertUnits.ToSimUnits when the object is built.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework; // Vector2

namespace Ricochet
{
    class Level10: Level
    {

        /// <summary>
        /// Fills TargetPostions with four pixel points and then replaces the field with the list
        /// SetUpListForScreen returns. The raw points form a shallow arc: the outer two are at y
        /// 360 and the inner two at y 300.
        /// </summary>
        private void CreateTargetList()
        {

            // Add in all the default objecct positions
            // These are the coordinates that the artist specified in the Art Assets document
            TargetPostions.Add(new Vector2(300, 360));
            TargetPostions.Add(new Vector2(500, 300));
            TargetPostions.Add(new Vector2(700, 300));
            TargetPostions.Add(new Vector2(900, 360));


            // This method updates the object position values we just created to operate with the sceen
            // You need to call this method after creating every list of default object postions that will need to change with the screen(its not perminant)    
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        /// <summary>
        /// No obstacle positions are added, so SetUpListForScreen receives an empty list and the
        /// level has no fixed obstacles. The rotation list below stays empty to match.
        /// </summary>
        private void CreateObsticalList()
        {
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }
        private void CreateObsticalRotationList()
        {
        }

        /// <summary>
        /// CreateObsticalRotationList adds nothing in this level, so this always returns the same
        /// empty list instance.
        /// </summary>
        public override List<float> GetDefaultObsticalRotations()
        {
            CreateObsticalRotationList();
            return ObsticalRotations;
        }


        /// <summary>
        /// Each call runs CreateTargetList again, which appends to the current contents of
        /// TargetPostions before converting. A second call therefore builds on the first call's
        /// result instead of starting fresh.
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

        /// <summary>
        /// The three custom object lists are parallel by index: entry i of positions, texture names
        /// and rotations describes one object, so all three must keep six entries in the same
        /// order. The columns at x 400, 600 and 800 each get one triangle at y 70 and one at y 650.
        /// </summary>
        public override List<Vector2> GetCustomObjectPositions()
        {
            CustomObjectPositions.Add(new Vector2(600, 70));
            CustomObjectPositions.Add(new Vector2(600, 650));
            CustomObjectPositions.Add(new Vector2(400, 70));
            CustomObjectPositions.Add(new Vector2(400, 650));
            CustomObjectPositions.Add(new Vector2(800, 70));
            CustomObjectPositions.Add(new Vector2(800, 650));

            return CustomObjectPositions;
        }
        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("CustomObjects/Triangle");
            CustomObjectTextureNames.Add("CustomObjects/Triangle");
            CustomObjectTextureNames.Add("CustomObjects/Triangle");
            CustomObjectTextureNames.Add("CustomObjects/Triangle");
            CustomObjectTextureNames.Add("CustomObjects/Triangle");
            CustomObjectTextureNames.Add("CustomObjects/Triangle");


            return CustomObjectTextureNames;
        }


        /// <summary>
        /// Even indices belong to the top-row triangles at y 70 and share the rotation -3.132f. Odd
        /// indices belong to the bottom row at y 650 and use zero.
        /// </summary>
        public override List<float> GetCustomObjectRotations()
        {
            // Put all your rotations here
            // float rotations matching the vector2 object postions will go here
            CustomObjectRotations.Add(-3.132f); // 0
            CustomObjectRotations.Add(0.00f); // 1
            CustomObjectRotations.Add(-3.132f); // 2
            CustomObjectRotations.Add(0.00f); // 3
            CustomObjectRotations.Add(-3.132f); // 4
            CustomObjectRotations.Add(0.00f); // 5


            return CustomObjectRotations;
        }
        /// <summary>
        /// The three platforms sit on the same x columns as the triangles, and each runs between y
        /// 0 and y 720. The one at x 600 lists 720 first, the reverse of the other two, and each
        /// platform has its own third argument.
        /// </summary>
        public override List<MovingObsticle> GetMovingObsticles()
        {
            MovingObsticles.Add(new MovingObsticle(new Vector2(600, 720), new Vector2(600, 0), 0.05f, "PlatformLarge", 1.566f, false, ObstacleType.Bad));
            MovingObsticles.Add(new MovingObsticle(new Vector2(400, 0), new Vector2(400, 720), 0.07f, "PlatformLarge", 1.566f, false, ObstacleType.Bad));
            MovingObsticles.Add(new MovingObsticle(new Vector2(800, 0), new Vector2(800, 720), 0.06f, "PlatformLarge", 1.566f, false, ObstacleType.Bad));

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
        /// Converted with ConvertUnits.ToSimUnits when the object is created. The custom object,
        /// moving platform and teleport coordinates are instead handed over in pixel form.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1100, 600));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(100, 100));

        private int PlankAmount = 2;
    }
}
