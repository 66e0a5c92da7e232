/*
 * Lets keyboard keys stand in for gamepad buttons through a Buttons-to-Keys map, keeping the
 * current and previous keyboard states. Update must run once per frame before CheckButton.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace MetaEngine.Input
{
    public class KeyboardConversion
    {
        private KeyboardState keys;
        private KeyboardState oldKeys;

        public Dictionary<Buttons, Keys> ButtonToKeyDict { get; protected set; }

        public KeyboardConversion(Dictionary<Buttons, Keys> buttonsToKeys)
        {
            if (buttonsToKeys != null)
            {
                this.ButtonToKeyDict = buttonsToKeys;
            }
            else
            {
                this.ButtonToKeyDict = new Dictionary<Buttons, Keys>();
            }
        }

        public KeyboardConversion()
            : this(null)
        { }

        public void SetButton(Buttons button, Keys key)
        {
            if (this.ButtonToKeyDict.ContainsKey(button))
            {
                this.ButtonToKeyDict[button] = key;
            }
            else
            {
                this.ButtonToKeyDict.Add(button, key);
            }
        }

        public bool CheckButton(Buttons button)
        {
            return CheckButton(button, false);
        }

        public bool CheckButton(Buttons button, bool notOldButton)
        {
            // An unmapped button makes the dictionary indexer throw KeyNotFoundException.
            var key = this.ButtonToKeyDict[button];
            // With notOldButton true the key must also have been up last frame, so only the first
            // frame of a press counts.
            return keys.IsKeyDown(key) && !(notOldButton && oldKeys.IsKeyDown(key));
        }

        public void Update()
        {
            // Copying the old state before reading the new one keeps the two frames distinct.
            oldKeys = new KeyboardState(keys.GetPressedKeys());
            keys = Keyboard.GetState();
        }
    }
}
