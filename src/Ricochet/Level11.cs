/*
 * Describes one level as fixed data: pixel coordinates for targets, obstacles and custom objects,
 * the ball start and end points, three planks, a launch direction of 1.5 and two opening messages.
 * Most list getters first append hard-coded entries to a list field and then return that field, so
 * the lists are filled by whoever calls the getters. Target and obstacle positions go through the
 * inherited SetUpListForScreen. The start and end points are converted to simulation units with
 * ConvertUnits.ToSimUnits when the instance is created.
 */
using System.Collections.Generic;
using FarseerPhysics.Common;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    class Level11 : Level
    {
        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();
        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<float> CustomObjectRotations = new List<float>();
        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();

        /// <summary>
        /// ToSimUnits turns the display-pixel point into Farseer simulation units once, at
        /// construction. The getters return the converted value, while the target and obstacle
        /// lists are passed to SetUpListForScreen in raw pixels.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(100,600));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(100,100));
        private int PlankAmount = 3;

        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(300,80));
            TargetPostions.Add(new Vector2(800,80));
            TargetPostions.Add(new Vector2(765,290));
            TargetPostions.Add(new Vector2(480,600));

            // The field is replaced by whatever SetUpListForScreen returns, so later reads of
            // TargetPostions see that result and not necessarily the list the four Adds went into.
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {
            ObsticalPostions.Add(new Vector2(175,250));
            ObsticalPostions.Add(new Vector2(475,250));

            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        private void CreateObsticalRotationList()
        {
            // 1.568 is just under π/2, about a quarter turn if read as radians. There is one entry
            // for each of the two positions in CreateObsticalList.
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
        }

        public override List<float> GetDefaultObsticalRotations()
        {
            // Each call appends the rotations again, so a second call returns four entries instead
            // of two.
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
            // The two positions are in the same order and count as the two texture names and two
            // rotations added by the next two methods.
            CustomObjectPositions.Add(new Vector2(710,284));
            CustomObjectPositions.Add(new Vector2(470,397));
            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("CustomObjects/CSection");
            CustomObjectTextureNames.Add("CustomObjects/PointBox");
            return CustomObjectTextureNames;
        }

        public override List<float> GetCustomObjectRotations()
        {
            CustomObjectRotations.Add(0);
            // -3.14 is close to -π, about a half turn if read as radians, and applies to the
            // second entry, the PointBox at (470,397).
            CustomObjectRotations.Add(-3.14f);
            return CustomObjectRotations;
        }

        public override List<MovingObsticle> GetMovingObsticles()

        {
            // This is the only moving obstacle here. It spans the full width from x 0 to x 1280 at
            // y 700 and is typed Normal rather than Bad.
            MovingObsticles.Add(new MovingObsticle(new Vector2(0,700),new Vector2(1280,700),0.05f,"PlatformLarge",0,false,ObstacleType.Normal));
            return MovingObsticles;
        }

        public override float GetLaunchDirection()
        {
            return 1.5f;
        }

        /// <summary>
        /// The "\n" in the second message splits it over two lines. The message timer is on, so
        /// the pages also advance by themselves.
        /// </summary>
        public override LevelMessage GetLevelMessages()
        {
            List<string> messages = new List<string>();
            messages.Add("Not all moving blocks are bad");
            messages.Add("If a block is coloured normally then\nyou can use it like any other block");
            return new LevelMessage(messages,true);
        }
    }
}
