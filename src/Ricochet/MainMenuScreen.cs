using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;

namespace Ricochet
{
    /// <summary>
    /// Menu screen that runs a small Farseer scene behind its entries. A ball bounces off two fixed
    /// planks and off a static box that follows the highlighted entry, and it respawns whenever it
    /// leaves the screen.
    /// </summary>
    class MainMenuScreen : MenuScreen
    {

        //------------------------------------------------------
        // the attributes of the game
        Body ballBody, plankBody, selectedMenuBody;
        Fixture ballFixture, plankFixture, selectedMenuFixture;
        World world;
        Texture2D plankTexture, ballTexture, selectedTexture, YButton;
        SpriteFont font;
        List<Fixture> plankCollection;

        /// <summary>
        /// This constructor is for the menu of the game, there are a couple 
        /// of objects that begin to get put on the screen here. Other than that 
        /// the rest is simple and straigt forward.
        /// </summary>
        public MainMenuScreen()
            : base("")
        {
            //-- set up the starting position for the ball in game.
            ballStartPosition = ConvertUnits.ToSimUnits(new Vector2(100, -50));

            MenuEntry playGameMenuEntry = new MenuEntry("Play Game", true);
            MenuEntry levelSelectMenuEntry = new MenuEntry("Level Select", true);
            MenuEntry controllsMenuEntry = new MenuEntry("Controls", true);
            MenuEntry creditsMenuEntry = new MenuEntry("Credits", true);
            MenuEntry exitMenuEntry = new MenuEntry("Exit", true);

            // Hook up menu event handlers.
            playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
            levelSelectMenuEntry.Selected += LevelSelectMenuEnrtySelected;
            controllsMenuEntry.Selected += ControllsMenuEntry_Selected;
            creditsMenuEntry.Selected += credtisMenuEntry_Selected;
            exitMenuEntry.Selected += OnCancel;

            // Add entries to the menu.
            MenuEntries.Add(playGameMenuEntry);
            MenuEntries.Add(levelSelectMenuEntry);
            menuEntries.Add(controllsMenuEntry);
            menuEntries.Add(creditsMenuEntry);
            MenuEntries.Add(exitMenuEntry);

            // Clearing this flag marks that the press-start screen is no longer the active one
            // once the main menu is built.
            MainGame.IsStartScreenActive = false;

            //load the high scores
            MainGame.LoadHighScores();
            
        }//End of the constructor

        /// <summary>
        /// Stored in simulation units. The pixel point (100, -50) is above the top edge, so the
        /// ball falls into view.
        /// </summary>
        Vector2 ballStartPosition;

        //-------------------------------
        // load the content required for the ball and the physic parts of the game


        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            // Textures must be loaded before the physics setup, because the fixture sizes are
            // taken from the texture dimensions.
            LoadContentForScreen();
            SetUpPhysicsDemo();
            base.LoadContent();
        }//End of load content

        private void LoadContentForScreen()
        {
            this.plankTexture = ScreenManager.ContentManager.Load<Texture2D>("PlatformLarge");
            this.ballTexture = ScreenManager.ContentManager.Load<Texture2D>(@"Ball");
            this.selectedTexture = ScreenManager.ContentManager.Load<Texture2D>(@"SelectedMenu");
            this.YButton = ScreenManager.ContentManager.Load<Texture2D>(@"YButton");
            this.font = ScreenManager.ContentManager.Load<SpriteFont>(@"HUDFont");

        }

