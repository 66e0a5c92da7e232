/*
 * Value type for a collision circle: a center and radius, plus an optional velocity that both
 * constructors leave null until a caller sets it.
 */
using Microsoft.Xna.Framework;
using MetaEngine;

namespace MetaEngine.Collision
{
    public struct BoundingCircle 
    {
        public Vector2 Center;
        public float Radius;

        /// <summary>
        /// Optional Velocity for this bounding circle.
        /// </summary>
        public Vector2? Velocity;

        public BoundingCircle(Vector2 center, float radius)
        {
            Center = center;
            Radius = radius;

            Velocity = null;
        }

        public BoundingCircle(float X, float Y, float radius)
            : this(new Vector2(X, Y), radius)
        {

        }

    }
}
