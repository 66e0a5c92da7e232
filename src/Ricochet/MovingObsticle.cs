/*
 * Moves one obstacle back and forth between two points and can also spin it. The constructor
 * records the endpoints and derives the remaining offset as start minus end. Each call to
 * UpdateObsticlePosition shifts the attached body one step per axis until that offset is used up,
 * then reverses the trip. The body comes from TextureObject, which the constructor leaves unset,
 * so TextureObject must be assigned before the first update.
 */
using System.Diagnostics.Contracts;
using FarseerPhysics.Common;
using FarseerPhysics.Controllers;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Ricochet
{
    public class MovingObsticle
    {
        private Vector2 m_StartPosition;
        private Vector2 m_EndPosition;
        private float m_MovementSpeed;
        private ObsticleMovementDirection m_MovementDirection;
        private bool m_IsContiniousRotation;
        /// <summary>
        /// Distance still to travel on each axis, in screen units, shrinking toward zero.
        /// </summary>
        private Vector2 m_MovementOffset;
        /// <summary>
        /// Full offset for the current leg. Its sign on each axis sets which way the body steps,
        /// and it is negated at every reversal.
        /// </summary>
        private Vector2 m_MasterMovementOffset;
        private ObstacleType m_ObsticaleType;
        private CustomTextureObject m_TextureObject;
        private string m_TextureName;
        /// <summary>
        /// With continuous rotation on, this value is added to the body's rotation on every update,
        /// so it acts as a per-update increment.
        /// </summary>
        private float m_Rotation;

        public ObstacleType ObstacaleType
        {
            get { return m_ObsticaleType; }
            set { m_ObsticaleType = value; }
        }
        public CustomTextureObject TextureObject
        {
            get { return m_TextureObject; }
            set { m_TextureObject = value; }
        }

        public string TextureName
        {
           get { return m_TextureName; }
           set { m_TextureName = value; }
        }
        public float Rotation
        {
            get { return m_Rotation; }
            set { m_Rotation = value; }
        }
        public MovingObsticle(Vector2 StartPosition, Vector2 EndPosition, float MovementSpeed, string ObsticleTextureName, float ObsticleRotation, bool IsContiniousRotation, ObstacleType ObstacleType)
        {
            m_StartPosition = StartPosition;
            m_EndPosition = EndPosition;
            m_MovementSpeed = MovementSpeed;
            TextureName = ObsticleTextureName;
            Rotation = ObsticleRotation;
            m_IsContiniousRotation = IsContiniousRotation;
            ObstacaleType = ObstacleType;
            SetMovementDirection();
        }

        /// <summary>
        /// The label is Negative when either axis of start minus end is below zero, and Positive
        /// otherwise. Equal endpoints give (0, 0), which counts as Positive.
        /// </summary>
        private void SetMovementDirection()
        {
            m_MovementOffset = m_StartPosition - m_EndPosition;
            m_MasterMovementOffset = m_MovementOffset;
            if (m_MovementOffset.X < 0 || m_MovementOffset.Y < 0)
            {
                m_MovementDirection = ObsticleMovementDirection.Negative;
            }
            else
            {
                m_MovementDirection = ObsticleMovementDirection.Positive;
            }
        }

        public Vector2 GetStartPostion
        {
            get { return m_StartPosition; }
        }

        public Vector2 GetEndPosition
        {
            get { return m_EndPosition; }
        }

        public void UpdateObsticlePosition()
        {
            // Both branches step the body the same way, driven by the sign of
            // m_MasterMovementOffset. The branch only decides which label the next leg gets.
            if(m_MovementDirection == ObsticleMovementDirection.Negative)
            {
            // Each axis moves against its own sign in the master offset until its offset has passed
            // zero, so a path that goes right and up moves on both axes.
            if (m_MovementOffset.X * m_MasterMovementOffset.X > 0)
            
                {
                    // The body moves by m_MovementSpeed in simulation units, while the offset
                    // shrinks by the same step converted to screen units. For example, master
                    // (-600, 0) has sign -1, so x rises and the offset climbs from -600 toward
                    // zero.
                    TextureObject.Body.Position = new Vector2(TextureObject.Body.Position.X - System.Math.Sign(m_MasterMovementOffset.X) * m_MovementSpeed, TextureObject.Body.Position.Y);
                    m_MovementOffset.X -= System.Math.Sign(m_MasterMovementOffset.X) * ConvertUnits.ToDisplayUnits(m_MovementSpeed);
                }
            if (m_MovementOffset.Y * m_MasterMovementOffset.Y > 0)
                {
                    TextureObject.Body.Position = new Vector2(TextureObject.Body.Position.X, TextureObject.Body.Position.Y - System.Math.Sign(m_MasterMovementOffset.Y) * m_MovementSpeed);
                    m_MovementOffset.Y -= System.Math.Sign(m_MasterMovementOffset.Y) * ConvertUnits.ToDisplayUnits(m_MovementSpeed);
                }
            // When neither axis has distance left, the offset becomes the negated master, for
            // example (-600, 0) becomes (600, 0), and the body heads back. With equal endpoints
            // both products are zero, so this check, or its twin below, fires on every update.
            if (m_MovementOffset.X * m_MasterMovementOffset.X <= 0 && m_MovementOffset.Y * m_MasterMovementOffset.Y <= 0)
            {
                m_MovementDirection = ObsticleMovementDirection.Positive;
                m_MovementOffset = -m_MasterMovementOffset;
                m_MasterMovementOffset = m_MovementOffset;
            }
            }
            else
            {
                if (m_MovementOffset.X * m_MasterMovementOffset.X > 0)
                {
                    TextureObject.Body.Position = new Vector2(TextureObject.Body.Position.X - System.Math.Sign(m_MasterMovementOffset.X) * m_MovementSpeed, TextureObject.Body.Position.Y);
                    m_MovementOffset.X -= System.Math.Sign(m_MasterMovementOffset.X) * ConvertUnits.ToDisplayUnits(m_MovementSpeed); 
                }
                if (m_MovementOffset.Y * m_MasterMovementOffset.Y > 0)
                {
                    TextureObject.Body.Position = new Vector2(TextureObject.Body.Position.X, TextureObject.Body.Position.Y - System.Math.Sign(m_MasterMovementOffset.Y) * m_MovementSpeed);
                    m_MovementOffset.Y -= System.Math.Sign(m_MasterMovementOffset.Y) * ConvertUnits.ToDisplayUnits(m_MovementSpeed);
                }
                if (m_MovementOffset.X * m_MasterMovementOffset.X <= 0 && m_MovementOffset.Y * m_MasterMovementOffset.Y <= 0)
                {
                    m_MovementDirection = ObsticleMovementDirection.Negative;
                    m_MovementOffset = -m_MasterMovementOffset;
                    m_MasterMovementOffset = m_MovementOffset;
                }
            }
            // Runs after the movement on every update, whichever leg is active.
            if (m_IsContiniousRotation == true)
            {
                TextureObject.Body.Rotation += Rotation;
            }
        }

    }
}
