// Part of a small working replacement for Farseer Physics 3.x, written for Ricochet. The game
// never touches shapes itself; fixtures hold one of these two.
using System;
using FarseerPhysics.Common;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Collision.Shapes
{
    public abstract class Shape
    {
        /// <summary>
        /// Area in square simulation units; mass = density x area.
        /// </summary>
        internal abstract float Area { get; }

        /// <summary>
        /// Distance from the body origin to the farthest point of the shape.
        /// </summary>
        internal abstract float BoundingRadius { get; }
    }

    /// <summary>
    /// A circle centred on its body's position.
    /// </summary>
    public class CircleShape : Shape
    {
        internal float Radius;

        internal CircleShape(float radius)
        {
            Radius = radius;
        }

        internal override float Area { get { return MathHelper.Pi * Radius * Radius; } }

        internal override float BoundingRadius { get { return Radius; } }
    }

    /// <summary>
    /// A convex polygon in body coordinates, kept with a positive signed area (clockwise on the
    /// screen, where Y grows downward) so that each edge's outward normal is (e.Y, -e.X).
    /// </summary>
    public class PolygonShape : Shape
    {
        internal Vector2[] Vertices;
        internal Vector2[] Normals;
        private float m_Area;
        private float m_BoundingRadius;

        internal PolygonShape(Vertices vertices)
        {
            Vertices = vertices.ToArray();
            m_Area = Common.Vertices.SignedArea(Vertices);
            if (m_Area < 0)
            {
                Array.Reverse(Vertices);
                m_Area = -m_Area;
            }

            Normals = new Vector2[Vertices.Length];
            for (int i = 0; i < Vertices.Length; i++)
            {
                Vector2 edge = Vertices[(i + 1) % Vertices.Length] - Vertices[i];
                Normals[i] = edge.LengthSquared() > 0 ? Vector2.Normalize(new Vector2(edge.Y, -edge.X)) : Vector2.Zero;
                m_BoundingRadius = Math.Max(m_BoundingRadius, Vertices[i].Length());
            }
        }

        internal override float Area { get { return m_Area; } }

        internal override float BoundingRadius { get { return m_BoundingRadius; } }
    }
}