        //add plank collection's to this genericlist.
        private void SetUpPhysicsDemo()
        {
            // Gravity is positive Y because screen Y grows downward, so the ball falls toward the
            // bottom of the window.
            world = new World(new Vector2(0, 9.18f));


            //----------------
            // set up the start position of the ball
            ballBody = new Body(world);
            ballBody.BodyType = BodyType.Dynamic;
            ballBody.Position = ballStartPosition;
            ballBody.Rotation = 1;
            // The radius is half the texture width converted to sim units, so the collision circle
            // matches the drawn sprite.
            ballFixture = FixtureFactory.AttachCircle(ConvertUnits.ToSimUnits(ballTexture.Width / 2), 1, ballBody);
            // Restitution above 1 returns more speed on each bounce than the ball arrived with,
            // which keeps the demo ball moving. The bounds check puts it back once it flies off
            // screen.
            ballFixture.Restitution = 1.1f;
            ballFixture.Friction = 0.1f;

            //-------------------
            // set the fixtures in place the items on the screen
            plankCollection = new List<Fixture>();

            // plankBody and plankFixture are reused for each plank, so plankCollection is what
            // keeps every plank for drawing.
            plankBody = new Body(world);
            plankBody.BodyType = BodyType.Static;
            plankBody.Position = ConvertUnits.ToSimUnits(new Vector2(100, 600));
            // The rectangle uses the full texture size centred on the body, which matches the
            // half-size origin used when drawing the plank.
            plankFixture = FixtureFactory.AttachRectangle(ConvertUnits.ToSimUnits(plankTexture.Width), ConvertUnits.ToSimUnits(plankTexture.Height), 1, Vector2.Zero, plankBody);
            // Rotation is in radians, so 0.5 is about 29 degrees.
            plankFixture.Body.Rotation = 0.5f;
            plankFixture.Restitution = 1.1f;
            plankFixture.Friction = 0.1f;
            plankCollection.Add(plankFixture);

            plankBody = new Body(world);
            plankBody.BodyType = BodyType.Static;
            plankBody.Position = ConvertUnits.ToSimUnits(new Vector2(1100, 350));
            plankFixture = FixtureFactory.AttachRectangle(ConvertUnits.ToSimUnits(plankTexture.Width), ConvertUnits.ToSimUnits(plankTexture.Height), 1, Vector2.Zero, plankBody);
            plankFixture.Body.Rotation = 0.8f;
            plankFixture.Restitution = 1.1f;
            plankFixture.Friction = 0.1f;
            plankCollection.Add(plankFixture);

            // This box gets no position here. Update moves it under the selected entry each frame,
            // so the ball bounces off the highlight.
            selectedMenuBody = new Body(world);
            selectedMenuBody.BodyType = BodyType.Static;
            selectedMenuFixture = FixtureFactory.AttachRectangle(ConvertUnits.ToSimUnits(selectedTexture.Width), ConvertUnits.ToSimUnits(selectedTexture.Height), 1, Vector2.Zero, selectedMenuBody);
        }//End of the SetupPhysicsDemo method.

        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Play Game always starts at the first level, index 0.
            int currentLevelSelected = 0;
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new GameScreen[]{
                new GameplayScreen(currentLevelSelected)});
        }

        public override void HandleInput(InputState input)
        {
            try
            {
                // In trial mode, a Y press on any of the four gamepads opens the marketplace. Any
                // exception is caught here so the base menu input below still runs.
                if (Guide.IsTrialMode)
                {
                    // The values 0 to 3 cast to PlayerIndex One through Four.
                    for (int i = 0; i < 4; i++)
                    {
                        GamePadState currentState = input.CurrentGamePadStates[i];
                        if (currentState.Buttons.Y == ButtonState.Pressed)
                            ShowMarketplace((PlayerIndex)i);
                    }
                }
            }
            catch
            {
                
            }
            base.HandleInput(input);
        }

        //---------------
        // take to new screens from this menu.
        void ControllsMenuEntry_Selected(object sender, EventArgs e)
        {
            ScreenManager.AddScreen(new ControllsScreen(), null);
        }

        void credtisMenuEntry_Selected(object sender, EventArgs e)
        {
            ScreenManager.AddScreen(new CreditsScreen(), null);
        }

        void LevelSelectMenuEnrtySelected(object sender, EventArgs e)
        {
            ScreenManager.AddScreen(new LevelSelectScreen(), null);
        }

        private void ShowMarketplace(PlayerIndex index)
        {
            try
            {
                // A failure is shown to that player as a message box instead of leaving the input
                // handler.
                Guide.ShowMarketplace(index);
            }
            catch
            {
                MessageBoxScreen messageBox = new MessageBoxScreen("There was a problem\naccessing the Marketplace.\nPlease ensure you are using\na valid Xbox Live account.", MessageBoxButtons.AButton);
                ScreenManager.AddScreen(messageBox, index);
            }
        }

        /// <summary>
        /// The Exit entry is wired to this handler too. The game closes only after the confirmation
        /// box is accepted.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            const string message = "Are you sure you\nwant to exit?";

            MessageBoxScreen confirmExitMessageBox = new MessageBoxScreen(message);

            confirmExitMessageBox.Accepted += ConfirmExitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmExitMessageBox, playerIndex);
        }

        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.Game.Exit();
        }

        /// <summary>
        /// This is what is loop over for instances check.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            //---------
            //takes a collection and quarries to find the selected item to start off with.
            if (!coveredByOtherScreen)
            {
                // Falls back to the first entry when no entry reports itself as selected.
                MenuEntry menuEntry = menuEntries.Where(menu => menu.IsSelected).FirstOrDefault();
                if (menuEntry == null && menuEntries.Count > 0)
                {
                    menuEntry = menuEntries.FirstOrDefault();
                }

                // SelectedLocation is in pixels, so it is converted before moving the body.
                selectedMenuFixture.Body.Position = ConvertUnits.ToSimUnits(menuEntry.SelectedLocation);
                
                // The bounds check runs before stepping, so an escaped ball is reset before the
                // next simulation step.
                CheckBallPostion();
                // Steps by the real elapsed seconds, so the ball's speed does not depend on frame
                // rate. This runs only while the screen is uncovered, so the scene pauses under
                // other screens.
                world.Step((float)gameTime.ElapsedGameTime.TotalSeconds);
            }

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }//End of the update method

        /// <summary>
        /// This method checks the following;
        /// 
        /// if the ball is Out of the screen then it resets it back to its original position.
        /// </summary>
        private void CheckBallPostion()
        {
            // Bounds are in pixels for the 1280x720 back buffer. There is no upper limit because
            // the ball spawns at Y = -50, above the screen.
            if (ConvertUnits.ToDisplayUnits(ballBody.Position.X) < -50 ||
                ConvertUnits.ToDisplayUnits(ballBody.Position.X) > 1280 ||
                ConvertUnits.ToDisplayUnits(ballBody.Position.Y) > 720)
            {
                ballBody.Position = ballStartPosition;
                // Clears velocity and spin, so the ball drops from rest instead of keeping its old
                // speed.
                ballBody.ResetDynamics();
            }
        }//End of the CheckBounderies method

        /// <summary>
        /// This method draws all the required items that are useded for the current screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            
            SpriteBatch batch = ScreenManager.SpriteBatch;
            // The scene is drawn before base.Draw, so the menu text appears on top of the ball and
            // planks.
            batch.Begin();


            //----------------
            // Draw the Ball
            batch.Draw
                (
                    ballTexture,                           // texture  
                    ConvertUnits.ToDisplayUnits(ballBody.Position),       // position  
                    null,                                               // sourceRect  
                    Color.White,                                        // color  
                    ballFixture.Body.Rotation,                                     // rotation  
                    new Vector2(ballTexture.Width / 2, ballTexture.Height / 2),// origin  
                    1.0f,                                               // scale  
                    SpriteEffects.None,                                           // effects  
                    1                                                   // layerdepth  
                );  //End of Ball Drawing

            //------------
            // Draw the Plank(s)
            foreach (var plank in plankCollection)
            {
                batch.Draw
                    (
                        plankTexture,                           // texture  
                        ConvertUnits.ToDisplayUnits(plank.Body.Position),       // position  
                        null,                                               // sourceRect  
                        Color.White,                                        // color  
                        plank.Body.Rotation,                                     // rotation  
                        new Vector2(plankTexture.Width / 2, plankTexture.Height / 2),// origin  
                        1.0f,                                               // scale  
                        SpriteEffects.None,                                           // effects  
                        1                                                   // layerdepth  
                    );  //End of Plank Drawing
            }  

            if (Guide.IsTrialMode)
            {
                // The Y button icon and its label sit together near the bottom-right corner. Both
                // are shown only in trial mode, which matches the input check in HandleInput.
                batch.Draw(YButton, new Vector2(1000, 600), null, Color.White, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1);
                batch.DrawString(font, "Unlock Full Game", new Vector2(1060, 615), Color.White);                
            }
            batch.End();
            base.Draw(gameTime);

        }// End of the Draw method
    }
}
