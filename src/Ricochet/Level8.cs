using System.Collections.Generic;
using Microsoft.Xna.Framework; // Vector2

namespace Ricochet
{
    /// <summary>
    /// Every Get method that builds a list appends to a field, so each is meant to be called once
    /// per Level8 instance. A second call returns every entry twice.
    /// </summary>
    class Level8: Level
    {

        private void CreateTargetList()
        {

            // Add in all the default objecct positions
            // These are the coordinates that the artist specified in the Art Assets document
            TargetPostions.Add(new Vector2(100, 300));
            TargetPostions.Add(new Vector2(700, 100));
            TargetPostions.Add(new Vector2(900, 400));
            TargetPostions.Add(new Vector2(350, 650));


            // This method updates the object position values we just created to operate with the sceen
            // You need to call this method after creating every list of default object postions that will need to change with the screen(its not perminant)    
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {
            // There are four obstacles here. The rotation list below needs the same count and
            // order.
            ObsticalPostions.Add(new Vector2(120, 560));    
            ObsticalPostions.Add(new Vector2(550, 560));
            ObsticalPostions.Add(new Vector2(900, 160));

            ObsticalPostions.Add(new Vector2(450, 110));


            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }
        private void CreateObsticalRotationList()
        {
            ObsticalRotations.Add(0);
            ObsticalRotations.Add(0);
            ObsticalRotations.Add(0);
            // Only the fourth obstacle, at (450, 110), is turned about a quarter turn. The other
            // three stay at 0.
            ObsticalRotations.Add(1.566f);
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
            
            // Nothing is added, so this level returns empty custom object position and texture
            // lists.
            return CustomObjectPositions;
        }
        public override List<string> GetCustomObjectTextureNames()
        {
            
            return CustomObjectTextureNames;
        }



        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();
        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();

        /// <summary>
        /// These points are converted to simulation units at construction, not through
        /// SetUpListForScreen like the target and obstacle lists.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(300, 500));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(1100, 250));

        private int PlankAmount = 6;
    }
}
