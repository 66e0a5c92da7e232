using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Ricochet;

namespace Games.Tests.Ricochet
{
    /// <summary>
    /// A real MainGame with its saves in a fresh temp folder (XDG_DATA_HOME), stepped frame by frame.
    /// Keys and pad buttons reach the screen that has the focus through an InputState whose
    /// fields are set here, as ScreenManager would hand it over.
    /// </summary>
    sealed class RicochetHarness : IDisposable
    {
        static readonly BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        public readonly MainGame Game;
        public readonly string DataHome;
        public readonly InputState Input = new InputState();

        /// <summary>
        /// Starts the game as a new run would: the static state of an earlier game is cleared first.
        /// Pass the DataHome of an earlier harness to start again on its saves.
        /// </summary>
        public RicochetHarness(string dataHome = null)
        {
            DataHome = dataHome ?? Directory.CreateTempSubdirectory("ricochet").FullName;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            ResetStatics();
            Game = new MainGame();
            Frames(2);
        }

        /// <summary>
        /// Clears what LoadHighScores keeps for the rest of a run, and the background's content
        /// manager, which belongs to the game that made it.
        /// </summary>
        public static void ResetStatics()
        {
            MainGame.LevelHighScores = null;
            MainGame.LevelLockStates = null;
            MainGame.LevelPlayedAmounts = null;
            MainGame.SaveDevice = null;
            typeof(MainGame).GetField("StatsLoaded", Any).SetValue(null, false);
            BackgroundScreen.content = null;
        }

        public ScreenManager Screens
        {
            get { return Game.Components.OfType<ScreenManager>().Single(); }
        }

        /// <summary>
        /// The screen ScreenManager gives the input to: the topmost one that is on or coming on.
        /// </summary>
        public GameScreen Focused
        {
            get
            {
                return Screens.GetScreens().Last(s => !s.IsExiting &&
                    (s.ScreenState == ScreenState.TransitionOn || s.ScreenState == ScreenState.Active));
            }
        }

        /// <summary>
        /// Steps frames until a screen of type T has the focus, for at most 200 frames.
        /// </summary>
        public GameScreen WaitFor<T>() where T : GameScreen
        {
            for (int i = 0; i < 200 && !(Focused is T); i++)
                Frames(1);
            return Focused;
        }

        /// <summary>
        /// Reads a field of a game object, private or not.
        /// </summary>
        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        public string SaveFile
        {
            get { return Path.Combine(DataHome, "SavedGames", MainGame.containerName, MainGame.fileName_LevelHighScores); }
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Game.RunOneFrame();
        }

        /// <summary>
        /// One new press of the key, handed to the focused screen, then a few frames.
        /// </summary>
        public void Press(Keys key, int frames = 3)
        {
            Set("currentKeyboardState", new KeyboardState(key));
            Set("lastKeyboardState", new KeyboardState());
            Focused.HandleInput(Input);
            Set("currentKeyboardState", new KeyboardState());
            Frames(frames);
        }

        /// <summary>
        /// One new press of a button on pad one, handed to the focused screen, then a few frames.
        /// </summary>
        public void Press(Buttons button, int frames = 3)
        {
            Input.CurrentGamePadStates[0] = new GamePadState(new GamePadThumbSticks(), new GamePadTriggers(), new GamePadButtons(button), new GamePadDPad());
            Focused.HandleInput(Input);
            Input.CurrentGamePadStates[0] = new GamePadState();
            Frames(frames);
        }

        void Set(string field, KeyboardState state)
        {
            typeof(InputState).GetField(field, Any).SetValue(Input, state);
        }

        #region Gameplay steps (used by GameplayTests)

        static readonly TimeSpan StepTime = TimeSpan.FromSeconds(1 / 60.0);
        TimeSpan stepTotal;

        /// <summary>
        /// Exactly count updates and draws of 1/60 s each (RunOneFrame may run several updates in
        /// one frame), with these keys held on the keyboard that Keyboard.GetState reads.
        /// </summary>
        public void Step(int count, params Keys[] held)
        {
            var keys = (System.Collections.Generic.List<Keys>)typeof(Keyboard).GetField("_keys", Any).GetValue(null);
            for (int i = 0; i < count; i++)
            {
                keys.Clear();
                keys.AddRange(held);
                stepTotal += StepTime;
                object[] time = { new GameTime(stepTotal, StepTime) };
                typeof(Game).GetMethod("DoUpdate", Any).Invoke(Game, time);
                typeof(Game).GetMethod("DoDraw", Any).Invoke(Game, time);
            }
            keys.Clear();
        }

        /// <summary>
        /// Each key pressed for one step and released for one.
        /// </summary>
        public void Tap(params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                Step(1, key);
                Step(1);
            }
        }

        #endregion

        /// <summary>
        /// The song is stopped first: disposing it while it streams brings the test host down.
        /// </summary>
        public void Dispose()
        {
            MediaPlayer.Stop();
            Game.Dispose();
        }
    }
}
