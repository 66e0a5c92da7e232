// Part of a small working replacement for Farseer Physics 3.x, written for Ricochet: only the
// members the game calls.
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Common
{
    /// <summary>
    /// The corners of a polygon, in order.
    /// </summary>
    public class Vertices : List<Vector2>
    {
        public Vertices()
        {
        }

        internal Vertices(IEnumerable<Vector2> vertices)
            : base(vertices)
        {
        }

        /// <summary>
        /// The centre of the polygon's area (the mean of the corners if it has no area).
        /// </summary>
        public Vector2 GetCentroid()
        {
            float area = 0f;
            Vector2 centroid = Vector2.Zero;
            Vector2 mean = Vector2.Zero;
            for (int i = 0; i < Count; i++)
            {
                Vector2 a = this[i];
                Vector2 b = this[(i + 1) % Count];
                float cross = a.X * b.Y - b.X * a.Y;
                area += cross / 2f;
                centroid += (a + b) * cross / 6f;
                mean += a / Count;
            }
            return area != 0f ? centroid / area : mean;
        }

        public void Translate(ref Vector2 value)
        {
            for (int i = 0; i < Count; i++)
            {
                this[i] += value;
            }
        }

        public void Scale(ref Vector2 value)
        {
            for (int i = 0; i < Count; i++)
            {
                this[i] *= value;
            }
        }

        /// <summary>
        /// Positive when the corners run clockwise on the screen (Y down).
        /// </summary>
        internal static float SignedArea(IList<Vector2> vertices)
        {
            float area = 0f;
            for (int i = 0; i < vertices.Count; i++)
            {
                Vector2 a = vertices[i];
                Vector2 b = vertices[(i + 1) % vertices.Count];
                area += (a.X * b.Y - b.X * a.Y) / 2f;
            }
            return area;
        }
    }
}
