/*
 * Shows one numbered menu entry per level in a grid of NumberOfCoulmns columns, with a preview
 * picture and stats for the highlighted level. Arrow input moves the inherited selectedEntry with
 * wrap-around and calls UpdateLevelInformation, which reads MainGame's lock, high-score and
 * play-count tables by zero-based keys. Selecting an entry applies the trial-mode limit first,
 * then the lock check, before starting GameplayScreen with the zero-based level index. Refusals
 * are shown through MessageBoxScreen popups.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.Graphics;

namespace Ricochet
{
    class LevelSelectScreen : MenuScreen
    {
        /// <summary>
        /// Used both for row steps in HandleInput and for column count in the grid layout, so
        /// changing it changes both.
        /// </summary>
        public static int NumberOfCoulmns = 10;
        int SelectedLevel;
        Texture2D levelPreview;
        Texture2D levelPreviewBackground;

        string levelInformation = string.Empty;

        public LevelSelectScreen() : base("Level Select")
        {
            for (int i = 0; i < MainGame.NumberOfLevels; i++)
            {
                string levelName = (i + 1).ToString();
                MenuEntry levelEntry = new MenuEntry(levelName,false);
                levelEntry.Selected += LevelMenuEntrySelected;
                MenuEntries.Add(levelEntry);
            }

            // Fills the preview and text for level 1 before any input, since Draw uses
            // levelPreview unconditionally.
            UpdateLevelInformation(0);
        }

        void LevelMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            MenuEntry SelectedEntry = sender as MenuEntry;
            // The entry text is the one-based level number set in the constructor.
            SelectedLevel = System.Convert.ToInt32(SelectedEntry.Text);

            MessageBoxScreen message;
            // In trial mode, levels above 25 show a purchase prompt instead of loading.
            if (Guide.IsTrialMode && SelectedLevel > 25)
            {
                message = new MessageBoxScreen("This level is not avaialble in Trial Mode.\nUpgrade to full version now for only 80msp?",MessageBoxButtons.Both);
                message.Accepted += new EventHandler<PlayerIndexEventArgs>(message_Accepted);
                this.ScreenManager.AddScreen(message, e.PlayerIndex);
            }
            else
            {
                // Level 1 is always playable. Any other level n checks key Level{n-1}Locked, the
                // same key UpdateLevelInformation uses, and GameplayScreen receives the zero-based
                // index n-1.
                if ((SelectedLevel == 1) || (!MainGame.LevelLockStates[string.Format("Level{0}Locked", SelectedLevel - 1)]))
                {
                    LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new GameplayScreen((SelectedLevel - 1)));
                }
                else
                {
                    message = new MessageBoxScreen("This level is locked\nUnlock it by playing earlier levels", MessageBoxButtons.AButton);
                    this.ScreenManager.AddScreen(message, e.PlayerIndex);
                }
            }
        }

        void message_Accepted(object sender, PlayerIndexEventArgs e)
        {
            // Any exception from opening the marketplace is caught and reported in a popup.
            try
            {
                Guide.ShowMarketplace(e.PlayerIndex);
            }
            catch
            {
                MessageBoxScreen message = new MessageBoxScreen("There was a problem\naccessing the Marketplace.\nPlease ensure you are using\na valid Xbox Live account.",MessageBoxButtons.AButton);
                this.ScreenManager.AddScreen(message, e.PlayerIndex);
            }
        }
        
        /// <summary>
        /// Replaces the base menu input: grid movement is handled here, and select and cancel go to
        /// the inherited OnSelectEntry and OnCancel.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            if (input.IsMenuUp(ControllingPlayer))
            {
                // Up and down move a whole row. With 40 levels, up from entry 3 gives -7, which
                // wraps to 33, the same column on the last row.
                selectedEntry -= NumberOfCoulmns;
                if (selectedEntry < 0)
                    selectedEntry = (menuEntries.Count + selectedEntry);

                UpdateLevelInformation(selectedEntry);
            }

            if (input.IsMenuDown(ControllingPlayer))
            {
                // With 40 entries, down from 35 gives 45, which wraps to 5.
                selectedEntry += NumberOfCoulmns;
                if (selectedEntry >= menuEntries.Count)
                    selectedEntry -= (menuEntries.Count);

                UpdateLevelInformation(selectedEntry);
            }

            if (input.IsMenuLeft(ControllingPlayer))
            {
                selectedEntry--;
                if (selectedEntry < 0)
                {
                    selectedEntry = (menuEntries.Count) - 1;
                }

                UpdateLevelInformation(selectedEntry);
            }

            if (input.IsMenuRight(ControllingPlayer))
            {
                selectedEntry++;
                if (selectedEntry >= menuEntries.Count)
                    selectedEntry = (menuEntries.Count) - (menuEntries.Count);

                UpdateLevelInformation(selectedEntry);
            }

            // Accept or cancel the menu? We pass in our ControllingPlayer, which may
            // either be null (to accept input from any player) or a specific index.
            // If we pass a null controlling player, the InputState helper returns to
            // us which player actually provided the input. We pass that through to
            // OnSelectEntry and OnCancel, so they can tell which player triggered them.
            PlayerIndex playerIndex;

            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                OnSelectEntry(selectedEntry, playerIndex);
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                OnCancel(playerIndex);
            }
        }

        private void UpdateLevelInformation(int selectedEntry)
        {
            // Shifts to the one-based level number. The keys below use it minus one, so level 5
            // reads Level4Locked, Level4HighScore and Level4PlayedAmount, while preview image
            // names use it as is, as in LevelImages/Level5.
            selectedEntry++;
            levelPreviewBackground = BackgroundScreen.content.Load<Texture2D>("LevelSelectPreviewBackground");
            string lockedKey = string.Format("Level{0}Locked", selectedEntry - 1);
            string playedAmountKey = string.Format("Level{0}PlayedAmount", selectedEntry - 1);
            string highScoreKey = string.Format("Level{0}HighScore", selectedEntry - 1);

            bool IsLevelLocked = MainGame.LevelLockStates[lockedKey];
            // Stats are read only for level 1 or an unlocked level; a locked level gets the locked
            // preview and text instead.
            if (selectedEntry == 1 || !IsLevelLocked)
            {
                int score = MainGame.LevelHighScores[highScoreKey];
                int timesPlayed = MainGame.LevelPlayedAmounts[playedAmountKey];
                levelInformation = string.Format("Highscore: {0}\nTimes Completed: {1}", score, timesPlayed);

                levelPreview = BackgroundScreen.content.Load<Texture2D>(string.Format("LevelImages/Level{0}", selectedEntry));
            }
            else
            {
                levelInformation = "Level Locked";

                levelPreview = BackgroundScreen.content.Load<Texture2D>(string.Format("LevelImages/Level{0}Locked", selectedEntry));
            }
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            // The preview is drawn at half scale at (50,580) with its stats text beside it, and
            // base.Draw draws the menu entries after this batch ends.
            spriteBatch.Begin();

            //Code for drawing Level Picture and information
            spriteBatch.Draw(levelPreview, new Vector2(50, 580), null, Color.White, 0.0f, Vector2.Zero, new Vector2(.5f, .5f), SpriteEffects.None, 1.0f);

            spriteBatch.DrawString(this.ScreenManager.SubFont, this.levelInformation, new Vector2(250, 600), Color.White);

            spriteBatch.End();
            base.Draw(gameTime);
        }

        protected override void UpdateMenuEntryLocations()
        {
            Vector2 position = new Vector2(0f, 175f);

            int yPosition = 75;
            int xPosition = 0;
            int ySpacer = 25;
            int xSpacer = 75;

            int screenWidth = this.ScreenManager.GraphicsDevice.Viewport.Width;
            // Leaves 4 × xSpacer = 300 pixels of margin and splits the rest evenly across the
            // columns. A 1280-wide viewport gives (1280-300)/10 = 98 pixels per column, placing
            // each row's entries at x = 173, 271, ..., 1055.
            screenWidth -= (xSpacer * 4);
            int menuEntrySpacing = screenWidth / NumberOfCoulmns;

            for (int i = 0; i < menuEntries.Count; i++)
            {
                var menuEntry = menuEntries[i];

                int curCoulmn = i % NumberOfCoulmns;
                // Each new row resets x to xSpacer and moves y down by the entry height plus
                // ySpacer, so the first row sits one entry height plus 25 below 75.
                if (curCoulmn == 0)
                {
                    xPosition = xSpacer;
                    yPosition += menuEntry.GetHeight(this) + ySpacer;
                }

                xPosition += menuEntrySpacing;
                position.X = xPosition;
                position.Y = yPosition;

                menuEntry.Position = position;
            }
        }
    }
}
