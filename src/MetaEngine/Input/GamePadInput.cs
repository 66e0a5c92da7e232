/*
 * Wraps one player's pad and holds the current and previous state so that a new press can be told
 * apart from a held button. Update must run once per frame: it copies the current reading into the
 * old one, polls the pad, then updates any KeyboardConversion. Each query reads the pad while it
 * reports connected and otherwise asks the KeyboardConversion, which turns keys into
 * full-deflection stick and trigger values. With neither source, buttons read false and the left
 * stick reads zero, while the right stick and both triggers throw.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace MetaEngine.Input
{
    public class GamePadInput
    {
        /// <summary>
        /// Null by default; while the pad reports disconnected, it answers every query instead.
        /// </summary>
        public KeyboardConversion KeyboardConversion;

        public PlayerIndex PlayerIndex { get; protected set; }

        public GamePadState GamePadState { get; protected set; }
        public GamePadState OldGamePadState { get; protected set; }

        GameTime gameTime;

        public GamePadInput(PlayerIndex playerIndex)
        {
            PlayerIndex = playerIndex;

            GamePadState = GamePad.GetState(PlayerIndex);
            // The old state starts equal to the first reading, so a button already held at
            // construction is not reported as newly pressed on the first check.
            OldGamePadState = new GamePadState(GamePadState.ThumbSticks, GamePadState.Triggers,
                GamePadState.Buttons, GamePadState.DPad);

            KeyboardConversion = null;

            gameTime = new GameTime();
        }

        public void Update()
        {
            // The copy is made before polling so Old holds the previous frame; calling Update
            // twice in one frame makes presses seen in the first call count as old.
            OldGamePadState = new GamePadState(GamePadState.ThumbSticks, GamePadState.Triggers,
                GamePadState.Buttons, GamePadState.DPad);

            GamePadState = GamePad.GetState(PlayerIndex);

            if (KeyboardConversion != null)
                KeyboardConversion.Update();
        }

        /// <summary>
        /// Static and shared by all instances; CheckButton sets it when neither source exists, and
        /// nothing here clears it.
        /// </summary>
        public static bool controllerNotConnected = false;

        /// <returns>true if the given button is pressed</returns>
        public bool CheckButton(Buttons button)
        {
            // Returns true for any held button, including one held since earlier frames.
            return CheckButton(button, false);
        }

        /// <summary>
        /// Checks if the given button is/was pressed.
        /// </summary>
        /// <param name="notOldButton">If set to true, the button must not be pressed during the previous update</param>
        /// <returns>true if buttonis pressed</returns>
        public bool CheckButton(Buttons button, bool notOldButton)
        {
            // A connected pad decides alone, and the keyboard is ignored even if it is configured.
            if (GamePadState.IsConnected)
            {
                if (GamePadState.IsButtonDown(button))
                {
                    // Edge check: down now and down at the last Update gives false, so a hold
                    // reports true only on its first frame.
                    if (notOldButton)
                        return !OldGamePadState.IsButtonDown(button);

                    return true;
                }

                return false;
            }

            if (KeyboardConversion != null)
                return KeyboardConversion.CheckButton(button, notOldButton);

            // No pad and no conversion: nothing reads as pressed, and the flag notes the missing pad.
            controllerNotConnected = true;
            return false;
        }

        public Vector2 CheckLeftStick()
        {
            if (GamePadState.IsConnected)
                return GamePadState.ThumbSticks.Left;
            else
            {
                if (KeyboardConversion != null)
                {
                    Vector2 result = new Vector2(0, 0);

                    // Down wins over Up and Left over Right, so each axis is -1, 0 or 1, and a
                    // diagonal gives a vector of length about 1.41.
                    if (KeyboardConversion.CheckButton(Buttons.LeftThumbstickDown))
                        result.Y = -1f;
                    else if (KeyboardConversion.CheckButton(Buttons.LeftThumbstickUp))
                        result.Y = 1f;

                    if (KeyboardConversion.CheckButton(Buttons.LeftThumbstickLeft))
                        result.X = -1f;
                    else if (KeyboardConversion.CheckButton(Buttons.LeftThumbstickRight))
                        result.X = 1f;

                    return result;
                }
            }

            // Unlike the right stick and the triggers, missing input here yields zero instead of
            // an exception.
            return Vector2.Zero;
        }

        public Vector2 CheckRightStick()
        {
            if (GamePadState.IsConnected)
                return GamePadState.ThumbSticks.Right;
            else
            {
                if (KeyboardConversion != null)
                {
                    Vector2 result = new Vector2(0, 0);

                    if (KeyboardConversion.CheckButton(Buttons.RightThumbstickDown))
                        result.Y = -1f;
                    else if (KeyboardConversion.CheckButton(Buttons.RightThumbstickUp))
                        result.Y = 1f;

                    if (KeyboardConversion.CheckButton(Buttons.RightThumbstickLeft))
                        result.X = -1f;
                    else if (KeyboardConversion.CheckButton(Buttons.RightThumbstickRight))
                        result.X = 1f;

                    return result;
                }
            }

            throw new Exception(string.Format("GamePad is not connected for player {0} and there is no " +
                    "KeyboardConversion!", PlayerIndex));
        }

        public float CheckLeftTrigger()
        {
            if (GamePadState.IsConnected)
                return GamePadState.Triggers.Left;
            else
            {
                if (KeyboardConversion != null)
                {
                    // Triggers are digital under keyboard input: 1 while the mapped key is down,
                    // else 0.
                    if (KeyboardConversion.CheckButton(Buttons.LeftTrigger))
                        return 1f;
                    else
                        return 0f;
                }
            }

            throw new Exception(string.Format("GamePad is not connected for player {0} and there is no " +
                    "KeyboardConversion!", PlayerIndex));
        }

        public float CheckRightTrigger()
        {
            if (GamePadState.IsConnected)
                return GamePadState.Triggers.Right;
            else
            {
                if (KeyboardConversion != null)
                {
                    if (KeyboardConversion.CheckButton(Buttons.RightTrigger))
                        return 1f;
                    else
                        return 0f;
                }
            }

            throw new Exception(string.Format("GamePad is not connected for player {0} and there is no " +
                    "KeyboardConversion!", PlayerIndex));
        }

        float VibrateTimer;
        bool isActive;

        /// <summary>
        /// Uses the playerIndex argument, not this instance's PlayerIndex; XNA expects motor speeds
        /// from 0 to 1.
        /// </summary>
        public void JoyPadVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            GamePad.SetVibration(playerIndex, leftMotor, rightMotor);
        }

        /// <summary>
        /// Ignores both motor arguments and sets the given pad's motors to zero.
        /// </summary>
        public void JoyPadStopVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            GamePad.SetVibration(playerIndex, 0f, 0f);
        }
    }
}
