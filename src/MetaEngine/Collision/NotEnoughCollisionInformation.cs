/*
 * Exception carrying the CollisionInformation it was given next to its message, so a handler can
 * inspect the incomplete data.
 */
using System;
namespace MetaEngine.Collision
{
    public class NotEnoughCollisionInformation : Exception
    {
        public CollisionInformation CollisionInfo;

        public NotEnoughCollisionInformation(string message, CollisionInformation collisionInfo) : base(message)
        {
            CollisionInfo = collisionInfo;
        }
    }
}
