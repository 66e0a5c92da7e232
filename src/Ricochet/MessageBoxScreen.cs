using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Ricochet
{
    /// <summary>
    /// Event arguments carrying the index of the player who triggered the event.
    /// </summary>
    class PlayerIndexEventArgs : EventArgs
    {
        private PlayerIndex playerIndex;
        public PlayerIndexEventArgs(PlayerIndex playerIndex)
        {
            this.playerIndex = playerIndex;
        }

        /// <summary>
        /// Gets the index of the player who is selected this menu item.
        /// </summary>
        public PlayerIndex PlayerIndex
        {
            get { return playerIndex; }
        }
    }

    /// <summary>
    /// A popup that darkens the screens beneath it and waits for accept or cancel. Either one
    /// raises its event and then closes the popup.
    /// </summary>
    class MessageBoxScreen : GameScreen
    {
        string message;
        Texture2D gradientTexture;
        Texture2D aButton,bButton;
        MessageBoxButtons buttonsToInclude;
        float okStringLength;
        string okText;
        
        public event EventHandler<PlayerIndexEventArgs> Accepted;
        public event EventHandler<PlayerIndexEventArgs> Cancelled;

        /// <summary>
        /// Constructor automatically includes the standard "A=ok, B=cancel"
        /// usage text prompt.
        /// </summary>
        public MessageBoxScreen(string message) : this(message, MessageBoxButtons.Both)
        {

        }

        /// <summary>
        /// Constructor with option to confirm and cancel
        /// </summary>
        public MessageBoxScreen(string message, MessageBoxButtons buttons)
        {
            // The leading spaces make room for the A and B button icons drawn over the text.
            okText = "\n    = ok  ";
            string cancelText = "    = cancel";
            buttonsToInclude = buttons;

            if (buttons == MessageBoxButtons.Both)
            {
                this.message = message + okText + cancelText;
            }
            else if (buttons == MessageBoxButtons.AButton)
            {
                this.message = message + okText;
            }
            else if (buttons == MessageBoxButtons.None)
            {
                this.message = message;
            }

            IsPopup = true;

            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }


        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;

            gradientTexture = content.Load<Texture2D>("gradient");
            aButton = content.Load<Texture2D>("AButton");
            bButton = content.Load<Texture2D>("BButton");
        }
        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;
            // We pass in our ControllingPlayer, which may either be null (to
            // accept input from any player) or a specific index. If we pass a null
            // controlling player, the InputState helper returns to us which player
            // actually provided the input. We pass that through to our Accepted and
            // Cancelled events, so they can tell which player triggered them.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                // Raise the accepted event, then exit the message box.
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));

                ExitScreen();
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                // Raise the cancelled event, then exit the message box.
                if (Cancelled != null)
                    Cancelled(this, new PlayerIndexEventArgs(playerIndex));

                ExitScreen();
            }
        }


        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);


            // Center the message text in the viewport.
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 textSize = font.MeasureString(message);
            Vector2 textPosition = (viewportSize - textSize) / 2;

            // The background includes a border somewhat larger than the text itself.
            const int hPad = 32;
            const int vPad = 16;

            // The width of the ok text decides where the B icon goes, so it lines up after "= ok".
            okStringLength = ScreenManager.Font.MeasureString(okText).X;

            // The box is the text size plus 32 pixels on each side horizontally and 16 vertically,
            // centred with the text.
            Rectangle backgroundRectangle = new Rectangle((int)textPosition.X - hPad,
                                                             (int)textPosition.Y - vPad,
                                                             (int)textSize.X + hPad * 2,
                                                             (int)textSize.Y + vPad * 2);
            //rectangle where the A button should be deawn (on the left)
            Vector2 aTexPosition = new Vector2(backgroundRectangle.Left + hPad, backgroundRectangle.Bottom - vPad - aButton.Height);

            Vector2 bTexPosition = new Vector2(backgroundRectangle.Left + hPad + okStringLength, backgroundRectangle.Bottom - vPad - bButton.Height);

            // Fade the popup alpha during transitions.
            Color color = Color.White * TransitionAlpha;

            spriteBatch.Begin();

            // Draw the background rectangle.
            spriteBatch.Draw(gradientTexture, backgroundRectangle, color);

            if (buttonsToInclude == MessageBoxButtons.Both)
            {
                spriteBatch.Draw(aButton, aTexPosition, color);
                spriteBatch.Draw(bButton, bTexPosition, color);
            }
            else if (buttonsToInclude == MessageBoxButtons.AButton)
            {
                spriteBatch.Draw(aButton, aTexPosition, color);
            }

            spriteBatch.DrawString(font, message, textPosition, color);

            spriteBatch.End();
        }
    }
}
