/*
 * Keeps a vertical list of menu items and a selected index that moves only between selectable
 * entries. Each frame, Update or UpdateNoEvent asks the selected item for a step direction, moves
 * the selection through FindSelectable and swaps the Select and Deselect calls. It then reports a
 * choice when player one presses Start or A, either by raising OnMenuItemClicked or through an out
 * argument. Draw stacks the items top to bottom, passing each item's returned Y to the next.
 */
using System;
using System.Collections.Generic;
using MetaEngine.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MetaEngine.Graphics.Menu
{
    public class Menu
    {
        List<IMenuItem> Items;

        public event EventHandler<MenuItemSelectedEventArgs> OnMenuItemClicked;

        /// <summary>
        /// Index into Items of the highlighted entry; only FindSelectable produces new values for
        /// it.
        /// </summary>
        int Selected;
        public Color NormalColor;
        public Color SelectedColor;
        public InputHelper Input;
        public static PlayerIndex player1 = PlayerIndex.One;
        private PlayerIndex[] player = new PlayerIndex[4] { PlayerIndex.One, PlayerIndex.Two, PlayerIndex.Three, PlayerIndex.Four };
        private int playerCount;

        public Menu(List<IMenuItem> MenuItemList,
            Color normal, Color selected,
            InputHelper input, EventHandler<MenuItemSelectedEventArgs> onItemClick)
        {
            this.Items = MenuItemList;
            // Searching forward from -1 finds the first selectable item; with none, including an
            // empty list, the result stays -1 and the next line's Items[-1] throws.
            this.Selected = FindSelectable(-1, 1);
            Items[this.Selected].Select();
            this.Input = input;
            this.NormalColor = normal;
            this.SelectedColor = selected;
            this.OnMenuItemClicked = onItemClick;
        }

        public Menu(List<IMenuItem> MenuItemList, InputHelper input, EventHandler<MenuItemSelectedEventArgs> onItemClick)
            : this(MenuItemList, Color.White, Color.Gray, input, onItemClick)
        {
        }

        public Menu(List<IMenuItem> MenuItemList,
            Color normal, Color selected,
            InputHelper input)
            : this(MenuItemList, normal, selected, input, null)
        {
        }

        public Menu(List<IMenuItem> MenuItemList, InputHelper input)
            : this(MenuItemList, input, null)
        { }

        /// <summary>
        /// Returns the nearest selectable index past currentSelection in the given direction, with
        /// any larger step clamped to one, and stops at the list ends without wrapping; if nothing
        /// qualifies, currentSelection is returned. Example: items [label, A, B] where label is not
        /// selectable, current 1, direction -5 becomes -1, index 0 is skipped, the loop ends at -1,
        /// and 1 is returned.
        /// </summary>
        private int FindSelectable(int currentSelection, int direction)
        {
            if (direction > 1)
            {
                direction = 1;
            }
            else if (direction < -1)
            {
                direction = -1;
            }
            else if (direction == 0)
            {
                throw new Exception("Cannot find the next selectable item with a direction of 0!");
            }
            for (int i = currentSelection + direction; i >= 0 && i < Items.Count; i += direction)
            {
                if (Items[i].IsSelectable())
                {
                    return i;
                }
            }
            return currentSelection;
        }

        public void Update(GameTime gameTime)
        {
            int direction = Items[Selected].Update(gameTime, Input);
            int old = Selected;
            if (direction != 0)
            {
                Selected = FindSelectable(Selected, direction);
            }
            // Deselect and Select run only when the index changed, so pressing past a list end
            // does not trigger them again.
            if (old != Selected)
            {
                Items[old].Deselect();
                Items[Selected].Select();
            }
            // Confirmation is read after navigation, so the event carries the item selected after
            // this frame's move; with no handler attached, the press is ignored.
            if ((Input.CheckButton(player1, Buttons.Start, true) || Input.CheckButton(player1, Buttons.A, true)) && OnMenuItemClicked != null)
            {
                OnMenuItemClicked(this, new MenuItemSelectedEventArgs(Items[Selected]));
            }
        }

        public bool UpdateNoEvent(GameTime gameTime, out MenuItemSelectedEventArgs eventArgs)
        {
            eventArgs = null;
            int direction = Items[Selected].Update(gameTime, Input);
            int old = Selected;
            if (direction != 0)
            {
                Selected = FindSelectable(Selected, direction);
            }
            if (old != Selected)
            {
                Items[old].Deselect();
                Items[Selected].Select();
            }

            // Counts connected gamepads in order from One, stopping at the first disconnected pad:
            // with One and Three connected the count is 1.
            GamePadState gamePad1 = GamePad.GetState(PlayerIndex.One);
            if (gamePad1.IsConnected)
            {
                playerCount = 1;
                GamePadState gamePad2 = GamePad.GetState(PlayerIndex.Two);

                if (gamePad2.IsConnected)
                {
                    playerCount = 2;
                    GamePadState gamePad3 = GamePad.GetState(PlayerIndex.Three);

                    if (gamePad3.IsConnected)
                    {
                        playerCount = 3;
                        GamePadState gamePad4 = GamePad.GetState(PlayerIndex.Four);

                        if (gamePad4.IsConnected)
                        {
                            playerCount = 4;
                        }
                    }
                }
            }

            // Same confirmation test as Update, but the result goes to the caller through
            // eventArgs and the return value.
            if (Input.CheckButton(player1, Buttons.Start, true) || Input.CheckButton(player1, Buttons.A, true))
            {
                eventArgs = new MenuItemSelectedEventArgs(Items[Selected]);
                return true;
            }
            return false;
        }

        public void Draw(CustomSpriteBatch spriteBatch, int StartYPosition, int ScreenWidth)
        {
            // Each item returns the Y where the next one starts, so items stack in list order.
            int YPos = StartYPosition;
            foreach (var item in Items)
            {
                YPos = item.Draw(spriteBatch, YPos, ScreenWidth, NormalColor, SelectedColor);
            }
        }
    }
}
