using System;

namespace MetaEngine
{
    /// <summary>
    /// One shared random number generator for the whole game.
    /// </summary>
    public static class RandomHelper
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// A random integer from 0 up to, but not including, max.
        /// </summary>
        public static int GetRandomInt(int max)
        {
            return random.Next(max);
        }
    }
}
