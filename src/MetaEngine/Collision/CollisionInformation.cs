/*
 * Result of a collision test: Collision is always set, and the nullable vectors stay null unless
 * the circle test fills them.
 */
using Microsoft.Xna.Framework;

namespace MetaEngine.Collision
{
    public class CollisionInformation
    {
        public bool Collision;
        public Vector2? PointOfCollision;
        public Vector2? Object1Position, Object2Position;
        public Vector2? Object1Velocity, Object2Velocity;
        public Vector2? NormalVector;
        public Vector2? TangentVector;
        
        public CollisionInformation(bool collision)
        {
            this.Collision = collision;
            this.PointOfCollision = null;
        }
    }
}
