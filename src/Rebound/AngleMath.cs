using System;
using Microsoft.Xna.Framework;

namespace Rebound
{
    /// <summary>
    /// Converts between radians and degrees, angle to direction, and direction to angle
    /// </summary>
    internal class AngleMath
    {
        /// <summary>
        /// Converts radians to degrees
        /// </summary>
        /// <param name="radians">the given radians</param>
        /// <returns>the angle in degrees</returns>
        public static float RadiansToDegrees(float radians)
        {
            // Example: pi radians gives 0.5 * 360 = 180 degrees.
            return (radians / (float)(2 * Math.PI)) * 360;
        }

        /// <summary>
        /// Example: 90 degrees gives 0.25 * 2pi = pi/2.
        /// </summary>
        public static float DegreesToRadians(float degrees)
        {
            return (degrees / 360f) * (float)Math.PI * 2;
        }

        /// <summary>
        /// Mirrors the incoming angle about the surface angle: 2 * hit - in. Example: in 30, hit 90
        /// gives 150.
        /// </summary>
        public static float GetBounceAngle(float inAngle, float objectHitAngle)
        {
            float bounceAngle = (objectHitAngle*2 - inAngle);
            // The raw result can fall anywhere from -360 to 720, so it is wrapped into [0, 360).
            while (bounceAngle < 0)
            {
                bounceAngle += 360;
            }
            while (bounceAngle >= 360)
            {
                bounceAngle -= 360;
            }
            return bounceAngle;
        }

        /// <summary>
        /// Gets the angle from a given direction
        /// </summary>
        /// <param name="direction">the given direction</param>
        /// <returns>the angle that was made</returns>
        public static float GetAngleFromDirection(Vector2 direction)
        {
            // special case: if the x is zero, they're directly up or down, and the tangent's value doesn't work
            if (direction.X == 0)
            {
                if (direction.Y > 0)
                {
                    return 90;
                }

                if (direction.Y < 0)
                {
                    return 270;
                }

                // wait they're at (0, 0)?! throw an exception
                throw new Exception("No angle can be formed from a direction of (0, 0)");
            }

            // get a angle from an xy vector
            double tangent = (Math.Abs(direction.Y)/Math.Abs(direction.X));
            // Atan of |Y|/|X| gives a first-quadrant angle from 0 to 90; the checks below move it
            // into the right quadrant.
            float degrees = RadiansToDegrees((float) Math.Atan(tangent));

            // adjust the degrees to the correct quadrant
            if (direction.X < 0 && direction.Y > 0)
            {
                // between 90 and 180, this is just the flipped value, so 180 - it
                degrees = 180 - degrees;
            }
            else if (direction.X < 0 && direction.Y <= 0)
            {
                // between 180 and 270, this is just the 180 + it now
                degrees += 180;
            }
            else if (direction.X > 0 && direction.Y < 0)
            {
                // between 270 and 360, this is just 360 - it
                degrees = 360 - degrees;
            }

            return degrees;
        }

        /// <summary>
        /// Gets a direction from a given angle
        /// </summary>
        /// <param name="degrees">the given angle</param>
        /// <returns>the direction that given angle was pointing</returns>
        public static Vector2 GetDirectionFromAngle(float degrees)
        {
            // bring degrees into [0, 360)
            while (degrees < 0)
            {
                // Loops rather than one modulo so any negative input, however large, ends in [0,
                // 360).
                degrees += 360;
            }
            while (degrees >= 360)
            {
                degrees -= 360;
            }

            // build the vector based on degrees
            var direction = new Vector2(1, (float) Math.Abs(Math.Tan(DegreesToRadians(degrees))));

            // get the correct quadrant
            int XQuad;
            int YQuad;
            // Tan of the angle loses the signs, so the quadrant signs are applied separately.
            GetQuadrantValues(degrees, out XQuad, out YQuad);
            // At exactly 90 or 270 the X sign is 0, giving a vertical vector; tan there is huge
            // but only Y keeps it.
            direction.X *= XQuad;
            direction.Y *= YQuad;

            return direction;
        }

        /// <summary>
        /// Gets the X, Y quad values of the given input
        /// </summary>
        /// <param name="degrees">Angle</param>
        /// <param name="XQuad">X Quad</param>
        /// <param name="YQuad">Y Quad</param>
        public static void GetQuadrantValues(float degrees, out int XQuad, out int YQuad)
        {
            // Zero signs are the fallback for NaN or any input no branch matches.
            XQuad = 0;
            YQuad = 0;

            // bring degrees into (0, 360)
            degrees %= 360;

            // test each quad
            if (degrees == 0)
            {
                XQuad = 1;
                YQuad = 0;
            }
            else if (degrees > 0 && degrees < 90)
            {
                XQuad = 1;
                YQuad = 1;
            }
            else if (degrees == 90)
            {
                XQuad = 0;
                YQuad = 1;
            }
            else if (degrees > 90 && degrees < 180)
            {
                XQuad = -1;
                YQuad = 1;
            }
            else if (degrees == 180)
            {
                XQuad = -1;
                YQuad = 0;
            }
            else if (degrees > 180 && degrees < 270)
            {
                XQuad = -1;
                YQuad = -1;
            }
            else if (degrees == 270)
            {
                XQuad = 0;
                YQuad = -1;
            }
            else if (degrees > 270 && degrees < 360)
            {
                XQuad = 1;
                YQuad = -1;
            }
            else if (degrees == 360)
            {
                XQuad = 1;
                YQuad = 0;
            }
        }

        /// <summary>
        /// Result is not normalised; its length grows with the tangent, e.g. 45 degrees gives (1,
        /// 1).
        /// </summary>
        public static Vector2 GetBounceDirection(Vector2 inDirection, float objectHitAngle)
        {
            // Throws if inDirection is (0, 0), since no angle can be formed from it.
            return GetDirectionFromAngle(GetBounceAngle(GetAngleFromDirection(inDirection), objectHitAngle));
        }
    }
}
