/*
 * A menu entry that draws a title and, only while selected, a centered row of images; left and
 * right on the pad move the highlight along that row. Update polls the pad on each call, keeps
 * SelectedItem between 0 and the last index, and returns -1 for a new up press and 1 for a new
 * down press, else 0. Its stick checks for up and down use static positions kept by SingleItem
 * rather than its own pad readings. Draw returns the next free Y position, and GetItemID reports
 * the highlighted item's ID.
 */
using System;
using System.Collections.Generic;
using MetaEngine.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using MetaEngine.Input;
using Microsoft.Xna.Framework.Input;

namespace MetaEngine.Graphics.Menu.PreMadeItems
{
    public class HorizontalSubMenu : IMenuItem
    {
        private Image Title;

        // Title is replaced by this one if the whole "menu" is selected:
        public Image SelectedTitle;

        private Color TitleColor;

        /// <summary>
        /// Items, SelectedItems and ItemIDs are read as parallel lists indexed by SelectedItem; the
        /// constructor sizes the last two from Items.
        /// </summary>
        private List<Image> Items;

        // A list of images for when one single item is selected (should have the same length
        // as Items). Best used where a number associated with an item changes.
        public List<Image> SelectedItems;

        // Keeps track of IDs associated with submenu items:
        private List<string> ItemIDs;

        private int SpaceBetweenItems;

        /// <summary>
        /// Index into Items of the highlighted entry; it starts at 0 and only Update moves it.
        /// </summary>
        private int SelectedItem;

        /// <summary>
        /// Static, so every HorizontalSubMenu reads the same pad and shares isHard; Update sets
        /// isHard false on a left press and true only when a right press actually moves the
        /// selection.
        /// </summary>
        public static PlayerIndex player1 = PlayerIndex.One;
        public static bool isHard = false;

        public bool IsSelected { get; protected set; }

        /// <summary>
        /// Copies of SingleItem's shared stick values, refreshed on every Update and flattened to 0
        /// inside the dead zone.
        /// </summary>
        private float oldstickPos;
        private float currentStickPos;

        GamePadState gpState1;
        GamePadState gpOldState1;

        public HorizontalSubMenu(Image titleImg, Color titleColor,
            List<Image> itemList, int spaceBetweenItems, List<string> itemIDs)
        {
            Title = titleImg;
            TitleColor = titleColor;

            Items = itemList;

            // Without IDs each item gets its index as text, so three items answer "0", "1" and
            // "2".
            if (itemIDs != null)
                ItemIDs = itemIDs;
            else
            {
                ItemIDs = new List<string>(Items.Count);
                for (int i = 0; i < Items.Count; i++)
                    ItemIDs.Add(i.ToString());
            }

            // Filled with nulls so SelectedItems indexes like Items; a null entry means the normal
            // image is drawn even while that item is highlighted.
            SelectedItems = new List<Image>(Items.Count);
            for (int i = 0; i < Items.Count; i++)
                SelectedItems.Add(null);

            SpaceBetweenItems = spaceBetweenItems;

            IsSelected = false;
            SelectedItem = 0;
        }

        /// <summary>
        /// The overloads fill in defaults: white title color, 10 pixels between items, and
        /// index-based IDs.
        /// </summary>
        public HorizontalSubMenu(Image titleImg, Color titleColor,
            List<Image> itemList, int spaceBetweenItems)
            : this(titleImg, titleColor, itemList, spaceBetweenItems, null) { }

        public HorizontalSubMenu(Image titleImg, List<Image> itemList,
            int spaceBetweenItems, List<string> itemIDs)
            : this(titleImg, Color.White, itemList, spaceBetweenItems, itemIDs) { }

        public HorizontalSubMenu(Image titleImg, Color titleColor,
            List<Image> itemList, List<string> itemIDs)
            : this(titleImg, titleColor, itemList, 10, itemIDs) { }

        public HorizontalSubMenu(Image titleImg, Color titleColor, List<Image> itemList)
            : this(titleImg, titleColor, itemList, null) { }

        public HorizontalSubMenu(Image titleImg, List<Image> itemList, int spaceBetweenItems)
            : this(titleImg, itemList, spaceBetweenItems, null) { }

        public HorizontalSubMenu(Image titleImg, List<Image> itemList, List<string> itemIDs)
            : this(titleImg, Color.White, itemList, itemIDs) { }

        public HorizontalSubMenu(Image titleImg, List<Image> itemList)
            : this(titleImg, itemList, null) { }

        public bool IsSelectable()
        {
            return true;
        }

        public string GetItemID()
        {
            // Reports the ID of the currently highlighted row item, not one ID for the whole
            // submenu.
            return ItemIDs[SelectedItem];
        }

        public void Select()
        {
            IsSelected = true;
            // The press that moved the selection here must not count as a fresh one next update.
            gpState1 = GamePad.GetState(player1);
        }

        public void Deselect()
        {
            IsSelected = false;
        }

