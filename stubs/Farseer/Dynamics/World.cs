// Part of a small working replacement for Farseer Physics 3.x, written for Ricochet: only the
// members the game calls. A small impulse solver: moving circles (see Body.cs) against static
// circles and convex polygons and against each other, with restitution, friction and sub-steps.
using System;
using System.Collections.Generic;
using FarseerPhysics.Collision;
using FarseerPhysics.Collision.Shapes;
using FarseerPhysics.Dynamics.Contacts;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Dynamics
{
    public class World
    {
        internal List<Body> BodyList = new List<Body>();
        private List<Contact> m_Contacts = new List<Contact>();

        public World(Vector2 gravity)
        {
            Gravity = gravity;
        }

        /// <summary>
        /// Acceleration of every moving body, in simulation units per second squared.
        /// </summary>
        public Vector2 Gravity { get; set; }

        /// <summary>
        /// Advances the world by dt seconds. Collision handlers may move, reset or remove bodies
        /// and fixtures and change Gravity while it runs: it works over copies of the lists and
        /// measures each pair again after its handlers.
        /// </summary>
        public void Step(float dt)
        {
            if (dt <= 0f)
            {
                return;
            }

            List<Body> movers = BodyList.FindAll(b => b.IsMoving);
            float subSteps = 1f;
            foreach (Body body in movers)
            {
                body.LinearVelocity += dt * (Gravity + body.Force * body.InverseMass);
                body.Force = Vector2.Zero;
                float travel = body.LinearVelocity.Length() * dt / (Settings.MaxSubStepTravel * body.MinRadius);
                subSteps = Math.Max(subSteps, (float)Math.Ceiling(travel));
            }

            int count = (int)Math.Min(subSteps, Settings.MaxSubSteps);
            float h = dt / count;
            for (int i = 0; i < count; i++)
            {
                foreach (Body body in movers)
                {
                    body.Position += body.LinearVelocity * h;
                }
                Collide(movers);
            }
        }

        /// <summary>
        /// Finds, begins, resolves and ends the contacts of the moving circles.
        /// </summary>
        private void Collide(List<Body> movers)
        {
            List<Fixture> circles = new List<Fixture>();
            List<Fixture> fixtures = new List<Fixture>();
            foreach (Body body in BodyList)
            {
                fixtures.AddRange(body.FixtureList);
                if (movers.Contains(body))
                {
                    circles.AddRange(body.FixtureList);
                }
            }

            for (int i = 0; i < circles.Count; i++)
            {
                Fixture a = circles[i];
                foreach (Fixture b in fixtures)
                {
                    // Each pair of moving circles is met once, from the earlier one.
                    if (b.Body == a.Body || circles.IndexOf(b) >= 0 && circles.IndexOf(b) <= i)
                    {
                        continue;
                    }
                    if (a.IsDisposed || b.IsDisposed)
                    {
                        continue;
                    }

                    Contact contact = m_Contacts.Find(c => c.FixtureA == a && c.FixtureB == b);
                    Vector2 normal;
                    float depth;
                    if (a.IsIgnoring(b))
                    {
                        m_Contacts.Remove(contact);
                        continue;
                    }

                    float margin = contact != null && contact.IsTouching ? Settings.ContactSlop : 0f;
                    if (!Narrowphase.Collide(a, b, margin, out normal, out depth))
                    {
                        if (contact != null)
                        {
                            m_Contacts.Remove(contact);
                            if (contact.IsTouching)
                            {
                                a.RaiseSeparation(b);
                                b.RaiseSeparation(a);
                            }
                        }
                        continue;
                    }

                    if (contact == null)
                    {
                        contact = new Contact(a, b);
                        m_Contacts.Add(contact);
                    }

                    if (!contact.IsTouching)
                    {
                        contact.Enabled = true;
                        bool acceptedA = a.RaiseCollision(b, contact);
                        bool acceptedB = b.RaiseCollision(a, contact);
                        contact.IsTouching = acceptedA && acceptedB && contact.Enabled;

                        // The handlers may have moved, reset or removed either side.
                        if (!contact.IsTouching || a.IsDisposed || b.IsDisposed || a.IsIgnoring(b) ||
                            !Narrowphase.Collide(a, b, 0f, out normal, out depth))
                        {
                            continue;
                        }
                    }

                    if (depth > 0)
                    {
                        Resolve(a, b, normal, depth);
                    }
                }
            }
        }

        /// <summary>
        /// Pushes the circle a out of b along normal and applies the bounce and friction impulses.
        /// </summary>
        private static void Resolve(Fixture a, Fixture b, Vector2 normal, float depth)
        {
            Body bodyA = a.Body;
            Body bodyB = b.Body;
            bool bMoves = bodyB.IsMoving;
            float inverseA = bodyA.InverseMass;
            float inverseB = bMoves ? bodyB.InverseMass : 0f;
            float inverseSum = inverseA + inverseB;

            bodyA.Position += normal * (depth * inverseA / inverseSum);
            if (bMoves)
            {
                bodyB.Position -= normal * (depth * inverseB / inverseSum);
            }

            Vector2 relative = bodyA.LinearVelocity - (bMoves ? bodyB.LinearVelocity : Vector2.Zero);
            float approach = Vector2.Dot(relative, normal);
            if (approach >= 0)
            {
                return;
            }

            float restitution = -approach > Settings.VelocityThreshold ? Math.Max(a.Restitution, b.Restitution) : 0f;
            float normalImpulse = -(1f + restitution) * approach / inverseSum;
            Vector2 impulse = normal * normalImpulse;

            Vector2 tangent = relative - normal * approach;
            float slide = tangent.Length();
            if (slide > 0)
            {
                float friction = (float)Math.Sqrt(a.Friction * b.Friction);
                impulse -= tangent / slide * Math.Min(slide / inverseSum, friction * normalImpulse);
            }

            bodyA.LinearVelocity += impulse * inverseA;
            if (bMoves)
            {
                bodyB.LinearVelocity -= impulse * inverseB;
            }
        }

        /// <summary>
        /// Drops the contacts of a disposed fixture.
        /// </summary>
        internal void RemoveContacts(Fixture fixture)
        {
            m_Contacts.RemoveAll(c => c.FixtureA == fixture || c.FixtureB == fixture);
        }
    }
}
