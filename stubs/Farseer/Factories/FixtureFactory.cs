// Part of a small working replacement for Farseer Physics 3.x, written for Ricochet: only the
// members the game calls.
using FarseerPhysics.Collision.Shapes;
using FarseerPhysics.Common;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Factories
{
    public static class FixtureFactory
    {
        /// <summary>
        /// A circle centred on the body's position.
        /// </summary>
        public static Fixture AttachCircle(float radius, float density, Body body)
        {
            return new Fixture(body, new CircleShape(radius), density);
        }

        /// <summary>
        /// A width x height box centred on offset from the body's position.
        /// </summary>
        public static Fixture AttachRectangle(float width, float height, float density, Vector2 offset, Body body)
        {
            Vertices box = new Vertices();
            box.Add(offset + new Vector2(-width / 2, -height / 2));
            box.Add(offset + new Vector2(width / 2, -height / 2));
            box.Add(offset + new Vector2(width / 2, height / 2));
            box.Add(offset + new Vector2(-width / 2, height / 2));
            return new Fixture(body, new PolygonShape(box), density);
        }
    }
}
