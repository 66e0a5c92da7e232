// Part of a small working replacement for Farseer Physics 3.x, written for Ricochet: only the
// members the game calls.
using System.Collections.Generic;
using FarseerPhysics.Collision.Shapes;
using FarseerPhysics.Common;
using FarseerPhysics.Dynamics;

namespace FarseerPhysics.Factories
{
    public static class BodyFactory
    {
        /// <summary>
        /// A Static body at the origin with one fixture per convex polygon of list.
        /// </summary>
        public static Body CreateCompoundPolygon(World world, List<Vertices> list, float density)
        {
            Body body = new Body(world);
            foreach (Vertices vertices in list)
            {
                new Fixture(body, new PolygonShape(vertices), density);
            }
            return body;
        }

        public static Body CreateCompoundPolygon(World world, List<Vertices> list, float density, BodyType bodyType)
        {
            Body body = CreateCompoundPolygon(world, list, density);
            body.BodyType = bodyType;
            return body;
        }
    }
}
