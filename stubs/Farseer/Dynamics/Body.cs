// Part of a small working replacement for Farseer Physics 3.x, written for Ricochet: only the
// members the game calls.
//
// Only a Dynamic body made of circles is moved by the World (gravity, forces, contacts). A body
// of polygons stays where the game puts it by setting Position and Rotation, and meets the ball
// like a Static one. There are no polygon-against-polygon dynamics and no angular motion;
// Rotation only ever changes when the game sets it.
using System.Collections.Generic;
using FarseerPhysics.Collision.Shapes;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Dynamics
{
    public enum BodyType
    {
        Static,
        Dynamic,
    }

    public class Body
    {
        internal World World;
        internal Vector2 Force;

        /// <summary>
        /// Creates a Static body at the origin and adds it to the world.
        /// </summary>
        public Body(World world)
        {
            World = world;
            FixtureList = new List<Fixture>();
            world.BodyList.Add(this);
        }

        public BodyType BodyType { get; set; }

        /// <summary>
        /// Position of the body origin in simulation units.
        /// </summary>
        public Vector2 Position { get; set; }

        /// <summary>
        /// Rotation in radians, clockwise on the screen like SpriteBatch's.
        /// </summary>
        public float Rotation { get; set; }

        public Vector2 LinearVelocity { get; set; }

        public List<Fixture> FixtureList { get; private set; }

        /// <summary>
        /// Adds a force at the centre of mass; the next World.Step applies it and clears it.
        /// </summary>
        public void ApplyForce(Vector2 force)
        {
            Force += force;
        }

        /// <summary>
        /// Clears the velocity and the forces not yet applied.
        /// </summary>
        public void ResetDynamics()
        {
            LinearVelocity = Vector2.Zero;
            Force = Vector2.Zero;
        }

        /// <summary>
        /// True for a Dynamic body whose fixtures are all circles (centred on the body).
        /// </summary>
        internal bool IsMoving
        {
            get
            {
                return BodyType == BodyType.Dynamic && FixtureList.Count > 0 &&
                       FixtureList.TrueForAll(f => f.Shape is CircleShape);
            }
        }

        /// <summary>
        /// Mass = density x area, summed over the fixtures.
        /// </summary>
        internal float InverseMass
        {
            get
            {
                float mass = 0f;
                foreach (Fixture fixture in FixtureList)
                {
                    mass += fixture.Density * fixture.Shape.Area;
                }
                return mass > 0 ? 1f / mass : 1f;
            }
        }

        internal float MinRadius
        {
            get
            {
                float radius = float.MaxValue;
                foreach (Fixture fixture in FixtureList)
                {
                    radius = System.Math.Min(radius, fixture.Shape.BoundingRadius);
                }
                return radius;
            }
        }
    }
}
