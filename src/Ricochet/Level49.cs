/*
 * Supplies the layout for a level with six static platforms, one moving platform in the centre and
 * three targets. Targets are created and passed through SetUpListForScreen when requested. The
 * custom-object getters add six entries each, in the same order. The teleport and button lists are
 * returned without anything being added, so both are empty. Getters that add entries do so on each
 * call, so repeated calls grow their lists.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    class Level49 : Level
    {
        #region Members
        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();

        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<float> CustomObjectRotations = new List<float>();

        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();

        private List<Teleport> Teleports = new List<Teleport>();

        /// <summary>
        /// Ball start (250, 140) and end (250, 600) share x = 250. Both are converted with
        /// ConvertUnits.ToSimUnits at construction.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(250, 600));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(250, 140));

        private int PlankAmount = 3;

        private List<Button> Buttons = new List<Button>();
        #endregion
        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(825, 200));
            TargetPostions.Add(new Vector2(825, 550));
            TargetPostions.Add(new Vector2(450, 500));

            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {


            // No positions are added, so SetUpListForScreen receives an empty list.
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        /// <summary>
        /// Adds five entries of 1.568 each time it runs.
        /// </summary>
        private void CreateObsticalRotationList()
        {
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

        /// <summary>
        /// Four wall pieces lie on y = 360 at x 130, 380, 880 and 1130. Two blocks lie on x = 635
        /// at y 110 and 610. The texture and rotation getters list them in this same order.
        /// </summary>
        public override List<Vector2> GetCustomObjectPositions()
        {
            //Left border wall top
            CustomObjectPositions.Add(new Vector2(130, 360));


            //Left border wall bottom
            CustomObjectPositions.Add(new Vector2(380, 360));


            //Right border wall top
            CustomObjectPositions.Add(new Vector2(880, 360));


            //Right border wall bottom
            CustomObjectPositions.Add(new Vector2(1130, 360));


            //Middle block top
            CustomObjectPositions.Add(new Vector2(635, 110));


            //Middle block bottom
            CustomObjectPositions.Add(new Vector2(635, 610));
            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("PlatformLarge");
            CustomObjectTextureNames.Add("PlatformLarge");
            CustomObjectTextureNames.Add("PlatformLarge");
            CustomObjectTextureNames.Add("PlatformLarge");
            CustomObjectTextureNames.Add("PlatformLarge");
            CustomObjectTextureNames.Add("PlatformLarge");
            return CustomObjectTextureNames;
        }

        /// <summary>
        /// The four walls get 0. The two middle blocks at indices 4 and 5 get 1.568.
        /// </summary>
        public override List<float> GetCustomObjectRotations()
        {
            CustomObjectRotations.Add(0);
            CustomObjectRotations.Add(0);
            CustomObjectRotations.Add(0);
            CustomObjectRotations.Add(0);
            CustomObjectRotations.Add(1.568f);
            CustomObjectRotations.Add(1.568f);
            return CustomObjectRotations;
        }

        public override List<MovingObsticle> GetMovingObsticles()
        {
            // The single platform is passed (630, 360) for both position arguments, with 0, 0.01
            // and true, as ObstacleType.Normal.
            MovingObsticles.Add(new MovingObsticle(new Vector2(630, 360), new Vector2(630, 360), 0f, "PlatformLarge", 0.01f, true, ObstacleType.Normal));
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

        /// <summary>
        /// Nothing here adds to Buttons, so this returns an empty list.
        /// </summary>
        public override List<Button> GetButtons()
        {
            return Buttons;
        }

    }
}
