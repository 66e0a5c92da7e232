/*
 * Checks the menu flow: press start, the main menu and its entries, the loading screen, Controls
 * and Credits, level-select navigation with its lock and trial refusals, pause with the music
 * state, and exit. RicochetHarness.Press hands a single key press straight to the focused screen
 * and then runs a few frames, and WaitFor runs frames until a screen of the wanted type has the
 * focus. AtMainMenu gives a test a fresh harness already past press start. These tests never
 * change Guide.IsTrialMode, and the level 26 refusal depends on trial mode being on.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Ricochet;
using Ricochet.Screens;
using Xunit;

namespace Games.Tests.Ricochet
{
    public class MenuJobTests
    {
        /// <summary>
        /// Steps frames until a screen of type T has the focus.
        /// </summary>
        static T WaitFor<T>(RicochetHarness h) where T : GameScreen
        {
            // IsType fails when 200 frames pass without a T in focus, and returning the cast lets
            // callers use members of T.
            return Assert.IsType<T>(h.WaitFor<T>());
        }

        /// <summary>
        /// The caller owns the returned harness and must dispose it.
        /// </summary>
        static RicochetHarness AtMainMenu()
        {
            RicochetHarness h = new RicochetHarness();
            h.Press(Keys.Enter);
            WaitFor<MainMenuScreen>(h);
            return h;
        }

        [Fact]
        public void PressStartChoosesTheDeviceAndOpensTheMenuAndCancelAsksToQuit()
        {
            using (RicochetHarness h = new RicochetHarness())
            {
                WaitFor<PressStartScreen>(h);
                // Escape on press start asks whether to exit, and a second Escape cancels that
                // question.
                h.Press(Keys.Escape);
                Assert.Contains("want to exit?", RicochetHarness.Field<string>(WaitFor<MessageBoxScreen>(h), "message"));
                h.Press(Keys.Escape);
                WaitFor<PressStartScreen>(h);

                // Choosing a device here is what makes MainGame.SaveDevice ready before the menu
                // appears.
                h.Press(Keys.Enter);
                MainMenuScreen menu = WaitFor<MainMenuScreen>(h);
                Assert.True(MainGame.SaveDevice.IsReady);
                // The other tests reach entries by counting presses: one Down for Level Select,
                // two for Controls, and Up from Play Game wrapping round to Exit.
                Assert.Equal(new[] { "Play Game", "Level Select", "Controls", "Credits", "Exit" }, menu.menuEntries.Select(e => e.Text));

                h.Press(Keys.Escape);
                Assert.Contains("want to exit?", RicochetHarness.Field<string>(WaitFor<MessageBoxScreen>(h), "message"));
                h.Press(Keys.Escape);
                WaitFor<MainMenuScreen>(h);
            }
        }

        [Fact]
        public void PlayGameOpensLevelOneThroughTheLoadingScreen()
        {
            using (RicochetHarness h = AtMainMenu())
            {
                // Only one frame runs after the press, so the loading screen is still in the list
                // at this point.
                h.Press(Keys.Enter, 1);
                Assert.Contains(h.Screens.GetScreens(), s => s is LoadingScreen);
                GameplayScreen game = WaitFor<GameplayScreen>(h);
                Assert.Equal(0, RicochetHarness.Field<int>(game, "currentLevel"));
                Assert.Equal(PlayerIndex.One, game.ControllingPlayer);
                // Once loading has finished, the gameplay screen is the only screen left.
                Assert.Single(h.Screens.GetScreens());
            }
        }

        [Fact]
        public void ControlsAndCreditsCloseWithCancel()
        {
            using (RicochetHarness h = AtMainMenu())
            {
                // After Controls closes, the menu still has Controls selected, so a single Down
                // reaches Credits.
                h.Press(Keys.Down);
                h.Press(Keys.Down);
                h.Press(Keys.Enter);
                WaitFor<ControllsScreen>(h);
                h.Press(Keys.Escape);
                WaitFor<MainMenuScreen>(h);
                h.Press(Keys.Down);
                h.Press(Keys.Enter);
                WaitFor<CreditsScreen>(h);
                h.Press(Keys.Escape);
                WaitFor<MainMenuScreen>(h);
            }
        }

        [Fact]
        public void LevelSelectMovesOverTheGridAndRefusesLockedAndTrialLevels()
        {
            using (RicochetHarness h = AtMainMenu())
            {
                h.Press(Keys.Down);
                h.Press(Keys.Enter);
                LevelSelectScreen select = WaitFor<LevelSelectScreen>(h);
                // There is one entry per level, and the information text shows the first level's
                // empty record.
                Assert.Equal(50, select.menuEntries.Count);
                Assert.Equal("Highscore: 0\nTimes Completed: 0", RicochetHarness.Field<string>(select, "levelInformation"));

                // Up from 1 wraps to 41, left to 40, down to 50, right wraps to 1.
                foreach (var step in new[] { Tuple.Create(Keys.Up, 40), Tuple.Create(Keys.Left, 39), Tuple.Create(Keys.Down, 49), Tuple.Create(Keys.Right, 0), Tuple.Create(Keys.Right, 1) })
                {
                    // Entries are numbered row by row, ten to a row. Up and down move by 10 and
                    // left and right by one, wrapping across all 50 entries.
                    h.Press(step.Item1);
                    Assert.Equal(step.Item2, select.selectedEntry);
                }
                // The loop ends on entry 1, level two, which a fresh save keeps locked.
                Assert.Equal("Level Locked", RicochetHarness.Field<string>(select, "levelInformation"));

                h.Press(Keys.Enter);
                Assert.Contains("This level is locked", RicochetHarness.Field<string>(WaitFor<MessageBoxScreen>(h), "message"));
                h.Press(Keys.Enter);
                WaitFor<LevelSelectScreen>(h);

                // Level 26 is refused in trial even when unlocked; accepting goes to the marketplace.
                MainGame.LevelLockStates["Level25Locked"] = false;
                select.selectedEntry = 25;
                h.Press(Keys.Enter);
                Assert.Contains("not avaialble in Trial Mode", RicochetHarness.Field<string>(WaitFor<MessageBoxScreen>(h), "message"));
                h.Press(Keys.Enter);
                WaitFor<LevelSelectScreen>(h);

                // Two steps left from entry 25 reach entry 23. It is still locked, so the lock
                // message shows.
                h.Press(Keys.Left);
                h.Press(Keys.Left);
                h.Press(Keys.Enter);
                Assert.Contains("This level is locked", RicochetHarness.Field<string>(WaitFor<MessageBoxScreen>(h), "message"));
            }
        }

        [Fact]
        public void PauseResumesOrConfirmsTheWayBackToTheMainMenuAndPausesTheMusic()
        {
            using (RicochetHarness h = AtMainMenu())
            {
                // Enter on Play Game starts level one, and its song starts playing.
                h.Press(Keys.Enter);
                GameplayScreen game = WaitFor<GameplayScreen>(h);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);

                h.Press(Keys.Escape);
                WaitFor<PauseMenuScreen>(h);
                Assert.Equal(MediaState.Paused, MediaPlayer.State);

                // Resume with Enter held over two updates: the press only closes the pause menu,
                // and the level's first hint page stays.
                h.Step(2, Keys.Enter);
                Assert.Same(game, WaitFor<GameplayScreen>(h));
                // Index 0 shows the Enter that resumed the game did not also page a hint.
                Assert.Equal(0, RicochetHarness.Field<int>(RicochetHarness.Field<LevelMessage>(game, "levelMessage"), "m_CurrentMessageIndex"));
                Assert.Equal(MediaState.Playing, MediaPlayer.State);

                h.Press(Keys.Escape);
                WaitFor<PauseMenuScreen>(h);
                // The second pause entry asks for a confirmation before going back to the main
                // menu.
                h.Press(Keys.Down);
                h.Press(Keys.Enter);
                Assert.Contains("want to quit?", RicochetHarness.Field<string>(WaitFor<MessageBoxScreen>(h), "message"));
                h.Press(Keys.Enter);
                WaitFor<MainMenuScreen>(h);
                // At the main menu the music is playing again and no gameplay screen is left.
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                Assert.DoesNotContain(h.Screens.GetScreens(), s => s is GameplayScreen);
            }
        }

        [Fact]
        public void ExitFromTheMainMenuEndsTheRun()
        {
            using (RicochetHarness h = AtMainMenu())
            {
                bool exiting = false;
                h.Game.Exiting += (sender, e) => exiting = true;
                // Up from Play Game wraps round to Exit.
                h.Press(Keys.Up);
                h.Press(Keys.Enter);
                // The first Enter only opens a confirmation; the game exits when the second Enter
                // accepts it.
                Assert.False(exiting);
                h.Press(Keys.Enter);
                Assert.True(exiting);
            }
        }
    }
}
