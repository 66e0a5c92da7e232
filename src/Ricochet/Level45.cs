/*
 * Describes a level with three targets, one ramp-textured custom object, one teleport, three
 * planks and a launch direction of 1.568. It has no fixed or moving obstacles and no buttons. List
 * getters fill their fields on call, and target and obstacle positions go through the inherited
 * SetUpListForScreen. The start and end points are converted to simulation units when the instance
 * is created.
 */
using System.Collections.Generic;
using FarseerPhysics.Common;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    class Level45 : Level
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
        /// The end point (525,625) lies at the same height as the teleport's second point
        /// (750,625), 225 pixels to its left.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(525, 625));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(150,500));
        private int PlankAmount = 3;

        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(375,150));
            TargetPostions.Add(new Vector2(675,350));
            TargetPostions.Add(new Vector2(975,150));

            // The three targets form a V: two at y 150, at x 375 and 975, and one lower at
            // (675,350), midway between them.
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {


            // The list is still empty at this call, so no fixed obstacles are placed.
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
            // A single ramp sits at (650,570) with rotation 2.55. Position, texture and rotation
            // are each added once, so the three lists stay at one entry each.
            CustomObjectPositions.Add(new Vector2(650,570));
            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("CustomObjects/Ramp");
            return CustomObjectTextureNames;
        }

        public override List<float> GetCustomObjectRotations()
        {
            CustomObjectRotations.Add(2.55f);
            return CustomObjectRotations;
        }

        public override List<MovingObsticle> GetMovingObsticles()
        {
            return MovingObsticles;
        }

        public override List<Teleport> GetTeleports()
        {
            // The teleport is built from (200,300) and (750,625). Each call to GetTeleports adds
            // another copy to the list.
            Teleports.Add(new Teleport(new Vector2(200, 300), new Vector2(750, 625)));
            return Teleports;
        }

        public override float GetLaunchDirection()
        {
            return 1.568f;
        }

        /// <summary>
        /// This field is declared apart from the others but is still initialised at construction,
        /// before any getter runs. Nothing adds to it, so GetButtons returns an empty list.
        /// </summary>
        private List<Button> Buttons = new List<Button>();

        public override List<Button> GetButtons()
        {
            return Buttons;
        }
    }
}
