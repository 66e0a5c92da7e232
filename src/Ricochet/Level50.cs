/*
 * Lays out a level with four targets, one plank and six fixed custom objects, two triangles and
 * four L sections, each with its own rotation. The ball starts at display x 1100 and ends at x 100
 * on the same height, and the launch direction is the negative of Level3's. Custom object
 * positions, texture names and rotations are filled inside their getters, each adding six entries
 * in the same order, and the positions are not passed through SetUpListForScreen. Every
 * list-returning getter appends on each call, so each gives the intended entries only on its first
 * call.
 */
using System;
using Microsoft.Xna.Framework;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Collision.Shapes;
using System.Collections.Generic;

namespace Ricochet
{
    class Level50 : Level
    {
        List<Vector2> TargetPostions = new List<Vector2>();
        List<Vector2> ObsticalPostions = new List<Vector2>();
        List<float> ObsticalRotations = new List<float>();
        List<Vector2> CustomObjectPositions = new List<Vector2>();
        List<string> CustomObjectTextureNames = new List<string>();
        List<float> CustomObjectRotations = new List<float>();
        List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();
        List<Teleport> Teleports = new List<Teleport>();
        Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(100, 380));
        Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(1100, 380));
        int PlankAmount = 1;
        List<Button> Buttons = new List<Button>();

        void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(880, 200));
            TargetPostions.Add(new Vector2(880, 550));
            TargetPostions.Add(new Vector2(370, 550));
            TargetPostions.Add(new Vector2(370, 200));

            // The four targets sit at the corners of a rectangle spanning x 370 to 880 and y 200
            // to 550 in display coordinates.
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        void CreateObsticalList()
        {
            // No points are added, so only an empty list goes through SetUpListForScreen.
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        void CreateObsticalRotationList()
        {
            // Five rotations of 1.568 radians each, about 89.8 degrees.
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
            ObsticalRotations.Add(1.568f);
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
            // Given in display coordinates, with index i matching entry i of the texture name and
            // rotation lists.
            CustomObjectPositions.Add(new Vector2(633, 108));
            CustomObjectPositions.Add(new Vector2(626, 606));
            CustomObjectPositions.Add(new Vector2(360, 140));
            CustomObjectPositions.Add(new Vector2(360, 600));
            CustomObjectPositions.Add(new Vector2(900, 140));
            CustomObjectPositions.Add(new Vector2(890, 600));
            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            // Content asset paths: Triangle for the first two objects, LSection for the other
            // four.
            CustomObjectTextureNames.Add("CustomObjects/Triangle");
            CustomObjectTextureNames.Add("CustomObjects/Triangle");
            CustomObjectTextureNames.Add("CustomObjects/LSection");
            CustomObjectTextureNames.Add("CustomObjects/LSection");
            CustomObjectTextureNames.Add("CustomObjects/LSection");
            CustomObjectTextureNames.Add("CustomObjects/LSection");
            return CustomObjectTextureNames;
        }

        public override List<float> GetCustomObjectRotations()
        {
            CustomObjectRotations.Add(0f);
            // 3.132 is just below π (about 3.1416), close to a half turn; -5.65 plus 2π gives
            // about 0.633, the same angle.
            CustomObjectRotations.Add(3.132f);
            CustomObjectRotations.Add(-2.628f);
            CustomObjectRotations.Add(0.9f);
            CustomObjectRotations.Add(-2.1f);
            CustomObjectRotations.Add(-5.65f);
            return CustomObjectRotations;
        }

        public override float GetLaunchDirection()
        {
            // Mirrors Level3's 1.568, about 89.8 degrees the other way.
            return -1.568f;
        }

        /// <summary>
        /// Two messages, built fresh on each call.
        /// </summary>
        public override LevelMessage GetLevelMessages()
        {
            List<String> messages = new List<String>();
            messages.Add("You made it all the\nway to level 50!");
            messages.Add("Now for one last challange.\nYou only have one plank...\nmake it count!");
            return new LevelMessage(messages, false);
        }
    }
}
