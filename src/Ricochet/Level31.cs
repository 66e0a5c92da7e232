using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerPhysics.Factories;

namespace Ricochet
{
    /// <summary>
    /// Layout with four obstacles, one custom square, one hazardous moving platform and two
    /// teleports.
    /// </summary>
    class Level31 : Level
    {
        //First we need list to store the target postions
        private List<Vector2> TargetPostions = new List<Vector2>();

        //Create a function to create our targets and put our Vector2 positions in the TargetPostions list
        private void CreateTargetList()
        {
            // Target pixel positions, adjusted by SetUpListForScreen below.
            TargetPostions.Add(new Vector2(360, 200));
            TargetPostions.Add(new Vector2(1050, 575));
            TargetPostions.Add(new Vector2(375, 500));

            TargetPostions = SetUpListForScreen(TargetPostions);


        }

        //We will do the same to create an oBsticals including a list to store ito
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private void CreateObsticalList()
        {
            // Four obstacles, which need exactly four rotations at matching indices.
            ObsticalPostions.Add(new Vector2(550, 620));
            ObsticalPostions.Add(new Vector2(750, 50));
            ObsticalPostions.Add(new Vector2(750, 340));
            ObsticalPostions.Add(new Vector2(150, 330));

            // Keep this reassignment after the Adds. The result replaces the list.
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }



        //We will do the exact same for the rotation of the Obstical which are floats
        private List<float> ObsticalRotations = new List<float>();
        private void CreateObsticalRotationList()
        {
            // The first three obstacles lie flat at rotation 0.
            ObsticalRotations.Add(0);
            ObsticalRotations.Add(0);
            ObsticalRotations.Add(0);
            // The fourth obstacle, at pixel (150, 330), is turned about a quarter turn to stand
            // upright.
            ObsticalRotations.Add(1.566f);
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
        /// This level allows five planks, one more than the four-plank levels.
        /// </summary>
        private int PlankAmount = 5;

        public override int GetPlankAmount()
        {
            return PlankAmount;
        }

        //ball intial start Postion
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(100, 650));

        /// <summary>
        /// The ball start was converted from pixel (100, 650) to simulation units when the field
        /// was initialised.
        /// </summary>
        public override Vector2 GetBallStartPostion()
        {
            return BallStartPostion;
        }


        //End Postion
        //Level end rocket postion
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(750, 600));

        /// <summary>
        /// The exit sits at pixel (750, 600), converted to simulation units.
        /// </summary>
        public override Vector2 GetEndPostion()
        {
            return EndPostion;
        }


        //Do the same for custom objects
        private List<Vector2> CustomObjectPositions = new List<Vector2>();

        /// <summary>
        /// There is one custom object, so the texture and rotation lists also hold exactly one
        /// entry.
        /// </summary>
        public override List<Vector2> GetCustomObjectPositions()
        {
            CustomObjectPositions.Add(new Vector2(1070, 400));
            return CustomObjectPositions;
        }
        private List<string> CustomObjectTextureNames = new List<string>();

        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("CustomObjects/Square");
            return CustomObjectTextureNames;
        }
        private List<float> CustomObjectRotations = new List<float>();

        public override List<float> GetCustomObjectRotations()
        {
            // The square is turned about a quarter turn.
            CustomObjectRotations.Add(1.566f);
            return CustomObjectRotations;
        }


        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();

        public override List<MovingObsticle> GetMovingObsticles()
        {
            // The platform moves horizontally between x = 970 and x = 1150 at y = 400 with step
            // 0.04, and is marked ObstacleType.Bad.
            MovingObsticles.Add(new MovingObsticle(new Vector2(970, 400), new Vector2(1150, 400), 0.04f, "PlatformLarge", 0, false, ObstacleType.Bad));
            return MovingObsticles;
        }
        private List<Teleport> Teleports = new List<Teleport>();
        public override List<Teleport> GetTeleports()
        {
            // Two teleports, each given two points and no third argument, unlike Level42.
            Teleports.Add(new Teleport(new Vector2(550, 400), new Vector2(1050, 200)));
            Teleports.Add(new Teleport(new Vector2(150, 500), new Vector2(150, 150)));
            return Teleports;
        }
    }
}