        public int Update(GameTime gameTime, InputHelper input)
        {
            // Shift the last reading to old before polling again, so a press counts only on the
            // frame it begins.
            gpOldState1 = gpState1;

            gpState1 = GamePad.GetState(player1);

            oldstickPos = SingleItem.stickPosOld;
            currentStickPos = SingleItem.stickPos;

            // Dead zone: a value strictly between -0.5 and 0.5 becomes 0, so 0.3 reads as 0 while
            // -0.7 stays -0.7.
            if (currentStickPos < 0.5f && currentStickPos > 0)
            {
                currentStickPos = 0;
            }

            if (currentStickPos > -0.5f && currentStickPos <= 0)
            {
                currentStickPos = 0;
            }

            GamePadState currentGamePadState1 = GamePad.GetState(player1);
            // Left and right count once per press: the D-pad must be up and the stick within half
            // deflection in the previous state. SelectedItem stays clamped to 0 through Items.Count - 1.
            if (currentGamePadState1.DPad.Left == ButtonState.Pressed && gpOldState1.DPad.Left != ButtonState.Pressed || GamePad.GetState(player1).ThumbSticks.Left.X < -0.5f && gpOldState1.ThumbSticks.Left.X >= -0.5f)
            {
                if (SelectedItem > 0)
                {
                    SelectedItem--;
                }
                isHard = false;
            }
            else if (GamePad.GetState(player1).DPad.Right == ButtonState.Pressed && gpOldState1.DPad.Right != ButtonState.Pressed || GamePad.GetState(player1).ThumbSticks.Left.X > 0.5f && gpOldState1.ThumbSticks.Left.X <= 0.5f)
            {
                if (SelectedItem < Items.Count - 1)
                {
                    SelectedItem++;
                    isHard = true;
                }
            }

            // The same dead zone is applied to the previous value; afterwards each value is 0 or
            // has a magnitude of at least 0.5, which the zero tests below rely on.
            if (oldstickPos < 0.5f && oldstickPos >= 0)
            {
                oldstickPos = 0.0f;
            }

            if (oldstickPos > -0.5f && oldstickPos <= 0)
            {
                oldstickPos = 0.0f;
            }

            if (currentStickPos < 0.5f && currentStickPos >= 0)
            {
                currentStickPos = 0.0f;
            }

            if (currentStickPos > -0.5f && currentStickPos <= 0)
            {
                currentStickPos = 0.0f;
            }

            // Up is checked before down, so if both are newly pressed in one frame the method
            // returns -1.
            if (gpState1.DPad.Up == ButtonState.Pressed)
            {
                if (gpOldState1.DPad.Up != ButtonState.Pressed)
                {
                    return -1;
                }
            }

            // A stick value leaving the dead zone upward counts like Up: old 0.2 (flattened to 0)
            // and current 0.8 return -1, while 0.8 held over two frames does not.
            if (currentStickPos > 0 && oldstickPos == 0)
            {
                return -1;
            }

            if (gpState1.DPad.Down == ButtonState.Pressed)
            {
                if (gpOldState1.DPad.Down != ButtonState.Pressed)
                {
                    return 1;
                }
            }

            // The negative direction mirrors Down and returns 1 under the same edge rule.
            if (currentStickPos < 0 && oldstickPos == 0)
            {
                return 1;
            }

            return 0;
        }

        public int Draw(CustomSpriteBatch spriteBatch, int YPos, int screenWidth,
            Color nColor, Color sColor)
        {
            // The title is centered on the normal title's width, even when SelectedTitle is drawn
            // instead.
            float XPos = screenWidth / 2f - Title.Width / 2f;

            Color color = nColor;

            // The title uses TitleColor when selected and nColor otherwise, and that color is then
            // multiplied by the image's tint.
            if (IsSelected)
                color = TitleColor;

            Image img = Title;

            if (IsSelected && SelectedTitle != null)
                img = SelectedTitle;

            color = ColorHelper.MultiplyColors(color, img.Tint);

            spriteBatch.Draw(img.Texture, new Vector2(XPos, YPos), img.Source, color,
                img.RotationRadians, img.Origin, img.Scale, SpriteEffects.None, 0f);

            // Advance by the title's height rounded to the nearest pixel, so 31.6 becomes 32.
            YPos += (int)(Title.Height + 0.5f);

            // While not selected only the title is drawn, and the row takes no vertical space.
            if (!IsSelected)
                return YPos;

            // The first pass measures the row with the same image choice the drawing pass makes,
            // so the centering matches what is drawn.
            float totalWidth = 0;
            float maxHeight = 0;

            for (int i = 0; i < Items.Count; i++)
            {
                if (i == SelectedItem && SelectedItems[i] != null)
                {
                    totalWidth += SelectedItems[i].Width;

                    if (SelectedItems[i].Height > maxHeight)
                        maxHeight = SelectedItems[i].Height;
                }
                else
                {
                    totalWidth += Items[i].Width;

                    if (Items[i].Height > maxHeight)
                        maxHeight = Items[i].Height;
                }
            }

            // Example: widths 40, 60 and 40 with spacing 10 give 160, so on an 800-wide screen the
            // row starts at X 320.
            totalWidth += SpaceBetweenItems * (Items.Count - 1);
            XPos = screenWidth / 2f - totalWidth / 2f;

            for (int i = 0; i < Items.Count; i++)
            {
                color = nColor;
                if (SelectedItem == i) color = sColor;

                Image itemImg = Items[i];

                if (i == SelectedItem && SelectedItems[i] != null)
                    itemImg = SelectedItems[i];

                color = ColorHelper.MultiplyColors(color, itemImg.Tint);

                spriteBatch.Draw(itemImg.Texture, new Vector2(XPos, YPos), itemImg.Source, color,
                    itemImg.RotationRadians, itemImg.Origin, itemImg.Scale, SpriteEffects.None, 0f);

                // Step by the drawn image's width, so a wider SelectedItems image pushes the later
                // items right.
                XPos += itemImg.Width + SpaceBetweenItems;
            }

            // Returns the Y below the row, adding the tallest item's height rounded to the nearest
            // pixel.
            return YPos + (int)(maxHeight + 0.5f);
        }
    }
}
