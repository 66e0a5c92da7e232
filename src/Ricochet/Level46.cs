/*
 * Sets up a level with three targets, three fixed obstacles, three planks and one button, and
 * replaces the base launch direction of 3.1 with 1.568. The obstacles near the left and right
 * edges get rotation 1.568 and the top one stays at 0. Targets and obstacles pass through
 * SetUpListForScreen inside their getters. The button is built from screen coordinates in
 * GetButtons. Custom objects, moving obstacles and teleports stay empty.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ricochet
{
        class Level46 : Level
        {
            private List<Vector2> TargetPostions = new List<Vector2>();
            private List<Vector2> ObsticalPostions = new List<Vector2>();
            private List<float> ObsticalRotations = new List<float>();
            private List<Vector2> CustomObjectPositions = new List<Vector2>();
            private List<string> CustomObjectTextureNames = new List<string>();
            private List<float> CustomObjectRotations = new List<float>();
            private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();
            private List<Teleport> Teleports = new List<Teleport>();

            private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1150, 600));
            private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(150, 100));
            private int PlankAmount = 3;


            /// <summary>
            /// This list is separate from the base class's m_Buttons, which this level never
            /// returns.
            /// </summary>
            private List<Button> Buttons = new List<Button>();


            
            private void CreateTargetList()
            {
            TargetPostions.Add(new Vector2(375, 150));
            TargetPostions.Add(new Vector2(640, 400));
            TargetPostions.Add(new Vector2(925, 150));
            TargetPostions = SetUpListForScreen(TargetPostions);
            }

            private void CreateObsticalList()
            {
            // Obstacles at screen (150, 300), (1130, 300) and (640, 100), in the same order as the
            // three rotations below.
            ObsticalPostions.Add(new Vector2(150, 300));
            ObsticalPostions.Add(new Vector2(1130, 300));
            ObsticalPostions.Add(new Vector2(640, 100));
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
            }

            private void CreateObsticalRotationList()
            {
                ObsticalRotations.Add(1.568f);
                ObsticalRotations.Add(1.568f);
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


            public override List<Vector2> GetCustomObjectPositions()
            {
                return CustomObjectPositions;

            }

            public override List<string> GetCustomObjectTextureNames()
            {
                return CustomObjectTextureNames;
            }

            public override List<float> GetCustomObjectRotations()
            {
                return CustomObjectRotations;
            }

            public override float GetLaunchDirection()
            {
                return 1.568f;
            }

            public override List<Button> GetButtons()
            {
                // The second and third vectors equal this level's end point (1150, 600) in screen
                // coordinates, while EndPostion holds the same point in simulation units. Each
                // call appends another button.
                Buttons.Add(new Button(new Vector2(200, 500), new Vector2(1150, 600), new Vector2(1150, 600), "CustomObjects/EndProtection", 0.0f, 3.132f));
                return Buttons;
        }
        }
    }
