/*
 * Supplies the layout for a symmetric level. Eight static custom shapes sit in mirrored pairs
 * around a central moving pentagon, and the ball starts and ends on the line y = 360. Targets are
 * built and passed through SetUpListForScreen when requested. The three custom-object getters each
 * add eight entries in the same order: four waves, then four triangles. The obstacle and teleport
 * lists are never filled. Each getter that adds entries does so on every call, so repeated calls
 * grow its list.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    class Level37 : Level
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
        /// Start (100, 360) and end (1050, 360) share a y value. Both are converted with
        /// ConvertUnits.ToSimUnits at construction.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1050, 360));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(100, 360));

        private int PlankAmount = 5;
        #endregion
        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(600, 600));
            TargetPostions.Add(new Vector2(600, 100));
            // Targets sit at x = 600 near the top and the bottom, and at (400, 360) on the
            // start/end line.
            TargetPostions.Add(new Vector2(400, 360));

            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {
            

            // No positions are added, so SetUpListForScreen gets an empty list and
            // GetDefaultObsticalRotations returns an empty one.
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

        /// <summary>
        /// The waves mirror across x = 150 and x = 1050 at y = 200 and 500. The triangles mirror
        /// across x = 400 and x = 800 at y = 50 and 670.
        /// </summary>
        public override List<Vector2> GetCustomObjectPositions()
        {
            // wave left top
            CustomObjectPositions.Add(new Vector2(150, 200));
            // wave left bottom
            CustomObjectPositions.Add(new Vector2(150, 500));
            // wave right top
            CustomObjectPositions.Add(new Vector2(1050, 200));
            // wave right bottom
            CustomObjectPositions.Add(new Vector2(1050, 500));
            // triangle left
            CustomObjectPositions.Add(new Vector2(400, 50));
            // triangle right
            CustomObjectPositions.Add(new Vector2(800, 50));
            // triangle left bottom
            CustomObjectPositions.Add(new Vector2(400, 670));
            // triangle right bottom
            CustomObjectPositions.Add(new Vector2(800, 670));
            return CustomObjectPositions;
        }

        /// <summary>
        /// Index i here is the shape placed at index i of GetCustomObjectPositions: indices 0 to 3
        /// are waves and 4 to 7 are triangles.
        /// </summary>
        public override List<string> GetCustomObjectTextureNames()
        {
            // wave left top
            CustomObjectTextureNames.Add("CustomObjects/Wave");
            // wave left bottom
            CustomObjectTextureNames.Add("CustomObjects/Wave");
            // wave right top
            CustomObjectTextureNames.Add("CustomObjects/Wave");
            // wave right bottom
            CustomObjectTextureNames.Add("CustomObjects/Wave");
            // triangle left
            CustomObjectTextureNames.Add("CustomObjects/Triangle");
            // triangle right
            CustomObjectTextureNames.Add("CustomObjects/Triangle");
            // triangle left bottom
            CustomObjectTextureNames.Add("CustomObjects/Triangle");
            // triangle right bottom
            CustomObjectTextureNames.Add("CustomObjects/Triangle");
            return CustomObjectTextureNames;
        }

        /// <summary>
        /// Only the two top triangles at y = 50 get 3.132. The bottom triangles and all waves get
        /// 0.
        /// </summary>
        public override List<float> GetCustomObjectRotations()
        {
            // wave left top
            CustomObjectRotations.Add(0);
            // wave left bottom
            CustomObjectRotations.Add(0);
            // wave right top
            CustomObjectRotations.Add(0);
            // wave right bottom
            CustomObjectRotations.Add(0);
            // triangle left
            CustomObjectRotations.Add(3.132f);
            // triangle right
            CustomObjectRotations.Add(3.132f);
            // triangle left bottom
            CustomObjectRotations.Add(0);
            // triangle right bottom
            CustomObjectRotations.Add(0);

            return CustomObjectRotations;
        }

        public override List<MovingObsticle> GetMovingObsticles()
        {
            // One pentagon is passed the same point (600, 375) for both position arguments, with
            // 0.04, 0.02 and true, as ObstacleType.Normal.
            MovingObsticles.Add(new MovingObsticle(new Vector2(600, 375), new Vector2(600, 375), 0.04f, "CustomObjects/Pentagon", 0.02f, true, ObstacleType.Normal));
            return MovingObsticles;
        }

        /// <summary>
        /// Nothing is added, so the list is empty.
        /// </summary>
        public override List<Teleport> GetTeleports()
        {
           
            return Teleports;
        }

        public override float GetLaunchDirection()
        {
            return 1.568f;
        }
    }
}
