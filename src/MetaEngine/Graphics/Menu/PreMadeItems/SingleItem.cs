/*
 * Menu entry drawn as an image centred horizontally, with an optional alternate image and tint for
 * the selected state. Update turns player one's D-pad presses and the shared static stick values
 * into a step of -1 for up or 1 for down. It ignores stick readings inside a dead zone and reacts
 * only when the stick leaves it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MetaEngine.Graphics.Menu.PreMadeItems
{
    public class SingleItem : IMenuItem
    {
        public Image Image;
        public bool IsSelected { get; protected set; }
        public Image SelectedImage;
        public string ItemID;
        public static PlayerIndex player1 = PlayerIndex.One;
        /// <summary>
        /// Shared by every SingleItem instance and only read here, as the current and previous
        /// stick values.
        /// </summary>
        public static float stickPos;
        public static float stickPosOld;

        float oldstickPos;
        float currentStickPos;

        public SingleItem(Image itemImage, string itemID)
        {
            this.Image = itemImage;
            this.ItemID = itemID;
            this.IsSelected = false;
            this.SelectedImage = null;
        }

        public SingleItem(Image itemImage, Image selectedImage, string itemID)
        {
            this.Image = itemImage;
            this.SelectedImage = selectedImage;
            this.ItemID = itemID;
            this.IsSelected = false;
        }

        public bool IsSelectable()
        {
            return true;
        }

        public string GetItemID()
        {
            return ItemID;
        }

        public void Select()
        {
            IsSelected = true;
        }

        public void Deselect()
        {
            IsSelected = false;
        }

        public int Update(GameTime gameTime, Input.InputHelper input)
        {
            //Deadzone stuff
            oldstickPos = stickPosOld;
            currentStickPos = stickPos;


            // Readings strictly between -0.5 and 0.5 become 0, so only a push of at least 0.5
            // either way counts.
            if (oldstickPos < 0.5 && oldstickPos >= 0)
            {
                oldstickPos = 0;
            }
            if (oldstickPos > -0.5 && oldstickPos <= 0)
            {
                oldstickPos = 0;
            }

            if (currentStickPos < 0.5 && currentStickPos >= 0)
            {
                currentStickPos = 0;
            }
            if (currentStickPos > -0.5 && currentStickPos <= 0)
            {
                currentStickPos = 0;
            }


            if (input.CheckButton(player1, Buttons.DPadUp, true))
            {
                return -1;
            }
            // A move registers only on the frame the stick leaves the dead zone: old 0.2 becomes 0
            // and current 0.8 stays, giving -1; on the next frame old is 0.8, not 0, so nothing
            // fires.
            if (currentStickPos>0 && oldstickPos == 0)
            {
                return -1;
            }
            // Up is checked before down, so up wins when both are active.
            if (input.CheckButton(player1, Buttons.DPadDown, true))
            {
                return 1;
            }
            if (currentStickPos < 0 && oldstickPos == 0)
            {
                return 1;
            }
            return 0;
        }

        public int Draw(CustomSpriteBatch spriteBatch, int YPos, int screenWidth, Color nColor, Color sColor)
        {
            // Centring uses the width of Image even when SelectedImage is drawn.
            float X = (screenWidth / 2f) - (this.Image.Width / 2f);
            var img = this.Image;
            
            if (this.IsSelected && this.SelectedImage != null)
            {
                img = this.SelectedImage;
            }

            var tColor = nColor;
            if (this.IsSelected)
            {
                tColor = sColor;
            }
            tColor = ColorHelper.MultiplyColors(tColor, img.Tint);

            spriteBatch.Draw(img.Texture, new Vector2(X, YPos), img.Source, tColor,
                img.RotationRadians, img.Origin, img.Scale, SpriteEffects.None, 0f);

            // Height is rounded to the nearest pixel: 31.6 adds 32.
            return YPos + (int)(img.Height + 0.5f);
        }
    }
}
