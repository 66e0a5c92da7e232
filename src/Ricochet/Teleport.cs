/*
 * Builds a teleporter. The start pad is a static physics body traced from the base texture's
 * pixels, and touching it moves the ball straight to the end point. LoadContent must run before
 * Draw, because Draw reads the loaded textures and the start body. The collision handler writes to
 * the shared GameplayScreen.ballFixture, so that fixture must exist when the ball first touches
 * the pad. Draw pulses the overlay opacity on every call. When the end point moves,
 * AnimateTeleportPosition shuttles it back and forth between the two given points by a fixed step
 * on each call.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.Common;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Common.Decomposition;
using FarseerPhysics.Common.PolygonManipulation;
using FarseerPhysics.Factories;
using FarseerPhysics.Dynamics.Contacts;

namespace Ricochet
{
    public class Teleport
    {
        /// <summary>
        /// Opacity and fade direction for the overlay textures, stepped once per Draw call.
        /// </summary>
        float m_TeleportOpacity;
        bool m_FadingOut;
        private Texture2D m_TeleportBaseTexture;
        private Texture2D m_TeleportStartTexture;
        private Texture2D m_TeleportEndTexture;
        private CustomTextureObject m_StartObject;
        /// <summary>
        /// Both points are kept in the units the sprite batch draws in; the start is converted when
        /// the body is placed, and the end is converted when the ball is moved.
        /// </summary>
        private Vector2 m_StartPosition;
        private Vector2 m_EndPosition;
        private SoundEffect Teleported;
        private float m_MovementSpeed;
        private ObsticleMovementDirection m_MovementDirection;
        /// <summary>
        /// m_MovementOffset is the distance still to travel on the current leg;
        /// m_MasterMovementOffset is that leg's full offset, whose signs choose the step direction.
        /// </summary>
        private Vector2 m_MovementOffset;
        private Vector2 m_MasterMovementOffset;
        private Vector2 m_MovementStartPosition;
        private Vector2 m_MovementEndPosition;
        private bool m_IsEndMoving;

        /// <summary>
        /// Fixed teleporter: the end point never moves, because m_IsEndMoving stays false.
        /// </summary>
        public Teleport(Vector2 StartPostion, Vector2 EndPosition)
        {
            m_TeleportOpacity = 1;
            m_FadingOut = true;
            m_StartPosition = StartPostion;
            m_EndPosition = EndPosition;
            m_IsEndMoving = false;
        }

        /// <summary>
        /// Moving teleporter: the end point starts at EndPosition and travels to
        /// MovementEndPosition, MovementSpeed units per AnimateTeleportPosition call.
        /// </summary>
        public Teleport(Vector2 StartPostion, Vector2 EndPosition, Vector2 MovementEndPosition, float MovementSpeed)
        {
            m_TeleportOpacity = 1;
            m_FadingOut = true;
            m_StartPosition = StartPostion;
            m_EndPosition = EndPosition;
            m_MovementStartPosition = EndPosition;
            m_MovementEndPosition = MovementEndPosition;
            m_MovementSpeed = MovementSpeed;
            m_IsEndMoving = true;
            SetMovementDirection();
        }

        /// <summary>
        /// The base texture is used only for its outline; its opaque pixels become the start pad's
        /// collision shape.
        /// </summary>
        public void LoadContent(ContentManager manager, World world) {
            m_TeleportBaseTexture = manager.Load<Texture2D>("CustomObjects/TeleportBase");
            m_TeleportStartTexture = manager.Load<Texture2D>("CustomObjects/TeleportStart");
            m_TeleportEndTexture = manager.Load<Texture2D>("CustomObjects/TeleportEnd");
            Teleported = manager.Load<SoundEffect>("Teleport");
            m_StartObject = LoadPolygonObsitcal(m_TeleportBaseTexture,m_StartPosition,world);
        }

        /// <summary>
        /// Runs for any fixture touching the start pad. It does not check which body hit it.
        /// </summary>
        private bool TeleportStartCollision(Fixture TeleportStartFixture, Fixture CollidingFixture, Contact contact)
        {

            // Moves the ball body directly and does not change its velocity, so the ball leaves
            // the end point still moving as it was.
            GameplayScreen.ballFixture.Body.Position = ConvertUnits.ToSimUnits(m_EndPosition);
            Teleported.Play();

            // Returning false cancels this contact in Farseer, so the ball is not bounced off the
            // pad.
            return false;
        }

        /// <summary>
        /// Opacity drops by 0.01 per call from 1 until it falls below 0.2, which takes about 81
        /// calls. It then climbs until it goes above 1, so the pulse speed depends on how often
        /// Draw is called.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch) {
            if (m_FadingOut){
                m_TeleportOpacity -= .01f;
                if (m_TeleportOpacity < 0.2) {
                    m_FadingOut = false;
                }
            }else{
                m_TeleportOpacity += .01f;
                if (m_TeleportOpacity > 1) {
                    m_FadingOut = true;
                }
            }
            // The base and overlay images at both ends use the start body's rotation; the end
            // point is drawn without unit conversion.
            spriteBatch.Draw(m_TeleportBaseTexture, ConvertUnits.ToDisplayUnits(m_StartObject.Body.Position), null, Color.White, m_StartObject.Body.Rotation, new Vector2(m_TeleportStartTexture.Width / 2, m_TeleportStartTexture.Height / 2), 1f, SpriteEffects.None, 0);
            spriteBatch.Draw(m_TeleportBaseTexture, m_EndPosition, null, Color.White, m_StartObject.Body.Rotation, new Vector2(m_TeleportEndTexture.Width / 2, m_TeleportEndTexture.Height / 2), 1f, SpriteEffects.None, 0);
            spriteBatch.Draw(m_TeleportStartTexture, ConvertUnits.ToDisplayUnits(m_StartObject.Body.Position), null, Color.White * m_TeleportOpacity, m_StartObject.Body.Rotation, new Vector2(m_TeleportStartTexture.Width / 2, m_TeleportStartTexture.Height / 2), 1f, SpriteEffects.None, 0);
            spriteBatch.Draw(m_TeleportEndTexture, m_EndPosition, null, Color.White * m_TeleportOpacity, m_StartObject.Body.Rotation, new Vector2(m_TeleportEndTexture.Width / 2, m_TeleportEndTexture.Height / 2), 1f, SpriteEffects.None, 0);
        }

        /// <summary>
        /// Turns a texture into a static compound body: trace the outline, centre it, simplify it,
        /// split it into convex pieces, scale it to physics units, then create and place the body.
        /// </summary>
        private CustomTextureObject LoadPolygonObsitcal(Texture2D Texture, Vector2 Position, World world)
        {
            var PolyCustomObject = new CustomTextureObject();
            Texture2D polygonTexture = Texture;
            PolyCustomObject.CustomTexture = polygonTexture;
            Body polyObsitcalBody;
            // One uint per pixel, which CreatePolygon reads to find the opaque outline; the false
            // argument asks for no hole detection.
            uint[] data = new uint[polygonTexture.Width * polygonTexture.Height];
            polygonTexture.GetData(data);
            Vertices polygon = PolygonTools.CreatePolygon(data, polygonTexture.Width, false);
            // Moving the polygon by minus its centroid centres the shape on the body origin; the
            // centroid is kept as CustomOffset so a drawing can line the texture up with it.
            Vector2 centroid = -polygon.GetCentroid();
            polygon.Translate(ref centroid);
            Vector2 polygonOrigin = -centroid;
            PolyCustomObject.CustomOffset = polygonOrigin;

            // Drops vertices closer than 4 units apart, which gives fewer and larger pieces when
            // the shape is split.
            polygon = SimplifyTools.ReduceByDistance(polygon, 4f);
            // Farseer fixtures must be convex, so the outline is split into convex parts, each of
            // which becomes one fixture.
            List<Vertices> polygonVertices = BayazitDecomposer.ConvexPartition(polygon);
            // Scaling by 1/DisplayRatio moves the vertices into the same units
            // ConvertUnits.ToSimUnits gives the body position.
            Vector2 vertScale = Vector2.One*(1f/ConvertUnits.DisplayRatio);
            foreach (Vertices vertices in polygonVertices)
            {
                vertices.Scale(ref vertScale);
            }
            polyObsitcalBody = BodyFactory.CreateCompoundPolygon(world, polygonVertices, 1, BodyType.Static);
            polyObsitcalBody.BodyType = BodyType.Static;
            polyObsitcalBody.Position = ConvertUnits.ToSimUnits(Position);
            polyObsitcalBody.Rotation = 0;
            foreach (Fixture fixture in polyObsitcalBody.FixtureList){
                
                    fixture.UserData = "Teleport";
                    fixture.Restitution = 0f;
                    fixture.Friction = 0;
                    // Every fixture gets the teleport handler, so touching any convex piece of the
                    // pad triggers the jump.
                    fixture.OnCollision += new OnCollisionEventHandler(TeleportStartCollision);
                
            }
            PolyCustomObject.Body = polyObsitcalBody;
            return PolyCustomObject;
        }

        /// <summary>
        /// The first leg's offset is start minus end. For example, going from (100,100) to
        /// (300,100) gives (-200,0), which is marked Negative because one component is below zero.
        /// </summary>
        private void SetMovementDirection()
        {
            m_MovementOffset = m_MovementStartPosition - m_MovementEndPosition;
            m_MasterMovementOffset = m_MovementOffset;
            if(m_MovementOffset.X < 0 || m_MovementOffset.Y < 0){
                m_MovementDirection = ObsticleMovementDirection.Negative;
            }else{
                m_MovementDirection = ObsticleMovementDirection.Positive;
            }
        }

        /// <summary>
        /// Call this once per update; a fixed teleporter ignores it.
        /// </summary>
        public void AnimateTeleportPosition()
        {
            if(m_IsEndMoving){
                UpdateTeleportEndPosition();
            }
        }

        /// <summary>
        /// Both branches move the end point the same way, against the sign of the master offset. A
        /// turn flips that sign, which is what reverses the travel. For example, with master X -200
        /// and speed 5, X rises by 5 per call; after 40 calls the offset reaches 0, the offset and
        /// master become +200, and the point walks back. An axis whose master offset is 0 never
        /// moves. If the step doesn't divide the distance, a leg stops on the first step that
        /// reaches or passes zero.
        /// </summary>
        private void UpdateTeleportEndPosition()
        {
            if (m_MovementDirection == ObsticleMovementDirection.Negative)
            {
                // Each axis moves against its own sign in the master offset until its offset has
                // passed zero, so an end that goes right and up moves on both axes.
                if (m_MovementOffset.X * m_MasterMovementOffset.X > 0)
                {
                    m_EndPosition = new Vector2(m_EndPosition.X - System.Math.Sign(m_MasterMovementOffset.X) * m_MovementSpeed, m_EndPosition.Y);
                    m_MovementOffset.X -= System.Math.Sign(m_MasterMovementOffset.X) * m_MovementSpeed;
                }
                if (m_MovementOffset.Y * m_MasterMovementOffset.Y > 0)
                {
                    m_EndPosition = new Vector2(m_EndPosition.X, m_EndPosition.Y - System.Math.Sign(m_MasterMovementOffset.Y) * m_MovementSpeed);
                    m_MovementOffset.Y -= System.Math.Sign(m_MasterMovementOffset.Y) * m_MovementSpeed;
                }
                if (m_MovementOffset.X * m_MasterMovementOffset.X <= 0 && m_MovementOffset.Y * m_MasterMovementOffset.Y <= 0)
                {
                    m_MovementDirection = ObsticleMovementDirection.Positive;
                    // Resets the remaining distance to the full leg in the opposite direction, so
                    // each leg covers the same distance as the first one.
                    m_MovementOffset = -m_MasterMovementOffset;
                    m_MasterMovementOffset = m_MovementOffset;
                }

            }
            else
            {
                if (m_MovementOffset.X * m_MasterMovementOffset.X > 0)
                {

                    m_EndPosition = new Vector2(m_EndPosition.X - System.Math.Sign(m_MasterMovementOffset.X) * m_MovementSpeed, m_EndPosition.Y);
                    m_MovementOffset.X -= System.Math.Sign(m_MasterMovementOffset.X) * m_MovementSpeed;
                }
                if (m_MovementOffset.Y * m_MasterMovementOffset.Y > 0)
                {

                    m_EndPosition = new Vector2(m_EndPosition.X, m_EndPosition.Y - System.Math.Sign(m_MasterMovementOffset.Y) * m_MovementSpeed);
                    m_MovementOffset.Y -= System.Math.Sign(m_MasterMovementOffset.Y) * m_MovementSpeed;
                }
                if (m_MovementOffset.X * m_MasterMovementOffset.X <= 0 && m_MovementOffset.Y * m_MasterMovementOffset.Y <= 0)
                {
                    m_MovementDirection = ObsticleMovementDirection.Negative;
                    m_MovementOffset = -m_MasterMovementOffset;
                    m_MasterMovementOffset = m_MovementOffset;
                }
            }
        }
    }
}
