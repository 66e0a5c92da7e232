/*
 * Checks that level results reach the save file only in the full game and that a later run reads
 * them back. It also checks how MainGame.LoadHighScores handles missing, short or unreadable
 * lines, and that trial mode refuses levels from 26 on while the main menu shows the unlock hint.
 * StartLevel picks a level in Level Select by setting selectedEntry, and ReachGoal skips play by
 * setting the score and moving the ball onto the goal. Saves go under each harness's DataHome
 * through XDG_DATA_HOME. Full-game tests turn Guide.IsTrialMode off and restore it in a finally
 * block because it is static.
 */
using System.IO;
using System.Linq;
using EasyStorage;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Ricochet;
using Xunit;

namespace Games.Tests.Ricochet
{
    public class SaveAndTrialTests
    {
        static T WaitFor<T>(RicochetHarness h) where T : GameScreen
        {
            return Assert.IsType<T>(h.WaitFor<T>());
        }

        static string BoxMessage(RicochetHarness h)
        {
            return RicochetHarness.Field<string>(WaitFor<MessageBoxScreen>(h), "message");
        }

        /// <summary>
        /// Main menu, then Level Select, then the level with this one-based number.
        /// </summary>
        static GameplayScreen StartLevel(RicochetHarness h, int level)
        {
            h.Press(Keys.Enter);
            WaitFor<MainMenuScreen>(h);
            h.Press(Keys.Down);
            h.Press(Keys.Enter);
            // selectedEntry is zero-based, so level one is entry 0.
            WaitFor<LevelSelectScreen>(h).selectedEntry = level - 1;
            h.Press(Keys.Enter);
            return WaitFor<GameplayScreen>(h);
        }

        /// <summary>
        /// Puts the ball on the goal with the given score so far, and lets the physics find it.
        /// </summary>
        static void ReachGoal(RicochetHarness h, GameplayScreen game, int score)
        {
            // The score is set before the ball moves, so the level end records this value, for
            // example 400 as the saved high score.
            game.score = score;
            RicochetHarness.Field<Body>(game, "ballBody").Position = RicochetHarness.Field<Vector2>(game, "EndPostion");
            // The physics update that finds the ball on the goal runs within the frames that
            // WaitFor steps.
            h.WaitFor<MessageBoxScreen>();
        }

        static bool IsLocked(int index)
        {
            // Takes the zero-based index used in the dictionary keys.
            return MainGame.LevelLockStates["Level" + index + "Locked"];
        }

        /// <summary>
        /// How many pixels of the Y button's colour the main menu shows where it draws the icon;
        /// the demo ball may cover a part of it.
        /// </summary>
        static int UnlockHintPixels(RicochetHarness h)
        {
            Color[] pixels = new Color[48 * 48];
            // Reads a 48 by 48 square of the last drawn frame at (1000, 600) and counts the pixels
            // that match the colour exactly.
            h.Game.GraphicsDevice.GetBackBufferData(new Rectangle(1000, 600, 48, 48), pixels, 0, pixels.Length);
            return pixels.Count(p => p == new Color(230, 200, 30));
        }

