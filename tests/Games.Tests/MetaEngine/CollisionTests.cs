/*
 * Checks MetaEngine collision on its own, with no game running. Sprites collide by their source
 * rectangles, and touching edges count as a hit. Moving circles that overlap are rewound to the
 * point where they touch before CollisionReaction exchanges their velocities. Reacting without
 * velocities is rejected.
 */
using MetaEngine;
using MetaEngine.Collision;
using MetaEngine.Graphics;
using Microsoft.Xna.Framework;
using Xunit;

namespace Games.Tests.MetaEngine
{
    public class CollisionTests
    {
        static Sprite SpriteAt(float x, float y, int size)
        {
            // The image has no texture: only its size-by-size source rectangle and the sprite's
            // position matter for detection.
            return new Sprite(new Image(null, new Rectangle(0, 0, size, size), Vector2.Zero, Vector2.One, Color.White), new Vector2(x, y));
        }

        [Fact]
        public void SpritesCollideByTheirRectanglesEdgeIncluded()
        {
            // Right edge at x 10 meets left edge at x 10, and a shared edge counts as a collision.
            Assert.True(CollisionDetection.Detect(SpriteAt(0, 0, 10), SpriteAt(10, 0, 10)).Collision);
            // A 0.5 gap is enough to miss.
            Assert.False(CollisionDetection.Detect(SpriteAt(0, 0, 10), SpriteAt(10.5f, 0, 10)).Collision);
            Assert.False(CollisionDetection.Detect(SpriteAt(0, 0, 10), SpriteAt(0, 11, 10)).Collision);
        }

        [Fact]
        public void MovingCirclesBounceApartAtTheirContactPointAndStillOnesStayPut()
        {
            // Centres 6 apart with radii 5 overlap by 4 and close at 8 per unit time.
            BoundingCircle left = new BoundingCircle(4, 0, 5) { Velocity = new Vector2(4, 0) };
            BoundingCircle right = new BoundingCircle(10, 0, 5) { Velocity = new Vector2(-4, 0) };
            CollisionInformation info = CollisionDetection.Detect(left, right);

            Assert.True(info.Collision);
            // Rewinding each circle half a unit of its velocity (4 → 2, 10 → 12) leaves them 10
            // apart, touching at x 7.
            Assert.Equal(new Vector2(7, 0), info.PointOfCollision.Value);
            Assert.Equal(new Vector2(2, 0), info.Object1Position.Value);
            Assert.Equal(new Vector2(12, 0), info.Object2Position.Value);

            GameObject ball1 = new GameObject(Vector2.Zero, new Vector2(4, 0), true) { Mass = 1 };
            GameObject ball2 = new GameObject(Vector2.Zero, new Vector2(-4, 0), true) { Mass = 1 };
            // Equal masses in a head-on hit swap velocities, so 4 and -4 come back reversed.
            Assert.True(CollisionReaction.React(ball1, ball2, info));
            Assert.Equal(new Vector2(-4, 0), ball1.Velocity);
            Assert.Equal(new Vector2(4, 0), ball2.Velocity);

            // Overlapping at the same velocity: nothing to rewind, the centers stay.
            info = CollisionDetection.Detect(new BoundingCircle(0, 0, 5) { Velocity = Vector2.Zero }, new BoundingCircle(6, 0, 5) { Velocity = Vector2.Zero });
            Assert.Equal(new Vector2(6, 0), info.Object2Position.Value);
            // With nothing to rewind, the contact point is the first circle's rim (0 + 5), not the
            // midpoint of the centres.
            Assert.Equal(new Vector2(5, 0), info.PointOfCollision.Value);
        }

        [Fact]
        public void ReactionWithoutVelocitiesIsRefused()
        {
            CollisionInformation info = CollisionDetection.Detect(new BoundingCircle(0, 0, 5), new BoundingCircle(3, 0, 5));
            Assert.True(info.Collision);
            // Neither the circles nor the objects carry velocities, so React throws instead of
            // returning.
            Assert.Throws<NotEnoughCollisionInformation>(() => CollisionReaction.React(new GameObject(), new GameObject(), info));
        }
    }
}
