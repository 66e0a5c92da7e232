/*
 * Supplies the layout for level 40 to the Level base class: three targets, no default obstacles,
 * three fixed custom obstacles, and two buttons that each move a "PlatformLarge" door. Ball start
 * and end are stored already converted to simulation units. Target and obstacle lists are passed
 * through SetUpListForScreen; custom-object and button positions are returned as written. Several
 * getters append to instance lists rather than rebuilding them.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    class Level40 : Level
    {
        List<Vector2> TargetPostions = new List<Vector2>();
        List<Vector2> ObsticalPostions = new List<Vector2>();
        List<float> ObsticalRotations = new List<float>();
        List<Vector2> CustomObjectPositions = new List<Vector2>();
        List<string> CustomObjectTextureNames = new List<string>();
        List<float> CustomObjectRotations = new List<float>();
        List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();
        List<Teleport> Teleports = new List<Teleport>();

        Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1175, 650));
        Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(100, 50));
        int PlankAmount = 5;
        List<Button> Buttons = new List<Button>();

        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(200, 400));
            TargetPostions.Add(new Vector2(675, 350));
            TargetPostions.Add(new Vector2(700, 600));
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {
            // No obstacles are added, so this only passes the empty list through
            // SetUpListForScreen.
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        /// <summary>
        /// Left empty, so the rotation list stays as empty as the obstacle list.
        /// </summary>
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
            // Entries are appended on every call, so the list holds just these three only on the
            // first call for this instance. The same holds for the texture-name, rotation, target
            // and button getters.
            CustomObjectPositions.Add(new Vector2(500, 100));
            CustomObjectPositions.Add(new Vector2(500, 600));
            CustomObjectPositions.Add(new Vector2(950, 450));
            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("Obstical");
            CustomObjectTextureNames.Add("Obstical");
            CustomObjectTextureNames.Add("Obstical");
            return CustomObjectTextureNames;
        }

        public override List<float> GetCustomObjectRotations()
        {
            CustomObjectRotations.Add(0.0f);
            CustomObjectRotations.Add(0.0f);
            // Third entry, paired with the obstacle at (950,450), is turned 1.568 radians, just
            // under a quarter turn.
            CustomObjectRotations.Add(1.568f);
            return CustomObjectRotations;
        }

        public override List<MovingObsticle> GetMovingObsticles()
        {
            return MovingObsticles;
        }

        public override List<Teleport> GetTeleports()
        {
            return Teleports;
        }

        public override float GetLaunchDirection()
        {
            return 1.568f;
        }

        public override List<Button> GetButtons()
        {
            // The first door starts at (500,350) and slides straight up to (500,120), with its
            // rotation held at 1.568; neither axis rises, so it moves as Negative. The second door
            // slides right from (700,500) to (950,500) unrotated and moves as Positive.
            Buttons.Add(new Button(new Vector2(200, 600), new Vector2(500, 350), new Vector2(500, 120), "PlatformLarge", 1.568f, 1.568f));
            Buttons.Add(new Button(new Vector2(900, 150), new Vector2(700, 500), new Vector2(950, 500), "PlatformLarge", 0f, 0f));

            return Buttons;
        }
        
        public override LevelMessage GetLevelMessages()
        {
            List<string> messages = new List<string>();

            messages.Add("It looks like your path is blocked");
            messages.Add("The obstacles blocking your\nway are linked to buttons.\nHit the button to move the obstacle");

            return new LevelMessage(messages, false);
        }
    }
}
