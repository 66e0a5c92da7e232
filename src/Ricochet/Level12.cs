/*
 * Describes a level with three targets, one fixed obstacle, two custom objects and one moving
 * obstacle, all given as hard-coded pixel values. Each list is filled by the getter that returns
 * it. Target and obstacle positions are passed through the inherited SetUpListForScreen before
 * they are returned. No messages or launch direction are overridden, so the Level implementations
 * apply.
 */
using System.Collections.Generic;
using FarseerPhysics.Common;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    class Level12 : Level
    {
        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRotations = new List<float>();
        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<float> CustomObjectRotations = new List<float>();
        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();

        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(400,200));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(900,125));
        private int PlankAmount = 4;

        private void CreateTargetList()
        {
            TargetPostions.Add(new Vector2(150,300));
            TargetPostions.Add(new Vector2(765,580));
            TargetPostions.Add(new Vector2(480,550));

            // The field takes the list SetUpListForScreen returns, so GetTargetPostions hands back
            // that result.
            TargetPostions = SetUpListForScreen(TargetPostions);
        }

        private void CreateObsticalList()
        {
            // This is the same point, (720,150), as the second custom object, which uses the
            // "Obstical" texture.
            ObsticalPostions.Add(new Vector2(720,150));

            ObsticalPostions = SetUpListForScreen(ObsticalPostions);
        }

        private void CreateObsticalRotationList()
        {
            // A single rotation of 0 matches the single obstacle position. The two lists are built
            // by separate methods, and their counts agree only because each adds one entry.
            ObsticalRotations.Add(0);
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
            // The positions follow the same order as the texture names and rotations below: the
            // CSection first, then the "Obstical" object.
            CustomObjectPositions.Add(new Vector2(700,580));
            CustomObjectPositions.Add(new Vector2(720,150));
            return CustomObjectPositions;
        }

        public override List<string> GetCustomObjectTextureNames()
        {
            CustomObjectTextureNames.Add("CustomObjects/CSection");
            CustomObjectTextureNames.Add("Obstical");
            return CustomObjectTextureNames;
        }

        public override List<float> GetCustomObjectRotations()
        {
            CustomObjectRotations.Add(0);
            // -3.132 is close to -π, about a half turn if read as radians. It belongs to the
            // second entry, the one at (720,150).
            CustomObjectRotations.Add(-3.132f);
            return CustomObjectRotations;
        }

        public override List<MovingObsticle> GetMovingObsticles()
        {
            // This obstacle travels between (680,0) and (680,320), a vertical path at x 680. It
            // has rotation 1.566 and is typed Bad instead of Normal.
            MovingObsticles.Add(new MovingObsticle(new Vector2(680,0),new Vector2(680,320),0.07f,"PlatformLarge",1.566f,false,ObstacleType.Bad));
            return MovingObsticles;
        }
    }
}
