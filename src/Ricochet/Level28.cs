/*
 * Describes a level with three teleports, five fixed obstacles, three targets, three custom
 * objects, four planks and no moving obstacles, all returned through overrides of Level. Each list
 * getter appends its hard-coded entries to a field and returns that field, so a repeated call on
 * the same instance appends the entries once more. Target and obstacle positions are passed
 * through SetUpListForScreen, while custom object and teleport data are returned exactly as
 * written. GetDefaultObsticalPostions and GetDefaultObsticalRotations each produce five entries,
 * so the two lists line up by index.
 */
#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Ricochet
{
    class Level28 : Level
    {
        private void CreateTargetList()
        {
            // Three targets. The adjusted list from SetUpListForScreen replaces the field before
            // it is returned.
            TargetPostions.Add(new Vector2(600, 215));
            TargetPostions.Add(new Vector2(140,500));
            TargetPostions.Add(new Vector2(800, 450));
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {
            // Five obstacles: three share x = 1000 and two share x = 600. Adding or removing one
            // here needs the same change in CreateObsticalRotationList so that both lists keep
            // five entries in the same order.
            ObsticalPostions.Add(new Vector2(1000, 405));
            ObsticalPostions.Add(new Vector2(1000, 140));
            ObsticalPostions.Add(new Vector2(1000, 700));
            ObsticalPostions.Add(new Vector2(600, 0));
            ObsticalPostions.Add(new Vector2(600, 425));
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        private void CreateObsticalRotationList()
        {
            // Adds one rotation of 0 per obstacle position, five in all, matching the five calls
            // in CreateObsticalList.
            ObsticalRotations.Add(0);
            ObsticalRotations.Add(0);
            ObsticalRotations.Add(0);
            ObsticalRotations.Add(0);
            ObsticalRotations.Add(0);

        }

        /// <summary>
        /// Calculates and returns the rotations of the all the obsticals in a list
        /// </summary>
        /// <returns>List of floats</returns>
        public override List<float> GetDefaultObsticalRotations()
        {
            CreateObsticalRotationList();
            return ObsticalRotations;
        }

        /// <summary>
        /// Get a list of the target postions for the ball
        /// </summary>
        /// <returns></returns>
        public override List<Vector2> GetTargetPostions()
        {
            CreateTargetList();
            return TargetPostions;
        }

        /// <summary>
        /// Get a list of the original obstical postions, final obstical is the one the user controls
        /// </summary>
        /// <returns></returns>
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
            // Three custom objects. The first two share x = 140 and use the LSection texture at
            // the same index in GetCustomObjectTextureNames.
            CustomObjectPositions.Add(new Vector2(140, 300));
            CustomObjectPositions.Add(new Vector2(140, 0));
            CustomObjectPositions.Add(new Vector2(600, 590));
            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("CustomObjects/LSection");
            // The same texture is listed twice, once for each of the first two positions.
            CustomObjectTextureNames.Add("CustomObjects/LSection");
            CustomObjectTextureNames.Add("CustomObjects/CSection");
            return CustomObjectTextureNames;
        }

        public override List<float> GetCustomObjectRotations()
        {
            CustomObjectRotations.Add(0);
            // The two LSection entries share a texture but get different rotations, 0 and 4.71.
            CustomObjectRotations.Add(4.71f);
            CustomObjectRotations.Add(1.566f);
            return CustomObjectRotations;
        }


        public override List<MovingObsticle> GetMovingObsticles()
        {
            
            // No moving obstacles in this level, so the empty field list is returned.
            return MovingObsticles;
        }

        public override List<Teleport> GetTeleports()
        {
            // The first two teleports have ends that move between two points at the given speed.
            // The third uses the shorter constructor with a fixed end.
            Teleports.Add(new Teleport(new Vector2(100, 250), new Vector2(1175, 125), new Vector2(1175, 675), 2.0f));
            // Uses the same four-argument form as the line above, with a final argument of 1.0
            // instead of 2.0.
            Teleports.Add(new Teleport(new Vector2(1175, 275), new Vector2(350, 100), new Vector2(350, 650), 1.0f));
            Teleports.Add(new Teleport(new Vector2(1175, 525), new Vector2(596, 630)));
            return Teleports;
        }

        #region Private  Members

        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();
        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<float> CustomObjectRotations = new List<float>();
        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();
        private List<Teleport> Teleports = new List<Teleport>();
        /// <summary>
        /// Stored after ConvertUnits.ToSimUnits, unlike the list getters above, which return raw
        /// coordinates or SetUpListForScreen output.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(820, 650));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(100, 50));
        /// <summary>
        /// Four planks, returned by GetPlankAmount.
        /// </summary>
        private int PlankAmount = 4;
        #endregion
    }
}
