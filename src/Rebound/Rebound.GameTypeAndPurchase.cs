/*
 * Runs the game-type selection screen, the border frame set up for the chosen mode, and the trial
 * purchase screen. UpdateGameType edge-detects stick, D-pad and arrow-key presses to step two
 * selectors, GameTypeLeft and GameTypeRight, which wrap within 0 to 4. DrawGameType turns
 * GameTypeLeft into playingState on every draw, and that value then decides what the confirm step
 * in UpdateGameType allows and how SetupBorder lays out the frame. Border textures must be loaded
 * by LoadBorderTexture before LoadBorder builds the sprites, and LoadBorder must run before
 * SetupBorder or DrawBorders. UpdatePurchaseScreen sets flags that DrawPurchaseScreen reads to
 * show its messages.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using MetaEngine;
using MetaEngine.Audio;
using MetaEngine.Collision;
using MetaEngine.Graphics;

#endregion

namespace Rebound
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    ///
    public partial class Rebound : Game
    {
        #region GameTypeupdate
        /// <summary>
        /// Called each frame. Only inside PickPlayState does it move the selectors, but the wrap
        /// and the confirm or back handling run whatever gameState is, as long as canPushbutton is
        /// true. A confirm press sends the game to CharacterSelect, and B or Back sends it to
        /// MainMenu.
        /// </summary>
        public  void UpdateGameType(GameTime gameTime)
        {
            //Used for the update loop for seeing if a player has pushed the A button or B button
            pad1Old = pad1;
            // The current states have to be copied into the old fields before new states are read,
            // because every "pressed now but not before" test below compares the two.
            pad2Old = pad2;

            //Used for the update loop for seeing if a player has pushed the A button or B button
            pad1 = GamePad.GetState(playerOne);
            pad2 = GamePad.GetState(playerTwo);

            //Used for the update loop for seeing if a player has pushed the A button or B button
            key1State = Keyboard.GetState();
            // Both keyboard fields get the same snapshot. The arrow-key tests below compare
            // key1State with oldKey1State, and this method does not assign oldKey1State.
            key2State = Keyboard.GetState();

            //Used to move right or left in the game type selection
            if (gameState == GameState.PickPlayState)
            {
                // Because && binds tighter than ||, this is either a stick edge or a D-pad edge.
                // The stick only counts when its previous X was exactly 0, so holding it steps
                // once instead of once per frame. The D-pad test reads gpState1 and gpOldState1,
                // not pad1 and pad1Old.
                if (pad1.ThumbSticks.Left.X < 0 && pad1Old.ThumbSticks.Left.X == 0 || gpState1.DPad.Left == ButtonState.Pressed && gpOldState1.DPad.Left != ButtonState.Pressed)
                {
                    GameTypeLeft -= 1;
                }
                if (pad1.ThumbSticks.Left.X > 0 && pad1Old.ThumbSticks.Left.X == 0 || gpState1.DPad.Right == ButtonState.Pressed && gpOldState1.DPad.Right != ButtonState.Pressed)
                {
                    GameTypeLeft += 1;
                }
                // With no second pad and Debug off, player one also drives the right-hand
                // selector, using the right stick or the arrow keys. Up and Right step it forward,
                // and Down and Left step it back.
                if(!pad2.IsConnected && !Debug)
                {
                    if (pad1.ThumbSticks.Right.X < 0 && pad1Old.ThumbSticks.Right.X == 0)
                    {
                        GameTypeRight -= 1;
                    }
                    if (pad1.ThumbSticks.Right.X > 0 && pad1Old.ThumbSticks.Right.X == 0)
                    {
                        GameTypeRight += 1;
                    }
                    if (key1State.IsKeyDown(Keys.Up) && !oldKey1State.IsKeyDown(Keys.Up))
                    {
                        GameTypeRight++;
                    }
                    if (key1State.IsKeyDown(Keys.Down) && !oldKey1State.IsKeyDown(Keys.Down))
                    {
                        GameTypeRight--;
                    }
                    if (key1State.IsKeyDown(Keys.Left) && !oldKey1State.IsKeyDown(Keys.Left))
                    {
                        GameTypeRight--;
                    }
                    if (key1State.IsKeyDown(Keys.Right) && !oldKey1State.IsKeyDown(Keys.Right))
                    {
                        GameTypeRight++;
                    }
                }
                else    // if player two is held then move on the left stick like the first player 
                {
                    // With pad two connected, or with Debug on, pad two's left stick steps the
                    // right selector back, and only on the frame the stick leaves centre.
                    if (pad2.ThumbSticks.Left.X < 0 )
                    {
                        if(pad2Old.ThumbSticks.Left.X == 0)
                        {
                            GameTypeRight -= 1;
                        }
                    }
                }
                // This forward step sits outside the connected/Debug branch, so pad two's left
                // stick can move the selector right even while player one is driving it with the
                // right stick.
                if (pad2.ThumbSticks.Left.X > 0)
                {
                    if (pad2Old.ThumbSticks.Left.X == 0)
                    {
                        GameTypeRight += 1;
                    }                           
                }
            }
            //If it goes greater then 4 then set it back to 0 or if it goes less then 0 then set it to 4
            // Always keep the game type between 0 and 4
            if (GameTypeLeft > 4)
            {
                // This runs even outside PickPlayState. For example, stepping right from 4 gives 5
                // and lands here at 0, and stepping left from 0 gives -1, which the next branch
                // turns into 4.
                GameTypeLeft = 0;
            }
            else if (GameTypeLeft < 0)
            {
                GameTypeLeft = 4;
            }
            if (GameTypeRight > 4)
            {
                GameTypeRight = 0;
            }
            else if (GameTypeRight < 0)
            {
                GameTypeRight = 4;
            }
            // Assign the playing state and load the border 
            // Then go to character screen 
            if (canPushbutton)
            {
                // In trial mode only the single-paddle type can be confirmed. For any other type,
                // Start and A do nothing, and only B or Back are handled.
                if (Guide.IsTrialMode)
                {
                    if (playingState == PlayingState.SinglePlayer1Paddle)
                    {
                        if (pad1.Buttons.Start == ButtonState.Pressed && pad1Old.Buttons.Start != ButtonState.Pressed)
                        {
                            // SetupBorder reads playingState, which the last DrawGameType set from
                            // GameTypeLeft. This lets the border match the type on screen when
                            // confirmed.
                            LoadBorder();
                            SetupBorder();
                            canPushTimer = 0;
                            player1Ready = false;
                            player2Ready = false;
                            // Character selection starts from characters 0 and 1, with both ready
                            // flags cleared, so each player has to confirm again.
                            characterLeft = 0;
                           characterRight = 1;
                            SetCharacterPositionInSinglePlayer1Paddle(gameTime);
                            pause = false;
                            gameState = GameState.CharacterSelect;
                        }
                        else if (pad1.Buttons.A == ButtonState.Pressed && pad1Old.Buttons.A != ButtonState.Pressed)
                        {
                            LoadBorder();
                            SetupBorder();
                            canPushTimer = 0;
                            player1Ready = false;
                            player2Ready = false;
                            characterLeft = 0;
                           characterRight = 1;
                            SetCharacterPositionInSinglePlayer1Paddle(gameTime);
                            pause = false;
                            gameState = GameState.CharacterSelect;
                        }
                        else if(pad2Old.Buttons.Start != ButtonState.Pressed && pad2.Buttons.Start == ButtonState.Pressed)
                        {
                            LoadBorder();
                            SetupBorder();
                            canPushTimer = 0;
                            player1Ready = false;
                            player2Ready = false;
                            characterLeft = 0;
                           characterRight = 1;
                            SetCharacterPositionInSinglePlayer1Paddle(gameTime);
                            pause = false;
                            gameState = GameState.CharacterSelect;
                        }
                        else if (pad2.Buttons.A == ButtonState.Pressed && pad2Old.Buttons.A != ButtonState.Pressed)
                        {
                            LoadBorder();
                            SetupBorder();
                            canPushTimer = 0;
                            player1Ready = false;
                            player2Ready = false;
                            characterLeft = 0;
                           characterRight = 1;
                            SetCharacterPositionInSinglePlayer1Paddle(gameTime);
                            pause = false;
                            gameState = GameState.CharacterSelect;
                        }

                        // These are else-if, so at most one of the four back presses is handled
                        // here. The same four presses are checked again after the trial branch,
                        // and the second check sets the same state.
                        if (pad1.Buttons.Back == ButtonState.Pressed && pad1Old.Buttons.Back != ButtonState.Pressed)
                        {
                            canPushTimer = 0;
                            gameState = GameState.MainMenu;
                        }
                        else if (pad1.Buttons.B == ButtonState.Pressed && pad1Old.Buttons.B != ButtonState.Pressed)
                        {
                            canPushTimer = 0;
                            gameState = GameState.MainMenu;
                        }
                        else if (pad2.Buttons.Back == ButtonState.Pressed && pad2Old.Buttons.Back != ButtonState.Pressed)
                        {
                            canPushTimer = 0;
                            gameState = GameState.MainMenu;
                        }
                        else if (pad2.Buttons.B == ButtonState.Pressed && pad2Old.Buttons.B != ButtonState.Pressed)
                        {
                            canPushTimer = 0;
                            gameState = GameState.MainMenu;
                        }

                    }

          
                }
                else
                {
                    // The full game accepts Start or A on either pad for every game type. Unlike
                    // the trial path, it leaves pause untouched.
                    if (pad1.Buttons.Start == ButtonState.Pressed && pad1Old.Buttons.Start != ButtonState.Pressed )
                    {
                        LoadBorder();
                        SetupBorder();
                        canPushTimer = 0;
                        player1Ready = false;
                        player2Ready = false;
                        characterLeft = 0;
                       characterRight = 1;
                        SetCharacterPositionInSinglePlayer1Paddle(gameTime);
                        gameState = GameState.CharacterSelect;
                    }
                    else if (pad1.Buttons.A == ButtonState.Pressed && pad1Old.Buttons.A != ButtonState.Pressed )
                    {
                            LoadBorder();
                            SetupBorder();
                            canPushTimer = 0;
                            player1Ready = false;
                            player2Ready = false;
                            characterLeft = 0;
                           characterRight = 1;
                            SetCharacterPositionInSinglePlayer1Paddle(gameTime);
                            gameState = GameState.CharacterSelect;
                    }
                    else if (pad2Old.Buttons.Start != ButtonState.Pressed && pad2.Buttons.Start == ButtonState.Pressed )
                    {
                        LoadBorder();
                        SetupBorder();
                        canPushTimer = 0;
                        player1Ready = false;
                        player2Ready = false;
                        characterLeft = 0;
                       characterRight = 1;
                        SetCharacterPositionInSinglePlayer1Paddle(gameTime);
                        gameState = GameState.CharacterSelect;
                    }
                    else if (pad2.Buttons.A == ButtonState.Pressed && pad2Old.Buttons.A != ButtonState.Pressed  )
                    {
                        LoadBorder();
                        SetupBorder();
                        canPushTimer = 0;
                        player1Ready = false;
                        player2Ready = false;
                        characterLeft = 0;
                       characterRight = 1;
                        SetCharacterPositionInSinglePlayer1Paddle(gameTime);
                        gameState = GameState.CharacterSelect;
                      
                    }
                }
                // These are separate ifs that run after the confirm checks. If Start and B are
                // both first pressed in the same frame, gameState ends as MainMenu.
                if (pad1.Buttons.Back == ButtonState.Pressed && pad1Old.Buttons.Back != ButtonState.Pressed )
                {
                    canPushTimer = 0;
                    gameState = GameState.MainMenu;
                }
                if (pad1.Buttons.B == ButtonState.Pressed && pad1Old.Buttons.B != ButtonState.Pressed )
                {
                    canPushTimer = 0;
                    gameState = GameState.MainMenu;
                }
                if (pad2.Buttons.Back == ButtonState.Pressed && pad2Old.Buttons.Back != ButtonState.Pressed )
                {
                    canPushTimer = 0;
                    gameState = GameState.MainMenu;
                }
                if (pad2.Buttons.B == ButtonState.Pressed && pad2Old.Buttons.B != ButtonState.Pressed )
                {
                    canPushTimer = 0;
                    gameState = GameState.MainMenu;
                }
            }
        }
        #endregion
        #region GameTypeDraw
        /// <summary>
        /// Besides drawing, this is where playingState gets assigned. Whatever GameTypeLeft holds
        /// at draw time becomes the mode that UpdateGameType and SetupBorder act on. Values 0 to 4
        /// map in order to one paddle, two paddles with one following, two paddles on separate
        /// sticks, co-op, and versus.
        /// </summary>
        public  void DrawGameType(GameTime gameTime)
        {
            //If we are currently in pick play state then draw the corresponding game type depending on where the user has selected 
            if (gameState == GameState.PickPlayState)
            {
                spriteBatch.Begin();
                // These are separate ifs, not else-if. Since GameTypeLeft is kept between 0 and 4,
                // exactly one of them matches.
                if (GameTypeLeft == 0)
                {
                    playingState = PlayingState.SinglePlayer1Paddle;

                    spriteHelper.DrawSprite(onePaddle);
                }
                if (GameTypeLeft == 1)
                {
                    spriteHelper.DrawSprites(onePaddleFollow);
                    playingState = PlayingState.SinglePlayer2Paddles1Follow;

                    spriteHelper.DrawSprites(onePaddleFollow);
                }
                if (GameTypeLeft == 2)
                {
                    playingState = PlayingState.SinglePlayer2PaddlesSeprateSticks;

                    spriteHelper.DrawSprites(dualPaddle);
                }
                if (GameTypeLeft == 3)
                {
                    playingState = PlayingState.MultiPlayerCoop;
                    spriteHelper.DrawSprites(coOp);
                }
                if (GameTypeLeft == 4)
                {
                    playingState = PlayingState.MultiPlayerVS;

                    spriteHelper.DrawSprite(versus);
                }
                // The sprites handed to spriteHelper above are rendered here, inside the Begin/End
                // pair opened at the top of this block.
                spriteHelper.Render(false, false);
                spriteBatch.End();



            }
        }
        #endregion
        #region Border


        //Used to load border images
        // Image which goes around the screen so people can see how large the game area is 
        // Image which goes at the top of the screen for when we are in 2 paddle mode 
        void LoadBorder()
        {

            // Both images are tinted gray at 0.8 alpha. The left and right borders share this
            // single Image instance, and only their positions differ.
            Image leftRightImage = new Image(BorderTexture, null, Vector2.Zero, new Vector2(1f, 1f), ColorHelper.ApplyAlphaToColor(Color.Gray, 0.8f));
            Image topImage = new Image(BorderHorizonalTexture, null, Vector2.Zero, new Vector2(1f, 1f), ColorHelper.ApplyAlphaToColor(Color.Gray, 0.8f));
            // Builds new sprites on every call, so any earlier positions are lost. SetupBorder has
            // to run after this, which the confirm path does.
            topBorder = new Sprite((topImage), true);
            leftBorder = new Sprite((leftRightImage), true);
            rightBorder = new Sprite((leftRightImage), true);
        }
        //Load all the border textures from content
        void LoadBorderTexture()
        {
            // Fills the two texture fields that LoadBorder passes into its Images. Border and
            // Boarder are separate content names.
            BorderTexture = Content.Load<Texture2D>(Border);
            BorderHorizonalTexture = Content.Load<Texture2D>(Boarder);
        }
        //Setup the border when loaded 
        //Position the top border 
        // Position the left and right border around the screen 
        void SetupBorder()
        {
            // For every mode except single paddle, the frame sits just outside the screen on all
            // sides. For example, the top border is placed at -height, so its bottom edge meets y
            // = 0, and the right border starts at ScreenSize.X.
            if (playingState != PlayingState.SinglePlayer1Paddle)
            {
                topBorder.SetPosition(new Vector2(-10, -topBorder.Image.Height));
                leftBorder.SetPosition(new Vector2(-leftBorder.Image.Width, 0));
                rightBorder.SetPosition(new Vector2(ScreenSize.X, 0));
                topBorder.SetScale(new Vector2(1, 1));
            }
            else
            {
                // Single paddle narrows the frame to the middle half of the screen. With a width
                // of 1280, the left border starts at 320 and the right border at 960, and the top
                // border is scaled to half its width.
                topBorder.SetPosition(new Vector2(ScreenSize.X / 4, -topBorder.Image.Height));
                leftBorder.SetPosition(new Vector2(ScreenSize.X / 4, -10));
                rightBorder.SetPosition(new Vector2((int)(ScreenSize.X * .75), -10));
                topBorder.SetScale(new Vector2(.5f, 1));
            }

        }
        /// <summary>
        /// To draw the borders - top, left and right
        /// </summary>
        void DrawBorders(GameTime gameTime)
        {
            // All three sprites are handed to spriteHelper here, and this method does not call
            // Render.
            spriteHelper.DrawSprites(topBorder, leftBorder, rightBorder);
        }
        #endregion

        void LoadPurchaseScreen()
        {
            // The loaded texture is drawn with a white tint, at 0.8 scale, at the origin.
            Image image = new Image(Content.Load<Texture2D>("GameSprites//PurchaseScreen"), null, Vector2.Zero, Vector2.One, Color.White);
            purchaseScreenSprite = new Sprite(image, Vector2.Zero, true);
            purchaseScreenSprite.SetScale(new Vector2(.8f, .8f));
        }

        #region PurchaseScreen Update
        /// <summary>
        /// Called each frame while on the purchase screen. Its B, Back and Y checks read the
        /// current button state with no edge test, so a held button acts on every frame.
        /// </summary>
        public  void UpdatePurchaseScreen(GameTime gameTime)
        {
            // While no second player is available, pad two's controller-state handling is done
            // through ControllerStateScreenUpdateTWO.
            if (!playerTwoAvailable)
            {
                ControllerStateScreenUpdateTWO(playerTwo);
            }
            //Buy the trial version if the game is in trial mode and you hit Y
            if (Guide.IsTrialMode && GamePad.GetState(playerOne).Buttons.Y == ButtonState.Pressed && canPushbutton)
            {
                // Player one's path clears the not-on-Live message up front but never sets it. A
                // profile that is signed in but not on Live just gets no response.
                showPlayerNotConnectedToLive = false;
                if (Gamer.SignedInGamers[playerOne] != null)
                {
                    // Checking Guide.IsVisible stops a held Y from reopening the marketplace each
                    // frame while the guide is already up.
                    if (Gamer.SignedInGamers[playerOne].IsSignedInToLive && !Guide.IsVisible)
                    {
                        if (Gamer.SignedInGamers[playerOne].Privileges.AllowPurchaseContent)
                        {
                            Guide.ShowMarketplace(playerOne);
                        }
                        else
                        {
                            // The flag stays set until B or Back leaves the screen with the trial
                            // still running.
                            showPlayerNotPrivilege = true;
                        }
                    }

                }
                else
                {
                    // When the player has no signed-in profile, this opens a single-pane sign-in
                    // that only accepts online profiles.
                    Guide.ShowSignIn(1, true);
                }
            }
            else if (Guide.IsTrialMode && GamePad.GetState(playerTwo).Buttons.Y == ButtonState.Pressed && canPushbutton)
            {
                // Player two's path reaches this only if player one is not holding Y, because the
                // checks are chained with else-if.
                if (Gamer.SignedInGamers[playerTwo] != null)
                {
                    if (Gamer.SignedInGamers[playerTwo].IsSignedInToLive)
                    {
                        showPlayerNotConnectedToLive = false;
                        if (!Guide.IsVisible)
                        {
                            if (Gamer.SignedInGamers[playerTwo].Privileges.AllowPurchaseContent)
                            {
                                Guide.ShowMarketplace(playerTwo);
                            }
                            else
                            {
                                showPlayerNotPrivilege = true;
                            }
                        }
                    }
                    else
                    {
                        // Unlike player one, player two gets an on-screen message when signed in
                        // but not on Live.
                        showPlayerNotConnectedToLive = true;
                    }
                }
                else
                {
                    Guide.ShowSignIn(1, true);
                }
            }
            // Back to corresponding game type
            // or back to main menu 
            else if (!Guide.IsTrialMode)
            {
                // Once trial mode ends, for example after a completed purchase, the screen returns
                // to whatever state opened it without any button press.
                gameState = previousGameState;
                canPushTimer = 0;
            }
            // TrialOver decides what B or Back does. If it is false, they leave the screen. If it
            // is true, the exit prompt is shown and they close the game.
            if (!TrialOver)
            {
                if (GamePad.GetState(playerOne).Buttons.B == ButtonState.Pressed ||
                    GamePad.GetState(playerOne).Buttons.Back == ButtonState.Pressed ||
                    GamePad.GetState(playerTwo).Buttons.B == ButtonState.Pressed ||
                    GamePad.GetState(playerTwo).Buttons.Back == ButtonState.Pressed)
                {
                    gameState = previousGameState;
                    canPushTimer = 0;

                    // Only the privilege message is cleared here. The not-on-Live flag stays as it
                    // is until a later Y press resets it.
                    showPlayerNotPrivilege = false;
                }
            }
            else
            {
                drawPressBOrBackToExit = true;
                if (GamePad.GetState(playerOne).Buttons.B == ButtonState.Pressed ||
                    GamePad.GetState(playerOne).Buttons.Back == ButtonState.Pressed ||
                    GamePad.GetState(playerTwo).Buttons.B == ButtonState.Pressed ||
                    GamePad.GetState(playerTwo).Buttons.Back == ButtonState.Pressed)
                {
                    // When the trial is over, the purchase screen offers only two ways out, buying
                    // through Y or quitting the game here.
                    Exit();
                }
            }
        }
        #endregion
        #region PurchaseScreen Draw

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        private void DrawPurchaseScreen(GameTime gameTime)
        {
            // The background and the Y button sprite are rendered first, and then the text is
            // drawn on top in its own Begin/End pairs.
            spriteHelper.DrawSprite(purchaseScreenSprite);
            spriteHelper.DrawSprite(yButtonSprite);
            spriteHelper.Render(true, true);

            spriteBatch.Begin();
            spriteBatch.DrawString(font, "To purchase game from marketplace", new Vector2(300, 640), Color.WhiteSmoke);

            spriteBatch.End();

            if (showPlayerNotPrivilege)
            {
                spriteBatch.Begin();
                // The privilege and Live messages share one position, 78% of screen height, so
                // they would overlap if both flags were set. With a height of 720, this is y =
                // 561.6.
                spriteBatch.DrawString(font, "This profile does not have privileges to purchase marketplace content", new Vector2(100, (int)ScreenSize.Y * 0.78f), Color.White);
                spriteBatch.End();
            }
            if (showPlayerNotConnectedToLive)
            {
                spriteBatch.Begin();
                spriteBatch.DrawString(font, "This profile is not connect to Xbox Live", new Vector2(100, (int)ScreenSize.Y * 0.78f), Color.White);
                spriteBatch.End();
            }
            if (drawPressBOrBackToExit)
            {
                spriteBatch.Begin();
                // Drawn at 90% of screen height in credFont and red. With a height of 720, this is
                // y = 648.
                spriteBatch.DrawString(credFont, "Press B or Back To Exit Game", new Vector2(300, (int)ScreenSize.Y * 0.9f), Color.Red);
                spriteBatch.End();
            }
        }
        #endregion
    }
}
