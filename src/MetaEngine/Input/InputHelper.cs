/*
 * Gathers input for four gamepad slots and the mouse behind one object, with overloads that take a
 * PlayerIndex and matching ones that use DefaultPlayerIndex. Update must run once per frame: it
 * advances every GamePadInput, then moves the current mouse state into the previous one before
 * reading a new one. That previous state is what lets the notOld checks tell a fresh press from a
 * held one. Mouse positions can be divided by a scaler to map window pixels onto another
 * resolution.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace MetaEngine.Input
{
    public class InputHelper
    {
        /// <summary>
        /// Holds exactly the four PlayerIndex values, so any PlayerIndex finds an entry.
        /// </summary>
        Dictionary<PlayerIndex, GamePadInput> GamePads;
        MouseState MouseState, OldMouseState;
        Vector2 MousePositionScaler;
        public PlayerIndex DefaultPlayerIndex;

        public InputHelper()
        {
            this.GamePads = new Dictionary<PlayerIndex, GamePadInput>(4);
            this.GamePads.Add(PlayerIndex.One,   new GamePadInput(PlayerIndex.One));
            this.GamePads.Add(PlayerIndex.Two,   new GamePadInput(PlayerIndex.Two));
            this.GamePads.Add(PlayerIndex.Three, new GamePadInput(PlayerIndex.Three));
            this.GamePads.Add(PlayerIndex.Four,  new GamePadInput(PlayerIndex.Four));
            // Both states start from readings taken at construction, so a button already held then
            // is not reported as a new press.
            this.MouseState = Mouse.GetState();
            this.OldMouseState = Mouse.GetState();
            this.MousePositionScaler = new Vector2 (1, 1);
            // Used by every overload that takes no PlayerIndex; public so it can be switched at
            // run time.
            this.DefaultPlayerIndex = PlayerIndex.One;
        }

		public void SetMousePositionScaler(Vector2 scaler)
		{
			this.MousePositionScaler = scaler;
		}

        public void Update()
        {
            // Update all the gamepads
            GamePads[PlayerIndex.One].Update();
            GamePads[PlayerIndex.Two].Update();
            GamePads[PlayerIndex.Three].Update();
            GamePads[PlayerIndex.Four].Update();

            // Saves the previous frame's mouse readings before the new read below; in the other
            // order every notOld check would compare a state with itself.
            OldMouseState = new MouseState(
                MouseState.X,
                MouseState.Y,
                MouseState.ScrollWheelValue,
                MouseState.LeftButton,
                MouseState.MiddleButton,
                MouseState.RightButton,
                MouseState.XButton1,
                MouseState.XButton2);

            this.MouseState = Mouse.GetState();
        }
        
		public void SetKeyboardConversion (PlayerIndex player, KeyboardConversion keybConv)
		{
			// Replaces that pad's whole conversion object, whereas SetKeyboardConversionButton
			// changes one button within the existing one.
			GamePads[player].KeyboardConversion = keybConv;
		}
		
		public void SetKeyboardConversion (KeyboardConversion keybConv)
		{
			GamePads[DefaultPlayerIndex].KeyboardConversion = keybConv;
		}
		
		public void SetKeyboardConversionButton (PlayerIndex player, Buttons button, Keys key)
        {
            GamePads[player].KeyboardConversion.SetButton (button, key);
        }
		public void SetKeyboardConversionButton (Buttons button, Keys key)
		{
			GamePads[DefaultPlayerIndex].KeyboardConversion.SetButton (button, key);
		}

		public bool CheckButton (PlayerIndex player, Buttons button, bool notOldButton)
        {
            return GamePads[player].CheckButton (button, notOldButton);
        }
		public bool CheckButton(PlayerIndex player, Buttons button)
        {
            return GamePads[player].CheckButton (button);
        }
		public bool CheckButton (Buttons button, bool notOldButton)
		{
			return GamePads[DefaultPlayerIndex].CheckButton (button, notOldButton);
		}
		public bool CheckButton (Buttons button)
		{
			return GamePads[DefaultPlayerIndex].CheckButton (button);
		}
        
        public Vector2 CheckLeftStick(PlayerIndex player)
        {
            return GamePads[player].CheckLeftStick();
        }
        public Vector2 CheckLeftStick()
        {
            return GamePads[DefaultPlayerIndex].CheckLeftStick();
        }
		public Vector2 CheckRightStick (PlayerIndex player)
        {
            return GamePads[player].CheckRightStick();
        }
        public Vector2 CheckRightStick()
        {
            return GamePads[DefaultPlayerIndex].CheckRightStick();
        }
        public float CheckLeftTrigger(PlayerIndex player)
        {
            return GamePads[player].CheckLeftTrigger();
        }
        public float CheckLeftTrigger()
        {
            return GamePads[DefaultPlayerIndex].CheckLeftTrigger();
        }
		public float CheckRightTrigger (PlayerIndex player)
        {
            return GamePads[player].CheckRightTrigger();
        }
        public float CheckRightTrigger()
        {
            return GamePads[DefaultPlayerIndex].CheckRightTrigger();
        }
        
        public Vector2 CheckMousePosition()
        {
			// Example: with scaler (2, 2), a cursor at (1280, 720) reports (640, 360); the default
			// (1, 1) returns raw coordinates.
			return new Vector2 (MouseState.X/MousePositionScaler.X, MouseState.Y/MousePositionScaler.Y);
        }
		public bool CheckMouseLeftButton (bool notOldMouseLeft)
        {
			// With notOldMouseLeft false this is true on every frame the button is down. With
			// true, it is true only when the previous state was released. The other mouse buttons
			// follow the same rule.
			return (this.MouseState.LeftButton == ButtonState.Pressed && 
				(!notOldMouseLeft || !(this.OldMouseState.LeftButton == ButtonState.Pressed)));
        }
		public bool CheckMouseLeftButton ()
		{
			return this.CheckMouseLeftButton (false);
		}
		public bool CheckMouseRightButton (bool notOldMouseRight)
		{
			return (this.MouseState.RightButton == ButtonState.Pressed && 
				(!notOldMouseRight  || !(this.OldMouseState.RightButton == ButtonState.Pressed)));
		}
		public bool CheckMouseRightButton ()
		{
			return this.CheckMouseRightButton (false);
		}
		public bool CheckMouseMiddleButton (bool notOldMouseMiddle)
		{
			return (this.MouseState.MiddleButton == ButtonState.Pressed && 
				(!notOldMouseMiddle || !(this.OldMouseState.MiddleButton == ButtonState.Pressed)));
		}
		public bool CheckMouseMiddleButton ()
		{
			return this.CheckMouseMiddleButton (false);
		}
		public bool CheckMouseXButton1 (bool notOldMouseX1)
		{
			return (this.MouseState.XButton1 == ButtonState.Pressed && 
				(!notOldMouseX1 || !(this.OldMouseState.XButton1 == ButtonState.Pressed)));
		}
		public bool CheckMouseXButton1 ()
		{
			return this.CheckMouseXButton1 (false);
		}
		public bool CheckMouseXButton2 (bool notOldMouseX2)
		{
			return (this.MouseState.XButton2 == ButtonState.Pressed && 
				(!notOldMouseX2 || !(this.OldMouseState.XButton2 == ButtonState.Pressed)));
		}
		public bool CheckMouseXButton2 ()
		{
			return this.CheckMouseXButton2 (false);
		}

        public int CheckMouseScrollWhell()
        {
            // Returns the wheel value straight from MouseState, not a change since the last
            // Update.
            return MouseState.ScrollWheelValue;
        }
    }
}
