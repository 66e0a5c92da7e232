/*
 * Sets up a level with three targets, one fixed obstacle, four custom objects, three moving
 * platforms of the Bad type and five planks. Custom object positions, texture names and rotations
 * are three lists of four entries each, written in the same order. Targets and the obstacle go
 * through SetUpListForScreen. Every list getter fills its list when called and appends again on
 * later calls. Teleports stay empty.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ricochet
{
        class Level35 : Level
        {
            private List<Vector2> TargetPostions = new List<Vector2>();
            private List<Vector2> ObsticalPostions = new List<Vector2>();
            private List<float> ObsticalRotations = new List<float>();
            private List<Vector2> CustomObjectPositions = new List<Vector2>();
            private List<string> CustomObjectTextureNames = new List<string>();
            private List<float> CustomObjectRotations = new List<float>();
            private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();
            private List<Teleport> Teleports = new List<Teleport>();

            private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1200, 550));
            private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(100,50));
            private int PlankAmount = 5;

            

            /// <summary>
            /// Three screen points, replaced by their simulation-unit copies in the last step.
            /// </summary>
            private void CreateTargetList()
            {
                TargetPostions.Add(new Vector2(100, 250));
                TargetPostions.Add(new Vector2(800, 100));
                TargetPostions.Add(new Vector2(600, 525));
                TargetPostions = SetUpListForScreen(TargetPostions);
            }

            private void CreateObsticalList()
            {
                // A single obstacle at screen (400, 100), converted to simulation units on the
                // next line.
                ObsticalPostions.Add(new Vector2(400, 100));
                ObsticalPostions = SetUpListForScreen(ObsticalPostions);
            }

            private void CreateObsticalRotationList() {
                ObsticalRotations.Add(0.0f);
                ObsticalRotations.Add(0.0f);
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


            /// <summary>
            /// Four entries, in the same order as the four texture names and four rotations below.
            /// These positions stay in screen coordinates.
            /// </summary>
            public override List<Vector2> GetCustomObjectPositions()
            {
                CustomObjectPositions.Add(new Vector2(250, 350));
                CustomObjectPositions.Add(new Vector2(950, 300));
                CustomObjectPositions.Add(new Vector2(800, 300));
                CustomObjectPositions.Add(new Vector2(400, 300));
                return CustomObjectPositions;
               
            }

            public override List<string> GetCustomObjectTextureNames()
            {
                CustomObjectTextureNames.Add("CustomObjects/Triangle");
                CustomObjectTextureNames.Add("CustomObjects/Triangle");
                CustomObjectTextureNames.Add("CustomObjects/Square");
                CustomObjectTextureNames.Add("Obstical");
                return CustomObjectTextureNames;
            }

            /// <summary>
            /// The two triangles get opposite signs, -1.568 and 1.568, so they are turned in
            /// opposite directions. The square and the Obstical texture stay at zero.
            /// </summary>
            public override List<float> GetCustomObjectRotations()
            {
                CustomObjectRotations.Add(-1.568f);
                CustomObjectRotations.Add(1.568f);
                CustomObjectRotations.Add(0.0f);
                CustomObjectRotations.Add(0.0f);
                return CustomObjectRotations;
            }

            public override List<MovingObsticle> GetMovingObsticles()
            {
                // Start minus end is (-250, 0), labelled Negative, so this platform first steps
                // toward x 1150. A rotation of 0 with continuous rotation off leaves it unrotated.
                MovingObsticles.Add(new MovingObsticle(new Vector2(900, 300), new Vector2(1150, 300), 0.04f, "PlatformLarge", 0.0f, false, ObstacleType.Bad));
                // Start minus end is (175, 0), labelled Positive, so this platform first steps
                // toward x 125.
                MovingObsticles.Add(new MovingObsticle(new Vector2(300, 350), new Vector2(125, 350), 0.04f, "PlatformLarge", 0.0f, false, ObstacleType.Bad));
                // Start equals end, so the offset is (0, 0). Neither axis ever moves and the
                // direction label flips on every update. The only motion is the 0.02 added to the
                // body's rotation each update, so this platform spins in place.
                MovingObsticles.Add(new MovingObsticle(new Vector2(400, 578), new Vector2(400, 578), 0.04f, "PlatformLarge", 0.02f, true, ObstacleType.Bad));
                return MovingObsticles;
            }

            public override List<Teleport> GetTeleports() {
                return Teleports;
            }
        }
    }
