/*
 * Plays Rebound through ReboundHarness the way a player would, pressing virtual pad buttons frame
 * by frame. Private game fields are read or set by reflection to check the outcome or to skip
 * ahead. Advance jumps game time for the title, idle and countdown timers. Each test builds its
 * own harness, which has a fresh save folder, so saves from one test never reach another.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Rebound;
using Xunit;

namespace Games.Tests.Rebound
{
    /// <summary>
    /// Each job a player has, from the game's start, with virtual pads pressing the buttons.
    /// </summary>
    [Collection("Rebound")]
    public class JobTests
    {
        /// <summary>
        /// Reads a private SoundEffectInstance field of the game by name.
        /// </summary>
        static SoundState Music(ReboundHarness h, string instance)
        {
            return h.Get<SoundEffectInstance>(instance).State;
        }

        [Fact]
        public void LogoThenStartTakesThatPadAsPlayerOneAndLoadsTheScores()
        {
            // Two pads are plugged in, and ToMenu(1) presses Start on the second one.
            using (ReboundHarness h = new ReboundHarness(2))
            {
                Assert.Equal(GameState.TitleScreen, h.State);
                Assert.Equal(new Rectangle(0, -10, 390, 56), h.Get<global::MetaEngine.Graphics.AnimatedSprite>("Logo").Image.Source);
                Assert.Equal(SoundState.Playing, Music(h, "titleMusicInstance"));
                // Whichever pad presses Start on the title becomes player one, and this is also
                // when the storage device is chosen and the scores are loaded.
                h.ToMenu(1);

                Assert.Equal(GameState.MainMenu, h.State);
                Assert.Equal(PlayerIndex.Two, h.Get<PlayerIndex>("playerOne"));
                Assert.NotNull(h.Get<object>("storageDevice"));
                Assert.Equal("NorthwindStudio", h.Get<global::Rebound.Rebound.HS_DATA>("hs_Data").PlayerName[0]);
                // By the time the menu shows, the table has been written under the harness's temp
                // DataHome.
                Assert.True(File.Exists(h.SaveFile));
                Assert.Equal(SoundState.Playing, Music(h, "menuMusicInstance"));
                Assert.Equal(SoundState.Stopped, Music(h, "titleMusicInstance"));
            }
        }

        [Fact]
        public void MainMenuIdlesIntoTheDemoSetsHardPlaysAndExitSavesTheScores()
        {
            using (ReboundHarness h = new ReboundHarness())
            {
                h.ToMenu();
                // A single 21 s update is enough idle time on the menu for the demo to begin.
                h.Advance(21);
                Assert.Equal(GameState.Demo, h.State);
                h.Press(Buttons.Start);
                Assert.Equal(GameState.MainMenu, h.State);

                // Down reaches the difficulty item, and right switches it to hard.
                h.Press(Buttons.DPadDown);
                h.Press(Buttons.DPadRight);
                Assert.False(h.Get<bool>("isEasy"));
                h.Press(Buttons.A);
                Assert.Equal(GameState.PickPlayState, h.State);
                // B backs out of the play-type screen. The selection stays on difficulty, so two
                // downs below reach Exit.
                h.Press(Buttons.B);
                Assert.Equal(GameState.MainMenu, h.State);

                // Raising the last entry marks the table, so the save written on exit can be told
                // from the default.
                h.Get<global::Rebound.Rebound.HS_DATA>("hs_Data").Score[9] = 123;
                h.Press(Buttons.DPadDown);
                h.Press(Buttons.DPadDown);
                h.Press(Buttons.A);
                Assert.True(h.ExitRequested);
                // The table is saved as XML, so the changed entry shows up as an int element.
                Assert.Contains("<int>123</int>", File.ReadAllText(h.SaveFile));
            }
        }

        [Fact]
        public void VersusNeedsPlayerTwoToJoinAndBeReadyAndHowToPlayReturns()
        {
            // Trial is turned off here because trial mode locks the versus type.
            using (ReboundHarness h = new ReboundHarness(2, trial: false))
            {
                h.ToMenu();
                h.Press(Buttons.A);
                Assert.Equal(GameState.PickPlayState, h.State);
                // Versus is one step left of the first play type.
                h.Press(Buttons.DPadLeft);
                Assert.Equal(PlayingState.MultiPlayerVS, h.Get<PlayingState>("playingState"));
                h.Press(Buttons.A);
                Assert.Equal(GameState.CharacterSelect, h.State);
                h.Press(Buttons.A);
                // Player one's A alone cannot start a versus game while no second pad has joined.
                Assert.False(h.Get<bool>("playerTwoAvailable"));

                // Start on the second pad joins that pad as player two.
                h.Press(Buttons.Start, 1);
                Assert.Equal(PlayerIndex.Two, h.Get<PlayerIndex>("playerTwo"));
                // Player two's right press moves only the right-hand character.
                h.Press(Buttons.DPadRight, 1);
                Assert.Equal(2, h.Get<int>("characterRight"));
                h.Press(Buttons.X);
                Assert.Equal(GameState.HowToPlay, h.State);
                h.Press(Buttons.B);
                Assert.Equal(GameState.CharacterSelect, h.State);

                // Player two's A, with player one already ready, starts the game.
                h.Press(Buttons.A, 1);
                Assert.Equal(GameState.Playing, h.State);
            }
        }

        [Fact]
        public void BallsFallBounceOffThePaddleForPointsAndALostBallCostsALife()
        {
            using (ReboundHarness h = new ReboundHarness())
            {
                h.StartSingle();
                Assert.Equal(GameState.Playing, h.State);
                Assert.Equal(SoundState.Playing, Music(h, "gameMusicInstance"));
                Assert.Equal(SoundState.Stopped, Music(h, "menuMusicInstance"));
                // Gives the first ball time to drop in, and exactly one is then in play.
                h.Advance(3);
                List<BallBase> balls = h.Get<List<BallBase>>("ballList");
                BallBase ball = Assert.Single(balls);

                Vector2 paddle = h.Get<Paddle>("paddle").Position;
                ball.SetPosition(paddle - new Vector2(0, 80));
                ball.SetVelocity(new Vector2(0, 300));
                // Clearing the hit cooldown lets the paddle hit count at once.
                ball.collisionTimer = 0;
                // At 300 per second, the 80 gap takes about 0.27 s, roughly 16 frames of 1/60 s,
                // so 100 frames is ample.
                for (int i = 0; i < 100 && h.Get<int>("score") == 0; i++)
                    h.Frames(1);
                Assert.Equal(1, h.Get<int>("score"));
                Assert.True(ball.Velocity.Y < 0);
                object explosion = h.Get<object>("explosion");
                // The particle list is private to the explosion's base type, so it is read from
                // BaseType.
                Assert.NotEmpty((System.Collections.IList)explosion.GetType().BaseType
                    .GetField("particles", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(explosion));

                // A stopped ball at the bottom counts as lost within two frames.
                ball.SetPosition(new Vector2(400, 705));
                ball.SetVelocity(Vector2.Zero);
                h.Frames(2);
                Assert.Empty(balls);
                // One of player one's five balls is gone.
                Assert.Equal(4, h.Get<int>("P1BallsLeft"));
            }
        }

        [Fact]
        public void UnpluggedPadIsAskedForWithoutConfirmingAnotherPadTakesOverTheMenusPauseVolumeAndQuit()
        {
            using (ReboundHarness h = new ReboundHarness(2))
            {
                h.ToMenu();
                // Unplugging player one's pad on the menu keeps the menu and raises the
                // not-connected prompt.
                h.Unplug(0);
                h.Frames(5);
                Assert.Equal(GameState.MainMenu, h.State);
                Assert.True(h.Get<bool>("draw1NotConnected"));
                // Any other pad that presses Start takes over as player one and clears the prompt.
                h.Press(Buttons.Start, 1);
                Assert.Equal(PlayerIndex.Two, h.Get<PlayerIndex>("playerOne"));
                Assert.False(h.Get<bool>("draw1NotConnected"));

                // Play, type and character. The last press waits 60 frames so play is running.
                h.Press(Buttons.A, 1);
                h.Press(Buttons.A, 1);
                h.Press(Buttons.A, 1, 60);
                Assert.Equal(GameState.Playing, h.State);
                h.Press(Buttons.Start, 1);
                Assert.True(h.Get<bool>("pause"));
                // Two raises and one lowering leave master volume at 0.6.
                h.Press(Buttons.RightShoulder, 1);
                h.Press(Buttons.RightShoulder, 1);
                h.Press(Buttons.LeftShoulder, 1);
                Assert.Equal(0.6f, h.Get<float>("masterVolume"));
                h.Press(Buttons.A, 1);
                Assert.False(h.Get<bool>("pause"));

                // A score of 3 with no balls left lets quitting from the pause menu carry the
                // score into game over.
                h.Set("score", 3);
                h.Get<List<BallBase>>("ballList").Clear();
                h.Press(Buttons.Start, 1);
                h.Press(Buttons.DPadDown, 1);
                // The second pause item quits, and the 120-frame wait lets game over take hold.
                h.Press(Buttons.A, 1, 120);
                Assert.Equal(GameState.GameOver, h.State);
                Assert.Equal(3, h.Get<int>("playerOneScore"));
                Assert.Equal(new Vector2(73, 100), h.Get<List<BallBase>>("gameOverBalls")[0].Position);

                // Game over leads to the high scores, and those lead to the credits.
                h.Press(Buttons.A, 1);
                h.Press(Buttons.A, 1);
                Assert.Equal(GameState.Credits, h.State);
                // The credits ignore A until their countdown has run out.
                h.Advance(2);
                h.Press(Buttons.A, 1, 120);
                Assert.Equal(GameState.MainMenu, h.State);
                Assert.Equal(new Vector2(200, 100), h.Get<List<BallBase>>("mainMenuBalls")[0].Position);
                h.Press(Buttons.DPadDown, 1);
                h.Press(Buttons.DPadDown, 1);
                h.Press(Buttons.DPadDown, 1);
                h.Press(Buttons.A, 1);
                Assert.True(h.ExitRequested);
            }
        }

        [Fact]
        public void VersusGameOverNamesTheWinnerAndGuestScoresAreSavedAndReadBack()
        {
            string dataHome;
            using (ReboundHarness h = new ReboundHarness(2, trial: false))
            {
                dataHome = h.DataHome;
                h.StartVersus();
                // Player two is ahead 900 to 700 and both sides have lost all five balls, so one
                // frame ends the game with player two winning.
                h.Set("score", 700);
                h.Set("score2", 900);
                h.Set("ballsLost", 5);
                h.Set("ballsLost2", 5);
                h.Get<List<BallBase>>("ballList").Clear();
                h.Frames(1);
                Assert.Equal(GameState.GameOver, h.State);
                Assert.False(h.Get<bool>("player1Wins"));
                Assert.False(h.Get<bool>("scoreTied"));

                // Waits out the game-over input delay before A leads to the high scores.
                h.Frames(12);
                h.Press(Buttons.A);
                Assert.Equal(GameState.HighScores, h.State);
                // Jumps straight back to the menu so Exit can save the table.
                h.State = GameState.MainMenu;
                h.Press(Buttons.DPadDown);
                h.Press(Buttons.DPadDown);
                h.Press(Buttons.DPadDown);
                h.Press(Buttons.A);
                Assert.True(h.ExitRequested);
            }
            // A second game started on the same DataHome reads the table the first one saved.
            using (ReboundHarness h = new ReboundHarness(1, dataHome))
            {
                h.ToMenu();
                global::Rebound.Rebound.HS_DATA table = h.Get<global::Rebound.Rebound.HS_DATA>("hs_Data");
                // Nobody is signed in, so both versus scores were entered as Guest: 900 and 700
                // sit among the defaults in score order.
                Assert.Equal(new[] { "Clandestine", "Guest", "Aria", "Guest", "Bubbles" }, table.PlayerName[5..10]);
                Assert.Equal(new[] { 1600, 900, 800, 700, 400 }, table.Score[5..10]);
            }
        }

        [Fact]
        public void CreditsFollowTheHighScoresAndLeaveAfterTheirCountdown()
        {
            using (ReboundHarness h = new ReboundHarness())
            {
                h.ToMenu();
                h.Press(Buttons.DPadDown);
                h.Press(Buttons.DPadDown);
                h.Press(Buttons.A);
                // The third menu item shows the high scores, and A moves on to the credits.
                Assert.Equal(GameState.HighScores, h.State);
                h.Press(Buttons.A);
                Assert.Equal(GameState.Credits, h.State);
                // A pressed before the countdown ends leaves the credits on screen.
                h.Press(Buttons.A);
                Assert.Equal(GameState.Credits, h.State);
                h.Advance(2);
                h.Press(Buttons.A);
                Assert.Equal(GameState.MainMenu, h.State);
            }
        }

        [Fact]
        public void TrialOffersThePurchaseScreenAndItsTimerEndsTheGame()
        {
            using (ReboundHarness h = new ReboundHarness())
            {
                h.ToMenu();
                h.Press(Buttons.A);
                h.Press(Buttons.DPadRight);
                // In trial mode, Y on the play-type screen opens the purchase screen, and B
                // returns to that screen.
                h.Press(Buttons.Y);
                Assert.Equal(GameState.PurchaseScreen, h.State);
                h.Press(Buttons.B);
                Assert.Equal(GameState.PickPlayState, h.State);

                // Setting 449 and then letting 1.5 s pass runs the trial timer past its limit,
                // which lies between those values, so the purchase screen appears on its own.
                h.Set("trialTimer", 449.0);
                h.Advance(1.5);
                Assert.Equal(GameState.PurchaseScreen, h.State);
                Assert.True(h.Get<bool>("drawPressBOrBackToExit"));
                // Once time has run out, B on the purchase screen exits the game instead of going
                // back.
                h.Press(Buttons.B);
                Assert.True(h.ExitRequested);
            }
        }
    }
}
