/*
 * Tests two game objects for overlap. It uses the circle test when both expose bounding circles,
 * the rectangle test when both expose bounding rectangles, and throws for any other pairing. The
 * rectangle test only answers yes or no. The circle test, when both circles carry a velocity, also
 * rewinds both centers to the moment of contact and fills in the contact point, normal and
 * tangent.
 */
using System;
using Microsoft.Xna.Framework;

namespace MetaEngine.Collision
{
    public class CollisionDetection
    {
		/// <summary>
		/// Private, so the class only holds the static Detect overloads.
		/// </summary>
		private CollisionDetection ()
        {
        }

        /* Best performance for collision detection is: Circle vs Circle,
        then Rectangle vs Rectangle, then Circle vs Rectangle. */
        public static CollisionInformation Detect (GameObject obj1, GameObject obj2)
        {
            // Circles are checked first, so an object exposing both shapes is compared by circle
            // whenever the other has one too; a circle-only object against a rectangle-only one
            // falls through to the exception.
            if (obj1 is IHaveBoundingCircle && obj2 is IHaveBoundingCircle) {
                return Detect (((IHaveBoundingCircle)obj1).GetBoundingCircle (), ((IHaveBoundingCircle)obj2).GetBoundingCircle ());
            } 
            else if (obj1 is IHaveBoundingRectangle && obj2 is IHaveBoundingRectangle) {
                return Detect (((IHaveBoundingRectangle)obj1).GetBoundingRectangle (), ((IHaveBoundingRectangle)obj2).GetBoundingRectangle ());
            } else {
                throw new Exception ("Cannot check collision between non-colidable types!");
            }
        }

		public static CollisionInformation Detect (BoundingRectangle obj1, BoundingRectangle obj2)
        {
            // The comparisons use >=, so rectangles that only touch count as colliding: X 0 width
            // 10 against X 10 gives 10 >= 10 on the X axis.
            if (obj1.X + obj1.Width >= obj2.X && obj2.X + obj2.Width >= obj1.X && // Is X axis intersecting?
                obj1.Y + obj1.Height >= obj2.Y && obj2.Y + obj2.Height >= obj1.Y) { // Is the Y axis intersecting?
                return new CollisionInformation (true);
            } else {
                return new CollisionInformation (false);
            }
        }

		public static CollisionInformation Detect (BoundingCircle obj1, BoundingCircle obj2)
        {
			float distance = (float)Math.Sqrt (Math.Pow (obj1.Center.X - obj2.Center.X, 2) + Math.Pow (obj1.Center.Y - obj2.Center.Y, 2));
            float radiiSum = obj1.Radius + obj2.Radius;
            
			// A distance exactly equal to the radii sum still counts as a collision.
			if (distance > radiiSum) {
				return new CollisionInformation (false);
			}

			CollisionInformation collInfo = new CollisionInformation (true);

			if (obj1.Velocity != null && obj2.Velocity != null) {
				//	Calculate point of collision
				float speedObj1 = obj1.Velocity.Value.Length ();

				float speedObj2 = obj2.Velocity.Value.Length ();

				// Velocity is treated as the displacement of the last step, so subtracting it
				// gives each center before that move.
				Vector2 initialPosObj1 = new Vector2 (obj1.Center.X - obj1.Velocity.Value.X, obj1.Center.Y - obj1.Velocity.Value.Y);
				Vector2 initialPosObj2 = new Vector2 (obj2.Center.X - obj2.Velocity.Value.X, obj2.Center.Y - obj2.Velocity.Value.Y);

				float initialDistance = (float)Math.Sqrt (Math.Pow (initialPosObj1.X - initialPosObj2.X, 2) + Math.Pow (initialPosObj1.Y - initialPosObj2.Y, 2));

				// Fraction of the last step to rewind so centers sit exactly radiiSum apart.
				// Example: distance 6, radiiSum 10, initialDistance 14 gives (10-6)/(14-6) = 0.5.
				// When the distance did not change over the step (equal velocities), there is
				// nothing to rewind and the centers stay where they are.
				float distanceDiffCoeff = initialDistance == distance ? 0 : (radiiSum - distance) / (initialDistance - distance);

				Vector2 objPos1AtCollPoint = new Vector2 (obj1.Center.X - obj1.Velocity.Value.X * distanceDiffCoeff, obj1.Center.Y - obj1.Velocity.Value.Y * distanceDiffCoeff);
				Vector2 objPos2AtCollPoint = new Vector2 (obj2.Center.X - obj2.Velocity.Value.X * distanceDiffCoeff, obj2.Center.Y - obj2.Velocity.Value.Y * distanceDiffCoeff);
                
				Vector2 directionVector = new Vector2 (objPos1AtCollPoint.X - objPos2AtCollPoint.X, objPos1AtCollPoint.Y - objPos2AtCollPoint.Y);
				// Scales the vector from obj2's center to obj1's down to length obj1.Radius;
				// subtracting it steps from obj1's center toward obj2. Example: obj1 at (0,0),
				// obj2 at (10,0), radius 4 gives directionVector (-10,0), coeff 0.4, point (4,0).
				float directionVectorCoeff = obj1.Radius / directionVector.Length ();
				Vector2 pointOfCollision = new Vector2 (objPos1AtCollPoint.X - directionVector.X * directionVectorCoeff, objPos1AtCollPoint.Y - directionVector.Y * directionVectorCoeff);


				collInfo.PointOfCollision = pointOfCollision;
				collInfo.Object1Position = objPos1AtCollPoint;
				collInfo.Object2Position = objPos2AtCollPoint;
				
                Vector2 colPointMinusPos1 = new Vector2(pointOfCollision.X - objPos1AtCollPoint.X, pointOfCollision.Y - objPos1AtCollPoint.Y);
				Vector2 unitColPointMinusPos1 = VectorMath.GetUnitVector (colPointMinusPos1);
				// Unit vector from obj1's center to the contact point, so it points toward obj2:
				// (1,0) in the example above, with tangent (0,1).
				collInfo.NormalVector = unitColPointMinusPos1;
                
                collInfo.TangentVector = new Vector2(-unitColPointMinusPos1.Y, unitColPointMinusPos1.X);                
			}
            
            // Velocities are copied whenever present, even if only one circle has one and no
            // contact geometry was computed.
            if(obj1.Velocity != null)
            {
                collInfo.Object1Velocity = obj1.Velocity;
            }
            if (obj2.Velocity != null)
            {
                collInfo.Object2Velocity = obj2.Velocity;
            }
			
			return collInfo;
        }
    }
}
