/*
 * Shows a full-screen controller layout picture under the standard menu titled "Controls", and
 * reacts when the controlling player gives the menu cancel input. The picture is loaded through
 * the screen manager's shared content manager, and Draw paints it in its own sprite batch pass
 * before the base menu draws.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Ricochet
{
    /// <summary>
    /// Shows the controller layout until the player backs out.
    /// </summary>
    class ControllsScreen : MenuScreen
    {
        #region Fields

        Texture2D controllerBackground;

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public ControllsScreen()
            : base("Controls")
        {

        }

        public override void LoadContent()
        {

            controllerBackground = ScreenManager.ContentManager.Load<Texture2D>("Controlls");
            base.LoadContent();
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Does not call the base input handling, so cancel is the only input this screen reacts
        /// to; the player who pressed it is passed on to OnCancel.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            PlayerIndex player;
            if (input.IsMenuCancel(ControllingPlayer, out player))
            {
                OnCancel(player);
            }
        }

        #endregion

        #region Draw


        /// <summary>
        /// Draws the controller layout image, then chains to the base MenuScreen.Draw.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            // Drawn at the top-left with White, which leaves the texture's colours untinted at its
            // native size.
            spriteBatch.Draw(controllerBackground, Vector2.Zero, Color.White);
            spriteBatch.End();

            // Runs after End, so the base menu's drawing lands over the picture.
            base.Draw(gameTime);
        }

        #endregion
    }
}
