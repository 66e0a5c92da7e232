using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MetaEngine.Graphics
{
    /// <summary>
    /// Image is a structure which contains a texture and the displayed parameters of it, such as source rectangle, alpha etc.
    /// </summary>
    public class Image
    {
        public Texture2D Texture;
        public Rectangle? Source;
        public Vector2 Origin;
        public Vector2 Scale;
        public float RotationRadians;
        public Color Tint;

        public float RotationDegrees
        {
            get
            {
                return MathHelper.ToDegrees(RotationRadians);
            }
            set
            {
                RotationRadians = MathHelper.ToRadians(value);
            }
        }

		/// <summary>
		/// Scaled size of the source region, or of the whole texture when no source is set.
		/// </summary>
		public float Width
		{
			get
			{
				if (Source != null)
				{
					return Source.Value.Width * Scale.X;
				}
				else {
					return Texture.Width * Scale.X;
				}
			}
		}
		public float Height
		{
			get
			{
				if (Source != null)
				{
					return Source.Value.Height * Scale.Y;
				}
				else {
					return Texture.Height * Scale.Y;
				}
			}
		}
        
        public Image(Texture2D texture, Rectangle? source, Vector2 origin, Vector2 scale, Color tint)
        {
            this.Texture = texture;
            this.Source = source;
            this.Origin = origin;
            this.Scale = scale;
            this.Tint = tint;

            this.RotationRadians = 0;
        }

        /// <summary>
        /// Loads a sprite-sheet. Starts upper-left of sheet and steps right until width is reached. Then steps down and repeats until sheet is read or height condition is met.
        /// </summary>
        public static List<Image> LoadFromSpriteSheet (Texture2D texture, Rectangle? source, int Width, int Height, int XDirection, int YDirection)
        {
            // Directions only step by one cell, forward or backward, so other values are rejected.
            if ((XDirection != 1 && XDirection != -1) || (YDirection != 1 && YDirection != -1))
            {
                throw new System.Exception("XDirection and YDirection must be either 1 or -1!");
            }

            if (source == null)
            {
                // Without a source the whole texture is sliced.
                source = new Rectangle(0, 0, texture.Width, texture.Height);
            }
            // Integer division drops partial cells at the right and bottom edges: 100 wide with
            // 30-wide cells gives 3.
            int Xitems = source.Value.Width / Width;
            int Yitems = source.Value.Height / Height;
            List<Image> images = new List<Image>(Xitems*Yitems);
            int XStartIndex = 0, YStartIndex = 0;
            if (XDirection == -1)
            {
                XStartIndex = Xitems-1;
            }
            if (YDirection == -1)
            {
                YStartIndex = Yitems-1;
            }

            // Row by row: with XDirection -1 each row is read right to left, with YDirection -1
            // the bottom row comes first.
            for (int YPos = YStartIndex; YPos >= 0 && YPos < Yitems; YPos += YDirection)
            {
                for (int XPos = XStartIndex; XPos >= 0 && XPos < Xitems; XPos += XDirection)
                {
                    // Cell rectangles are counted from the source rectangle's X and Y.
                    Rectangle rect = new Rectangle(source.Value.X + XPos * Width, source.Value.Y + YPos * Height, Width, Height);
                    Image image = new Image( texture, rect, new Vector2(0, 0), new Vector2(1, 1), Color.White);
                    images.Add (image);
                }
            }
            return images;
        }

        /// <summary>
        /// Loads a sprite-sheet. Starts upper-left of sheet and steps down until height is reached. Then steps right next column and repeats until sheet is read or width condition is met.
        /// </summary>
        public static List<Image> LoadFromSpriteSheetDown(Texture2D texture, Rectangle? source, int Width, int Height, int XDirection, int YDirection)
        {
            if ((XDirection != 1 && XDirection != -1) || (YDirection != 1 && YDirection != -1))
            {
                throw new System.Exception("XDirection and YDirection must be either 1 or -1!");
            }

            if (source == null)
            {
                source = new Rectangle(0, 0, texture.Width, texture.Height);
            }
            int Xitems = source.Value.Width / Width;
            int Yitems = source.Value.Height / Height;
            List<Image> images = new List<Image>(Xitems*Yitems);
            int XStartIndex = 0, YStartIndex = 0;
            if (XDirection == -1)
            {
                XStartIndex = Xitems-1;
            }
            if (YDirection == -1)
            {
                YStartIndex = Yitems-1;
            }

            // Column by column: each column is read fully before moving to the next.
            for (int XPos = XStartIndex; XPos >= 0 && XPos < Xitems; XPos += XDirection)
            {
                for (int YPos = YStartIndex; YPos >= 0 && YPos < Yitems; YPos += YDirection)
                {
                    Rectangle rect = new Rectangle(source.Value.X + XPos * Width, source.Value.Y + YPos * Height, Width, Height);
                    Image image = new Image( texture, rect, new Vector2(0, 0), new Vector2(1, 1), Color.White);
                    images.Add (image);
                }
            }
            return images;
        }
    }
}
