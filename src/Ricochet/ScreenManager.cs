/*
 * Keeps an ordered stack of game screens, the last added being topmost, and drives their content
 * loading, per-frame update, input and drawing. Update walks the stack from top to bottom, gives
 * input only to the topmost screen that is active or transitioning on, and tells lower screens
 * whether focus is elsewhere or a non-popup screen covers them. Draw walks bottom to top so later
 * screens paint over earlier ones. Screens also take a shared sprite batch, fonts and menu
 * textures from here, and touch gestures follow the top screen.
 */
#region Using Statements
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
#endregion

namespace Ricochet
{
    public class ScreenManager : DrawableGameComponent
    {
        List<GameScreen> screens = new List<GameScreen>();
        /// <summary>
        /// Scratch copy of the stack, rebuilt each Update, so screens can add or remove screens
        /// while the loop runs.
        /// </summary>
        List<GameScreen> screensToUpdate = new List<GameScreen>();

        InputState input = new InputState();

        SpriteBatch spriteBatch;
        SpriteFont font;
        SpriteFont subFont;
        Texture2D blankTexture;
        Texture2D selectedMenuTexture;
        Texture2D levelSelectSelectedMenuTexture;

        /// <summary>
        /// Set only after base.Initialize; DrawableGameComponent.Initialize runs LoadContent, which
        /// loads every screen added so far, and from then on AddScreen and RemoveScreen load and
        /// unload screens themselves.
        /// </summary>
        bool isInitialized;

        bool traceEnabled;

        public SpriteBatch SpriteBatch
        {
            get { return spriteBatch; }
        }

        public SpriteFont Font
        {
            get { return font; }
        }

        public SpriteFont SubFont
        {
            get { return subFont; }
        }

        public Texture2D SelectedMenuTexture
        {
            get { return selectedMenuTexture; }
        }

        public Texture2D LevelSelectSelectedMenuTexture
        {
            get { return levelSelectSelectedMenuTexture; }
        }

        public ContentManager ContentManager
        {
            get { return Game.Content; }
        }

        public bool TraceEnabled
        {
            get { return traceEnabled; }
            set { traceEnabled = value; }
        }

        public ScreenManager(Game game)
            : base(game)
        {
            // Gestures stay off until a screen is added.
            TouchPanel.EnabledGestures = GestureType.None;
        }

        public override void Initialize()
        {
            base.Initialize();

            isInitialized = true;
        }

        protected override void LoadContent()
        {
            ContentManager content = Game.Content;

            spriteBatch = new SpriteBatch(GraphicsDevice);
            font = content.Load<SpriteFont>("GameFont");
            subFont = content.Load<SpriteFont>("SubFont");
            blankTexture = content.Load<Texture2D>("blank");

            selectedMenuTexture = content.Load<Texture2D>("SelectedMenu");
            levelSelectSelectedMenuTexture = content.Load<Texture2D>("CustomObjects/TeleportBase");
            // Covers screens added before initialization, for which AddScreen skipped LoadContent.
            foreach (GameScreen screen in screens)
                screen.LoadContent();
        }


        protected override void UnloadContent()
        {
            foreach (GameScreen screen in screens)
                screen.UnloadContent();
        }

        public override void Update(GameTime gameTime)
        {
            input.Update();

            screensToUpdate.Clear();

            foreach (GameScreen screen in screens)
                screensToUpdate.Add(screen);

            // An inactive game window counts as focus held elsewhere, so no screen handles input
            // that frame.
            bool otherScreenHasFocus = !Game.IsActive;
            bool coveredByOtherScreen = false;

            while (screensToUpdate.Count > 0)
            {
                // Taking from the end means the topmost screen updates first.
                GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];

                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);

                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                if (screen.ScreenState == ScreenState.TransitionOn ||
                    screen.ScreenState == ScreenState.Active)
                {
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(input);

                        // Once one screen has handled input, every screen below sees
                        // otherScreenHasFocus as true.
                        otherScreenHasFocus = true;
                    }

                    // Popups leave the flag unchanged: with A at the bottom and an active popup B
                    // above it, B handles input and A then updates with otherScreenHasFocus true
                    // and coveredByOtherScreen false.
                    if (!screen.IsPopup)
                        coveredByOtherScreen = true;
                }
            }

            if (traceEnabled)
                TraceScreens();
        }


        void TraceScreens()
        {
            List<string> screenNames = new List<string>();

            foreach (GameScreen screen in screens)
                screenNames.Add(screen.GetType().Name);

            // One line per Update, naming screen types from bottom to top.
            Debug.WriteLine(string.Join(", ", screenNames.ToArray()));
        }

        public override void Draw(GameTime gameTime)
        {
            foreach (GameScreen screen in screens)
            {
                // Only Hidden screens are skipped; transitioning screens still draw.
                if (screen.ScreenState == ScreenState.Hidden)
                    continue;

                screen.Draw(gameTime);
            }
        }

        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            // A screen added again after exiting starts with IsExiting cleared.
            screen.IsExiting = false;

            if (isInitialized)
            {
                screen.LoadContent();
            }

            screens.Add(screen);

            // The newest screen's gestures replace whatever was enabled.
            TouchPanel.EnabledGestures = screen.EnabledGestures;
        }

        public void RemoveScreen(GameScreen screen)
        {
            if (isInitialized)
            {
                screen.UnloadContent();
            }

            screens.Remove(screen);
            // Dropping it from screensToUpdate too keeps a screen removed during Update from being
            // updated later in the same frame.
            screensToUpdate.Remove(screen);

            if (screens.Count > 0)
            {
                // Gestures fall back to the new top screen; when the stack is empty they keep the
                // removed screen's setting.
                TouchPanel.EnabledGestures = screens[screens.Count - 1].EnabledGestures;
            }
        }


        public GameScreen[] GetScreens()
        {
            // Returns a copy, so callers can iterate it while screens are added or removed.
            return screens.ToArray();
        }


        /// <summary>
        /// alpha scales Color.Black, so 0 draws nothing visible and 1 is opaque; 0.5 lays a
        /// half-transparent black over the whole viewport.
        /// </summary>
        public void FadeBackBufferToBlack(float alpha)
        {
            Viewport viewport = GraphicsDevice.Viewport;

            spriteBatch.Begin();

            spriteBatch.Draw(blankTexture,
                             new Rectangle(0, 0, viewport.Width, viewport.Height),
                             Color.Black * alpha);

            spriteBatch.End();
        }
    }
}
