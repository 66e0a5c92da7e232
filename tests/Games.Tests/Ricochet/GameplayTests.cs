/*
 * Drives the Ricochet gameplay screen through RicochetHarness. It steps the real game update by
 * update with keys held or tapped, and reads private fields by name to check scoring, attempt
 * resets, plank and launch-speed limits, moving pieces and level completion. StartLevel leaves the
 * press-start screen, loads a GameplayScreen for a zero-based index through LoadingScreen,
 * confirms it with WaitForLevel and pages past its hints with PageHints. StepUntil and EndMessage
 * then wait for a condition or for the end-of-level message box. Scores, locks and play counts
 * live in MainGame's static dictionaries, which each new harness clears, so every test starts from
 * an empty save.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Ricochet;
using Xunit;

namespace Games.Tests.Ricochet
{
    public class GameplayTests
    {
        /// <summary>
        /// Short alias for RicochetHarness.Field. The field is looked up by name at run time, so a
        /// renamed field makes the test throw when it runs rather than fail to compile.
        /// </summary>
        static T Get<T>(object screen, string name)
        {
            return RicochetHarness.Field<T>(screen, name);
        }

        /// <summary>
        /// The harness steps at most 200 frames for a GameplayScreen to take the focus, and IsType
        /// fails if none did. The currentLevel check then makes sure the screen holds the expected
        /// zero-based level, not just any gameplay screen.
        /// </summary>
        static GameplayScreen WaitForLevel(RicochetHarness h, int index)
        {
            GameplayScreen game = Assert.IsType<GameplayScreen>(h.WaitFor<GameplayScreen>());
            Assert.Equal(index, Get<int>(game, "currentLevel"));
            return game;
        }

        /// <summary>
        /// Enter on each of the level's hint pages until they are gone.
        /// </summary>
        static void PageHints(RicochetHarness h, GameplayScreen game)
        {
            // The loop is capped at 20 taps, so hints that never close fail the assertion below
            // instead of looping forever. Each Tap is one update with Enter held and one with it
            // released, so every tap counts as a new press.
            for (int i = 0; i < 20 && Get<LevelMessage>(game, "levelMessage").IsDisplaying; i++)
                h.Tap(Keys.Enter);
            Assert.False(Get<LevelMessage>(game, "levelMessage").IsDisplaying);
        }

        /// <summary>
        /// Press start, then the level with this zero-based index loaded as the menus load it,
        /// past its hint pages.
        /// </summary>
        static GameplayScreen StartLevel(RicochetHarness h, int index)
        {
            // Enter goes straight to the focused press-start screen, which opens the main menu.
            // The level is then loaded directly rather than through Level Select, so any index can
            // be asked for.
            h.Press(Keys.Enter);
            Assert.IsType<MainMenuScreen>(h.WaitFor<MainMenuScreen>());
            LoadingScreen.Load(h.Screens, true, PlayerIndex.One, new GameplayScreen(index));
            GameplayScreen game = WaitForLevel(h, index);
            PageHints(h, game);
            return game;
        }

        /// <summary>
        /// Steps one update at a time and checks the condition after each, stopping as soon as it
        /// holds. steps is only an upper bound, and the final assertion fails the test if the bound
        /// ran out first.
        /// </summary>
        static void StepUntil(RicochetHarness h, Func<bool> done, int steps)
        {
            for (int i = 0; i < steps && !done(); i++)
                h.Step(1);
            Assert.True(done());
        }

        /// <summary>
        /// When a level ends, a MessageBoxScreen takes the focus; its private message field holds
        /// the score summary that the tests match with StartsWith.
        /// </summary>
        static string EndMessage(RicochetHarness h)
        {
            return Get<string>(Assert.IsType<MessageBoxScreen>(h.WaitFor<MessageBoxScreen>()), "message");
        }

        [Fact]
        public void LevelOneFromPlayGameIsAimedLaunchedToTheGoalThenReplayedAndLeftForTheNext()
        {
            using (RicochetHarness h = new RicochetHarness())
            {
                // The first Enter leaves press start, and the second chooses Play Game, which is
                // the first menu entry.
                h.Press(Keys.Enter);
                h.WaitFor<MainMenuScreen>();
                h.Press(Keys.Enter);
                GameplayScreen game = WaitForLevel(h, 0);
                PageHints(h, game);

                // The level's one plank taken away, the arrow turned from straight down
                // (3.1 rad) to 1.8 rad, and the ball launched on its arc to the goal.
                h.Tap(Keys.Down);
                Assert.Empty(Get<List<Fixture>>(game, "PlankCollection"));
                // J held for 26 updates turns the arrow from 3.1 to 1.8 rad, that is 1.3 / 26 =
                // 0.05 rad per update.
                h.Step(26, Keys.J);
                h.Tap(Keys.Enter);
                // Right after launch the flight is under way, with the world's gravity pulling
                // down the screen.
                Assert.True(Get<bool>(game, "gameInProgress"));
                Assert.Equal(new Vector2(0, 9.18f), Get<World>(game, "world").Gravity);
                Assert.StartsWith("Final score: 100\nPrevious score: 0\nStart next level?", EndMessage(h));
                // The dictionary keys use zero-based indexes: Level0HighScore belongs to level one
                // and Level1Locked to level two. Both are already updated while the box is still
                // waiting for a choice.
                Assert.Equal(100, MainGame.LevelHighScores["Level0HighScore"]);
                Assert.False(MainGame.LevelLockStates["Level1Locked"]);

                // Cancel replays: one more attempt, and a lower score keeps the high score.
                h.Press(Keys.Escape);
                Assert.Equal(1, Get<int>(game, "attempts"));
                Assert.False(Get<bool>(game, "gameInProgress"));
                // The launch uses the aim left from the first run; each earlier attempt takes 10
                // off, so 100 - 1 x 10 = 90.
                h.Tap(Keys.Enter);
                Assert.StartsWith("Final score: 90\nPrevious score: 100\nStart next level?", EndMessage(h));
                Assert.Equal(100, MainGame.LevelHighScores["Level0HighScore"]);
                // The played amount counts completions, so it is 2 after two goals even though the
                // high score did not change.
                Assert.Equal(2, MainGame.LevelPlayedAmounts["Level0PlayedAmount"]);

                // Enter accepts "Start next level?" and loads the next index.
                h.Press(Keys.Enter);
                WaitForLevel(h, 1);
            }
        }

        [Fact]
        public void ATargetScoresOnceAndABallOffTheScreenResetsTheAttempt()
        {
            using (RicochetHarness h = new RicochetHarness())
            {
                GameplayScreen game = StartLevel(h, 0);
                Body ball = Get<Body>(game, "ballBody");
                Fixture target = Get<List<Fixture>>(game, "TargetCollection")[0];
                h.Tap(Keys.Down);
                h.Tap(Keys.Enter);
                // The launch uses the starting aim, straight down. A target is worth 200, and the
                // loop gives the ball at most 60 updates to reach it.
                StepUntil(h, () => game.score > 0, 60);
                Assert.Equal(200, game.score);
                Assert.True(target.HasBeenHit);

                // The ball is put 2 simulation units above the same target and allowed to fall
                // onto it again. HasBeenHit keeps the score at 200 and targetsHit at 1.
                ball.Position = target.Body.Position - new Vector2(0, 2);
                h.Step(10);
                Assert.Equal(200, game.score);
                Assert.Equal(1, Get<int>(game, "targetsHit"));

                // Leaving the ball alone lets it fall off the screen within 120 updates. The reset
                // sets the score to 0, clears the target's hit flag and puts the ball back at its
                // start position.
                StepUntil(h, () => Get<int>(game, "attempts") == 1, 120);
                Assert.Equal(0, game.score);
                Assert.False(target.HasBeenHit);
                Assert.False(Get<bool>(game, "gameInProgress"));
                Assert.Equal(Get<Vector2>(game, "ballStartPosition"), ball.Position);
            }
        }

        [Fact]
        public void ABadObstacleATooFastBallAndXInFlightEachResetTheAttempt()
        {
            using (RicochetHarness h = new RicochetHarness())
            {
                // Level 30: a red platform just below the ball's start; the arrow is turned from
                // right (1.566 rad) to down.
                GameplayScreen game = StartLevel(h, 29);
                Body ball = Get<Body>(game, "ballBody");
                h.Tap(Keys.Down);
                // At 0.05 rad per update, 31 updates of L take the arrow from 1.566 to about 3.12
                // rad, which points down onto the red platform.
                h.Step(31, Keys.L);
                h.Tap(Keys.Enter);
                // Twelve updates are enough for the ball to land on the red platform, and that
                // contact resets the attempt.
                h.Step(12);
                Assert.Equal(1, Get<int>(game, "attempts"));
                Assert.False(Get<bool>(game, "gameInProgress"));
                Assert.Equal(Get<Vector2>(game, "ballStartPosition"), ball.Position);

                h.Tap(Keys.Enter);
                // The velocity is set by hand just after launch; a single update at this speed is
                // enough to reset the attempt.
                ball.LinearVelocity = new Vector2(0, 101);
                h.Step(1);
                Assert.Equal(2, Get<int>(game, "attempts"));

                h.Tap(Keys.Enter);
                // X held during a flight resets it. Holding X again while nothing is in flight
                // does not add attempts, so the count stays at 3.
                h.Step(1, Keys.X);
                Assert.Equal(3, Get<int>(game, "attempts"));
                Assert.False(Get<bool>(game, "gameInProgress"));
                h.Step(3, Keys.X);
                Assert.Equal(3, Get<int>(game, "attempts"));
            }
        }

        [Fact]
        public void AMovingObstacleATeleportEndAndAnOpenedDoorGoRightAndUpToTheirEnd()
        {
            // The body is placed at the obstacle's start point, converted from display to
            // simulation units, as the obstacle moves the body it is given.
            Body body = new Body(new World(Vector2.Zero)) { Position = ConvertUnits.ToSimUnits(new Vector2(100, 300)) };
            MovingObsticle obstacle = new MovingObsticle(new Vector2(100, 300), new Vector2(420, -20), 0.05f, "PlatformLarge", 0, false, ObstacleType.Normal);
            obstacle.TextureObject = new CustomTextureObject { Body = body };
            Teleport teleport = new Teleport(Vector2.Zero, new Vector2(100, 300), new Vector2(420, -20), 1.6f);
            // The first pass checks that the obstacle and the teleport end reach the far point;
            // the second checks that they come back to the start.
            foreach (Vector2 end in new[] { new Vector2(420, -20), new Vector2(100, 300) })
            {
                // 200 updates at these speeds are enough to arrive; positions are compared in
                // display units, within 2 pixels.
                for (int i = 0; i < 200; i++)
                {
                    obstacle.UpdateObsticlePosition();
                    teleport.AnimateTeleportPosition();
                }
                Assert.InRange(Vector2.Distance(end, ConvertUnits.ToDisplayUnits(body.Position)), 0, 2);
                Assert.InRange(Vector2.Distance(end, Get<Vector2>(teleport, "m_EndPosition")), 0, 2);
            }

            using (RicochetHarness h = new RicochetHarness())
            {
                // Button is found by its full name and then built, loaded and updated through
                // reflection.
                Type type = typeof(GameplayScreen).Assembly.GetType("Ricochet.Button");
                object button = Activator.CreateInstance(type, new Vector2(0, 600), new Vector2(100, 300), new Vector2(420, -20), "PlatformLarge", 0f, 0f);
                type.GetMethod("LoadContent").Invoke(button, new object[] { h.Game.Content, new World(Vector2.Zero) });
                // The door is opened by setting its flag directly, without pressing the button in
                // play.
                type.GetField("m_IsDoorOpen", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(button, true);
                for (int i = 0; i < 60; i++)
                    type.GetMethod("UpdateButton").Invoke(button, null);
                Body door = Get<CustomTextureObject>(button, "m_DoorObject").Body;
                Assert.InRange(Vector2.Distance(new Vector2(420, -20), ConvertUnits.ToDisplayUnits(door.Position)), 0, 10);
            }
        }

        [Fact]
        public void PlanksStayWithinTheLevelsLimitAndTheScreenAndARemovedOneComesBackInPlace()
        {
            using (RicochetHarness h = new RicochetHarness())
            {
                // Level 2 allows three planks and starts with one.
                GameplayScreen game = StartLevel(h, 1);
                List<Fixture> planks = Get<List<Fixture>>(game, "PlankCollection");
                // The level starts with one plank and allows three, so the third Up adds nothing
                // and the count stops at 3.
                h.Tap(Keys.Up, Keys.Up, Keys.Up);
                Assert.Equal(3, planks.Count);

                Body selected = planks[2].Body;
                // Holding A and W for 200 updates pushes the newest plank left and up until it is
                // held at the corner, which is the origin.
                h.Step(200, Keys.A, Keys.W);
                Assert.Equal(Vector2.Zero, selected.Position);
                // D and S move the plank off the corner before the rotation is measured.
                h.Step(5, Keys.D, Keys.S);
                float rotation = selected.Rotation + 0.2f;
                // E held for 4 updates adds 0.2 rad, again 0.05 per update, compared to 4 decimal
                // places.
                h.Step(4, Keys.E);
                Assert.Equal(rotation, selected.Rotation, 4);

                // Down removes the last plank and Up adds it back. It returns at display point
                // (50, 50), but with the rotation it had before.
                h.Tap(Keys.Down);
                Assert.Equal(2, planks.Count);
                h.Tap(Keys.Up);
                Assert.Equal(3, planks.Count);
                Assert.Equal(ConvertUnits.ToSimUnits(new Vector2(50, 50)), planks[2].Body.Position);
                Assert.Equal(rotation, planks[2].Body.Rotation, 4);

                // The launch speed stays between 10 and the level's maximum of 150.
                for (int i = 0; i < 10; i++)
                    h.Tap(Keys.I);
                Assert.Equal(150f, Get<float>(game, "ballLaunchSpeed"));
                for (int i = 0; i < 20; i++)
                    h.Tap(Keys.K);
                Assert.Equal(10f, Get<float>(game, "ballLaunchSpeed"));
            }
        }

        [Fact]
        public void TheGoalAddsPlankAttemptAndAllTargetTermsAndTheLastLevelUnlocksNothingPastIt()
        {
            // Trial mode is switched off so that the end box offers the next level, and it is
            // restored in the finally block because the flag is static.
            Guide.IsTrialMode = false;
            try
            {
                using (RicochetHarness h = new RicochetHarness())
                {
                    // Level 49: three targets, three planks.
                    GameplayScreen game = StartLevel(h, 48);
                    h.Tap(Keys.Up);
                    // Two launches are each stopped with X, giving the two resets that cost 10
                    // each in the score below.
                    for (int i = 0; i < 2; i++)
                        h.Tap(Keys.Enter, Keys.X);
                    h.Tap(Keys.Enter);
                    Body ball = Get<Body>(game, "ballBody");
                    // The ball is placed on each target for one update so that every target scores
                    // once.
                    foreach (Fixture target in Get<List<Fixture>>(game, "TargetCollection"))
                    {
                        ball.Position = target.Body.Position;
                        h.Step(1);
                    }
                    ball.Position = Get<Vector2>(game, "EndPostion");

                    // 3 x 200 for the targets, 100 for the unused plank, 2 x 10 off for the
                    // resets, 1000 for all targets.
                    Assert.StartsWith("Final score: 1680\nPrevious score: 0\nStart next level?", EndMessage(h));
                    Assert.Equal(1680, MainGame.LevelHighScores["Level48HighScore"]);
                    Assert.False(MainGame.LevelLockStates["Level49Locked"]);

                    // Index 49 is the last of the 50 levels.
                    h.Press(Keys.Enter);
                    game = WaitForLevel(h, 49);
                    PageHints(h, game);
                    h.Tap(Keys.Down);
                    h.Tap(Keys.Enter);
                    Get<Body>(game, "ballBody").Position = Get<Vector2>(game, "EndPostion");
                    Assert.StartsWith("Final score: 100\nPrevious score: 0\nStart next level?", EndMessage(h));
                    Assert.Equal(100, MainGame.LevelHighScores["Level49HighScore"]);
                    Assert.Equal(1, MainGame.LevelPlayedAmounts["Level49PlayedAmount"]);
                    // Finishing the last level adds no lock entry past it, so the dictionary still
                    // holds exactly NumberOfLevels entries.
                    Assert.Equal(MainGame.NumberOfLevels, MainGame.LevelLockStates.Count);

                    // Accepting the next level after the last one goes back to index 0.
                    h.Press(Keys.Enter);
                    WaitForLevel(h, 0);
                }
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }
    }
}
