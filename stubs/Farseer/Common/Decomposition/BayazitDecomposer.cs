// Part of a small working replacement for Farseer Physics 3.x, written for Ricochet: only the
// members the game calls. The partition is not Bayazit's own method: the outline is cut into
// triangles by ear clipping, then neighbouring pieces are joined while the join stays convex.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Common.Decomposition
{
    public static class BayazitDecomposer
    {
        /// <summary>
        /// Splits a simple polygon, convex or concave, into convex polygons.
        /// </summary>
        public static List<Vertices> ConvexPartition(Vertices vertices)
        {
            List<Vector2> points = new List<Vector2>(vertices);
            if (Vertices.SignedArea(points) < 0)
            {
                points.Reverse();
            }

            // Ear clipping, over indices into points.
            List<List<int>> pieces = new List<List<int>>();
            List<int> ring = new List<int>();
            for (int i = 0; i < points.Count; i++)
            {
                ring.Add(i);
            }
            while (ring.Count >= 3)
            {
                // A flat corner is dropped first. An outline that crosses itself may have no ear
                // left: then the first corner is cut anyway, so the loop always ends.
                int at = -1;
                bool flat = false;
                for (int i = 0; i < ring.Count && at < 0; i++)
                {
                    flat = IsFlat(points, ring, i);
                    at = flat ? i : -1;
                }
                for (int i = 0; i < ring.Count && at < 0; i++)
                {
                    at = IsEar(points, ring, i) ? i : -1;
                }
                at = Math.Max(at, 0);
                int prev = ring[(at + ring.Count - 1) % ring.Count], next = ring[(at + 1) % ring.Count];
                if (!flat && Cross(points[prev], points[ring[at]], points[next]) > 0)
                {
                    pieces.Add(new List<int> { prev, ring[at], next });
                }
                ring.RemoveAt(at);
            }

            // Join pieces across a shared edge while the result stays convex.
            bool joined = true;
            while (joined)
            {
                joined = false;
                for (int i = 0; i < pieces.Count && !joined; i++)
                {
                    for (int j = i + 1; j < pieces.Count && !joined; j++)
                    {
                        List<int> union = Join(pieces[i], pieces[j]);
                        if (union != null && IsConvex(points, union))
                        {
                            pieces[i] = union;
                            pieces.RemoveAt(j);
                            joined = true;
                        }
                    }
                }
            }

            List<Vertices> result = new List<Vertices>();
            foreach (List<int> piece in pieces)
            {
                result.Add(new Vertices(piece.ConvertAll(index => points[index])));
            }
            return result;
        }

        /// <summary>
        /// Positive when a, b, c turn the way of a polygon with positive signed area.
        /// </summary>
        private static float Cross(Vector2 a, Vector2 b, Vector2 c)
        {
            return (b.X - a.X) * (c.Y - b.Y) - (b.Y - a.Y) * (c.X - b.X);
        }

        private static bool IsFlat(List<Vector2> points, List<int> ring, int i)
        {
            Vector2 a = points[ring[(i + ring.Count - 1) % ring.Count]];
            Vector2 b = points[ring[i]];
            Vector2 c = points[ring[(i + 1) % ring.Count]];
            return Math.Abs(Cross(a, b, c)) <= 1e-5f * Vector2.Distance(a, b) * Vector2.Distance(b, c);
        }

        private static bool IsEar(List<Vector2> points, List<int> ring, int i)
        {
            Vector2 a = points[ring[(i + ring.Count - 1) % ring.Count]];
            Vector2 b = points[ring[i]];
            Vector2 c = points[ring[(i + 1) % ring.Count]];
            if (Cross(a, b, c) <= 0)
            {
                return false;
            }
            foreach (int index in ring)
            {
                Vector2 p = points[index];
                if (p == a || p == b || p == c)
                {
                    continue;
                }
                if (Cross(a, b, p) >= 0 && Cross(b, c, p) >= 0 && Cross(c, a, p) >= 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The union of two pieces that share an edge (run in opposite directions), or null.
        /// </summary>
        private static List<int> Join(List<int> first, List<int> second)
        {
            for (int k = 0; k < first.Count; k++)
            {
                int from = first[k], to = first[(k + 1) % first.Count];
                int m = second.IndexOf(to);
                if (m < 0 || second[(m + 1) % second.Count] != from)
                {
                    continue;
                }
                // first from its edge's end round to its start, then second's other corners.
                List<int> union = new List<int>();
                for (int n = 1; n <= first.Count; n++)
                {
                    union.Add(first[(k + n) % first.Count]);
                }
                for (int n = 2; n < second.Count; n++)
                {
                    union.Add(second[(m + n) % second.Count]);
                }
                return union;
            }
            return null;
        }

        private static bool IsConvex(List<Vector2> points, List<int> piece)
        {
            for (int i = 0; i < piece.Count; i++)
            {
                Vector2 a = points[piece[i]];
                Vector2 b = points[piece[(i + 1) % piece.Count]];
                Vector2 c = points[piece[(i + 2) % piece.Count]];
                if (Cross(a, b, c) < -1e-4f * (Vector2.Distance(a, b) * Vector2.Distance(b, c)))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
