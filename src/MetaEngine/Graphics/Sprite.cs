/*
 * A GameObject that carries one Image for drawing, with setters for that image's origin and scale
 * and an axis-aligned bounding rectangle for CollisionDetection.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MetaEngine.Collision;

namespace MetaEngine.Graphics
{
	/// <summary>
	/// MetaEngine representation of a loaded Texture.
	/// Positon is given in 1280x720 resolution by default
	/// </summary>
    public class Sprite : GameObject, IHaveBoundingRectangle
    {
        public Image Image;
        public SpriteEffects SpriteEffects;

        public Sprite(Image image, Vector2 position, Vector2 velocity, bool visible) : base(position, velocity, visible)
        {
            this.Image = image;
            this.SpriteEffects = SpriteEffects.None;
        }
        
		public virtual void SetOrigin (Vector2 origin)
		{
			this.Image.Origin = origin;
		}
		public virtual void SetScale (Vector2 scale)
		{
			this.Image.Scale = scale;
		}

		public BoundingRectangle GetBoundingRectangle ()
        {
			// Position gives the rectangle's X and Y, and the size is the scaled image size;
			// Origin and rotation are not applied.
			return new BoundingRectangle (this.Position.X, this.Position.Y, this.Image.Width, this.Image.Height);
        }
		public Sprite(Image image, Vector2 position, bool visible) : this(image, position, new Vector2 (0, 0), visible)
        { 
        }
		/// <summary>
		/// Posx and Posy are fractions of a 1280x720 frame: 0.5 and 0.5 place the sprite at (640,
		/// 360).
		/// </summary>
		public Sprite (Image image, float Posx, float Posy, bool visible) : this (image, new Vector2 (Posx * 1280, Posy * 720), visible) {
		}
		public Sprite(Image image, Vector2 position) : this(image, position, true)
        { 
        }
        public Sprite(Image image, bool visible) : this(image, new Vector2 (0, 0), visible)
        { 
        }
        public Sprite(Image image) : this(image, true)
        { 
        }
        /// <summary>
        /// Leaves Image null, so one must be assigned before the setters, the bounding rectangle or
        /// drawing are used.
        /// </summary>
        public Sprite() : this(null, false)
        { 
        }
	}
}
