// Part of a small working replacement for Farseer Physics 3.x, written for Ricochet: only the
// members the game calls.
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Common.PolygonManipulation
{
    public static class SimplifyTools
    {
        /// <summary>
        /// Drops each corner that lies closer than distance to the last corner kept (and the last
        /// ones that lie that close to the first). A polygon that would keep fewer than three
        /// corners is returned as it is.
        /// </summary>
        public static Vertices ReduceByDistance(Vertices vertices, float distance)
        {
            float limit = distance * distance;
            Vertices result = new Vertices();
            foreach (Vector2 vertex in vertices)
            {
                if (result.Count == 0 || Vector2.DistanceSquared(vertex, result[result.Count - 1]) >= limit)
                {
                    result.Add(vertex);
                }
            }
            while (result.Count > 3 && Vector2.DistanceSquared(result[result.Count - 1], result[0]) < limit)
            {
                result.RemoveAt(result.Count - 1);
            }
            return result.Count >= 3 ? result : vertices;
        }
    }
}
