/*
 * Runs the game's per-frame logic and drawing, choosing a per-screen update and draw method from
 * gameState. Before that switch, Update polls both pads and keeps last frame's states for edge
 * detection. It also tracks trial time, pauses and flags overlays when a controller drops out,
 * copies player indices and states into static fields of the menu, paddle and ball types, and
 * steps vibration and master volume. Draw paints a background, then the current screen, then a
 * final batch of disconnect and trial messages on top. The canPushTimer counter and canPushbutton
 * flag form a shared input cooldown that screen changes reset. The title, controller start and
 * credits screens move the game to their next state once their timers or button presses allow.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using MetaEngine.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using MetaEngine.Input;
using MetaEngine;
using MetaEngine.Graphics.Menu;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MetaEngine.Graphics.Menu.PreMadeItems;
using MetaEngine.Audio;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Storage;

namespace Rebound
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class Rebound : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Called once per frame by the XNA game loop. Pad polling, trial timing, disconnect
        /// handling, the input cooldown, vibration, volume and input.Update run every frame. Music,
        /// the audio helper and the per-state update run only while the game is active.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {

            // The previous states must be saved before the new reads, so each pair holds last
            // frame and this frame. The shoulder-button volume steps compare the two so that one
            // press acts once, not on every frame the button is held.
            gpOldState1 = gpState1;
            gpOldState2 = gpState2;
            gpState1 = GamePad.GetState(playerOne);
            gpState2 = GamePad.GetState(playerTwo);
            // isEasy is derived again every frame from the menu's static difficulty flag, so it
            // always follows the menu setting and keeps no value of its own.
            if (HorizontalSubMenu.isHard)
            {
                isEasy = false;
            }
            else
                isEasy = true;
            //check trial status
            if (Guide.IsTrialMode)
            {
                    // Only game time spent in trial mode adds up here. Once it reaches 450 seconds
                    // the check below stays true, so every later frame forces gameState back to
                    // the purchase screen. Draw shows a warning in the 420 to 450 second window
                    // just before.
                    trialTimer += gameTime.ElapsedGameTime.TotalSeconds;

                    // check every loop
                    if (trialTimer >= 450)
                    {
                        TrialOver = true;
                        gameState = GameState.PurchaseScreen;
                    }
            }
            //if player one is attatch to controller
            if (playerOneAvailable)
            {
                //if its not connected pause the game when playing
                if (!gpState1.IsConnected)
                {
                    // A lost player one pad sets the pause flag and raises the reconnect overlay.
                    // ControllerStateScreenUpdateOne is then polled further down so another pad
                    // can take over. The overlay flag clears once gpState1 reads as connected
                    // again, including after playerOne has moved to a different, connected pad.
                    draw1NotConnected = true;
                    pause = true;
                } 

                else
                {
                    draw1NotConnected = false;
                     
                }
            }

            #region check player two plugged in
            //if the game is in playing state and its eiter multiplayer mode
            //then do stuff
            if (gameState == GameState.Playing)
            {
                // Player two is marked available only once a game is running in one of the two
                // multiplayer modes and its pad is connected. Nothing in this method clears
                // playerTwoAvailable again.
                if (playingState == PlayingState.MultiPlayerCoop || playingState == PlayingState.MultiPlayerVS)
                {
                        //if the second player controller is connected
                        //then player two is available
                        if (gpState2.IsConnected)
                        {
                            playerTwoAvailable = true;
                        }
                }
            }
            //if player two is controlling something
            if (playerTwoAvailable)
            {
                //and they are unplugged
                if (!gpState2.IsConnected)
                {
                    //if the game is in a multiplayer state then in interups the game
                    //and draws to the screen asking player two to plug back in
                    //else don't draw to the screen
                    if (playingState == PlayingState.MultiPlayerCoop || playingState == PlayingState.MultiPlayerVS)
                    {
                        // A dropped second pad pauses the game and shows the overlay only in the
                        // two multiplayer modes. In other modes the overlay is suppressed even
                        // though the pad is gone.
                        draw2NotConnected = true;
                        pause = true;
                    }
                    else
                    {
                        draw2NotConnected = false;
                    }
                }

                else
                    draw2NotConnected = false;
            }
            #endregion

            // The ball type reads these static copies, so they are refreshed here each frame
            // before any per-state update runs.
            BallBase.playingState = playingState;
            BallBase.gameState = gameState;

            //pushbutton timer incrmenter 
            canPushTimer++;

            // canPushTimer counts updates, and canPushbutton gates the controller reassignment
            // methods below. Resetting the counter to N makes the flag wait until the count
            // exceeds canPushTimerEnd. For example, starting from -20 it takes canPushTimerEnd +
            // 21 updates, and starting from 0 it takes canPushTimerEnd + 1.
            if (canPushTimer > canPushTimerEnd)
            {
                canPushbutton = true;
            }
            else
                canPushbutton = false;


            // Menus and paddles read player indices from static fields. Any reassignment made by
            // the controller screens reaches them through these copies at the start of the next
            // frame.
            HorizontalSubMenu.player1 = playerOne;
            Menu.player1 = playerOne;
            SingleItem.player1 = playerOne;
            Paddle.PlayerOne = playerOne;
            Paddle.PlayerTwo = playerTwo;
            #region Vibration
            //if the variable that tels the controller to vibrate is true 
            //then start vibrate for nine ticks the turn off and be done with it
            if(PaddleOneVibrating){
                // The counter reaches 1 on the first frame, so full-strength rumble runs while it
                // is 1 through 9. On the frame it reaches 10 the motors stop, and the flag and
                // counter reset so the next trigger starts a fresh burst.
                PaddleOneVibrationTimer++;
                if(PaddleOneVibrationTimer < 10f)
                GamePad.SetVibration(playerOne,1f,1f);
            else{
                GamePad.SetVibration(playerOne,0f,0f);
                PaddleOneVibrating = false;
                PaddleOneVibrationTimer = 0f;
            }
        }
            // The same burst for player two's pad, with its own flag and counter so both pads can
            // rumble independently.
            if(PaddleTwoVibrating){
                PaddleTwoVibrationTimer++;
                if(PaddleTwoVibrationTimer < 10f)
                GamePad.SetVibration(playerTwo,1f,1f);
            else{
                GamePad.SetVibration(playerTwo,0f,0f);
                PaddleTwoVibrating = false;
                PaddleTwoVibrationTimer = 0f;
            }
        }
            #endregion
        // Each new press lowers the volume by one tenth and rounds to one decimal so the result
        // lands on a tenth. At 0.1 the step gives 0; below 0.1 nothing happens, which keeps the
        // volume from going negative.
        if (gpState1.Buttons.LeftShoulder == ButtonState.Pressed)
            {
                if (gpOldState1.Buttons.LeftShoulder != ButtonState.Pressed)
                {
                        if (masterVolume >= 0.1f)
                        {
                            masterVolume = (float)System.Math.Round(masterVolume - 0.1f, 1);
                        }
                }
            }
            // Raising adds a raw tenth without rounding, so drift can build up, and the bands
            // below snap it back. A step up is only allowed from 0.9 or less, which caps the
            // volume at about 1.0.
            if (gpState1.Buttons.RightShoulder == ButtonState.Pressed)
            {
                if (gpOldState1.Buttons.RightShoulder != ButtonState.Pressed)
                {
                    if (masterVolume <= 0.9f)
                    {
                        masterVolume += 0.1f;
                    }
                }
                
            }

            // Repeated 0.1f adds and subtracts drift off exact tenths. For example, three steps up
            // from zero can give slightly more than 0.3. Each band snaps a drifted value down to
            // the tenth below it. Values already at or very near a tenth fall outside the open
            // ranges and are left alone. A step down is rounded to the nearest tenth, since a value
            // just under a tenth would otherwise be snapped a whole tenth lower.
            if (masterVolume > 0.1 && masterVolume < 0.2f)
            {
                masterVolume = 0.1f;
            }
            if (masterVolume > 0.2 && masterVolume < 0.3f)
            {
                masterVolume = 0.2f;
            }
            if (masterVolume > 0.3 && masterVolume < 0.4f)
            {
                masterVolume = 0.3f;
            }
            if (masterVolume > 0.4f && masterVolume < 0.5f)
            {
                masterVolume = 0.4f;
            }
            if (masterVolume > 0.5f && masterVolume < 0.6f)
            {
                masterVolume = 0.5f;
            }
            if (masterVolume > 0.6f && masterVolume < 0.7f)
            {
                masterVolume = 0.6f;
            }
            if (masterVolume > 0.7f && masterVolume < 0.8f)
            {
                masterVolume = 0.7f;
            }
            if (masterVolume > 0.8f && masterVolume < 0.9f)
            {
                masterVolume = 0.8f;
            }
            if (masterVolume > 0.9f && masterVolume < 1.0f)
            {
                masterVolume = 0.9f;
            }
          
        
            Pause();
            //if player one controller not plugged in it puts the game in pause mode
            //and shows redraw screen
            if (playerOneAvailable)
            {
                // While the reconnect overlay is up, Start on any other pad can claim player one.
                // This works in every game state and runs ahead of the normal per-state update.
                if (draw1NotConnected)
                {
                    ControllerStateScreenUpdateOne(playerOne);
                } 
            }
            input.Update();
            // IsActive is the XNA flag for whether the game is currently active. While it is
            // false, menus, gameplay and music stop advancing, but the pad polling and timers
            // above keep running.
            if (IsActive)
            {
                UpdateMusic();
                AudioHelper.Update(gameTime);
                switch (gameState)
                {

                    case GameState.TitleScreen:
                        TitleScreenUpdate(gameTime);
                        break;

                    case GameState.ControllerStartScreen:
                        ControllerStateScreenUpdate();
                        break;
                    case GameState.MainMenu:
                        MainMenuUpdate(gameTime);
                        break;

                    case GameState.PickPlayState:
                        UpdateGameType(gameTime);

                        // In trial mode the four two-paddle and multiplayer modes are locked.
                        // Pressing Y on either pad while one of them is selected opens the
                        // purchase screen. previousGameState records which screen to return to,
                        // and the -20 counter holds canPushbutton off for canPushTimerEnd + 21
                        // updates.
                        if (Guide.IsTrialMode)
                        {
                            GamePadState k = GamePad.GetState(playerOne);
                            if (k.Buttons.Y == ButtonState.Pressed ||
                                GamePad.GetState(playerTwo).Buttons.Y == ButtonState.Pressed)
                            {
                                    if (playingState == PlayingState.MultiPlayerCoop || playingState == PlayingState.MultiPlayerVS ||
                                        playingState == PlayingState.SinglePlayer2Paddles1Follow ||
                                        playingState == PlayingState.SinglePlayer2PaddlesSeprateSticks)
                                    {
                                        previousGameState = gameState;
                                        gameState = GameState.PurchaseScreen;
                                        canPushTimer = -20;
                                    }
                            }
                        }
                        
                        break;
                    case GameState.CharacterSelect:
                        UpdateCharacterSelect(gameTime);
                         
                        // characterInvalid1 marks a selection that is locked in trial mode. Y then
                        // goes to the purchase screen the same way as the play-mode lock above,
                        // and Draw shows the matching notice while trial mode is on.
                        if(characterInvalid1)
                        {
                            GamePadState k = GamePad.GetState(playerOne);
                            if (k.Buttons.Y == ButtonState.Pressed ||
                                GamePad.GetState(playerOne).Buttons.Y == ButtonState.Pressed)
                            {
                                    previousGameState = gameState;
                                    gameState = GameState.PurchaseScreen;
                                    canPushTimer = -20;
                            }
                        }
                        break;
                    case GameState.Playing:
                        // A paused game skips PlayingUpdate entirely, and Draw shows the pause
                        // screen over the frozen play field.
                        if (pause) break;
                        PlayingUpdate(gameTime);
                        break;
                    case GameState.Demo:
                        DemoUpdate(gameTime);
                        break;
                    case GameState.GameOver:
                        // While in game over, both paddles, the end flag and all scores are
                        // cleared on every frame before GameOverUpdate runs. The next game
                        // therefore starts from zero.
                        paddle = null;
                        paddle2 = null;
                        endGame = false;

                        score = 0;
                        score2 = 0;
                        scoreToAdd = 0;
                        GameOverUpdate(gameTime);
                        break;
                    case GameState.HighScores:
                        HighScoreUpdate(gameTime);
                        break;
                    case GameState.Credits:
                        CreditsUpdate(gameTime);
                        break;
                    case GameState.PurchaseScreen:
                        UpdatePurchaseScreen(gameTime);
                        break;
                    case GameState.HowToPlay:
                        UpdateHowToPlay(gameTime);
                        break;
                }

            }
            base.Update(gameTime);
        }

        //update for credit screen
        private void CreditsUpdate(GameTime gameTime)
        {
            // CreditsTimer counts down in game seconds. Once it reaches zero, A, B, Start or Back
            // on either pad returns to the main menu. The timer goes back to 2 for the next visit,
            // and canPushTimer restarts at 0 so canPushbutton stays false for the next
            // canPushTimerEnd + 1 updates.
            CreditsTimer -= gameTime.ElapsedGameTime.TotalSeconds;
            if(CreditsTimer <= 0 &&
               (GamePad.GetState(playerOne).Buttons.A == ButtonState.Pressed ||
               GamePad.GetState(playerTwo).Buttons.A == ButtonState.Pressed ||
               GamePad.GetState(playerOne).Buttons.Start == ButtonState.Pressed ||
               GamePad.GetState(playerTwo).Buttons.Start == ButtonState.Pressed ||
               GamePad.GetState(playerOne).Buttons.B == ButtonState.Pressed ||
               GamePad.GetState(playerTwo).Buttons.B == ButtonState.Pressed ||
               GamePad.GetState(playerOne).Buttons.Back == ButtonState.Pressed ||
               GamePad.GetState(playerTwo).Buttons.Back == ButtonState.Pressed))
            {
                CreditsTimer = 2;
                canPushTimer = 0;
                gameState = GameState.MainMenu;
            }
            
        }
        /// <summary>
        /// The first pad to press Start becomes player one, and the menus are pointed at it. If
        /// several pads press on the same frame, the lowest index wins, and only its match starts
        /// the storage selector request.
        /// </summary>
        private void ControllerStateScreenUpdate()
        {
            //if player one isssnt set
            if (!playerOneAvailable)
            {
                //if it pressed controller changes
                //pressed start then it changes to that and switches everyone to that for everything
                if (GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed)
                {
                    playerOne = PlayerIndex.One;

                    SingleItem.player1 = playerOne;
                    HorizontalSubMenu.player1 = playerOne;
                    Menu.player1 = playerOne;

                    playerOneAvailable = true;

                    gameState = GameState.MainMenu;
                    // The storage selector runs asynchronously. FindStorageDevice is called back
                    // later with "loadRequest" as its state object, while the game has already
                    // moved on to the main menu.
                    Guide.BeginShowStorageDeviceSelector(FindStorageDevice, "loadRequest");
                    return;
                }
                if (GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Pressed)
                {
                    playerOne = PlayerIndex.Two;

                    SingleItem.player1 = playerOne;
                    HorizontalSubMenu.player1 = playerOne;
                    Menu.player1 = playerOne;

                    playerOneAvailable = true;

                    gameState = GameState.MainMenu;
               
                    Guide.BeginShowStorageDeviceSelector(FindStorageDevice, "loadRequest");
                    return;
                }
                if (GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Pressed)
                {
                    playerOne = PlayerIndex.Three;

                    SingleItem.player1 = playerOne;
                    HorizontalSubMenu.player1 = playerOne;
                    Menu.player1 = playerOne;

                    playerOneAvailable = true;

                    gameState = GameState.MainMenu;
                    
                    Guide.BeginShowStorageDeviceSelector(FindStorageDevice, "loadRequest");
                    return;
                }
                if (GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Pressed)
                {
                    playerOne = PlayerIndex.Four;

                    SingleItem.player1 = playerOne;
                    HorizontalSubMenu.player1 = playerOne;
                    Menu.player1 = playerOne;

                    playerOneAvailable = true;

                    gameState = GameState.MainMenu;
                    
                    Guide.BeginShowStorageDeviceSelector(FindStorageDevice, "loadRequest");
                    return;
                }
            }

                //if player one has already been set
            else
            {
                // With player one already chosen, the screen is passed straight through with no
                // Start press needed. hasBegun is cleared and the storage selector is requested
                // again on the way to the main menu.
                hasBegun = false;
                gameState = GameState.MainMenu;
                
                    Guide.BeginShowStorageDeviceSelector(FindStorageDevice, "loadRequest");
                
            }
          
        }
        /// <summary>
        /// Reassigns player one while its pad is disconnected, once canPushbutton allows. The four
        /// checks run in order without returning, so if several pads press Start on the same frame
        /// the highest index wins. The pad already used as player two is skipped, so one pad cannot
        /// hold both roles. Menus and paddles pick up the new index at the top of the next Update.
        /// </summary>
        private void ControllerStateScreenUpdateOne(PlayerIndex player)
        {
            if (canPushbutton)
            {
                if (GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed && playerTwo != PlayerIndex.One)
                {
                    playerOne = PlayerIndex.One;
                    playerOneAvailable = true;
                }
                if (GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Pressed && playerTwo != PlayerIndex.Two)
                {
                    playerOne = PlayerIndex.Two;
                    playerOneAvailable = true;
                }
                if (GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Pressed && playerTwo != PlayerIndex.Three)
                {
                    playerOne = PlayerIndex.Three;
                    playerOneAvailable = true;
                }
                if (GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Pressed && playerTwo != PlayerIndex.Four)
                {
                    playerOne = PlayerIndex.Four;
                    playerOneAvailable = true;
                }
            }
        }
       
        //draw the starting screen
        private void ControllerStateDraw()
        {
           
                // The intro picture is queued first and the press-start prompt over it, and both
                // are drawn by one Render call.
                spriteHelper.DrawSprite(IntroPicture);
            
            spriteHelper.DrawSprite(pressStartSprite);
            spriteHelper.Render(true, true); 
        }

        /// <summary>
        /// Picks player two from a Start press on any pad other than player one's, once
        /// canPushbutton allows. As with player one, the checks don't return, so the last matching
        /// pad in index order wins within a frame. After that, playerTwoSet stops any later call
        /// from changing the choice.
        /// </summary>
        private void ControllerStateScreenUpdateTWO(PlayerIndex player)
        {
            if (canPushbutton)
            {
            if (!playerTwoSet)
            {
                if (GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed && playerOne != PlayerIndex.One)
                {
                    playerTwo = PlayerIndex.One;
                    playerTwoAvailable = true;
                    playerTwoSet = true;
                    selectingPlayerTwo = false;
                }
                if (GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Pressed && playerOne != PlayerIndex.Two)
                {
                    playerTwo = PlayerIndex.Two;
                    playerTwoAvailable = true;
                    playerTwoSet = true;
                    selectingPlayerTwo = false;
                }
                if (GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Pressed && playerOne != PlayerIndex.Three)
                {
                    playerTwo = PlayerIndex.Three;
                    playerTwoAvailable = true;
                    playerTwoSet = true;
                    selectingPlayerTwo = false;
                }
                if (GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Pressed && playerOne != PlayerIndex.Four)
                {
                    playerTwo = PlayerIndex.Four;
                    playerTwoAvailable = true;
                    playerTwoSet = true;
                    selectingPlayerTwo = false;
                }
            }
            }
        }
       
        /// <summary>
        /// Clears to black, covers the whole screen with the blackDot texture tinted WhiteSmoke,
        /// and calls DrawGameType in every state before the state's own drawing. The last sprite
        /// batch holds the overlays, so they appear above whatever the state drew.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
           

            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();
            spriteBatch.Draw(blackDot, new Rectangle(0, 0, (int)ScreenSize.X, (int)ScreenSize.Y), Color.WhiteSmoke);

            spriteBatch.End();
            DrawGameType(gameTime);
            switch (gameState)
            {
                case GameState.TitleScreen:
                    DrawTitleScreen(gameTime);
                    break;
                case GameState.ControllerStartScreen:
                    ControllerStateDraw();
                    break;
                case GameState.MainMenu:
                    DrawMainMenu(gameTime);
                    break;
                case GameState.PickPlayState:
                    // This trial notice matches the Y-to-purchase check in Update for the same
                    // four modes.
                    if (Guide.IsTrialMode)
                    {
                      if  (playingState == PlayingState.MultiPlayerCoop || playingState == PlayingState.MultiPlayerVS ||
                                        playingState == PlayingState.SinglePlayer2Paddles1Follow ||
                                        playingState == PlayingState.SinglePlayer2PaddlesSeprateSticks)
                      {
                          spriteBatch.Begin();
                          spriteBatch.DrawString(font, "Not Available In Trial Mode", new Vector2(300, ScreenSize.Y/2-40), Color.White);
                          spriteBatch.DrawString(font, "Press Y to go to the purchase screen", new Vector2(370, ScreenSize.Y / 2 + 80), Color.White);
                          spriteBatch.End();
                      }          
                    }
                    break;
                case GameState.CharacterSelect:
                    DrawCharacters(gameTime);

                    break;
                case GameState.Playing:
                    // Playing draws characters, borders and the field in that order, and the pause
                    // screen last so it covers them.
                    DrawCharacters(gameTime);
                    DrawBorders(gameTime);
                    DrawPlaying(gameTime);
                    if (pause)
                    {
                        PauseDraw(gameTime);
                    }
                    break;
                case GameState.Demo:
                    DrawDemo(gameTime);
                    break;
                case GameState.GameOver:
                    DrawGameOver(gameTime);
                    break;
                case GameState.HighScores:
                    DrawHighScore(gameTime);
                    break;
                case GameState.Credits:
                    CreditsDraw(gameTime);
                    break;
                case GameState.PurchaseScreen:
                    // The purchase screen's assets are loaded lazily on its first draw, whichever
                    // Update path switched to it.
                    if (purchaseScreenSprite == null)
                    {
                        LoadPurchaseScreen();
                    }
                    DrawPurchaseScreen(gameTime);
                    break;
                case GameState.HowToPlay:
                    DrawHowToPlay(gameTime);
                    break;
            }

            spriteBatch.Begin();
            // The player one reconnect message is hidden on the demo, title and controller start
            // screens, and shows in every other state.
            if (draw1NotConnected && gameState != GameState.Demo && gameState != GameState.TitleScreen && gameState != GameState.ControllerStartScreen)
            {
                spriteBatch.DrawString(font, "Reconnect Controller: Player One Or Press Start " , new Vector2(50, ScreenSize.Y / 3 - 100), Color.WhiteSmoke);
                spriteBatch.DrawString(font, "On Another Controller Not In Use To Make It PlayerOne", new Vector2(50, ScreenSize.Y / 3 - 50), Color.WhiteSmoke);
            }
            // The player two message shows only during play in a multiplayer mode, the same cases
            // in which Update pauses for it.
            if (draw2NotConnected && gameState == GameState.Playing)
            {
                if (playingState == PlayingState.MultiPlayerCoop || playingState == PlayingState.MultiPlayerVS)
                {
                    spriteBatch.DrawString(font, "Reconnect Controller: Player Two", new Vector2(400, 50), Color.WhiteSmoke);
                }
            }

            if (gameState == GameState.CharacterSelect && Guide.IsTrialMode && characterInvalid1)
            {
                spriteBatch.DrawString(font, "Not Available In Trial Mode", new Vector2(300, ScreenSize.Y / 3), Color.WhiteSmoke);
                spriteBatch.DrawString(font, "Press Y to go to purchase Screen", new Vector2(300, ScreenSize.Y / 3 + 50), Color.WhiteSmoke);
            }


            // Shown only during the last 30 seconds before the 450 second trial limit checked in
            // Update.
            if (Guide.IsTrialMode && trialTimer >= 420 && trialTimer <= 450)
            {
                spriteBatch.DrawString(credFont, "Trial Nearly Over, Thanks For Playing Rebound!", new Vector2(200, ScreenSize.Y / 2), Color.Red);
            }
          
            
            spriteBatch.End();
            base.Draw(gameTime);
        }
        private void CreditsDraw(GameTime gameTime)
        {
            spriteHelper.DrawSprite(credits);
            spriteBatch.Begin();
            spriteHelper.Render(false, false);
            
            // The cast truncates toward zero, so 1.7 seconds left shows 1 and 0.4 shows 0. Once
            // the timer goes negative, the prompt replaces the number. Update already accepts a
            // press at exactly 0, while 0 is still shown.
            int secondsLeft = (int)CreditsTimer;
            if (CreditsTimer >= 0)
            {
                spriteBatch.DrawString(credFont, secondsLeft.ToString(), new Vector2(ScreenSize.X - 120, (int)(ScreenSize.Y - 30)), Color.White);
            }
            else
                spriteBatch.DrawString(credFont, "Press Start", new Vector2(ScreenSize.X - 260, (int)(ScreenSize.Y - 30)), Color.White);

            spriteBatch.End();
        }
			/// <summary>
			/// Builds both title sprites: the logo animation from frames cut from its sprite sheet,
			/// started at once, and the powered-by image with no source rectangle given. It must
			/// run before the title screen updates or draws, since both use Logo and PoweredBy.
			/// </summary>
			private void LoadTitle()
        {
            var images = Image.LoadFromSpriteSheetDown(
                Content.Load<Texture2D>(LogoSpriteSheetFile),
                LogoSpriteSheetSource,
              
                LogoFrameWidth,
                LogoFrameHeight,
                1,1
                );
            Logo = new AnimatedSprite(images, LogoFPS, false);
            Logo.SetPosition(LogoPosition);
            Logo.SetScale(new Vector2(LogoScale, LogoScale));
            Logo.Start();
            var image = new Image(
                Content.Load<Texture2D>(PoweredByTextureFile),
                default(Rectangle?),
                Vector2.Zero,
                new Vector2(PoweredByScale, PoweredByScale),
                PoweredByColor
                );
            PoweredBy = new Sprite(image, PoweredByPosition);
        }
        private void TitleScreenUpdate(GameTime gameTime)
        {
            Logo.Update(gameTime);
            // After the logo animation stops, the game waits a little over one second of game time
            // before moving to the controller start screen.
            if(!Logo.IsStarted)
            {
                // IsFixedTimeStep is off, so elapsed game time follows the clock.
                TimeSinceStopped += (float)gameTime.ElapsedGameTime.TotalSeconds;
                // The comparison is strict, so the move happens on the first frame whose added-up
                // time goes past TimeToGoToMenu.
                if(TimeSinceStopped>TimeToGoToMenu)
                {
                    gameState = GameState.ControllerStartScreen;
                }
            }
        }

        /// <summary>
        /// Queues the logo and the powered-by image together and draws them in a single render
        /// pass.
        /// </summary>
        private void DrawTitleScreen(GameTime gameTime)
        {
            spriteHelper.DrawSprites(Logo, PoweredBy);
            spriteHelper.Render(true, true);

        }
    }
}
