using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerPhysics.Factories;

namespace Ricochet
{
    /// <summary>
    /// Layout with no default obstacles. Three custom objects and two hazardous moving platforms
    /// block the middle.
    /// </summary>
    class Level20 : Level
    {
        //First we need list to store the target postions
        private List<Vector2> TargetPostions = new List<Vector2>();

        //Create a function to create our targets and put our Vector2 positions in the TargetPostions list
        private void CreateTargetList()
        {
            // Target pixel positions, adjusted by SetUpListForScreen below.
            TargetPostions.Add(new Vector2(200, 400));
            TargetPostions.Add(new Vector2(600, 150));
            TargetPostions.Add(new Vector2(1080, 400));

            TargetPostions = SetUpListForScreen(TargetPostions);

        }

        //We will do the same to create an oBsticals including a list to store ito
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private void CreateObsticalList()
        {
            // The list is empty here, so SetUpListForScreen receives zero entries.
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }



        //We will do the exact same for the rotation of the Obstical which are floats
        private List<float> ObsticalRotations = new List<float>();
        /// <summary>
        /// This stays empty to match the empty obstacle list.
        /// </summary>
        private void CreateObsticalRotationList()
        {
            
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
        /// This level allows five planks.
        /// </summary>
        private int PlankAmount = 5;

        public override int GetPlankAmount()
        {
            return PlankAmount;
        }

        //ball intial start Postion
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(100, 100));

        /// <summary>
        /// The ball starts at pixel (100, 100), converted to simulation units.
        /// </summary>
        public override Vector2 GetBallStartPostion()
        {
            return BallStartPostion;
        }


        //End Postion
        //Level end rocket postion
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(600, 600));

        /// <summary>
        /// The exit sits at pixel (600, 600), converted to simulation units.
        /// </summary>
        public override Vector2 GetEndPostion()
        {
            return EndPostion;
        }


        //Do the same for custom objects
        private List<Vector2> CustomObjectPositions = new List<Vector2>();

        public override List<Vector2> GetCustomObjectPositions()
        {
            // Three entries, which must line up by index with the textures and rotations.
            CustomObjectPositions.Add(new Vector2(300, 125));
            CustomObjectPositions.Add(new Vector2(900, 125));
            CustomObjectPositions.Add(new Vector2(600, 360));
            return CustomObjectPositions;
        }
        private List<string> CustomObjectTextureNames = new List<string>();

        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("Obstical");
            CustomObjectTextureNames.Add("Obstical");
            CustomObjectTextureNames.Add("CustomObjects/Square");
            return CustomObjectTextureNames;
        }
        private List<float> CustomObjectRotations = new List<float>();

        public override List<float> GetCustomObjectRotations()
        {
            // All three custom objects are unrotated.
            CustomObjectRotations.Add(0);
            CustomObjectRotations.Add(0);
            CustomObjectRotations.Add(0);
            return CustomObjectRotations;
        }

        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();

        public override List<MovingObsticle> GetMovingObsticles()
        {
            // This platform is turned about a quarter turn and travels vertically between y = 390
            // and y = 585.
            MovingObsticles.Add(new MovingObsticle(new Vector2(520, 390), new Vector2(520, 585), 0.04f, "PlatformLarge", 1.566f, false, ObstacleType.Bad));
            // The second platform's endpoints are listed in reverse order of the first's, at x =
            // 680.
            MovingObsticles.Add(new MovingObsticle(new Vector2(680, 585), new Vector2(680, 390), 0.04f, "PlatformLarge", 1.566f, false, ObstacleType.Bad));

            return MovingObsticles;
        }
    }
}
