using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using EasyStorage;
using FarseerPhysics.Dynamics;
using FarseerPhysics;
using FarseerPhysics.Factories;
using FarseerPhysics.Collision;
using FarseerPhysics.Dynamics.Contacts;
using FarseerPhysics.Collision.Shapes;

namespace Ricochet.Screens
{
    /// <summary>
    /// Screen that lets the player access the start of the game.
    /// This is also the first window that the player sees once the game
    /// has started.
    /// </summary>
    class PressStartScreen : MenuScreen
    {
        //Ball body
        Body ballBody;
        //Plank body
        Body plankBody;
        //Ball fixture
        Fixture ballFixture;
        //Plank fixture
        Fixture plankFixture;
        //World of the level
        World world;

        //Texture of the plank
        Texture2D plankTexture;
        //Texture of the ball
        Texture2D ballTexture;
        //Collection of all planks in the level
        List<Fixture> plankCollection;

        //Start screen background
        Texture2D startScreenBackground;

        //Save device
        IAsyncSaveDevice saveDevice;
        /// <summary>
        /// Kept as a field so that UpdateMenuEntryLocations can place it directly.
        /// </summary>
        MenuEntry startMenuEntry;

        //Start postion of the ball
        Vector2 ballStartPosition = ConvertUnits.ToSimUnits(new Vector2(100, -50));

        //If has A been pressed on the controller
        bool hasABeenPressed = false;

        /// <summary>
        /// Constructor for the play game screen
        /// </summary>
        public PressStartScreen()
            : base("")
        {
            // Set in the constructor because the DeviceSelected handler only opens the main menu
            // while this flag is true.
            MainGame.IsStartScreenActive = true;

            startMenuEntry = new MenuEntry("Press Start", true);

            startMenuEntry.Selected += StartMenuEntrySelected;

            MenuEntries.Add(startMenuEntry);
        }

        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
           LoadContentForScreen();

           SetUpPhysicsDemo();

           base.LoadContent();
        }

        /// <summary>
        /// Method to carry out loading the content for the screen
        /// Its the separated out version to the standard 
        /// </summary>
        private void LoadContentForScreen()
        {
            plankTexture = ScreenManager.ContentManager.Load<Texture2D>("PlatformLarge");
            ballTexture = ScreenManager.ContentManager.Load<Texture2D>("Ball");
            startScreenBackground = ScreenManager.ContentManager.Load<Texture2D>("StartScreenBackground");
        }

        /// <summary>
        /// Creates the physics demo that only has 2 objects, and allows
        /// the physics between the objects to be applied.
        /// </summary>
        private void SetUpPhysicsDemo()
        {
            //Setup world
            world = new World(new Vector2(0, 9.18f));

            #region Ball

            //Setup body
            ballBody = new Body(world);
            ballBody.BodyType = BodyType.Dynamic;
            ballBody.Position = ballStartPosition;
            ballBody.Rotation = 1f;

            //Create ball object
            ballFixture = FixtureFactory.AttachCircle(ConvertUnits.ToSimUnits(ballTexture.Width / 2), 1f, ballBody);
            // A restitution above 1 makes every bounce return more energy than it hit with. The
            // ball keeps bouncing until it leaves the screen and is reset.
            ballFixture.Restitution = 1.1f;
            ballFixture.Friction = 0.1f;
            #endregion
        
            #region Plank

            plankCollection = new List<Fixture>();

            //ramp
            plankBody = new Body(world);
            plankBody.BodyType = BodyType.Static;

            // Positions and sizes are converted from pixels to simulation units. Draw converts
            // them back with ToDisplayUnits.
            plankBody.Position = ConvertUnits.ToSimUnits(new Vector2(100, 600));
            plankFixture = FixtureFactory.AttachRectangle(
            ConvertUnits.ToSimUnits(plankTexture.Width), ConvertUnits.ToSimUnits(plankTexture.Height),
            1, Vector2.Zero, plankBody);
            // The rotation is set on the body, so the whole plank body is angled; it is in
            // radians.
            plankFixture.Body.Rotation = 0.5f;
            plankFixture.Restitution = 1.1f;
            plankFixture.Friction = 0.1f;
            plankCollection.Add(plankFixture);

            plankBody = new Body(world);
            plankBody.BodyType = BodyType.Static;

            plankBody.Position = ConvertUnits.ToSimUnits(new Vector2(1100, 350));
            plankFixture = FixtureFactory.AttachRectangle(
            ConvertUnits.ToSimUnits(plankTexture.Width), ConvertUnits.ToSimUnits(plankTexture.Height),
            1, Vector2.Zero, plankBody);
            plankFixture.Body.Rotation = 0.8f;
            plankFixture.Restitution = 1.1f;
            plankFixture.Friction = 0.1f;
            plankCollection.Add(plankFixture);
            #endregion
        }

        #region Update logic