        [Fact]
        public void FullGameSavesAFinishedLevelAndTheNextStartLoadsIt()
        {
            Guide.IsTrialMode = false;
            try
            {
                string home;
                using (RicochetHarness h = new RicochetHarness())
                {
                    ReachGoal(h, StartLevel(h, 1), 400);
                    Assert.Contains("Start next level?", BoxMessage(h));
                    // There is one line per level, written as score-locked-played: level one has
                    // 400, is unlocked and was played once; level two is unlocked and level three
                    // is locked.
                    string[] lines = File.ReadAllLines(h.SaveFile);
                    Assert.Equal(50, lines.Length);
                    Assert.Equal(new[] { "400-False-1", "0-False-0", "0-True-0" }, lines[..3]);
                    home = h.DataHome;
                }

                // A second harness on the same folder clears the static state, so every value
                // checked here was read back from the file.
                using (RicochetHarness h = new RicochetHarness(home))
                {
                    GameplayScreen game = StartLevel(h, 2);
                    // Level two can start because the saved file unlocked it, and it loads as
                    // index 1.
                    Assert.Equal(1, RicochetHarness.Field<int>(game, "currentLevel"));
                    Assert.Equal(400, MainGame.LevelHighScores["Level0HighScore"]);
                    Assert.Equal(1, MainGame.LevelPlayedAmounts["Level0PlayedAmount"]);
                    Assert.True(IsLocked(2));
                }
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void LoadHighScoresFillsMissingLinesAndFallsBackToAFreshSaveOnAnUnreadableLine()
        {
            // No harness is used here, so no game runs. The path is built the way
            // RicochetHarness.SaveFile builds it.
            string home = Directory.CreateTempSubdirectory("ricochet").FullName;
            System.Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            string file = Path.Combine(home, "SavedGames", MainGame.containerName, MainGame.fileName_LevelHighScores);

            // The four cases are: no file, two whole lines, a second line missing its last field,
            // and a second line whose score is not a number.
            foreach (string text in new[] { null, "1200-False-3\n50-True-1\n", "1200-False-3\n50-True\n", "1200-False-3\nabc-True-1\n" })
            {
                RicochetHarness.ResetStatics();
                // The save device is prompted and updated once before LoadHighScores uses it.
                SharedSaveDevice device = new SharedSaveDevice();
                device.PromptForDevice();
                device.Update(new GameTime());
                MainGame.SaveDevice = device;
                if (text != null)
                    File.WriteAllText(file, text);

                MainGame.LoadHighScores();

                // Only the fully readable case keeps its values. A short or unreadable line
                // discards the whole file, including a good first line. In every case the missing
                // levels are filled in, with level one unlocked and the rest locked.
                bool twoLinesRead = text == "1200-False-3\n50-True-1\n";
                Assert.Equal(50, MainGame.LevelLockStates.Count);
                Assert.Equal(twoLinesRead ? 1200 : 0, MainGame.LevelHighScores["Level0HighScore"]);
                Assert.Equal(twoLinesRead ? 3 : 0, MainGame.LevelPlayedAmounts["Level0PlayedAmount"]);
                Assert.Equal(twoLinesRead ? 50 : 0, MainGame.LevelHighScores["Level1HighScore"]);
                Assert.False(IsLocked(0));
                Assert.True(IsLocked(1));
                Assert.True(IsLocked(2));
                Assert.Equal(0, MainGame.LevelHighScores["Level49HighScore"]);

                // Later calls in the same run keep what is in memory.
                File.WriteAllText(file, "9-True-9\n");
                MainGame.LoadHighScores();
                Assert.False(IsLocked(0));
                // The file is deleted so the next case starts from only the text it writes.
                File.Delete(file);
            }
        }

        [Fact]
        public void TrialGatesShowTheUpgradeAndSaveNothing()
        {
            using (RicochetHarness h = new RicochetHarness())
            {
                // In trial mode, finishing level one still unlocks level two in memory.
                ReachGoal(h, StartLevel(h, 1), 400);
                Assert.Contains("Start next level?", BoxMessage(h));
                Assert.False(IsLocked(1));

                MainGame.LevelLockStates["Level24Locked"] = false;
                // The first Escape closes the end box, the second opens pause, Down selects the
                // quit entry, and the two Enters confirm going back to the main menu.
                h.Press(Keys.Escape);
                h.Press(Keys.Escape);
                h.Press(Keys.Down);
                h.Press(Keys.Enter);
                h.Press(Keys.Enter);
                WaitFor<MainMenuScreen>(h);
                // The hint needs at least 500 of the 2304 pixels, which allows for the demo ball
                // covering part of the icon.
                Assert.InRange(UnlockHintPixels(h), 500, 48 * 48);
                // Y on pad one is handled without leaving the main menu.
                h.Press(Buttons.Y);
                WaitFor<MainMenuScreen>(h);

                h.Press(Keys.Down);
                h.Press(Keys.Enter);
                WaitFor<LevelSelectScreen>(h).selectedEntry = 24;
                h.Press(Keys.Enter);
                GameplayScreen level25 = WaitFor<GameplayScreen>(h);
                // Level 25 can be played in trial, but finishing it shows the trial message and
                // level 26 stays locked.
                ReachGoal(h, level25, 400);
                Assert.Contains("The Next level is not avaialble in Trial Mode", BoxMessage(h));
                Assert.True(IsLocked(25));
                h.Press(Keys.Enter);
                WaitFor<MainMenuScreen>(h);
                // Trial mode writes no save file at all, not even for the level one result earlier
                // in this test.
                Assert.False(File.Exists(h.SaveFile));
            }
        }

        [Fact]
        public void WithTheFullGameLevel26AndTheLevelAfter25OpenAndTheUnlockHintIsGone()
        {
            Guide.IsTrialMode = false;
            try
            {
                using (RicochetHarness h = new RicochetHarness())
                {
                    h.Press(Keys.Enter);
                    WaitFor<MainMenuScreen>(h);
                    // Level 25 is unlocked in memory, and two frames let the menu draw again; with
                    // the full game the hint is not drawn.
                    MainGame.LevelLockStates["Level24Locked"] = false;
                    h.Frames(2);
                    Assert.Equal(0, UnlockHintPixels(h));

                    h.Press(Keys.Down);
                    h.Press(Keys.Enter);
                    WaitFor<LevelSelectScreen>(h).selectedEntry = 24;
                    h.Press(Keys.Enter);
                    ReachGoal(h, WaitFor<GameplayScreen>(h), 400);
                    Assert.Contains("Start next level?", BoxMessage(h));
                    Assert.False(IsLocked(25));
                    Assert.EndsWith("-False-1", File.ReadAllLines(h.SaveFile)[24]);

                    // Accepting "Start next level?" loads index 25, level 26.
                    h.Press(Keys.Enter);
                    Assert.Equal(25, RicochetHarness.Field<int>(WaitFor<GameplayScreen>(h), "currentLevel"));

                    // Pause, the quit entry and its confirmation lead back to the main menu, and
                    // level 26 is then opened from Level Select as well.
                    h.Press(Keys.Escape);
                    h.Press(Keys.Down);
                    h.Press(Keys.Enter);
                    h.Press(Keys.Enter);
                    WaitFor<MainMenuScreen>(h);
                    h.Press(Keys.Down);
                    h.Press(Keys.Enter);
                    WaitFor<LevelSelectScreen>(h).selectedEntry = 25;
                    h.Press(Keys.Enter);
                    Assert.Equal(25, RicochetHarness.Field<int>(WaitFor<GameplayScreen>(h), "currentLevel"));
                }
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }
    }
}
