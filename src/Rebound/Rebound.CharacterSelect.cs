/*
 * Drives the character select screen: a per-frame update reads two gamepads and the keyboard,
 * steps two selection indices (characterLeft and characterRight, wrapped to 0..4), tracks each
 * player's ready flag and switches gameState to Playing, HowToPlay or PickPlayState. The draw
 * method reads the same indices to choose a background, portraits, paddle previews and labels, and
 * it is also where paddleTexture and paddleTexture2 get assigned. Edge-detected input depends on
 * pad1Old and pad2Old, which the update stores at its end for the next frame. Helpers position the
 * character sprites for the play mode, load the credits and high-score sprites, and reset the ball
 * list.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using MetaEngine;
using MetaEngine.Graphics;

namespace Rebound
{
    public partial class Rebound : Game
    {
        #region Functions

        /// <summary>
        /// Places the four portraits and their paddle previews for the current play mode. In
        /// SinglePlayer1Paddle each portrait is centred by subtracting half its image width from
        /// half the screen width, e.g. a 400-wide image on a 1280-wide screen lands at x = 440, and
        /// every preview shares (310, 150). Other modes use fixed left-hand positions with previews
        /// at (10, 150). Sharing one spot works because DrawCharacters shows only the left-side
        /// preview matching characterLeft.
        /// </summary>
        private void SetCharacterPositionInSinglePlayer1Paddle(GameTime gameTime)
        {
            if (playingState == PlayingState.SinglePlayer1Paddle)
            {
                aria.SetPosition(new Vector2(ScreenSize.X / 2 - aria.Image.Width / 2f, 50));
                blaine.SetPosition(new Vector2((ScreenSize.X / 2) - blaine.Image.Width / 2f, 80));
                clandestine.SetPosition(new Vector2((ScreenSize.X / 2) - clandestine.Image.Width / 2f, -50));
                stitches.SetPosition(new Vector2((ScreenSize.X / 2) - stitches.Image.Width / 2f, 100));

                ariaPadSprite.SetPosition(new Vector2(310, 150));
                blainePadSprite.SetPosition(new Vector2(310, 150));
                clandestinePadSprite.SetPosition(new Vector2(310, 150));
                stitchesPadSprite.SetPosition(new Vector2(310, 150));
                RoundPaddle.SetPosition(new Vector2(310, 150));
            }
            else
            {
                aria.SetPosition(new Vector2(200, 50));
                clandestine.SetPosition(new Vector2(50, -50));
                blaine.SetPosition(new Vector2(50, 80));
                stitches.SetPosition(new Vector2(170, 100));
                blainePadSprite.SetPosition(new Vector2(10, 150));
                ariaPadSprite.SetPosition(new Vector2(10, 150));
                stitchesPadSprite.SetPosition(new Vector2(10, 150));
                clandestinePadSprite.SetPosition(new Vector2(10, 150));
                RoundPaddle.SetPosition(new Vector2(10, 150));
            }
        }

        /// <summary>
        /// Loads two textures through the content pipeline and wraps each in a Sprite; only the
        /// high-score sprite is moved afterwards, to x = 800.
        /// </summary>
        public void LoadCredits()
        {
            Image creditsImage = new Image(Content.Load<Texture2D>("GameSprites\\CreditsScreen"), null, Vector2.Zero, new Vector2(1, 1), Color.White);

            Image highScoreImage = new Image(Content.Load<Texture2D>("GameSprites\\boo1"), null, Vector2.Zero, new Vector2(1, 1), Color.White);

            credits = new Sprite(creditsImage, true);
            highScore = new Sprite(highScoreImage, true);

            highScore.SetPosition(new Vector2(800, 0));
        }

        /// <summary>
        /// Runs one frame of the select screen. Nothing returns early, so a state change made near
        /// the top (HowToPlay) can still be overwritten later in the same call by the start or
        /// cancel checks.
        /// </summary>
        public void UpdateCharacterSelect(GameTime gameTime)
        {
            // Reads the pad directly with no old-state comparison, so holding X reasserts
            // HowToPlay on every frame this method runs.
            if (GamePad.GetState(playerOne).Buttons.X == ButtonState.Pressed)
            {
                previousGameState = GameState.CharacterSelect;
                gameState = GameState.HowToPlay;
            }

            // Fresh snapshots for this frame; pad1Old and pad2Old keep last frame's values until
            // the end of the method.
            pad1 = GamePad.GetState(playerOne);
            pad2 = GamePad.GetState(playerTwo);

            key1State = Keyboard.GetState();
            key2State = Keyboard.GetState();

            #region Character Select

            #region Player 1 Controls

            // In the single-player modes one controller picks both characters: its left stick
            // moves characterLeft and its right stick moves characterRight. The D-pad tests appear
            // in both the left and right conditions, so one D-pad press steps both indices
            // together.
            if (playingState == PlayingState.SinglePlayer1Paddle || playingState == PlayingState.SinglePlayer2Paddles1Follow || playingState == PlayingState.SinglePlayer2PaddlesSeprateSticks)
            {
                // Selection freezes once player one is ready; while ready, or when player one is
                // not available, ControllerStateScreenUpdateOne is called instead.
                if (player1Ready == false && playerOneAvailable)
                {
                    // && binds tighter than ||, so each test reads as "stick leaves exactly 0.0 on
                    // X" or "D-pad newly pressed". A held stick therefore steps once, not every
                    // frame, and a stick drifting from 0.1 to 0.5 never counts.
                    if (pad1.ThumbSticks.Left.X < 0.0f && pad1Old.ThumbSticks.Left.X == 0.0f || gpState1.DPad.Left == ButtonState.Pressed && gpOldState1.DPad.Left != ButtonState.Pressed)
                    {
                        characterLeft--;
                    }

                    if (pad1.ThumbSticks.Left.X > 0.0f && pad1Old.ThumbSticks.Left.X == 0.0f || gpState1.DPad.Right == ButtonState.Pressed && gpOldState1.DPad.Right != ButtonState.Pressed)
                    {
                        characterLeft++;
                    }

                    if (pad1.ThumbSticks.Right.X < 0.0f && pad1Old.ThumbSticks.Right.X == 0.0f || gpState1.DPad.Left == ButtonState.Pressed && gpOldState1.DPad.Left != ButtonState.Pressed)
                    {
                        characterRight--;
                    }

                    if (pad1.ThumbSticks.Right.X > 0.0f && pad1Old.ThumbSticks.Right.X == 0.0f || gpState1.DPad.Right == ButtonState.Pressed && gpOldState1.DPad.Right != ButtonState.Pressed)
                    
                    {
                        characterRight = (characterRight + 1);
                    }
                }
                else
                {
                    ControllerStateScreenUpdateOne(playerOne);
                }
            }

            #endregion

            #region Player 2 Controls

            // In the two-player modes controller one moves only characterLeft, and it does so
            // whether or not player one is ready, since these tests sit outside any ready check.
            if (playingState == PlayingState.MultiPlayerCoop || playingState == PlayingState.MultiPlayerVS)
            {
                if (pad1.ThumbSticks.Left.X < 0.0f && pad1Old.ThumbSticks.Left.X == 0.0f || gpState1.DPad.Left == ButtonState.Pressed && gpOldState1.DPad.Left != ButtonState.Pressed)
                {
                    characterLeft--;
                }

                if (pad1.ThumbSticks.Left.X > 0.0f && pad1Old.ThumbSticks.Left.X == 0.0f || gpState1.DPad.Right == ButtonState.Pressed && gpOldState1.DPad.Right != ButtonState.Pressed)
                {
                    characterLeft++;
                }

                // Player two may change characterRight only while unready and available, comparing
                // gpState2 against pad2Old. When unavailable, ControllerStateScreenUpdateTWO runs;
                // a ready, available player two falls through with no action.
                if (player2Ready == false && playerTwoAvailable)
                {
                    if (gpState2.ThumbSticks.Left.X < 0.0f && pad2Old.ThumbSticks.Left.X == 0.0f || gpState2.DPad.Left == ButtonState.Pressed && gpOldState2.DPad.Left != ButtonState.Pressed)
                    {
                        characterRight--;
                    }

                    if (gpState2.ThumbSticks.Left.X > 0.0f && pad2Old.ThumbSticks.Left.X == 0.0f || gpState2.DPad.Right == ButtonState.Pressed && gpOldState2.DPad.Right != ButtonState.Pressed)
                    {
                        characterRight = (characterRight + 1);
                    }
                }
                else if (playerTwoAvailable == false)
                {
                    
                    ControllerStateScreenUpdateTWO(playerTwo);
                }
            }

            #endregion

            // Ready and cancel input is honoured only while canPushbutton is set. Pad buttons are
            // edge-triggered, and A is tested before Y, so a fresh press of both in one frame
            // readies.
            if (canPushbutton)
            {
                if (pad1.Buttons.A == ButtonState.Pressed && pad1Old.Buttons.A != ButtonState.Pressed)
                {
                    player1Ready = true;
                }
                else if (pad1.Buttons.Y == ButtonState.Pressed && pad1Old.Buttons.Y != ButtonState.Pressed)
                {
                    player1Ready = false;
                }

                if (playerTwoAvailable)
                {
                    if (pad2.Buttons.A == ButtonState.Pressed && pad2Old.Buttons.A != ButtonState.Pressed)
                    {
                        player2Ready = true;
                    }
                    else if (pad2.Buttons.Y == ButtonState.Pressed && pad2Old.Buttons.Y != ButtonState.Pressed)
                    {
                        player2Ready = false;
                    }
                }
                else
                {
                    // Without a second controller the keyboard stands in: A and Z ready and
                    // unready player one, S makes player two available and ready, X unreadies
                    // player two. These use IsKeyDown with no old state, so a held key reapplies
                    // each frame. Once S sets playerTwoAvailable, later frames take the pad2
                    // branch above and these keys stop applying.
                    if (key1State.IsKeyDown(Keys.A))
                    {
                        player1Ready = true;
                    }
                    else if (key1State.IsKeyDown(Keys.Z))
                    {
                        player1Ready = false;
                    }

                    if (key1State.IsKeyDown(Keys.S))
                    {
                        playerTwoAvailable = true;
                        player2Ready = true;
                    }
                    else if (key1State.IsKeyDown(Keys.X))
                    {
                        player2Ready = false;
                    }
                }



                // B or Back on controller one leaves for PickPlayState, clearing both ready flags
                // and resetting canPushTimer to 0 first.
                if (gpState1.Buttons.Back == ButtonState.Pressed && gpOldState1.Buttons.Back != ButtonState.Pressed || gpState1.Buttons.B == ButtonState.Pressed && gpOldState1.Buttons.B != ButtonState.Pressed)
                {
                    player2Ready = false;
                    player1Ready = false;
                    canPushTimer = 0;
                    gameState = GameState.PickPlayState;
                }

                // Controller two can leave the same way, but only once it is available.
                if (playerTwoAvailable)
                {
                    if (gpState2.Buttons.Back == ButtonState.Pressed && gpOldState2.Buttons.Back != ButtonState.Pressed || gpState2.Buttons.B == ButtonState.Pressed && gpOldState2.Buttons.B != ButtonState.Pressed)
                    {
                        player2Ready = false;
                        player1Ready = false;
                        canPushTimer = 0;
                        gameState = GameState.PickPlayState;
                    }
                }
            }

            #region Game Start

            // Trial mode blocks left indices 1 and 3. Because this runs after the button handling,
            // an A press on those characters is cancelled in the same frame and never reaches the
            // start checks below; characterInvalid1 records the blocked choice.
            if (Guide.IsTrialMode)
            {
                if (characterLeft == 1 || characterLeft == 3)
                {
                    player1Ready = false;
                    characterInvalid1 = true;
                }
                else
                {
                    characterInvalid1 = false;
                }
            }

            #region Two Player

            // Multiplayer starts only when both flags are set in the same frame, and both are
            // cleared on the switch, unlike the single-player path below, which leaves
            // player1Ready set.
            if (player1Ready && player2Ready)
            {
                if (playingState == PlayingState.MultiPlayerCoop || playingState == PlayingState.MultiPlayerVS)
                {
                    gameState = GameState.Playing;
                    player1Ready = false;
                    player2Ready = false;
                }
            }

            #endregion

            #region Single Player

            // Single player needs only player one's flag, even in the two-paddle modes where the
            // right character is also chosen.
            if (playingState == PlayingState.SinglePlayer1Paddle || playingState == PlayingState.SinglePlayer2Paddles1Follow || playingState == PlayingState.SinglePlayer2PaddlesSeprateSticks)
            {
                if (player1Ready)
                {
                    gameState = GameState.Playing;
                }
            }

            #endregion

            #endregion

            #endregion

            #region Background Character Select Controls

            // Indices wrap over 0..4: four characters plus slot 4, which DrawCharacters treats as
            // the empty round paddle. For example 4 stepped right becomes 5 and wraps to 0; 0
            // stepped left becomes -1 and wraps to 4. This runs after the trial and start checks,
            // so they can see -1 or 5 for that frame; neither equals 1 or 3, so the trial rule is
            // unaffected.
            if (characterLeft > 4)
            {
                characterLeft = 0;
            }
            else if (characterLeft < 0)
            {
                characterLeft = 4;
            }

            if (characterRight > 4)
            {
                characterRight = 0;
            }
            else if (characterRight < 0)
            {
                characterRight = 4;
            }

            #endregion

            // Stored last so every comparison in this call saw the previous frame. If stored
            // earlier, old and new would match, no stick could leave zero and no button would ever
            // read as newly pressed.
            pad1Old = pad1;
            pad2Old = pad2;
        }

        /// <summary>
        /// Draws from characterLeft and characterRight in both the select and Playing states, so
        /// the chosen background and portraits are also drawn during play. It also assigns
        /// paddleTexture and paddleTexture2 from the indices, so those are set only while this
        /// method runs in one of those two states. Everything sits inside one Begin/End pair.
        /// </summary>
        public void DrawCharacters(GameTime gameTime)
        {
            if (gameState == GameState.CharacterSelect || gameState == GameState.Playing)
            {
                spriteBatch.Begin();

                #region Background Selector

                // Backgrounds follow only the left index; slot 4 draws none.
                if (characterLeft == 0)
                {
                    spriteHelper.DrawSprite(ariaBeach);
                }

                if (characterLeft == 1)
                {
                    spriteHelper.DrawSprite(clandestineFirstSky);
                }

                if (characterLeft == 2)
                {
                    spriteHelper.DrawSprite(blaineFrogCastle);
                }

                if (characterLeft == 3)
                {
                    spriteHelper.DrawSprite(stitchesDuskYard);
                }

                #endregion

                #region Character Image Select

                #region Character 1

                // For the left side, the portrait and paddle texture apply in both states, while
                // the paddle preview and name label appear only on the select screen.
                if (characterLeft == 0)
                {
                    paddleTexture = AriaPaddle;

                    spriteHelper.DrawSprite(aria);

                    if (gameState == GameState.CharacterSelect)
                    {
                        spriteHelper.DrawSprite(ariaPadSprite);
                        spriteBatch.DrawString(font, "Aria", new Vector2(250, 690), Color.White);
                    }
                }

                if (characterLeft == 1)
                {
                    paddleTexture = ClandestinePaddle;
                    spriteHelper.DrawSprites(clandestine);

                    if (gameState == GameState.CharacterSelect)
                    {
                        spriteHelper.DrawSprite(clandestinePadSprite);
                        spriteBatch.DrawString(font, "Clandestine", new Vector2(250, 690), Color.White);
                    }
                }

                if (characterLeft == 2)
                {
                    paddleTexture = "GameSprites//BlanePaddle";
                    spriteHelper.DrawSprites(blaine);

                    if (gameState == GameState.CharacterSelect)
                    {
                        spriteHelper.DrawSprite(blainePadSprite);
                        spriteBatch.DrawString(font, "Blane", new Vector2(250, 690), Color.White);
                    }
                }

                if (characterLeft == 3)
                {
                    paddleTexture = StitchesPaddle;
                    spriteHelper.DrawSprites(stitches);

                    if (gameState == GameState.CharacterSelect)
                    {
                        spriteHelper.DrawSprite(stitchesPadSprite);
                        spriteBatch.DrawString(font, "Stitches", new Vector2(250, 690), Color.White);
                    }
                }

                // Slot 4 has no portrait: it picks RoundedPaddle and, on the select screen, shows
                // the Empty label at mid-height beside the round paddle preview.
                if (characterLeft == 4)
                {
                    paddleTexture = RoundedPaddle;

                    if (gameState == GameState.CharacterSelect)
                    {
                        spriteBatch.DrawString(font, "Empty", new Vector2(300, ScreenSize.Y / 2), Color.White);
                        spriteHelper.DrawSprite(RoundPaddle);
                    }
                }

                #endregion

                #region Character 2

                // The right side mirrors the left with the 2-suffixed sprites and labels at x =
                // 950, but draws nothing in SinglePlayer1Paddle; paddleTexture2 is still assigned
                // in that mode.
                if (characterRight == 0)
                {
                    paddleTexture2 = AriaPaddle;

                    if (playingState != PlayingState.SinglePlayer1Paddle)
                    {
                        spriteHelper.DrawSprites(aria2);

                        if (gameState == GameState.CharacterSelect)
                        {
                            spriteHelper.DrawSprite(ariaPadSprite2);
                            spriteBatch.DrawString(font, "Aria", new Vector2(950, 690), Color.White);
                        }
                    }
                }

                if (characterRight == 1)
                {
                    paddleTexture2 = ClandestinePaddle;

                    if (playingState != PlayingState.SinglePlayer1Paddle)
                    {
                        spriteHelper.DrawSprites(clandestine2);

                        if (gameState == GameState.CharacterSelect)
                        {
                            spriteHelper.DrawSprite(clandestinePadSprite2);
                            spriteBatch.DrawString(font, "Clandestine", new Vector2(950, 690), Color.White);
                        }
                    }
                }

                if (characterRight == 2)
                {
                    paddleTexture2 = "GameSprites//BlanePaddle";

                    if (playingState != PlayingState.SinglePlayer1Paddle)
                    {
                        spriteHelper.DrawSprites(blaine2);

                        if (gameState == GameState.CharacterSelect)
                        {
                            spriteHelper.DrawSprite(blainePadSprite2);
                            spriteBatch.DrawString(font, "Blane", new Vector2(950, 690), Color.White);
                        }
                    }
                }

                if (characterRight == 3)
                {
                    paddleTexture2 = StitchesPaddle;

                    if (playingState != PlayingState.SinglePlayer1Paddle)
                    {
                        spriteHelper.DrawSprites(stitches2);

                        if (gameState == GameState.CharacterSelect)
                        {
                            spriteHelper.DrawSprite(stitchesPadSprite2);
                            spriteBatch.DrawString(font, "Stitches", new Vector2(950, 690), Color.White);
                        }
                    }
                }

                if (characterRight == 4)
                {
                    paddleTexture2 = RoundedPaddle;
                    if (gameState == GameState.CharacterSelect && playingState != PlayingState.SinglePlayer1Paddle)
                    {
                        spriteBatch.DrawString(font, "Empty", new Vector2(900, ScreenSize.Y / 2), Color.White);
                        spriteHelper.DrawSprites(RoundPaddle2);
                    }
                }

                #endregion

                // Select-screen overlays: the selector prompt sits 30 pixels above the viewport
                // bottom, and the How To Play label is placed from the X button image's height.
                if (gameState == GameState.CharacterSelect)
                {
                    spriteBatch.DrawString(scoreFont, " <-  Select Character  ->", new Vector2(500, (graphics.GraphicsDevice.Viewport.Height - 30)), Color.White);

                    if (player1Ready)
                    {
                        spriteBatch.DrawString(font, "Ready", new Vector2(10, 200), Color.White);
                    }

                    spriteHelper.DrawSprite(xButtonSprite);
                    spriteHelper.Render(false, false);

                    
                    spriteBatch.DrawString(credFont, "- How To Play", new Vector2(1140, xButtonSprite.Image.Height - 30), Color.White);

                    #region Characters Ready Buttons Text

                    // In the multiplayer modes, player two's Ready text gives way to a prompt for
                    // a second controller until playerTwoAvailable is set.
                    if (playerTwoAvailable == false & (playingState == PlayingState.MultiPlayerVS || playingState == PlayingState.MultiPlayerCoop))
                    {
                        spriteBatch.DrawString(font, "Press Start On A Second Controller", new Vector2(ScreenSize.X / 2, ScreenSize.Y / 2), Color.White);
                    }
                    else
                    {
                        if (player2Ready)
                        {
                            spriteBatch.DrawString(font, "Ready", new Vector2(650, 200), Color.White);
                        }
                    }

                    // The two-paddle single-player modes get a hint that each stick picks one
                    // side, matching the stick split in UpdateCharacterSelect.
                    if (playingState == PlayingState.SinglePlayer2Paddles1Follow || playingState == PlayingState.SinglePlayer2PaddlesSeprateSticks)
                    {
                        spriteBatch.DrawString(font, "Use Left Stick For Left Player Select And Right Stick For Right Player Select", new Vector2(75, ScreenSize.Y), Color.Gray);
                    }

                    #endregion

                    // The plural prompt shows whenever a right-side character is drawn, which is
                    // every mode except SinglePlayer1Paddle.
                    if (playingState != PlayingState.SinglePlayer1Paddle)
                    {
                        spriteBatch.DrawString(font, "Choose Characters Then Press A To Ready", new Vector2(340, (graphics.GraphicsDevice.Viewport.TitleSafeArea.Top) - 30), Color.White);
                    }
                    else
                    {
                        spriteBatch.DrawString(font, "Choose Character Then Press A To Ready", new Vector2(340, (graphics.GraphicsDevice.Viewport.TitleSafeArea.Top) - 30), Color.White);
                    }
                    
                }

                #endregion

                spriteBatch.End();
            }
        }

        /// <summary>
        /// Starts a new empty ball list; its Count is 0 at this point, so scoreToAdd is reset to 0.
        /// </summary>
        private void LoadGameItems()
        {
            ballList = new List<BallBase>();

            scoreToAdd = ballList.Count;
        }

        #endregion
    }
}
