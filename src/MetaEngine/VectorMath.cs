using Microsoft.Xna.Framework;

namespace MetaEngine
{
    /// <summary>
    /// Some methods for easier vector calculation
    /// </summary>
    public class VectorMath
    {
        ///<summary>
        /// Returns the dotproduct of vector v1 and v2.
        /// In words: it multiplies all positions of both vectors with each other and then
        /// adds them together.
        ///</summary>
        public static float DotProduct(Vector2 v1, Vector2 v2)
        {
            return v1.X * v2.X + v1.Y * v2.Y;
        }

        ///<summary>
        /// Returns the vector v1 added to v2.
        ///</summary>
        public static Vector2 Add(Vector2 v1, Vector2 v2)
        {
            return new Vector2(v1.X + v2.X, v1.Y + v2.Y);
        }

        ///<summary>
        /// Returns the vector v2 subtracted from v1
        ///</summary>
        public static Vector2 Subract(Vector2 v1, Vector2 v2)
        {
            return new Vector2(v1.X - v2.X, v1.Y - v2.Y);
        }

        ///<summary>
        /// Scales v by a multiplier of scaler.
        ///</summary>
        public static Vector2 Scale(Vector2 v, float scaler)
        {
            return new Vector2(v.X * scaler, v.Y * scaler);
        }

        ///<summary>
        /// Sets the vector v to be of length length.
        ///</summary>
        public static Vector2 SetLength(Vector2 v, float length)
        {
            // A zero vector has length 0, so the division gives Infinity and the result has NaN
            // components.
            return Scale(v, length / v.Length());
        }

        ///<summary>
        /// Sets the vector v, whose current length is oldLength, to be of length newLength.
        ///</summary>
        public static Vector2 SetLength(Vector2 v, float oldLength, float newLength)
        {
            // oldLength must be the current length of v. For example, v = (3, 4) with oldLength 5
            // and newLength 10 gives a factor of 2, so the result is (6, 8).
            return Scale(v, newLength / oldLength);
        }

        ///<summary>
        /// Gets the unit vector of vector v.
        ///</summary>
        public static Vector2 GetUnitVector(Vector2 v)
        {
            // For v = (3, 4) this gives (0.6, 0.8). The zero-vector case gives NaN, the same as
            // SetLength.
            return SetLength(v, 1f);
        }

        ///<summary>
        /// Gets the unit vector of vector v, whose length is already known.
        ///</summary>
        public static Vector2 GetUnitVector(Vector2 v, float vLength)
        {
            return SetLength(v, vLength, 1f);
        }
    }
}
