/*
 * Partial game-class code for the playing HUD, the pause menu, the game-over and high-score
 * screens, looping music and the game-type sprites. Update methods read gamepads and move
 * `gameState` (for example GameOver to HighScores to Credits), and the draw methods render
 * whatever flags those updates left behind. Shared fields such as `pause`, `pauseResume`,
 * `player1Wins`, `scoreTied` and `cannotDisplayScores` carry each choice from update to draw. The
 * Load methods build ball strings, sounds and sprites that later calls dereference, so they must
 * run before the matching update or draw code.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MetaEngine;
using MetaEngine.Graphics;
using MetaEngine.Graphics.Menu;
using MetaEngine.Audio;
using Microsoft.Xna.Framework.Storage;



using System.Xml.Serialization;

namespace Rebound
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Rebound : Microsoft.Xna.Framework.Game
    {
    /// <summary>
    /// Draws one gameplay frame. Balls, paddles and the versus wall are queued on `spriteHelper`
    /// and flushed by `Render` inside the same batch, then the text is drawn over them.
    /// </summary>
    private void DrawPlaying(GameTime gameTime)
        {
            //begin spritebatch
            spriteBatch.Begin();
            
            foreach (BallBase ball in ballList)
            {
                // Each ball is queued with `DrawSprites` (plural), while paddles and the wall use
                // `DrawSprite`.
                spriteHelper.DrawSprites(ball);
            }

            if (paddle2 != null)
            {
                spriteHelper.DrawSprite(paddle2);
            }

            if (paddle != null)
            {
                spriteHelper.DrawSprite(paddle);
            }

            // The centre wall is queued only in versus mode, even if `wall` is set.
            if (playingState == PlayingState.MultiPlayerVS)
            {
                if (wall != null)
                {
                    spriteHelper.DrawSprite(wall);
                }
            }

            // Flushes every queued sprite before the score text, so the text ends up on top.
            spriteHelper.Render(false, false);

            //let the score be a string
            string playerOneScore = score.ToString();
            // These locals exist only inside this method. `playerTwoScore` is used just to measure
            // the width of player two's bare number.
            string playerTwoScore = score2.ToString();

            if (playingState == PlayingState.MultiPlayerVS)
            {
                // In versus, player one's labels are placed from a seventh of the screen width.
                // For a 1280-wide screen the score is near x 82 and "BALLS LEFT" near x 382.
                spriteBatch.DrawString(scoreFont, "SCORE: " + score.ToString(), new Vector2((ScreenSize.X / 7)-100, 0), Color.White);
                // Player two's labels start at three quarters of the width and are shifted left by
                // the measured width of the bare score digits. The "SCORE: " prefix is not
                // included in that measurement, so the offset changes as the number grows.
                spriteBatch.DrawString(scoreFont, "SCORE: " + score2.ToString(), new Vector2((ScreenSize.X * 3 / 4) - scoreFont.MeasureString(playerTwoScore).X - 100, 0), Color.White);
                spriteBatch.DrawString(scoreFont, "BALLS LEFT: " + P1BallsLeft.ToString(), new Vector2((ScreenSize.X / 7) + 200, 0), Color.White);
                spriteBatch.DrawString(scoreFont, "BALLS LEFT: " + P2BallsLeft.ToString(), new Vector2((ScreenSize.X * 3 / 4) - scoreFont.MeasureString(playerTwoScore).X + 200, 0), Color.White);
            }
            else
            {
                // Single-player and co-op show one centred score. Player two's score is not
                // displayed in co-op.
                spriteBatch.DrawString(scoreFont, "SCORE: " + score.ToString(), new Vector2((ScreenSize.X / 2) - 20, 0), Color.White);
            }

            if (playingState != PlayingState.MultiPlayerVS)
            {
                spriteBatch.DrawString(scoreFont, "BALLS LEFT: " + P1BallsLeft.ToString(), new Vector2((ScreenSize.X / 2) - 50, 30), Color.White);
            }

            // The prompt for choosing player two's controller appears only while playing co-op or
            // versus, while player two's pad is disconnected, and while `selectingPlayerTwo` is
            // set.
            if (gameState == GameState.Playing)
            {
                if (!GamePad.GetState(playerTwo).IsConnected)
                {
                    if (playingState == PlayingState.MultiPlayerCoop || playingState == PlayingState.MultiPlayerVS)
                    {
                        if (selectingPlayerTwo)
                        {
                            spriteBatch.DrawString(font, "Press Start On Any Controller Not In Use To Make It Player Two", new Vector2(200, 100), Color.White);
                        }
                    }
                }
            }
        //end spritebatch
            spriteBatch.End();
        }

        private void PauseTimer(GameTime gameTime)
        {
        }

        /// <summary>
        /// Runs the pause logic and does nothing outside `GameState.Playing`. The menu has two
        /// entries, with `pauseResume` true meaning Resume is highlighted.
        /// </summary>
        public void Pause()
        {
            if (gameState == GameState.Playing)
            {
                //Make sure that player two's gamepad is connected
                if (playingState == PlayingState.MultiPlayerVS || playingState == PlayingState.MultiPlayerCoop)
                {
                    // If player two's controller is flagged as not connected in a two-player mode,
                    // player two is cleared and reselection starts on every call until that flag
                    // changes.
                    if (draw2NotConnected)
                    {
                        playerTwoAvailable = false;
                        playerTwoSet = false;
                        selectingPlayerTwo = true;
                        ControllerStateScreenUpdateTWO(playerTwo);
                    }
                }

                // Counts calls to this method. It is never reset here, so Start is ignored only
                // for the first 50 calls and is accepted on every call after that.
                pauseDelayTimer++;
                //This timer keeps the player from accidentally pausing the game
                if (pauseDelayTimer > 50)
                {
                    //Press start to enter the pause screen
                    if (GamePad.GetState(playerOne).Buttons.Start == ButtonState.Pressed || GamePad.GetState(playerTwo).Buttons.Start == ButtonState.Pressed)
                    {
                        // Start only opens the menu and always highlights Resume. Pressing Start
                        // again while paused does not close it.
                        if (!pause)
                        {
                            pause = true;
                            pauseResume = true;
                        }
                    }

                    //When paused, Pressing A selects an option
                    if (pause)
                    {
                        // On Resume, A is read as a raw held state from either connected pad, not
                        // as a new press. Any held A unpauses immediately.
                        if (pauseResume)
                        {
                            if (GamePad.GetState(playerOne).IsConnected)
                            {
                                if (GamePad.GetState(playerOne).Buttons.A == ButtonState.Pressed)
                                {
                                    pause = false;
                                }
                            }
                            if (GamePad.GetState(playerTwo).IsConnected)
                            {
                                if (GamePad.GetState(playerTwo).Buttons.A == ButtonState.Pressed)
                                {
                                    pause = false;
                                }
                            }
                            // Stick below -0.5 or D-pad down on either pad moves the highlight to
                            // Quit. This check still runs in the same call even if A has just
                            // unpaused.
                            if (GamePad.GetState(playerOne).ThumbSticks.Left.Y < -.5f ||
                                GamePad.GetState(playerOne).DPad.Down == ButtonState.Pressed ||
                                GamePad.GetState(playerTwo).ThumbSticks.Left.Y < -.5f ||
                                GamePad.GetState(playerTwo).DPad.Down == ButtonState.Pressed)
                            {
                                pauseResume = false;
                            }
                        }
                        else if (!pauseResume)
                        {
                            // Quit needs a fresh A press: pressed now and not pressed in the
                            // previous stored state. Because of that, an A still held from Resume
                            // cannot trigger it.
                            if (gpState1.Buttons.A == ButtonState.Pressed && gpOldState1.Buttons.A != ButtonState.Pressed ||
                                gpState2.Buttons.A == ButtonState.Pressed && gpOldState2.Buttons.A != ButtonState.Pressed)
                            {
                                // Quitting sets the lost-ball counts to the lives totals and
                                // raises `endGame`. Those values are left for other code to act
                                // on.
                                ballsLost = Lives;
                                ballsLost2 = Lives2;
                                endGame = true;
                                pause = false;
                            }

                            // On Quit, stick above 0.5 or D-pad up on either pad returns the
                            // highlight to Resume.
                            if (gpState1.ThumbSticks.Left.Y > .5f ||
                                gpState2.ThumbSticks.Left.Y > .5f ||
                                GamePad.GetState(playerOne).DPad.Up == ButtonState.Pressed ||
                                GamePad.GetState(playerTwo).DPad.Up == ButtonState.Pressed)
                            {
                                pauseResume = true;
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Builds the "PAUSE" ball string with its origin at (325, 300). `PauseDraw` calls this
        /// method lazily.
        /// </summary>
        private void LoadPause()
        {
            //Makes the pausedBalls list with the word PAUSE
            //Also makes a list of menu items
            Vector2 ballPos = new Vector2(325, 300);
             // `BallString.GetBallString<StringBall>` returns the list of balls that spell the
             // word, starting at the given x and y.
             pauseBalls = BallString.GetBallString<StringBall>("PAUSE", (int)ballPos.X, (int)ballPos.Y);

            List<IMenuItem> pauseOptions = new List<IMenuItem>();
 
        }

        /// <summary>
        /// Draws the pause overlay. On the first call after `pauseBalls` is cleared it only builds
        /// the balls and returns, so that frame draws nothing.
        /// </summary>
        private void PauseDraw(GameTime gameTime)
        {
            //Loads the pause balls if they are missing
            if (pauseBalls == null)
            {
                LoadPause();
                return;
            }

            //Sprite batch begins
            foreach (BallBase ball in pauseBalls)
            {
                // Balls are queued before `Begin` and are actually drawn by the `Render` call
                // further down, inside the batch.
                spriteHelper.DrawSprite(ball);
            }

            spriteBatch.Begin();
            
            //Changes the color of the option that is selected
            //Changes the color of the option that is not selected
            if (pauseResume == true)
            {
                // The selected entry is white and the other is gray. Resume's height comes from
                // `ScreenSize.Y * PoweredByScale`, and Quit sits at 70% of the screen height.
                spriteBatch.DrawString(font, "Resume", new Vector2(ScreenSize.X/2 - 40, (int)(ScreenSize.Y * PoweredByScale)), Color.White);
                spriteBatch.DrawString(font, "Quit", new Vector2(ScreenSize.X / 2 - 40, (int)(ScreenSize.Y * .7f)), Color.Gray);
            }
            else
            {
                spriteBatch.DrawString(font, "Resume", new Vector2(ScreenSize.X / 2 - 40, (int)(ScreenSize.Y * PoweredByScale)), Color.Gray);
                spriteBatch.DrawString(font, "Quit", new Vector2(ScreenSize.X / 2 - 40, (int)(ScreenSize.Y * .7f)), Color.White);
            }

            spriteHelper.Render(false, false);
            // Shows the current `masterVolume` value. That value is also what `UpdateMusic`
            // applies to the tracks.
            spriteBatch.DrawString(font, "Press Left Bumper or Right Bumper to Change Volume: " + masterVolume.ToString(), new Vector2(200, 100), Color.WhiteSmoke);

            //Sprite batch ends
            spriteBatch.End();
        }

        /// <summary>
        /// Builds the "GAME OVER" ball string starting at (50, 100). `GameOverUpdate` indexes
        /// `gameOverBalls` directly, so this must run first.
        /// </summary>
        private void LoadGameOver()
        {
            //Makes a game over screen 
            //Makes a list of string balls with the word GameOver
            //Also makes a list of game over options
            Vector2 ballPos = new Vector2(50, 100);
            gameOverBalls = BallString.GetBallString<StringBall>("GAME OVER", (int)ballPos.X, (int)ballPos.Y);

            List<IMenuItem> gameOverOptions = new List<IMenuItem>();

            
        }

        /// <summary>
        /// Advances the game-over animation and waits for a button, moving to the high-score screen
        /// when one arrives.
        /// </summary>
        private void GameOverUpdate(GameTime gameTime)
        {
            //Reset firstballDropped
            firstBallDropped = false;
            
            //Update the game over balls
            for (int i = 0; i < gameOverBalls.Count; i++)
            {
                gameOverBalls[i].Update(gameTime);
            }

          

            // Input is accepted only once `canPushbutton` is set.
            if (canPushbutton)
            {
                // Start or A on either pad continues. These are raw held states, not new presses.
                if (GamePad.GetState(playerOne).Buttons.Start == ButtonState.Pressed || GamePad.GetState(playerOne).Buttons.A == ButtonState.Pressed ||
                    GamePad.GetState(playerTwo).Buttons.Start == ButtonState.Pressed || GamePad.GetState(playerTwo).Buttons.A == ButtonState.Pressed)
                {
                  
                        // Clears the versus result flags and the push timer so the next game
                        // starts without a stale winner or tie.
                        scoreTied = false;
                        player1Wins = false;
                        canPushTimer = 0;
                        gameState = GameState.HighScores;

                }
            }
            

        }

        /// <summary>
        /// Draws the game-over screen. When `drawDemoBalls` is set, the balls are drawn in their
        /// own batch before the text batch.
        /// </summary>
        private void DrawGameOver(GameTime gameTime)
        {
            if (drawDemoBalls)
            {
                foreach (BallBase ball in gameOverBalls)
                {
                    spriteHelper.DrawSprite(ball);
                }
                spriteBatch.Begin();
                    spriteHelper.Render(false, false);
                spriteBatch.End();
            }

            //SpriteBatch Begin
            spriteBatch.Begin();

            // Versus results are checked in order: player one wins first, then a tie, then player
            // two wins by default. If both flags are set, the win is shown. The winner's text is
            // red.
            if (playingState == PlayingState.MultiPlayerVS)
            {
                if (player1Wins == true)
                {
                    spriteBatch.DrawString(font, "Player One Wins", new Vector2(250, 200), Color.Red);
                    spriteBatch.DrawString(font, "Player Two Lost", new Vector2((int)ScreenSize.X / 2 + 50, 200), Color.WhiteSmoke);

                    // `playerOneScore` and `playerTwoScore` here are class members, not the locals
                    // declared in `DrawPlaying`.
                    spriteBatch.DrawString(font, "Score:  " + playerOneScore, new Vector2(250, 250), Color.Red);
                    spriteBatch.DrawString(font, "Score:  " + playerTwoScore, new Vector2((int)ScreenSize.X / 2 + 50, 250), Color.WhiteSmoke);
                }

                else if (scoreTied == true)
                {
                    spriteBatch.DrawString(font, "Player One Tied", new Vector2(250, 200), Color.Red);
                    spriteBatch.DrawString(font, "Player Two Tied", new Vector2((int)ScreenSize.X / 2 + 50, 200), Color.WhiteSmoke);


                    spriteBatch.DrawString(font, "Score:  " + playerOneScore, new Vector2(250, 250), Color.Red);
                    spriteBatch.DrawString(font, "Score:  " + playerTwoScore, new Vector2((int)ScreenSize.X / 2 + 50, 250), Color.WhiteSmoke);
                }

                else
                {
                    spriteBatch.DrawString(font, "Player Two Wins", new Vector2((int)ScreenSize.X / 2 + 50, 200), Color.Red);
                    spriteBatch.DrawString(font, "Player One Lost", new Vector2(250, 200), Color.WhiteSmoke);

                    spriteBatch.DrawString(font, "Score:  " + playerOneScore, new Vector2(250, 250), Color.WhiteSmoke);
                    spriteBatch.DrawString(font, "Score:  " + playerTwoScore, new Vector2((int)ScreenSize.X / 2 + 50, 250), Color.Red);
                }
            }
            else
            {
                // Non-versus modes show only player one's score, at a fixed (550, 250).
                spriteBatch.DrawString(font, "Score:  " + playerOneScore, new Vector2(550, 250), Color.White);
            }


            //SpriteBatch End
            spriteBatch.End();
        }

        /// <summary>
        /// Updates the high-score screen and sets `cannotDisplayScores` each call from whether
        /// `storageDevice` exists and is connected.
        /// </summary>
        private void HighScoreUpdate(GameTime gameTime)
        {

            if (storageDevice == null || !storageDevice.IsConnected)
            {
                cannotDisplayScores = true;
                //set cannotDisplayScores to true
            }

            else
            {
                cannotDisplayScores = false;
                //set cannotDisplayScores to false

            }

            // `i` is declared outside the loop and reused as the loop index below.
            int i;
            //Returns to storage device selection, then updates the high score list balls
            if (GamePad.GetState(playerOne).Buttons.Y == ButtonState.Pressed && cannotDisplayScores == true)
            {
                // Y returns to storage selection, but only for player one and only while the
                // scores cannot be shown.
                gameState = GameState.ControllerStartScreen;
            }

            for (i = 0; i < HighScoreBalls.Count; i++)
            {
                HighScoreBalls[i].Update(gameTime);
            }

            // Leaves for the credits when `canPushbutton` is set and any of A, B, Start or Back is
            // held on either pad. Every clause, including player two's, also requires player one's
            // previous A state to have been pressed.
            if (gpState1.Buttons.A == ButtonState.Pressed && gpOldState1.Buttons.A == ButtonState.Pressed ||
                gpState1.Buttons.B == ButtonState.Pressed && gpOldState1.Buttons.A == ButtonState.Pressed ||
                gpState1.Buttons.Start == ButtonState.Pressed && gpOldState1.Buttons.A == ButtonState.Pressed ||
                gpState1.Buttons.Back == ButtonState.Pressed && gpOldState1.Buttons.A == ButtonState.Pressed ||
                gpState2.Buttons.A == ButtonState.Pressed && gpOldState1.Buttons.A == ButtonState.Pressed ||
                gpState2.Buttons.B == ButtonState.Pressed && gpOldState1.Buttons.A == ButtonState.Pressed ||
                gpState2.Buttons.Start == ButtonState.Pressed && gpOldState1.Buttons.A == ButtonState.Pressed ||
                gpState2.Buttons.Back == ButtonState.Pressed && gpOldState1.Buttons.A == ButtonState.Pressed)
            {
                if (canPushbutton)
                {
                    gameState = GameState.Credits;
                // Go to the credit screen
            }
        }
            
        }

        /// <summary>
        /// Draws the high-score sprite and balls, then the table, then the storage warning if the
        /// scores cannot be shown.
        /// </summary>
        private void DrawHighScore(GameTime gameTime)
        {
            //Begin spriteBatch
           spriteBatch.Begin();

            //Draw high score sprite

            spriteHelper.DrawSprite(highScore);

            foreach (BallBase ball in HighScoreBalls)
            {
                spriteHelper.DrawSprite(ball);
            }

            spriteHelper.Render(false, false);

            //Shows the player names and their scores

            for (int i = 0; i < hs_Data.Count; i++)
            {
                // Rows are 57 pixels apart starting at y 170. For example, entry i = 2 sits at y
                // 284, with the name at x 370 and the score at x 700.
                spriteBatch.DrawString(credFont, hs_Data.PlayerName[i].ToString(), new Vector2(370, 170 + 57 * i), Color.White);
            }

            for (int i = 0; i < hs_Data.Count; i++)
            {
                // `PlayerName` and `Score` are indexed in parallel, so both must hold at least
                // `hs_Data.Count` entries.
                spriteBatch.DrawString(credFont, hs_Data.Score[i].ToString(), new Vector2(700, 170 + 57 * i), Color.White);
            }

        
            if (cannotDisplayScores)
            {
                // The warning sits at the top left, above the table, and the table is still drawn
                // under it.
                spriteBatch.DrawString(credFont, "Storage device not connected or not available Press Y to return to storage device selection", new Vector2(20, 20), Color.WhiteSmoke);
            }
            //End spriteBatch
            spriteBatch.End();
        }

        //Music methods (2016-04-09)
        protected void InitializeMusicInput()
        {
            // Copies the engine, sound-bank and wave-bank references held by `AudioHelper` into
            // this class.
            audEngine = AudioHelper.audioEngine;
            sndBank = AudioHelper.soundBank;
            wvBank = AudioHelper.waveBank;
        }

        /// <summary>
        /// Loads the three tracks and makes one looped instance of each. `UpdateMusic` dereferences
        /// all three instances, so this must run first.
        /// </summary>
        public void LoadMusic()
        {
            titleMusic = Content.Load<SoundEffect>("Audio\\Waves\\TitleMusic");
            titleMusicInstance = titleMusic.CreateInstance();
            titleMusicInstance.IsLooped = true;
            
            menuMusic = Content.Load<SoundEffect>("Audio\\Waves\\gamemenu");
            menuMusicInstance = menuMusic.CreateInstance();
            menuMusicInstance.IsLooped = true;

            gameMusic = Content.Load<SoundEffect>("Audio\\Waves\\MusicTrack");
            gameMusicInstance = gameMusic.CreateInstance();
            gameMusicInstance.IsLooped = true;
        }
        //Update the music volume(2016-04-10)
        protected void UpdateMusic()
        {
            // Volumes are reapplied on every call, so changes to `masterVolume` take effect right
            // away. Menu music always plays at half the master level.
            titleMusicInstance.Volume = masterVolume;
            menuMusicInstance.Volume = masterVolume / 2;
            gameMusicInstance.Volume = masterVolume;

            //title
            if (gameState == GameState.TitleScreen && gameState != GameState.Playing
                                            && gameState != GameState.MainMenu 
                                            && titleMusicInstance.State != SoundState.Playing)
            {
                titleMusicInstance.Volume = masterVolume;
                titleMusicInstance.Play();
            }
            // The title track stops only on entering `MainMenu`. In other states it keeps whatever
            // state it had.
            if (gameState == GameState.MainMenu && titleMusicInstance.State == SoundState.Playing)
            {
                titleMusicInstance.Stop();
            }

            //menus
            if (gameState == GameState.MainMenu && gameState != GameState.Playing
                                                && gameState != GameState.TitleScreen
                                                && menuMusicInstance.State != SoundState.Playing)
            {
                if (menuMusicInstance == null)
                    menuMusicInstance = menuMusic.CreateInstance();
                menuMusicInstance.Volume = masterVolume/2;
                menuMusicInstance.Play();
            }
            // Menu music stops only when play begins.
            if (gameState == GameState.Playing && menuMusicInstance.State == SoundState.Playing)
            {
                menuMusicInstance.Stop();
            }

            //game play
            if (gameState == GameState.Playing && gameState != GameState.MainMenu
                                               && gameState != GameState.TitleScreen
                                               && gameMusicInstance.State != SoundState.Playing)
            {
                gameMusicInstance.Volume = masterVolume;
                gameMusicInstance.Play();
            }
            // The game track stops only at `GameOver`, so it continues through states such as
            // `HighScores` only if it was still playing there.
            if (gameState == GameState.GameOver && gameMusicInstance.State == SoundState.Playing)
            {
                gameMusicInstance.Stop();
            }
        }

        /// <summary>
        /// Loads the `largeFont` asset into `font`, replacing any font already held there.
        /// </summary>
        public void DebugLoad()
        {
               font = Content.Load<SpriteFont>("largeFont");
        }

        /// <summary>
        /// Loads the five game-type images and wraps each in a sprite. The sprites are created only
        /// once, but their positions are reset every time this method is called.
        /// </summary>
        public void LoadGameTypes()
        {
            



            Image one = new Image(Content.Load<Texture2D>(@"GameSprites\GT_ONE"), null, Vector2.Zero, new Vector2(1, 1), Color.White);
            Image follow = new Image(Content.Load<Texture2D>(@"GameSprites\GT_Follow"), null, Vector2.Zero, new Vector2(1, 1), Color.White);
            Image dual = new Image(Content.Load<Texture2D>(@"GameSprites\GT_DUAL"), null, Vector2.Zero, new Vector2(1, 1), Color.White);
            Image cooperative = new Image(Content.Load<Texture2D>(@"GameSprites\GT_COOP"), null, Vector2.Zero, new Vector2(1, 1), Color.White);
            Image versus = new Image(Content.Load<Texture2D>(@"GameSprites\GT_VERSUS"), null, Vector2.Zero, new Vector2(1, 1), Color.White);

            if (onePaddle == null)
            {
                onePaddle = new Sprite(one, true);
            }
            // y of -50 places the sprite's position above the top edge of the screen.
            onePaddle.SetPosition(new Vector2(0, -50));

            if (onePaddleFollow == null)
            {
                onePaddleFollow = new Sprite(follow, true);
            }
            onePaddleFollow.SetPosition(new Vector2(0, -50));

            if (dualPaddle == null)
            {
                dualPaddle = new Sprite(dual, true);
            }
            dualPaddle.SetPosition(new Vector2(0, -50));

            if (coOp == null)
            {
                coOp = new Sprite(cooperative, true);
            }
            coOp.SetPosition(new Vector2(0, -50));

            // The local `versus` image hides the field of the same name, so `this.` is needed to
            // reach the sprite field.
            if (this.versus == null)
            {
                this.versus = new Sprite(versus, true);
            }
            this.versus.SetPosition(new Vector2(0, -50));
        }
    }
}
