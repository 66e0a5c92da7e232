using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using MetaEngine.Graphics.Menu.PreMadeItems;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Rebound;

namespace Games.Tests.Rebound
{
    /// <summary>
    /// A real Rebound game, its saves in a fresh temp folder (XDG_DATA_HOME), stepped frame by frame.
    /// Its pads are SDL virtual game controllers, which MonoGame's GamePad reads like real ones.
    /// </summary>
    sealed class ReboundHarness : IDisposable
    {
        const string Sdl = "libSDL2-2.0.so.0";
        [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtual(int type, int axes, int buttons, int hats);
        [DllImport(Sdl)] static extern int SDL_JoystickDetachVirtual(int deviceIndex);
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(Sdl)] static extern int SDL_JoystickInstanceID(IntPtr joystick);
        [DllImport(Sdl)] static extern int SDL_NumJoysticks();
        [DllImport(Sdl)] static extern int SDL_JoystickGetDeviceInstanceID(int deviceIndex);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

        // SDL's game controller button order.
        static readonly Buttons[] Order = { Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Back, Buttons.BigButton,
            Buttons.Start, Buttons.LeftStick, Buttons.RightStick, Buttons.LeftShoulder, Buttons.RightShoulder,
            Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight };
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        public readonly global::Rebound.Rebound Game;
        public readonly string DataHome;
        readonly List<IntPtr> pads = new List<IntPtr>();
        readonly object platform;
        readonly Action pumpEvents;
        TimeSpan total;

        /// <summary>
        /// A disposed game shuts OpenAL down and the next game's sound instances find it gone: it
        /// is opened again here, since MonoGame itself opens it only once per process.
        /// </summary>
        static void ReviveAudio()
        {
            typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Audio.OpenALSoundController")
                .GetMethod("EnsureInitialized", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        /// <summary>
        /// Starts the game as a new run would, with the given number of pads plugged in. Pass the
        /// DataHome of an earlier harness to start again on its saves.
        /// </summary>
        public ReboundHarness(int padCount = 1, string dataHome = null, bool trial = true)
        {
            Guide.IsTrialMode = trial;
            DataHome = dataHome ?? Directory.CreateTempSubdirectory("rebound").FullName;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            HorizontalSubMenu.isHard = false;
            ReviveAudio();
            Game = new global::Rebound.Rebound();
            platform = typeof(Game).GetField("Platform", Any).GetValue(Game);
            pumpEvents = (Action)Delegate.CreateDelegate(typeof(Action), platform, "SdlRunLoop");
            Frames(2);
            // The game runs on the clock; here every update is 1/60 s, so a slow frame on a busy
            // machine cannot carry a ball past a paddle.
            Game.IsFixedTimeStep = true;
            for (int i = 0; i < padCount; i++)
                PlugIn();
            Frames(3);
        }

        public string SaveFile
        {
            get { return Path.Combine(DataHome, "SavedGames", "HighScore", "HighScores"); }
        }

        /// <summary>
        /// True once the game has called Exit.
        /// </summary>
        public bool ExitRequested
        {
            get { return (int)platform.GetType().GetField("_isExiting", Any).GetValue(platform) > 0; }
        }

        public GameState State
        {
            get { return Get<GameState>("gameState"); }
            set { Set("gameState", value); }
        }

        public T Get<T>(string field)
        {
            return (T)typeof(global::Rebound.Rebound).GetField(field, Any).GetValue(Game);
        }

        public void Set(string field, object value)
        {
            typeof(global::Rebound.Rebound).GetField(field, Any).SetValue(Game, value);
        }

        public object Call(string method, params object[] args)
        {
            return typeof(global::Rebound.Rebound).GetMethod(method, Any).Invoke(Game, args);
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                // RunOneFrame does not read SDL's events, where pads come and go.
                pumpEvents();
                Game.RunOneFrame();
            }
        }

        /// <summary>
        /// One update that lets the given game time pass, for the game's own timers.
        /// </summary>
        public void Advance(double seconds)
        {
            TimeSpan step = TimeSpan.FromSeconds(seconds);
            total += step;
            Call("Update", new GameTime(total, step));
        }

        public void PlugIn()
        {
            pads.Add(SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0)));
        }

        public void Unplug(int pad)
        {
            int id = SDL_JoystickInstanceID(pads[pad]);
            for (int i = 0; i < SDL_NumJoysticks(); i++)
                if (SDL_JoystickGetDeviceInstanceID(i) == id)
                    SDL_JoystickDetachVirtual(i);
        }

        public void Hold(Buttons button, bool down, int pad = 0)
        {
            SDL_JoystickSetVirtualButton(pads[pad], Array.IndexOf(Order, button), (byte)(down ? 1 : 0));
        }

        /// <summary>
        /// Presses and releases the button on a pad over a few frames, then waits out the
        /// game's input delay.
        /// </summary>
        public void Press(Buttons button, int pad = 0, int after = 12)
        {
            Hold(button, true, pad);
            Frames(2);
            Hold(button, false, pad);
            Frames(after);
        }

        /// <summary>
        /// Lets the logo run out, then presses Start on the pad that is to be player one.
        /// </summary>
        public void ToMenu(int pad = 0)
        {
            for (int i = 0; i < 40 && State == GameState.TitleScreen; i++)
                Advance(0.5);
            Press(Buttons.Start, pad);
        }

        /// <summary>
        /// Play, the one-paddle type and the first character, as player one would pick them.
        /// </summary>
        public void StartSingle()
        {
            ToMenu();
            Press(Buttons.A);
            Press(Buttons.A);
            Press(Buttons.A);
        }

        /// <summary>
        /// Play, versus (one step left of the first type), player two joins and both are ready.
        /// </summary>
        public void StartVersus()
        {
            ToMenu();
            Press(Buttons.A);
            Press(Buttons.DPadLeft);
            Press(Buttons.A);
            Press(Buttons.Start, 1);
            Press(Buttons.A, 1);
            Press(Buttons.A);
        }

        /// <summary>
        /// Puts a ball of type T in play at the given place and speed, with its hit cooldown over.
        /// </summary>
        public T Ball<T>(Vector2 position, Vector2 velocity) where T : BallBase, new()
        {
            T ball = new T();
            ball.SetPosition(position);
            ball.SetVelocity(velocity);
            ball.collisionTimer = 0;
            Get<List<BallBase>>("ballList").Add(ball);
            return ball;
        }

        public void Dispose()
        {
            Guide.IsTrialMode = true;
            for (int i = 0; i < pads.Count; i++)
                Unplug(i);
            Frames(1);
            Game.Dispose();
            ReviveAudio();
        }
    }
}
