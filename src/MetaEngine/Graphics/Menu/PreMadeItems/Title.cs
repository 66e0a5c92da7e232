/*
 * A menu item that draws one non-selectable title image, centered horizontally, and reports how
 * much vertical space it used. Draw returns the Y where the next item should start. Select,
 * Deselect and Update throw, so callers must check IsSelectable first.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MetaEngine.Input;

namespace MetaEngine.Graphics.Menu.PreMadeItems
{
    public class Title : IMenuItem
    {
		public Image Image;
        public int BottomMargin;
        public int TopMargin;
        public Color Color;
        
		public Title (Image titleImage, Color color, int topMargin, int bottomMargin)
        {
			this.Image = titleImage;
			this.TopMargin = topMargin;
            this.BottomMargin = bottomMargin;
			// Computed once here from the given color and the image's Tint, so later changes to
			// Image.Tint do not reach the drawn color.
			Color = ColorHelper.MultiplyColors (color, this.Image.Tint);
        }
        
		/// <summary>
		/// Defaults to 10 above the image and 30 below.
		/// </summary>
		public Title (Image titleImage, Color color) : this(titleImage, color, 10, 30)
        {
        }
        
        public Title(Image titleImage, int topMargin, int bottomMargin) : this(titleImage, Color.White, topMargin, bottomMargin)
        {
        }
        
        public Title(Image titleImage) : this(titleImage, Color.White)
        {
        }
        
        public bool IsSelectable()
        {
            return false;
        }
        
        public string GetItemID()
        {
            return "Title";
        }
        
        public void Select()
        {
            throw new Exception("Select() has been called for the non-selectable item Title");
        }
        
        public void Deselect()
        {
            throw new Exception("Deselect() has been called for the non-selectable item Title");
        }
        
        public int Update(GameTime gameTime, InputHelper input)
        {
            throw new Exception("Cannot update the non-selectable item Title");
        }
        
        public int Draw(CustomSpriteBatch spriteBatch, int YPos, int screenWidth, Color nColor, Color sColor)
        {
            // Image.Width already includes Scale; with screenWidth 1280 and a 400-wide image, X is
            // 440.
            float Xpos = screenWidth/2f - Image.Width/2;
			spriteBatch.Draw (Image.Texture, 
			                  new Vector2(Xpos, YPos + TopMargin), 
			                  Image.Source,
			                  Color, 
			                  Image.RotationRadians, 
			                  Image.Origin, 
			                  Image.Scale,
			                  SpriteEffects.None, 
                              0);
			// Rounds the scaled height to the nearest pixel: YPos 100, top 10, height 63.6
			// (becomes 64) and bottom 30 return 204.
			return YPos + TopMargin + (int)(Image.Height + 0.5f) + BottomMargin;
        }
    }
}
