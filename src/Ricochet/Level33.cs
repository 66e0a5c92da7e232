/*
 * Describes a level with three targets, one fixed obstacle, four L-section custom objects, five
 * teleports, no moving platforms and five planks. It follows the same pattern as the other levels.
 * Each override fills a private list field on demand and returns that field. Target and obstacle
 * positions go through SetUpListForScreen, while ball start and end are converted to simulation
 * units at construction.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework; // Vector2

namespace Ricochet
{
    class Level33: Level
    {

        private void CreateTargetList()
        {

            // Add in all the default objecct positions
            // These are the coordinates that the artist specified in the Art Assets document
            TargetPostions.Add(new Vector2(360, 75));
            TargetPostions.Add(new Vector2(750, 400));
            TargetPostions.Add(new Vector2(410, 500));


            // This method updates the object position values we just created to operate with the sceen
            // You need to call this method after creating every list of default object postions that will need to change with the screen(its not perminant)    
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        /// <summary>
        /// A single obstacle sits at pixel point (600, 300). It pairs with the single zero in
        /// CreateObsticalRotationList, keeping the two lists one-to-one by index.
        /// </summary>
        private void CreateObsticalList()
        {
            ObsticalPostions.Add(new Vector2(600, 300));    


            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }
        private void CreateObsticalRotationList()
        {
            ObsticalRotations.Add(0);
        }

        public override List<float> GetDefaultObsticalRotations()
        {
            CreateObsticalRotationList();
            return ObsticalRotations;
        }


        /// <summary>
        /// CreateTargetList appends to TargetPostions on every call, so repeated calls add to the
        /// list rather than rebuild it.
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
        /// Two pairs of L sections sit at x 1100 and x 140. Index i here matches index i in the
        /// texture and rotation lists; for example, (140, 0) at index 3 takes rotation 4.71f.
        /// </summary>
        public override List<Vector2> GetCustomObjectPositions()
        {
            CustomObjectPositions.Add(new Vector2(1100, 300));
            CustomObjectPositions.Add(new Vector2(1100, 600));
            CustomObjectPositions.Add(new Vector2(140, 300));
            CustomObjectPositions.Add(new Vector2(140,  0));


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
            // Put all your rotations here
            // float rotations matching the vector2 object postions will go here
            CustomObjectRotations.Add(3.12f);
            CustomObjectRotations.Add(1.566f);
            CustomObjectRotations.Add(0.00f);
            CustomObjectRotations.Add(4.71f);



            return CustomObjectRotations;
        }
        /// <summary>
        /// Nothing is ever added to MovingObsticles, so this level returns an empty platform list.
        /// </summary>
        public override List<MovingObsticle> GetMovingObsticles()
        {
            return MovingObsticles;
        }


        /// <summary>
        /// Adds five teleports, each built from two pixel-space points that are passed in without
        /// conversion here; for example, the first links (100, 250) with (800, 150). Entries are
        /// appended on every call, so calling the getter again grows the list.
        /// </summary>
        public override List<Teleport> GetTeleports()
        {
            Teleports.Add(new Teleport(new Vector2(100, 250), new Vector2(800, 150)));
            Teleports.Add(new Teleport(new Vector2(350, 200), new Vector2(1200, 350)));
            Teleports.Add(new Teleport(new Vector2(900, 350), new Vector2(300, 550)));
            Teleports.Add(new Teleport(new Vector2(450, 650), new Vector2(125, 450)));
            Teleports.Add(new Teleport(new Vector2(700, 600), new Vector2(600, 75)));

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
        /// Both points are converted from pixels with ConvertUnits.ToSimUnits when the level object
        /// is constructed: the end at (1200, 550) in the lower right, the start at (50, 50) in the
        /// upper left.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1200, 550));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(50, 50));

        private int PlankAmount = 5;
    }
}
