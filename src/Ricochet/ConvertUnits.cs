using Microsoft.Xna.Framework;

namespace Ricochet
{
    /// <summary>
    /// Converts between display units (pixels) and the physics simulation's units (metres).
    /// </summary>
    static class ConvertUnits
    {
        /// <summary>
        /// Pixels per simulation unit. Chosen with the 50 pixel Ball texture: the launch force of
        /// speed x DisplayRatio on a ball of radius 25/32 and density 1 gives, over one 1/60 s
        /// step, 27.8 units (890 pixels) per second at the default speed of 100 and 55.6 at the
        /// highest level cap of 200, below the 100 at which CheckBallPostion resets the ball.
        /// </summary>
        public const float DisplayRatio = 32f;

        public static float ToSimUnits(float displayUnits)
        {
            return displayUnits / DisplayRatio;
        }

        public static Vector2 ToSimUnits(Vector2 displayUnits)
        {
            return displayUnits / DisplayRatio;
        }

        public static float ToDisplayUnits(float simUnits)
        {
            return simUnits * DisplayRatio;
        }

        public static Vector2 ToDisplayUnits(Vector2 simUnits)
        {
            return simUnits * DisplayRatio;
        }
    }
}
