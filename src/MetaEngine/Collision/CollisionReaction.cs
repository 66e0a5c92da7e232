using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace MetaEngine.Collision
{
    /// <summary>
    /// Resolves a collision as a perfectly elastic bounce along the normal vector, leaving the
    /// tangential velocity of each object unchanged.
    /// </summary>
    public class CollisionReaction
    {
        ///<summary>
        /// This value states wether or not a NotEnoughCollisionInformation exception should be thrown
        /// if there is a collision, but not enough information is available for a reaction.
        ///</summary>
        public static bool ThrowExceptionOnNotEnoughInformatioin = true;

        ///<summary>
        /// This method handles the reaction on a collision. The collInfo parameter must contain at least
        /// the normal and tangent vector, and the velocities of the objects. If they are not set, the method
        /// returns false, or (when ThrowExceptionOnNotEnoughInformatioin = true) a
        /// NotEnoughCollisionInformation exception is thrown.
        ///</summary>
        public static bool React(GameObject obj1, GameObject obj2, CollisionInformation collInfo)
        {
            if (!collInfo.Collision)
                return false;

            if (!collInfo.Object1Velocity.HasValue || !collInfo.Object2Velocity.HasValue
                || !collInfo.NormalVector.HasValue || !collInfo.TangentVector.HasValue)
            {
                if (ThrowExceptionOnNotEnoughInformatioin)
                    throw new NotEnoughCollisionInformation("Not enough information to react to a collision!", collInfo);
                else
                    return false;
            }

            // Splitting and rebuilding the velocities this way only holds if the normal and
            // tangent vectors are unit length and perpendicular to each other.
            float vN1 = VectorMath.DotProduct(collInfo.NormalVector.Value, collInfo.Object1Velocity.Value);
            float vT1 = VectorMath.DotProduct(collInfo.TangentVector.Value, collInfo.Object1Velocity.Value);

            float vN2 = VectorMath.DotProduct(collInfo.NormalVector.Value, collInfo.Object2Velocity.Value);
            float vT2 = VectorMath.DotProduct(collInfo.TangentVector.Value, collInfo.Object2Velocity.Value);

            float obj1Mass = obj1.Mass, obj2Mass = obj2.Mass;

            // This is the one-dimensional elastic collision formula applied along the normal. With
            // equal masses the normal speeds swap: m1 = m2 = 1, vN1 = 3, vN2 = -1 gives newVN1 =
            // (0 + 2 * -1) / 2 = -1 and newVN2 = (0 + 2 * 3) / 2 = 3. If the masses sum to zero,
            // the float division yields Infinity or NaN.
            float newVN1 = ((vN1 * (obj1Mass - obj2Mass) + (2 * obj2Mass * vN2)) / (obj1Mass + obj2Mass));
            float newVN2 = ((vN2 * (obj2Mass - obj1Mass) + (2 * obj1Mass * vN1)) / (obj1Mass + obj2Mass));

            Vector2 newNormalVelocity1 = VectorMath.Scale(collInfo.NormalVector.Value, newVN1);
            Vector2 newTangentVelocity1 = VectorMath.Scale(collInfo.TangentVector.Value, vT1);

            Vector2 newNormalVelocity2 = VectorMath.Scale(collInfo.NormalVector.Value, newVN2);
            Vector2 newTangentVelocity2 = VectorMath.Scale(collInfo.TangentVector.Value, vT2);

            // Both new velocities are set before either position is moved.
            obj1.SetVelocity(VectorMath.Add(newNormalVelocity1, newTangentVelocity1));
            obj2.SetVelocity(VectorMath.Add(newNormalVelocity2, newTangentVelocity2));

            // Only required when overlapping: 

            if (collInfo.Object1Position.HasValue)
                obj1.SetPosition(collInfo.Object1Position.Value);

            if (collInfo.Object2Position.HasValue)
                obj2.SetPosition(collInfo.Object2Position.Value);

            return true;
        }
    }
}
