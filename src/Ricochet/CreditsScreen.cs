using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ricochet
{
    /// <summary>
    /// Menu screen that shows static credits text and closes on a cancel input.
    /// </summary>
    class CreditsScreen : MenuScreen
    {
        SpriteFont font;
        List<String> creditCollection;

        #region Initializations

        /// <summary>
        /// constructor for credits
        /// </summary>
        public CreditsScreen() : base("Credits")
        {
        }
        
        /// <summary>
        /// Responds to user Menu cancel.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            PlayerIndex player;

            // Cancel is the only input handled, so no other key leaves this screen.
            if (input.IsMenuCancel(ControllingPlayer, out player))
            {
                OnCancel(player);
            }
        }

        /// <summary>
        /// Loads graphics content for this screen. This uses the shared ContentManager
        /// provided by the Game class, so the content will remain loaded forever.
        /// Whenever a subsequent MainMenuScreen tries to load this same content,
        /// it will just get back another reference to the already loaded data.
        /// </summary>
        public override void LoadContent()
        {
            // The font comes from the shared Game content manager, so it stays loaded after this
            // screen closes.
            font = ScreenManager.Game.Content.Load<SpriteFont>("SubFont");
            LoadCredits();
            base.LoadContent();
        }

        /// <summary>
        /// Loads each line of text and stores in a list
        /// </summary>
        private void LoadCredits()
        {
            // A new list is made on each load, so loading twice does not double the text. Entries
            // are joined with no separator, so every line break comes from an embedded "\n". An
            // entry without one, like the tester names ending in spaces, shares a line with the
            // next entry.
            creditCollection = new List<string>();
            creditCollection.Add("Programming & Visuals : Alex Porter\n");
            creditCollection.Add("Music : Sam Reed\n");
            creditCollection.Add("Sound effects : www.freesounds.org\n");
            creditCollection.Add("\n");
            creditCollection.Add("Testers / Contributors\n");
            creditCollection.Add("Jamie Carter   ");
            creditCollection.Add("Robin Ellis\n");
            creditCollection.Add("      Chris (Kit) Morgan   ");
            creditCollection.Add("Dana Whitfield            \n");
            creditCollection.Add("\n");
            creditCollection.Add("Got a Windows Phone?\n");
            creditCollection.Add("Search the marketplace for PorterApps\nfor some great phone apps!\n");
            creditCollection.Add("\n");
            creditCollection.Add("For more information visit www.porterapps.example");
        }

        #endregion

        #region Draw

        /// <summary>
        /// Draws the credits
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            
            TextWrapper wrapper = new TextWrapper();

            // The joined text is rebuilt every frame. Entries that do not end in "\n" run straight
            // into the next one.
            var builder = new StringBuilder();
            creditCollection.ForEach(s => builder.Append(s));
            
            // The x position is half the viewport width using integer division. For a width of
            // 1280 that gives x 640, with y fixed at 150.
            wrapper.WrapText(builder.ToString(), new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2, 150), spriteBatch, font, Color.White);

            spriteBatch.End();
            base.Draw(gameTime);
        }

        #endregion
    }
}
