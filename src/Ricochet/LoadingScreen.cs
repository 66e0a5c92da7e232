#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Ricochet;
#endregion

namespace Ricochet
{ 
    /// <summary>
    /// Screen shown between other screens. It makes every existing screen exit, waits until it is
    /// the only screen left, then adds all the screens to load in a single Update.
    /// </summary>
    class LoadingScreen : GameScreen
{
    #region Fields

    bool loadingIsSlow;
    bool otherScreensAreGone;

    public Texture2D loadingBackground;
    GameScreen[] screensToLoad;

    #endregion

    #region Initialization


    /// <summary>
    /// The constructor is private so that the loading screen is only created through Load, which
    /// always tells the old screens to exit first.
    /// </summary>
    private LoadingScreen(ScreenManager screenManager, bool loadingIsSlow,
                          GameScreen[] screensToLoad)
    {
        this.loadingIsSlow = loadingIsSlow;
        this.screensToLoad = screensToLoad;
        // The game's own content manager keeps one copy of the texture for every loading screen.
        ContentManager content = screenManager.Game.Content;
        loadingBackground = content.Load<Texture2D>("Background");
    }
    #endregion

    #region Public Methods
    public static void Load(ScreenManager screenManager, bool loadingIsSlow,
                            PlayerIndex? controllingPlayer,
                            params GameScreen[] screensToLoad)
    {
        // Tell all the current screens to transition off.
        foreach (GameScreen screen in screenManager.GetScreens())
            screen.ExitScreen();

        // Create and activate the loading screen.
        LoadingScreen loadingScreen =
            new LoadingScreen(screenManager, loadingIsSlow, screensToLoad);

        // This is added after the ExitScreen calls, so the old screens and the loading screen
        // coexist while the old ones transition off.
        screenManager.AddScreen(loadingScreen, controllingPlayer);
    }
    #endregion

    #region Update and Draw

    public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
    {
        base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

        // Update, then get rid of the loading screen and insert everything that needs to be loaded.
        if (otherScreensAreGone)
        {
            // The loading screen is removed before the new screens are added, so it never stays
            // beneath them.
            ScreenManager.RemoveScreen(this);
            //this is where content is loaded
            foreach (GameScreen screen in screensToLoad)
            {
                // Null entries in screensToLoad are skipped.
                if (screen != null)
                {
                    ScreenManager.AddScreen(screen, ControllingPlayer);
                }
            }
            // Once the load has finished, we use ResetElapsedTime to tell the game's
            // timing mechanism that we have just finished a very long frame, and that
            // it should not try to catch up.
            ScreenManager.Game.ResetElapsedTime();
        }
    }

    public override void Draw(GameTime gameTime)
    {
        // If we are the only active screen, that means everything else got covered by the loading screen.
        if (ScreenState == ScreenState.Active &&
            ScreenManager.GetScreens().Length == 1)
        {
            // The flag is set in Draw but acted on in the next Update. This guarantees the loading
            // screen is drawn at least once before the slow load runs.
            otherScreensAreGone = true;
        }

        // Nothing is drawn for a fast load.
        if (loadingIsSlow)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;

            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 textSize = font.MeasureString("Loading...");
            // This centres the text. For example, an 800x480 viewport and a 120x30 string give
            // (340, 225).
            Vector2 textPosition = (viewportSize - textSize) / 2;

            // Only the text fades with the transition. The background is always drawn at full
            // colour.
            Color color = Color.White * TransitionAlpha;

            spriteBatch.Begin();
            spriteBatch.Draw(loadingBackground, Vector2.Zero, Color.White);
            spriteBatch.DrawString(font, "Loading...", textPosition, color);
            spriteBatch.End();
        }
    }

    #endregion
}
}
