/*
 * Places a switch and a linked door as two static Farseer bodies traced from their textures, and
 * moves the door once the switch is hit. LoadContent must run before UpdateButton or Draw, because
 * it builds both bodies through LoadPolygonObsitcal and wires their fixtures to ButtonCollision
 * and DoorCollision. A hit on a button fixture sets m_IsDoorOpen and swaps the drawn button
 * sprite. Every later UpdateButton call then nudges the door body's rotation and position toward
 * its end values.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

//Use for the puzzle 'traps'. This sets up a button which when clicked removes or moves an obstacle which stops the players progression.
namespace Ricochet
{
    class Button
    {
        /// <summary>
        /// Sprite drawn for the button. It starts as the closed texture and is replaced by
        /// m_ButtonOpenTexture on the first hit, while the collision shape stays the one traced
        /// from the closed texture.
        /// </summary>
        Texture2D m_CurrentButtonTexture;
        Texture2D m_DoorTexture;
        Texture2D m_ButtonOpenTexture;

        Vector2 m_ButtonPosition;
        Vector2 m_DoorPosition;
        Vector2 m_DoorEndPosition;

        /// <summary>
        /// Display-unit copy of the door's start, read by UpdateButton to choose the step sign on
        /// each axis; m_DoorPosition is only used to place the body in LoadContent.
        /// </summary>
        Vector2 m_DoorStartPosition;

        string m_DoorTextureName;

        CustomTextureObject m_DoorObject;
        CustomTextureObject m_ButtonObject;

        float m_DoorStartRotation;
        float m_DoorEndRotation;

        /// <summary>
        /// Set by ButtonCollision and never cleared, so after the first hit the door keeps moving
        /// toward its end on every update.
        /// </summary>
        bool m_IsDoorOpen;

        SoundEffect m_DoorOpen;
        SoundEffect m_ObstacleHit;

        ObsticleMovementDirection m_MovingDirection;

        public Button(Vector2 buttonPosition, Vector2 doorPosition,Vector2 doorEndPosition, string doorTexture, float doorStartRotation, float doorEndRotation)
        {
            m_ButtonPosition = buttonPosition;
            m_DoorPosition = doorPosition;
            m_DoorStartPosition = doorPosition;
            m_DoorTextureName = doorTexture;
            m_DoorStartRotation = doorStartRotation;
            m_DoorEndRotation = doorEndRotation;
            m_IsDoorOpen = false;
            m_DoorEndPosition = doorEndPosition;

            // The direction is Positive if either axis increases. A door that goes up on one axis
            // and down on the other steps its decreasing axis down as well (UpdateButton).
            if (doorPosition.X < doorEndPosition.X || doorPosition.Y < doorEndPosition.Y)
            {
                // Example: a door going from (700,500) to (950,500) has a rising X, so it is
                // Positive; one going from (500,350) to (500,120) has neither axis rising, so it
                // falls through to Negative.
                m_MovingDirection = ObsticleMovementDirection.Positive;
            }
            else
            {
                m_MovingDirection = ObsticleMovementDirection.Negative;
            }
        }

        public void UpdateButton()
        {
            // Until ButtonCollision sets the flag, the door body is left where LoadContent placed
            // it.
            if (m_IsDoorOpen)
            {
                // Up to six 0.01-radian steps per call, about 0.06 radians, each taken only while
                // rotation is below the end, so it can finish just under 0.01 past it; a door
                // whose end rotation is not above its start never turns.
                for (int i = 0; i < 6; i++)
                {
                    if (m_DoorObject.Body.Rotation < m_DoorEndRotation)
                    {
                        m_DoorObject.Body.Rotation += 0.01f;
                    }
                }

                //If the door moves on the positive axis then we need to increase the value until it reaches the end position
                if (m_MovingDirection == ObsticleMovementDirection.Positive)
                {
                    // Each axis moves 0.2 simulation units per call and stops at the first
                    // position at or past the end, so the door may rest up to 0.2 beyond it.
                    // Within Positive one axis can still fall, so the stored start decides the
                    // sign per axis.
                    if (m_DoorStartPosition.X > m_DoorEndPosition.X)
                    {
                        if (m_DoorObject.Body.Position.X > ConvertUnits.ToSimUnits(m_DoorEndPosition.X))
                            m_DoorObject.Body.Position = new Vector2(m_DoorObject.Body.Position.X - 0.2f, m_DoorObject.Body.Position.Y);
                    }
                    else if (m_DoorObject.Body.Position.X < ConvertUnits.ToSimUnits(m_DoorEndPosition.X))
                    {
                        m_DoorObject.Body.Position = new Vector2(m_DoorObject.Body.Position.X + 0.2f, m_DoorObject.Body.Position.Y);
                    }

                    if (m_DoorStartPosition.Y > m_DoorEndPosition.Y)
                    {
                        if (m_DoorObject.Body.Position.Y > ConvertUnits.ToSimUnits(m_DoorEndPosition.Y))
                            m_DoorObject.Body.Position = new Vector2(m_DoorObject.Body.Position.X, m_DoorObject.Body.Position.Y - 0.2f);
                    }
                    else if (m_DoorObject.Body.Position.Y < ConvertUnits.ToSimUnits(m_DoorEndPosition.Y))
                    {
                        m_DoorObject.Body.Position = new Vector2(m_DoorObject.Body.Position.X, m_DoorObject.Body.Position.Y + 0.2f);
                    }
                }
                else//In this case the door moves on the negative axis in which case we need to decrease the value until it reaches the end position.
                {
                    // Negative means neither axis rises, so both axes only step down while above
                    // their end; an axis already at or below its end stays put.
                    if (m_DoorObject.Body.Position.X > ConvertUnits.ToSimUnits(m_DoorEndPosition.X))
                    {
                        m_DoorObject.Body.Position = new Vector2(m_DoorObject.Body.Position.X - 0.2f, m_DoorObject.Body.Position.Y);
                    }

                    if (m_DoorObject.Body.Position.Y > ConvertUnits.ToSimUnits(m_DoorEndPosition.Y))
                    {
                        m_DoorObject.Body.Position = new Vector2(m_DoorObject.Body.Position.X, m_DoorObject.Body.Position.Y - 0.2f);
                    }
                }
            }
        }

        public void LoadContent(ContentManager manager, FarseerPhysics.Dynamics.World world)
        {
            m_CurrentButtonTexture = manager.Load<Texture2D>("ButtonClosed");
            m_ButtonOpenTexture = manager.Load<Texture2D>("ButtonOpen");
            m_DoorTexture = manager.Load<Texture2D>(m_DoorTextureName);
            m_DoorOpen = manager.Load<SoundEffect>("DoorOpen");
            m_ObstacleHit = manager.Load<SoundEffect>("ObsticalHit");

            m_DoorObject = LoadPolygonObsitcal(m_DoorTexture, m_DoorPosition, world, false, m_DoorStartRotation);
            // m_CurrentButtonTexture still holds the closed texture here, so the button's shape
            // comes from it. The button body starts unrotated, while the door uses its start
            // rotation.
            m_ButtonObject = LoadPolygonObsitcal(m_CurrentButtonTexture, m_ButtonPosition, world, true, 0);
        }

        private CustomTextureObject LoadPolygonObsitcal(Texture2D Texture, Vector2 Position, FarseerPhysics.Dynamics.World world, bool IsButton, float startRotation)
        {
            CustomTextureObject CustomObsticalObject = new CustomTextureObject();

            FarseerPhysics.Dynamics.Body Outer;
            Vector2 offset;

            Texture2D VerticsTex = Texture;
            CustomObsticalObject.CustomTexture = VerticsTex;
            uint[] data = new uint[VerticsTex.Width * VerticsTex.Height];
            VerticsTex.GetData(data);

            // Traces the texture's outline into one polygon in pixel coordinates, without holes.
            FarseerPhysics.Common.Vertices Vertics = FarseerPhysics.Common.PolygonTools.CreatePolygon(data, VerticsTex.Width, false);

            // Centering the vertices on their centroid makes the body origin the shape's centre,
            // so rotating the body turns the door about that point.
            Vector2 CenterOfMass = -Vertics.GetCentroid();
            Vertics.Translate(ref CenterOfMass);

            offset = -CenterOfMass;
            CustomObsticalObject.CustomOffset = offset;

            Vertics = FarseerPhysics.Common.PolygonManipulation.SimplifyTools.ReduceByDistance(Vertics, 4f);

            // Farseer polygon fixtures must be convex, so the simplified outline is split into
            // convex pieces, each becoming one fixture of the compound body.
            List<FarseerPhysics.Common.Vertices> Polygons = FarseerPhysics.Common.Decomposition.BayazitDecomposer.ConvexPartition(Vertics);

            // Scales every piece from pixels to simulation units by the inverse of the display
            // ratio.
            Vector2 Scale = Vector2.One * (1 / ConvertUnits.DisplayRatio);
            foreach (FarseerPhysics.Common.Vertices p in Polygons)
            {
                p.Scale(ref Scale);
            }

            Outer = FarseerPhysics.Factories.BodyFactory.CreateCompoundPolygon(world, Polygons, 1);
            // Static, so impacts never push the button or door; UpdateButton moves the door by
            // setting Position directly.
            Outer.BodyType = FarseerPhysics.Dynamics.BodyType.Static;

            Outer.Position = ConvertUnits.ToSimUnits(Position);
            Outer.Rotation = startRotation;
            foreach (FarseerPhysics.Dynamics.Fixture f in Outer.FixtureList)
            {
                // Restitution 1 with zero friction makes contacts with these fixtures fully
                // elastic and frictionless.
                f.Restitution = 1;
                f.Friction = 0;

                if (IsButton)
                {
                    f.OnCollision += ButtonCollision;
                }
                else
                {
                    f.OnCollision += DoorCollision;
                }
            }

            CustomObsticalObject.Body = Outer;
            return CustomObsticalObject;
        }


        /// <summary>
        /// Runs for any fixture touching a button fixture, since the colliding fixture is not
        /// checked. Returning true keeps the contact, so the ball still bounces off the button.
        /// </summary>
        private bool ButtonCollision(FarseerPhysics.Dynamics.Fixture ButtonFixture, FarseerPhysics.Dynamics.Fixture CollidingFixture, FarseerPhysics.Dynamics.Contacts.Contact contact)
        {
            //Check to see if the door has already been opened.
            if (!m_IsDoorOpen)
            {
                m_CurrentButtonTexture = m_ButtonOpenTexture;
                m_DoorOpen.Play();
                m_IsDoorOpen = true;
            }
            else
            {
                // Once the door is open, further hits only play the obstacle sound.
                m_ObstacleHit.Play();
            }
            return true;
        }

        private bool DoorCollision(FarseerPhysics.Dynamics.Fixture DoorFixture, FarseerPhysics.Dynamics.Fixture CollidingFixture, FarseerPhysics.Dynamics.Contacts.Contact contact)
        {
            // Plays at half volume, default pitch and centre pan; returning true keeps the
            // contact, so the door still blocks like a wall.
            m_ObstacleHit.Play(0.5f, 0.0f, 0.0f);
            return true;
        }

        /// <summary>
        /// Both sprites are drawn about their traced shape's centroid (CustomOffset), which is the
        /// body origin, at the body position, in display units.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(m_CurrentButtonTexture, ConvertUnits.ToDisplayUnits(m_ButtonObject.Body.Position), null, Color.White, m_ButtonObject.Body.Rotation,
                               m_ButtonObject.CustomOffset, 1.0f, SpriteEffects.None, 0);

            spriteBatch.Draw(m_DoorTexture, ConvertUnits.ToDisplayUnits(m_DoorObject.Body.Position), null, Color.White, m_DoorObject.Body.Rotation,
                                m_DoorObject.CustomOffset, 1.0f, SpriteEffects.None, 0);
        }      
    }
}
