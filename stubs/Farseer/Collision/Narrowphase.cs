// Part of a small working replacement for Farseer Physics 3.x, written for Ricochet: the overlap
// tests of a circle against a circle or a convex polygon, used by World.Step.
using System;
using FarseerPhysics.Collision.Shapes;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Collision
{
    public static class Narrowphase
    {
        /// <summary>
        /// Measures a circle fixture against another fixture. Returns true when the gap between
        /// them is below margin (any overlap when margin is 0); normal then points from other
        /// toward the circle and depth is the overlap (negative for a gap).
        /// </summary>
        internal static bool Collide(Fixture circle, Fixture other, float margin, out Vector2 normal, out float depth)
        {
            normal = -Vector2.UnitY;
            depth = 0f;
            float radius = ((CircleShape)circle.Shape).Radius;
            Vector2 centre = circle.Body.Position;
            Vector2 offset = centre - other.Body.Position;
            if (offset.Length() - radius - other.Shape.BoundingRadius >= margin)
            {
                return false;
            }

            CircleShape otherCircle = other.Shape as CircleShape;
            if (otherCircle != null)
            {
                float distance = offset.Length();
                depth = radius + otherCircle.Radius - distance;
                if (distance > 0)
                {
                    normal = offset / distance;
                }
                return depth > -margin;
            }

            // The circle's centre in the polygon's body coordinates.
            PolygonShape polygon = (PolygonShape)other.Shape;
            float cos = (float)Math.Cos(other.Body.Rotation);
            float sin = (float)Math.Sin(other.Body.Rotation);
            Vector2 local = new Vector2(cos * offset.X + sin * offset.Y, -sin * offset.X + cos * offset.Y);

            // Deepest face: if the centre is behind every face it is inside the polygon.
            int face = 0;
            float separation = float.MinValue;
            for (int i = 0; i < polygon.Vertices.Length; i++)
            {
                float s = Vector2.Dot(polygon.Normals[i], local - polygon.Vertices[i]);
                if (s > separation)
                {
                    separation = s;
                    face = i;
                }
            }

            Vector2 localNormal;
            if (separation <= 0)
            {
                localNormal = polygon.Normals[face];
                depth = radius - separation;
            }
            else
            {
                // Outside: the nearest point of the outline.
                float best = float.MaxValue;
                Vector2 nearest = Vector2.Zero;
                for (int i = 0; i < polygon.Vertices.Length; i++)
                {
                    Vector2 a = polygon.Vertices[i];
                    Vector2 edge = polygon.Vertices[(i + 1) % polygon.Vertices.Length] - a;
                    float t = edge.LengthSquared() > 0 ? MathHelper.Clamp(Vector2.Dot(local - a, edge) / edge.LengthSquared(), 0f, 1f) : 0f;
                    Vector2 point = a + edge * t;
                    float d = Vector2.DistanceSquared(local, point);
                    if (d < best)
                    {
                        best = d;
                        nearest = point;
                    }
                }
                float distance = (float)Math.Sqrt(best);
                localNormal = distance > 0 ? (local - nearest) / distance : polygon.Normals[face];
                depth = radius - distance;
            }

            normal = new Vector2(cos * localNormal.X - sin * localNormal.Y, sin * localNormal.X + cos * localNormal.Y);
            return depth > -margin;
        }
    }
}
