using System.Collections.Generic;
using Microsoft.Xna.Framework; // Vector2

namespace Ricochet
{
    /// <summary>
    /// Every Get method that builds a list appends to a field, so each is meant to be called once
    /// per Level22 instance. A second call returns every entry twice.
    /// </summary>
    class Level22: Level
    {

        private void CreateTargetList()
        {

            // Add in all the default objecct positions
            // These are the coordinates that the artist specified in the Art Assets document
            TargetPostions.Add(new Vector2(100, 350));
            TargetPostions.Add(new Vector2(600, 550));
            TargetPostions.Add(new Vector2(1100, 350));
            TargetPostions.Add(new Vector2(500, 350));


            // This method updates the object position values we just created to operate with the sceen
            // You need to call this method after creating every list of default object postions that will need to change with the screen(its not perminant)    
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {
            // No positions are added, so this passes an empty list and the level has no default
            // obstacles. The rotation list stays empty to match.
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
            // These three pieces are matched by index with the texture names and rotations below.
            CustomObjectPositions.Add(new Vector2(800, 400));
            CustomObjectPositions.Add(new Vector2(300, 400));
            CustomObjectPositions.Add(new Vector2(750, 150));


            return CustomObjectPositions;
        }
        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("CustomObjects/LSection");
            CustomObjectTextureNames.Add("CustomObjects/LSection");
            // The third piece is a CSection while the first two are LSections. Its index ties it
            // to the position (750, 150).
            CustomObjectTextureNames.Add("CustomObjects/CSection");


            return CustomObjectTextureNames;
        }


        public override List<float> GetCustomObjectRotations()
        {
            // Put all your rotations here
            // float rotations matching the vector2 object postions will go here
            CustomObjectRotations.Add(0.000f);
            // The second L and the C get about a quarter turn (≈ π/2 radians), while the first L
            // stays unrotated.
            CustomObjectRotations.Add(1.566f);
            CustomObjectRotations.Add(1.566f);


            return CustomObjectRotations;
        }
        public override List<MovingObsticle> GetMovingObsticles()
        {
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
        /// These points are converted to simulation units at construction, not through
        /// SetUpListForScreen.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(750, 250));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(500, 50));

        private int PlankAmount = 6;
    }
}
