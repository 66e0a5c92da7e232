/*
 * Declares contracts for objects that report a bounding rectangle, and optionally also a bounding
 * circle.
 */
using Microsoft.Xna.Framework;

namespace MetaEngine.Collision
{
    public interface IHaveBoundingRectangle
    {
        BoundingRectangle GetBoundingRectangle();
    }

    public interface IHaveBoundingCircle : IHaveBoundingRectangle
    {
        BoundingCircle GetBoundingCircle();
    }
}
