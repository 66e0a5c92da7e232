// Part of a small working replacement for Farseer Physics 3.x, written for Ricochet: only the
// members the game calls, and the four it added to Farseer's Fixture for its target animation
// (HasBeenHit, CurrentFrame, SpriteSheetYOffset, AnimationHeightMovement).
using System.Collections.Generic;
using FarseerPhysics.Collision.Shapes;
using FarseerPhysics.Dynamics.Contacts;

namespace FarseerPhysics.Dynamics
{
    /// <summary>
    /// Asked when a contact begins; fixtureA is the fixture the handler is attached to. Returning
    /// false (or setting contact.Enabled to false) gives the contact no response, and the
    /// handler is asked again while the shapes still overlap.
    /// </summary>
    public delegate bool OnCollisionEventHandler(Fixture fixtureA, Fixture fixtureB, Contact contact);

    /// <summary>
    /// Raised when a contact that got a response ends; fixtureA is the fixture the handler is
    /// attached to.
    /// </summary>
    public delegate void OnSeparationEventHandler(Fixture fixtureA, Fixture fixtureB);

    public class Fixture
    {
        internal Shape Shape;
        internal float Density;
        internal bool IsDisposed;
        private List<Fixture> m_Ignored = new List<Fixture>();

        internal Fixture(Body body, Shape shape, float density)
        {
            Body = body;
            Shape = shape;
            Density = density;
            Friction = 0.2f;
            body.FixtureList.Add(this);
        }

        public Body Body { get; private set; }

        /// <summary>
        /// Bounciness; a contact uses the larger of its two fixtures' values.
        /// </summary>
        public float Restitution { get; set; }

        public float Friction { get; set; }

        public object UserData { get; set; }

        public bool HasBeenHit { get; set; }

        public int CurrentFrame { get; set; }

        public int SpriteSheetYOffset { get; set; }

        public int AnimationHeightMovement { get; set; }

        public event OnCollisionEventHandler OnCollision;

        public event OnSeparationEventHandler OnSeparation;

        /// <summary>
        /// Removes the fixture from its body and the world; its contacts end without events.
        /// </summary>
        public void Dispose()
        {
            IsDisposed = true;
            Body.FixtureList.Remove(this);
            Body.World.RemoveContacts(this);
        }

        /// <summary>
        /// The two fixtures stop colliding, in both directions, until RestoreCollisionWith.
        /// </summary>
        public void IgnoreCollisionWith(Fixture fixture)
        {
            if (!m_Ignored.Contains(fixture))
            {
                m_Ignored.Add(fixture);
                fixture.m_Ignored.Add(this);
            }
        }

        public void RestoreCollisionWith(Fixture fixture)
        {
            m_Ignored.Remove(fixture);
            fixture.m_Ignored.Remove(this);
        }

        internal bool IsIgnoring(Fixture fixture)
        {
            return m_Ignored.Contains(fixture);
        }

        internal bool RaiseCollision(Fixture other, Contact contact)
        {
            return OnCollision == null || OnCollision(this, other, contact);
        }

        internal void RaiseSeparation(Fixture other)
        {
            if (OnSeparation != null)
            {
                OnSeparation(this, other);
            }
        }
    }
}
