// Part of a small working replacement for Farseer Physics 3.x, written for Ricochet: only the
// members the game calls.
namespace FarseerPhysics.Dynamics.Contacts
{
    /// <summary>
    /// A contact between a moving circle (FixtureA) and another fixture, kept by the World while
    /// the two overlap.
    /// </summary>
    public class Contact
    {
        internal Fixture FixtureA;
        internal Fixture FixtureB;

        /// <summary>
        /// True once the OnCollision handlers accepted the contact; only then does it get a
        /// response and, when it ends, an OnSeparation.
        /// </summary>
        internal bool IsTouching;

        internal Contact(Fixture fixtureA, Fixture fixtureB)
        {
            FixtureA = fixtureA;
            FixtureB = fixtureB;
        }

        /// <summary>
        /// An OnCollision handler sets this to false to give the contact no response.
        /// </summary>
        public bool Enabled { get; set; }
    }
}