        /// <summary>
        /// Update for the screen, called from Screen Manager.
        /// Controls the physics of the background objects, and brings up the 
        /// main menu once the game has started.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            if (!coveredByOtherScreen)
            {
                var selectedEntry = menuEntries.Where(e => e.IsSelected).FirstOrDefault();

                if (selectedEntry == null)
                {
                    if (MenuEntries.Count > 0)
                    {
                        selectedEntry = MenuEntries.FirstOrDefault();
                    }
                }
                //Check the selected location
                var selectedLocation = selectedEntry.SelectedLocation;

                //Checking the postions
                CheckBallPostion();
                //Update physics for the screen
                world.Step((float)gameTime.ElapsedGameTime.TotalSeconds);
            }

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /// <summary>
        /// Checks the ball postion to see if its off the screen, if so then it resets it
        /// to its original postion.
        /// </summary>
        private void CheckBallPostion()
        {
            // The top edge is not checked, because the ball starts above it at Y -50. The limits
            // match a 1280 by 720 display.
            if ((ConvertUnits.ToDisplayUnits(ballBody.Position.X) < -50) ||
                (ConvertUnits.ToDisplayUnits(ballBody.Position.X) > 1280) ||
                (ConvertUnits.ToDisplayUnits(ballBody.Position.Y) > 720))
            {
                ballBody.Position = ballStartPosition;
                // Clearing the velocities makes each reset a fresh drop instead of carrying the
                // speed it had when it left.
                ballBody.ResetDynamics();
            }
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Event handler for when the Play Game menu entry is selected.
        /// </summary>
        void StartMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            PromptMe(e.PlayerIndex);
        }

        private void PromptMe(PlayerIndex playerIndex)
        {
            try
            {
                // The device selector is shown from here.
                EasyStorageSettings.SetSupportedLanguages(new Language[1]);

                SharedSaveDevice sharedSaveDevice = new SharedSaveDevice();

                ScreenManager.Game.Components.Add(sharedSaveDevice);

                // Set the save device we'll be using in the rest of the demo
                saveDevice = sharedSaveDevice;

                // Make sure the user has a device selected
                sharedSaveDevice.DeviceSelectorCanceled +=
                    (s, e) => e.Response = SaveDeviceEventResponse.Force;

                // On disconnect the player is prompted to choose again.
                sharedSaveDevice.DeviceDisconnected +=
                    (s, e) => e.Response = SaveDeviceEventResponse.Prompt;

                sharedSaveDevice.PromptForDevice();

                sharedSaveDevice.DeviceSelected += delegate(Object sender, EventArgs args)
                {
                    MainGame.SaveDevice = (SaveDevice)sender;

                    if (MainGame.IsStartScreenActive)
                        ScreenManager.AddScreen(new MainMenuScreen(), null);
                };

                // The flag ensures the GamerServicesComponent is added to the game only once,
                // however often Start is pressed.
                if (hasABeenPressed == false)
                {
                    #region Achievement System
                    ScreenManager.Game.Components.Add(new GamerServicesComponent(ScreenManager.Game));

                    hasABeenPressed = true;
                    #endregion
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// When the user cancels the main menu, ask if they want to exit the sample.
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

        #endregion

        #region Drawing

        /// <summary>
        /// Override Update menu entry locations to this screens controll, 
        /// centres the start message to the screen.
        /// </summary>
        protected override void UpdateMenuEntryLocations()
        {
            // The entry is centred horizontally at three quarters of the screen height; on a 720
            // px viewport that is Y 540.
            startMenuEntry.Position = new Vector2(
                ScreenManager.GraphicsDevice.Viewport.Width / 2 -
                startMenuEntry.GetWidth(this) / 2,
                ScreenManager.GraphicsDevice.Viewport.Height -
                ScreenManager.GraphicsDevice.Viewport.Height / 4);
        }

        /// <summary>
        /// Custom draw method to draw the screen background,
        /// the ball object and the plank objects. They are drawn relative to
        /// their postion on the physics objects.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            spriteBatch.Begin();

            spriteBatch.Draw(startScreenBackground, Vector2.Zero, Color.White);

            // The origin is the texture centre because a physics body's position is its centre, so
            // sprite and body line up.
            spriteBatch.Draw(ballTexture,
                ConvertUnits.ToDisplayUnits(ballBody.Position),
                null,
                Color.White,
                ballFixture.Body.Rotation,
                new Vector2(ballTexture.Width / 2, ballTexture.Height / 2),
                1f,
                SpriteEffects.None,
                1f);

            foreach (Fixture p in plankCollection)
            {
                spriteBatch.Draw(plankTexture,
                ConvertUnits.ToDisplayUnits(p.Body.Position),
                null,
                Color.White,
                p.Body.Rotation,
                new Vector2(plankTexture.Width / 2, plankTexture.Height / 2),
                1f,
                SpriteEffects.None,
                1f);
            }

            spriteBatch.End();

            // The base draw runs after the background, so the menu entry appears on top of it.
            base.Draw(gameTime);
        }

        #endregion
    }
}
