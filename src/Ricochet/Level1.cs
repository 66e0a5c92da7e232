/*
 * Describes the first level: three targets, no fixed obstacles or custom objects, one plank, a
 * ball start point, an end zone, and the opening tutorial messages. Each override hands one piece
 * of this layout to the Level base type. Target and obstacle lists are filled inside their getters
 * and passed through SetUpListForScreen. The ball start and end positions are converted once with
 * ConvertUnits.ToSimUnits when the object is constructed.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.Factories;

namespace Ricochet
{
    class Level1:Level
    {

        /// <summary>
        /// Lists returned straight from the overrides below, so callers get these instances and not
        /// copies.
        /// </summary>
        List<Vector2> TargetPostions = new List<Vector2>();
        List<Vector2> ObsticalPostions = new List<Vector2>();
        List<float> ObsticalRotations = new List<float>();
        List<Vector2> CustomObjectPositions = new List<Vector2>();
        List<String> CustomObjectTextureNames = new List<String>();

        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1150,425));

        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(200, 50));

        /// <summary>
        /// A single plank is available in this level.
        /// </summary>
        private int PlankAmount = 1;

        private void CreateTargetList()
        {
            // Targets are listed in the same coordinates as the other levels and then replaced by
            // whatever SetUpListForScreen returns.
            TargetPostions.Add(new Vector2(200, 325));
            TargetPostions.Add(new Vector2(500, 300));
            TargetPostions.Add(new Vector2(800, 325));
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {
            // No obstacle positions are added, so this passes an empty list through
            // SetUpListForScreen.
            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        private void CreateObsticalRotationList()
        {
            // Three zero rotations are added even though the obstacle position list stays empty.
            ObsticalRotations.Add(0.0f);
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
        /// Nothing is ever added to the custom object lists, so this level has no custom objects.
        /// </summary>
        public override List<Vector2> GetCustomObjectPositions()
        {
            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            return CustomObjectTextureNames;
        }


        /// <summary>
        /// Each string is one message, and an embedded "\n" splits it into lines; the false flag is
        /// passed to LevelMessage as it is. The scoring text reads 200 per target, a 1000 bonus for
        /// all targets, 100 per unused plank and minus 10 per attempt.
        /// </summary>
        public override LevelMessage GetLevelMessages()
        {
            List<String> Message = new List<string>();
            Message.Add("Welcome To Ricochet");
            Message.Add("The aim of the game is to get the ball to the\nend zone by placing planks in the world to deflect\nthe ball around the obstacles while collecting\nas many targets as possible");
            Message.Add("The more targets you collect while\n using the least number of planks\n and the fewest number of attempts\nwill give you the highest scores");
            Message.Add("You will get 200 points for every target\nyou collect and a 1000 point bonus\nfor collecting all the targets in a level");
            Message.Add("You will get 100 points for every plank you\ndont place and lose 10 points for\nevery attempt you take");
            Message.Add("Controls");
            Message.Add("To move the selected plank around\nthe screen use the LS");
            Message.Add("To rotate the plank use RS");
            Message.Add("To launch the ball press A");
            return new LevelMessage(Message,false);
        }
    }
}
