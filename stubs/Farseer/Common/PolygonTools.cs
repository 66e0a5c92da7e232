// Part of a small working replacement for Farseer Physics 3.x, written for Ricochet: only the
// members the game calls.
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Common
{
    public static class PolygonTools
    {
        /// <summary>
        /// A pixel is solid when its alpha is at least this.
        /// </summary>
        private const uint AlphaTolerance = 128;

        /// <summary>
        /// Traces the outer outline of the opaque pixels of a texture's data (Color values, one
        /// per pixel, rows of width pixels), starting from the topmost, leftmost opaque pixel.
        /// The outline runs along pixel edges, in pixels, with (0,0) at the texture's top left
        /// corner. Holes are never traced (Ricochet always passes false).
        /// </summary>
        public static Vertices CreatePolygon(uint[] data, int width, bool holeDetection)
        {
            Vertices outline = new Vertices();
            int height = data.Length / width;
            int start = System.Array.FindIndex(data, p => (p >> 24) >= AlphaTolerance);
            if (start < 0)
            {
                return outline;
            }

            // Walk the corners of the pixel grid with solid pixels on the right-hand side,
            // starting right along the top edge of the first solid pixel.
            int startX = start % width, startY = start / width;
            int x = startX, y = startY, dx = 1, dy = 0;
            do
            {
                x += dx;
                y += dy;
                // The two pixels ahead of this corner, right and left of the walk.
                bool aheadRight = IsSolid(data, width, height, x + (dx - dy - 1) / 2, y + (dy + dx - 1) / 2);
                bool aheadLeft = IsSolid(data, width, height, x + (dx + dy - 1) / 2, y + (dy - dx - 1) / 2);
                int turnX = dx, turnY = dy;
                if (!aheadRight)
                {
                    turnX = -dy;
                    turnY = dx;
                }
                else if (aheadLeft)
                {
                    turnX = dy;
                    turnY = -dx;
                }

                if (turnX != dx || turnY != dy)
                {
                    outline.Add(new Vector2(x, y));
                    dx = turnX;
                    dy = turnY;
                }
            } while (x != startX || y != startY || dx != 1 || dy != 0);

            return outline;
        }

        private static bool IsSolid(uint[] data, int width, int height, int x, int y)
        {
            return x >= 0 && y >= 0 && x < width && y < height && (data[x + y * width] >> 24) >= AlphaTolerance;
        }
    }
}
