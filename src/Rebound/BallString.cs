using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Rebound
{
    /// <summary>
    /// Spells a word in balls: every letter is a dot pattern seven rows high, and every dot of it
    /// becomes one ball.
    /// </summary>
    static class BallString
    {
        // A StringBall draws about 22 px across; one pixel more keeps neighbouring balls from
        // touching, since touching circles already count as colliding.
        private const float Pitch = 23;
        private const int SpaceWidth = 3;

        // Only the letters of the words the game spells; '#' is a ball, rows top to bottom.
        private static readonly Dictionary<char, string[]> Letters = new Dictionary<char, string[]>
        {
            { 'A', new[] { ".###.", "#...#", "#...#", "#####", "#...#", "#...#", "#...#" } },
            { 'B', new[] { "####.", "#...#", "#...#", "####.", "#...#", "#...#", "####." } },
            { 'C', new[] { ".###.", "#...#", "#....", "#....", "#....", "#...#", ".###." } },
            { 'D', new[] { "####.", "#...#", "#...#", "#...#", "#...#", "#...#", "####." } },
            { 'E', new[] { "#####", "#....", "#....", "####.", "#....", "#....", "#####" } },
            { 'G', new[] { ".###.", "#...#", "#....", "#.###", "#...#", "#...#", ".###." } },
            { 'H', new[] { "#...#", "#...#", "#...#", "#####", "#...#", "#...#", "#...#" } },
            { 'I', new[] { "###", ".#.", ".#.", ".#.", ".#.", ".#.", "###" } },
            { 'M', new[] { "#...#", "##.##", "#.#.#", "#.#.#", "#...#", "#...#", "#...#" } },
            { 'N', new[] { "#...#", "#...#", "##..#", "#.#.#", "#..##", "#...#", "#...#" } },
            { 'O', new[] { ".###.", "#...#", "#...#", "#...#", "#...#", "#...#", ".###." } },
            { 'P', new[] { "####.", "#...#", "#...#", "####.", "#....", "#....", "#...." } },
            { 'R', new[] { "####.", "#...#", "#...#", "####.", "#.#..", "#..#.", "#...#" } },
            { 'S', new[] { ".####", "#....", "#....", ".###.", "....#", "....#", "####." } },
            { 'U', new[] { "#...#", "#...#", "#...#", "#...#", "#...#", "#...#", ".###." } },
            { 'V', new[] { "#...#", "#...#", "#...#", "#...#", "#...#", ".#.#.", "..#.." } }
        };

        /// <summary>
        /// One ball of type T per dot of text, read in capitals, the top-left dot of the first
        /// letter at (x, y). A character with no pattern, such as a space, leaves a gap. The balls
        /// have no gravity, so the word holds its place until its owner moves it.
        /// </summary>
        public static List<BallBase> GetBallString<T>(string text, int x, int y) where T : BallBase, new()
        {
            List<BallBase> balls = new List<BallBase>();
            float left = x;
            foreach (char c in text.ToUpperInvariant())
            {
                string[] rows;
                if (!Letters.TryGetValue(c, out rows))
                {
                    left += (SpaceWidth + 1) * Pitch;
                    continue;
                }
                for (int row = 0; row < rows.Length; row++)
                {
                    for (int column = 0; column < rows[row].Length; column++)
                    {
                        if (rows[row][column] == '#')
                        {
                            T ball = new T();
                            ball.SetPosition(new Vector2(left + column * Pitch, y + row * Pitch));
                            ball.SetGravity(0);
                            balls.Add(ball);
                        }
                    }
                }
                left += (rows[0].Length + 1) * Pitch;
            }
            return balls;
        }
    }
}
