using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Ricochet
{
    /// <summary>
    /// Helper class represents a single entry in a MenuScreen. By default this
    /// just draws the entry text string, but it can be customized to display menu
    /// entries in different ways. This also provides an event that will be raised
    /// when the menu entry is selected.
    /// </summary>
    class MenuEntry
    {
        string text;
        float selectionFade;
        Vector2 position;
        Texture2D selectedTexture;
        bool shouldShowLargeMarker;
        Vector2 selectedPostion;
        Vector2 selectedOrigin;
        bool m_IsSelected;
        Color notselected;

        /// <summary>
        /// Gets or sets the text of this menu entry.
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Gets or sets the not selected colour of this menu entry.
        /// </summary>
        public Color NotSelectedColour
        {
            get { return notselected; }
            set { notselected = value; }
        }

        /// <summary>
        /// Gets whether this menu entry is selected.
        /// </summary>
        public bool IsSelected
        {
            get { return m_IsSelected; }
        }

        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        public Texture2D SelectedTexture
        {
            get { return selectedTexture; }
            set { selectedTexture = value; }
        }

        public Vector2 SelectedLocation
        {
            // Updated only while the entry is drawn selected, so otherwise it holds the last
            // selected position, or zero if the entry was never selected.
            get { return selectedPostion; }
        }

        /// <summary>
        /// Event raised when the menu entry is selected.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Selected;
        /// <summary>
        /// Method for raising the Selected event.
        /// </summary>
        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            // Selected is null when no handler is attached.
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }

        /// <summary>
        /// Constructs a new menu entry with the specified text.
        /// </summary>
        public MenuEntry(string text,bool showLargeMarker)
        {
            this.text = text;
            shouldShowLargeMarker = showLargeMarker;
        }

        /// <summary>
        /// Updates the menu entry.
        /// </summary>
        public virtual void Update(MenuScreen screen, bool isSelected,
                                                      GameTime gameTime)
        {
            // IsSelected reflects the last Update call, not the last Draw call.
            m_IsSelected = isSelected;
            // A rate of 4 per second means a full fade takes 0.25 s. The value is clamped to the
            // range 0 to 1.
            float transitionDelta = (float)gameTime.ElapsedGameTime.TotalSeconds *
                                                                      4;
            if (isSelected)
                selectionFade = Math.Min(selectionFade + transitionDelta, 1);
            else
                selectionFade = Math.Max(selectionFade - transitionDelta, 0);
        }

        /// <summary>
        /// Draws the menu entry. This can be overridden to customize the appearance.
        /// </summary>
        public virtual void Draw(MenuScreen screen, bool isSelected,
                                                    GameTime gameTime)
        {
            // set the text colour. 
            Color entryColor;
            // An unset Color field is all zeros, which equals Color.Transparent, so Transparent
            // means no colour was chosen and white is used.
            if (NotSelectedColour != Color.Transparent)
            {
                entryColor = isSelected ? Color.Black : NotSelectedColour
                ;
            }else{
                entryColor = isSelected ? Color.Black : Color.White;
            }
            // Modify the alpha value to fade text out during transitions.
            entryColor *= screen.TransitionAlpha;

            // With pulsate fixed at 0, scale is always 1 and selectionFade does not change the
            // text size.
            float pulsate = 0;
            float scale = 1 + pulsate * 0.05f * selectionFade;

            // Draw text, centered on the middle of each line.
            ScreenManager screenManager = screen.ScreenManager;
            SpriteBatch spriteBatch = screenManager.SpriteBatch;
            SpriteFont font = screenManager.Font;

            // X origin 0 keeps the text left-aligned at position.X while centring it vertically on
            // position.Y.
            Vector2 origin = new Vector2(0,
                                            font.LineSpacing / 2);
            float selectedSize;
            if (isSelected) {
                // The large marker is centred across the screen at the entry's height. The small
                // marker is centred on the text's midpoint, raised 3 pixels and drawn at 70%.
                if (shouldShowLargeMarker) {
                    // Overwrites any texture assigned through SelectedTexture each time the entry
                    // is drawn selected.
                    selectedTexture = screenManager.SelectedMenuTexture;
                    selectedPostion = new Vector2(screen.ScreenManager.GraphicsDevice.Viewport.Width / 2, position.Y);
                    selectedOrigin = new Vector2(selectedTexture.Width/2, selectedTexture.Height/2);
                    selectedSize = 1.0f;
                }
                else {
                    selectedTexture = screenManager.LevelSelectSelectedMenuTexture;
                    selectedPostion = new Vector2(position.X+ font.MeasureString(text).X /2, position.Y-3);
                    selectedOrigin = new Vector2(selectedTexture.Width / 2, selectedTexture.Height / 2);
                    selectedSize = 0.7f;
                }
                spriteBatch.Draw(selectedTexture, selectedPostion, null, Color.White, 0f, selectedOrigin, selectedSize, SpriteEffects.None, 0f);
            }
            spriteBatch.DrawString(font, text, position, entryColor, 0,
                                  origin, scale, SpriteEffects.None, 0);
        }

        /// <summary>
        /// Queries how much space this menu entry requires.
        /// </summary>
        public virtual int GetHeight(MenuScreen screen)
        {
            // One line spacing, whatever the drawn scale.
            return screen.ScreenManager.Font.LineSpacing;
        }

        /// <summary>
        /// Queries how wide the entry is, used for centering on the screen.
        /// </summary>
        public virtual int GetWidth(MenuScreen screen)
        {
            return (int)screen.ScreenManager.Font.MeasureString(Text).X;
        }
    }
}
