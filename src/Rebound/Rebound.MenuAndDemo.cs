/*
 * Runs the title menu, an attract-mode demo, a ball-text clock and the loading of the character
 * sprites for the game class. LoadMenu builds the menu items and the "REBOUND" title balls, and
 * MainMenuUpdate turns a selected item ID into a game-state change, a difficulty flag, or a save
 * and exit. When the menu has been idle for demoTimer seconds, or X is held, LoadDemo rebuilds the
 * demo balls and the state becomes Demo. DemoUpdate then knocks the letters loose one at a time
 * and returns to the menu on Start or A. The menu and demo share the elapsedMenuTime,
 * demoElapsedTime, explodeBalls, currentBallIndex and canPushTimer fields, and the demo resets
 * them when it hands control back.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using MetaEngine;
using MetaEngine.Collision;
using MetaEngine.Graphics;
using MetaEngine.Graphics.Menu;
using MetaEngine.Graphics.Menu.PreMadeItems;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace Rebound
{
    public partial class Rebound : Game
    {
        #region MainMenu
        private void LoadMenu()
        {
            // Stored as a short time string once, when the menu loads; this method does not
            // refresh it.
            datetime = DateTime.Now.ToShortTimeString();

            // The title word is laid out as a string of StringBall objects, and MainMenuUpdate and
            // DrawMainMenu step through them each frame.
            mainMenuBalls = BallString.GetBallString<StringBall>("REBOUND", 200, 100);

            // The items appear in the order they are added: Play, Difficulty, High Scores, Exit.
            List<IMenuItem> titles = new List<IMenuItem>();
            Texture2D titleTex = Content.Load<Texture2D>(MainMenuPlayTextureFile);
            // Each menu entry has a normal image and a selected image from the same texture, both
            // tinted with ColorHelper.HalfAlpha.
            Image        title = new Image(titleTex, MainMenuPlaySource, Vector2.Zero, MainMenuPlayScale, ColorHelper.HalfAlpha);
            Image  titleSelect = new Image(titleTex, MainMenuPlaySelectedSource, Vector2.Zero, MainMenuPlaySelectedScale, ColorHelper.HalfAlpha);

            // SingleItem pairs the normal and selected image with the ID that MainMenuUpdate
            // compares against.
            SingleItem titlePlay = new SingleItem(title, titleSelect, MenuPlayID);
            titles.Add(titlePlay);

            Texture2D difficultyTex = Content.Load<Texture2D>(MainMenuDifficultyTextureFile);
            Image difficultyImage = new Image(difficultyTex, MainMenuDifficultySource, Vector2.Zero, MainMenuDifficultyScale, ColorHelper.HalfAlpha);
            Image difficultySelected = new Image(difficultyTex, MainMenuDifficultySelectedSource, Vector2.Zero, MainMenuDifficultySelectedScale, ColorHelper.HalfAlpha);

            List<Image> difficultyItems = new List<Image>();
            List<Image> difficultySelectedItems = new List<Image>();
            List<string> ids = new List<string>();

            Texture2D easyTex = Content.Load<Texture2D>(MainMenuEasyTextureFile);

            difficultyItems.Add(new Image(easyTex, MainMenuEasySource, Vector2.Zero, MainMenuEasyScale,
                ColorHelper.HalfAlpha));
            difficultySelectedItems.Add(new Image(easyTex, MainMenuEasySelectedSource, Vector2.Zero, MainMenuEasySelectedScale, 
                ColorHelper.HalfAlpha));

            ids.Add(MenuEasyID);

            Texture2D hardTex = Content.Load<Texture2D>(MainMenuHardTextureFile);

            difficultyItems.Add(new Image(hardTex, MainMenuHardSource, Vector2.Zero, MainMenuHardScale,
                ColorHelper.HalfAlpha));
            difficultySelectedItems.Add(new Image(hardTex, MainMenuHardSelectedSource, Vector2.Zero, MainMenuHardSelectedScale,
                ColorHelper.HalfAlpha));

            ids.Add(MenuHardID);

            // difficultyItems and ids are filled in the same order, easy then hard, so each image
            // index matches its ID.
            HorizontalSubMenu difficulty = new HorizontalSubMenu(difficultyImage, Color.Red, difficultyItems, 50, ids);
            difficulty.SelectedTitle = difficultySelected;
            // The selected images must stay in the same order as difficultyItems.
            difficulty.SelectedItems = difficultySelectedItems;

            titles.Add(difficulty);

            Texture2D highScoreTex = Content.Load<Texture2D>(MainMenuHighScoresTextureFile);
            Image highScoreImage = new Image(highScoreTex, MainMenuHighScoresSource, Vector2.Zero, MainMenuHighScoresScale, ColorHelper.HalfAlpha);
            Image highScoreSelected = new Image(highScoreTex, MainMenuHighScoresSelectedSource, Vector2.Zero, MainMenuHighScoresSelectedScale, ColorHelper.HalfAlpha);

            SingleItem highScores = new SingleItem(highScoreImage, highScoreSelected, MenuHighScoresID);
            titles.Add(highScores);

            Texture2D exit = Content.Load<Texture2D>(MainMenuExitTextureFile);
            Image exitImage = new Image(exit, MainMenuExitSource, Vector2.Zero, MainMenuExitScale, ColorHelper.HalfAlpha);
            Image exitSelected = new Image(exit, MainMenuExitSelectedSource, Vector2.Zero, MainMenuExitSelectedScale, ColorHelper.HalfAlpha);

            SingleItem exitItem = new SingleItem(exitImage, exitSelected, MenuExitID);
            titles.Add(exitItem);

            Texture2D pushStart = Content.Load<Texture2D>("MenuSprites\\PressStart");
            pressStartImage = new Image(pushStart, null, new Vector2(pushStart.Width / 2,
                      pushStart.Height / 2), new Vector2(0.3f,
                      0.3f), Color.White);
            // Horizontally centred at 98% of screen height, so the image's centre sits near the
            // bottom edge.
            pressStartSprite = new Sprite(pressStartImage, new Vector2(ScreenSize.X / 2f, ScreenSize.Y * 0.98f));

            // Built last, once every item in titles exists, and given the shared input object.
            mainMenu = new Menu(titles, Color.White, Color.Red, input);
        }

        private void MainMenuUpdate(GameTime gameTime)
        {
            // The previous left-stick Y is kept before the current value is read, and both are
            // static on SingleItem, so they are set here before mainMenu.UpdateNoEvent runs later
            // in this call.
            SingleItem.stickPosOld = SingleItem.stickPos;
            SingleItem.stickPos = GamePad.GetState(playerOne).ThumbSticks.Left.Y;
            // Fires only on the frame when all four D-pad directions are newly pressed together; a
            // direction that was already down on the previous frame blocks it.
            if(gpState1.DPad.Right == ButtonState.Pressed && gpOldState1.DPad.Right != ButtonState.Pressed && gpState1.DPad.Up == ButtonState.Pressed && gpOldState1.DPad.Up != ButtonState.Pressed && gpState1.DPad.Down == ButtonState.Pressed && gpOldState1.DPad.Down != ButtonState.Pressed && gpState1.DPad.Left == ButtonState.Pressed && gpOldState1.DPad.Left != ButtonState.Pressed)
            {
                sound.Play(BallHit);
                demoTimer = 20;
            }
            elapsedMenuTime += (float)gameTime.ElapsedGameTime.TotalSeconds; 
            

            // elapsedMenuTime is not reset here; DemoUpdate sets it back to 0 when it returns to
            // the menu, so the idle countdown starts over.
            if (elapsedMenuTime >= demoTimer || gpState1.Buttons.X == ButtonState.Pressed)
            {
                LoadDemo();
                gameState = GameState.Demo;
            }
            MenuItemSelectedEventArgs selectedItem;
            // UpdateNoEvent reports a choice through its return value and the out argument instead
            // of raising an event, so the branches below handle that choice in this frame.
            if (mainMenu.UpdateNoEvent(gameTime, out selectedItem))
            {
                // Play leaves isEasy unchanged, so the difficulty from an earlier Easy or Hard
                // choice carries over.
                if (selectedItem.ItemID == MenuPlayID && canPushbutton == true)
                {
                    ballList.Clear();
                    pauseDelayTimer = 0;
                    canPushTimer = 0;
                    gameState = GameState.PickPlayState;
                    sound.Play(BallLost);
                }
                else if (selectedItem.ItemID == MenuEasyID && canPushbutton == true)
                {
                    ballList.Clear();
                    pauseDelayTimer = 0;
                    isEasy = true;
                    canPushTimer = 0;
                    gameState = GameState.PickPlayState;
                    sound.Play(BallLost);
                }
                else if (selectedItem.ItemID == MenuHardID && canPushbutton == true)
                {
                    ballList.Clear();
                    pauseDelayTimer = 0;
                    isEasy = false;
                    canPushTimer = 0;
                    gameState = GameState.PickPlayState;
                    sound.Play(BallLost);
                }
                else if (selectedItem.ItemID == MenuHighScoresID && canPushbutton == true)
                {
                    canPushTimer = 0;
                    gameState = GameState.HighScores;
                }
                else if (selectedItem.ItemID == MenuExitID)
                {
                    // The high score is saved only when a storage device is present and connected;
                    // otherwise the game exits without saving.
                    if (storageDevice != null && storageDevice.IsConnected)
                    {
                        SaveHighScore(storageDevice);
                    }
                    Exit();
                }
            }
            // Updates every title ball on each menu frame, even on a frame when a choice has just
            // changed gameState.
            for (int i = 0; i < mainMenuBalls.Count; i++)
            {
                mainMenuBalls[i].Update(gameTime);
            }
        }


        private void DrawMainMenu(GameTime gameTime)
        {
            // DrawSprite only queues the balls, and Render draws them inside the Begin/End pair
            // below. Because Render runs before mainMenu.Draw, the menu is drawn over the balls.
            foreach (BallBase ball in mainMenuBalls)
            {
                spriteHelper.DrawSprite(ball);
            }
            spriteBatch.Begin();
            spriteHelper.Render(false, false);
            mainMenu.Draw(spriteBatch, 10, (int)ScreenSize.X);
            spriteBatch.End();
        }
        #endregion
        #region Demo
        /// <summary>
        /// demoBalls is replaced on each call, so every demo starts from freshly laid-out letters
        /// with mass 500 and gravity 100.
        /// </summary>
        private void LoadDemo()
        {           
            demoBalls = BallString.GetBallString<StringBall>("Rebound", 200, 100);
			for(int i = 0; i < demoBalls.Count; i++)
            {
                demoBalls[i].Mass = 500;
                demoBalls[i].SetGravity(100);
            }
        }

        private void DemoUpdate(GameTime gameTime)
        {
            // The timer stops once every ball has been knocked loose, so demoElapsedTime holds its
            // value until the demo is left.
            if (explodeBalls == false)
            {
                demoElapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds; 
            }
            // demoElapsedTime is never lowered inside this block. After it first reaches
            // demoExplodeTimer, one more ball is knocked loose on each following frame. For
            // example, with 7 balls, indices 0 through 6 go on 7 frames in a row, and the frame
            // that handles index 6 sets explodeBalls.
            if (demoElapsedTime >= demoExplodeTimer && explodeBalls == false)
            {
				// This is checked before the bounce, so the last ball is still bounced on the
				// frame that sets explodeBalls.
				if(currentBallIndex >= demoBalls.Count - 1)
                {
                    explodeBalls = true;
                }
                int randomPosX = 0;
                int randomPosY = 0;
                // rand.Next(20) gives 0 to 19, and values below 10 are half of those, so each sign
                // is chosen with even odds.
                if (rand.Next(20) < 10)
                {
                    // Random.Next with equal bounds returns that bound, so each component is
                    // exactly 3 or -3. The bounce vector is therefore one of the four diagonals
                    // (±3, ±3).
                    randomPosX = rand.Next(3, 3);
                }
                else
                {
                    randomPosX = rand.Next(-3, -3);
                }
                if (rand.Next(20) < 10)
                {
                    randomPosY = rand.Next(3, 3);
                }
                else
                {
                    randomPosY = rand.Next(-3, -3);
                }
                demoBalls[currentBallIndex].Bounce(new Vector2(randomPosX, randomPosY));
                // A loosened ball gets gravity 400 in place of the 100 set in LoadDemo.
                demoBalls[currentBallIndex].SetGravity(400);
				// The index stops at the last ball, so it never goes past the end of demoBalls.
				if(currentBallIndex < demoBalls.Count - 1)
					currentBallIndex++;
            }
            // Every ball is updated each frame, including letters not yet knocked loose.
            for (int i = 0; i < demoBalls.Count; i++)
            {
                demoBalls[i].Update(gameTime);
                // A ball that leaves the screen on either axis is moved back to the screen centre.
                // This happens after its own update and before its collisions are resolved.
                if (demoBalls[i].Position.X < 0 || demoBalls[i].Position.X > ScreenSize.X
                    || demoBalls[i].Position.Y < 0 || demoBalls[i].Position.Y > ScreenSize.Y)
                {
                    demoBalls[i].SetPosition(new Vector2(ScreenSize.X / 2, ScreenSize.Y / 2));
                }
                // j runs only below i, so each pair is tested once per frame. Ball i is checked
                // against balls already updated earlier in this pass.
                for (int j = 0; j < i; j++)
                {
                    CollisionReaction.React(demoBalls[i], demoBalls[j], CollisionDetection.Detect(demoBalls[i], demoBalls[j]));
                }
            }
            var keyboardState = Keyboard.GetState();
            // Start or A on any of the four controllers leaves the demo. The gameState check makes
            // this act only while the game is still in Demo.
            if (gameState == GameState.Demo &&
                (GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed
                 || GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed
                 || GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Pressed
                 || GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed
                 || GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Pressed
                 || GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed
                 || GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed
                 || GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Pressed))
            {
                // Clears the demo progress so the next demo bounces from the first ball again, and
                // restarts the menu's idle countdown.
                elapsedMenuTime = 0;
                demoElapsedTime = 0;
                explodeBalls = false;
                currentBallIndex = 0;
                // Set to 0 here, as the menu choices also do on a state change.
                canPushTimer = 0;
                gameState = GameState.MainMenu;
            }
        }
        private void DrawDemo(GameTime gameTime)
        {
			// The balls are drawn only while drawDemoBalls is set; otherwise this method draws
			// nothing.
			if(drawDemoBalls)
			{
	 			foreach (BallBase ball in demoBalls)
	            {
	                spriteHelper.DrawSprite(ball);
				
	            }
	            spriteBatch.Begin();
	            spriteHelper.Render(false, false);
	            spriteBatch.End();
	        }
        }
        #endregion
        #region Clock
        /// <summary>
        /// The date and time are read once per call, so the clock balls show the moment LoadClock
        /// ran until it is called again.
        /// </summary>
        private void LoadClock()
        {
            currentDate = DateTime.Now.ToLongDateString();
            currentTime = DateTime.Now.ToLongTimeString();
            clockBallsDate = BallString.GetBallString<StringBall>(currentDate, 200, 50);
            clockBallsTime = BallString.GetBallString<StringBall>(currentTime, 200, 550);
        }

        /// <summary>
        /// Both strings are queued first and then drawn in a single Render inside one Begin/End
        /// pair.
        /// </summary>
        private void DrawClock(GameTime gameTime)
        {
            foreach (BallBase ball in clockBallsTime)
            {
                spriteHelper.DrawSprite(ball);
            }
            foreach (BallBase ball in clockBallsDate)
            {
                spriteHelper.DrawSprite(ball);
            }
            spriteBatch.Begin();
            spriteHelper.Render(false, false);
            spriteBatch.End();
        }
        #endregion

        /// <summary>
        /// Textures and Images are rebuilt on every call, but each sprite is created only while its
        /// field is null. A repeat call keeps the existing sprites and re-applies the positions
        /// below.
        /// </summary>
        public void LoadCharacters()
        {
            // The character portraits are tinted DarkGray at full alpha.
            Image ariaImage = new Image(Content.Load<Texture2D>("GameSprites\\Aria"),
                    null, Vector2.Zero, new Vector2(0.45f, 0.45f), 
                    ColorHelper.ApplyAlphaToColor(Color.DarkGray, 1));

            Image clandestineImage = new Image(Content.Load<Texture2D>("GameSprites\\Clandestine"),
                null, Vector2.Zero, new Vector2(0.42f, 0.42f), 
                ColorHelper.ApplyAlphaToColor(Color.DarkGray, 1));

            Image stitchesImage = new Image(Content.Load<Texture2D>("GameSprites\\Stitches"),
                null, Vector2.Zero, new Vector2(0.7f, 0.7f), 
                ColorHelper.ApplyAlphaToColor(Color.DarkGray, 1));

            Image blaneImage = new Image(Content.Load<Texture2D>("GameSprites\\Blaine"), null, 
                Vector2.Zero, new Vector2(0.75f, 0.75f),
                ColorHelper.ApplyAlphaToColor(Color.DarkGray, 1));

            // The background images are drawn at full scale with a white tint at 0.35 alpha.
            Image AriaBeachImage = new Image(Content.Load<Texture2D>("GameSprites\\beach"), null, 
                Vector2.Zero, new Vector2(1, 1), ColorHelper.ApplyAlphaToColor(Color.White, 0.35f));

            Image clandestineFirstSkyImage = new Image(Content.Load<Texture2D>("GameSprites\\First Sky"), null, 
                Vector2.Zero, new Vector2(1, 1), ColorHelper.ApplyAlphaToColor(Color.White, 0.35f));
            
            Image stitchesDuskYardImage = new Image(Content.Load<Texture2D>("GameSprites\\dusk yard"), null, 
                Vector2.Zero, new Vector2(1, 1), ColorHelper.ApplyAlphaToColor(Color.White, 0.35f));

            Image blaneFrogCastlerImage = new Image(Content.Load<Texture2D>("GameSprites\\FrogCastleNew"), null, 
                Vector2.Zero, new Vector2(1, 1), ColorHelper.ApplyAlphaToColor(Color.White, 0.35f));

            Image ariaPaddle = new Image(Content.Load<Texture2D>("GameSprites\\AriaPaddle"), null, 
                Vector2.Zero, new Vector2(0.25f, 0.25f), Color.White);

            Image blanePaddle = new Image(Content.Load<Texture2D>("GameSprites\\BlanePaddle"), null, 
                Vector2.Zero, new Vector2(0.25f, 0.25f), Color.White);

            Image clandestinePaddle = new Image(Content.Load<Texture2D>("GameSprites\\ClandestinePaddle"), null, 
                Vector2.Zero, new Vector2(0.25f, 0.25f), Color.White);

            Image stitchesPaddle = new Image(Content.Load<Texture2D>("GameSprites\\StitchesPaddle"), null, 
                Vector2.Zero, new Vector2(0.25f, 0.25f), Color.White);

            Image RoundPaddleImage = new Image(Content.Load<Texture2D>("GameSprites\\RoundedPaddle"), 
                null, Vector2.Zero, new Vector2(0.25f, 0.25f), Color.White);

            // Each null check guards more than one field: a non-null aria skips creating
            // ariaPadSprite and ariaBeach as well.
            if (aria == null)
            {
                aria = new Sprite(ariaImage, true);
                ariaPadSprite = new Sprite(ariaPaddle, true);
                ariaBeach = new Sprite(AriaBeachImage, true);
            }
            if (clandestine == null)
            {
                clandestineFirstSky = new Sprite(clandestineFirstSkyImage, true);
                clandestine = new Sprite(clandestineImage, true);
                clandestinePadSprite = new Sprite(clandestinePaddle, true);
            }
            // Runs on every call, outside the null check, so the position is reset each time the
            // characters load.
            clandestinePadSprite.SetPosition(new Vector2(10, 150));
            if (stitches == null)
            {
                stitchesDuskYard = new Sprite(stitchesDuskYardImage, true);
                stitches = new Sprite(stitchesImage, true); 
                // The stitches and blaine paddles for the first side use the one-argument Sprite
                // constructor, unlike the other paddle sprites.
                stitchesPadSprite = new Sprite(stitchesPaddle);
            }
            if (blaine == null)
            {
                blaineFrogCastle = new Sprite(blaneFrogCastlerImage, true);
                blaine = new Sprite(blaneImage, true);
                blainePadSprite = new Sprite(blanePaddle);
            }
            if (RoundPaddle == null)
            {
                RoundPaddle = new Sprite(RoundPaddleImage, true);
            }
            // First-side paddles set here use x 10, and the second-side paddles below use x 600,
            // with y 150 for both.
            RoundPaddle.SetPosition(new Vector2(10, 150));


            // The second-side sprites reuse the same Image objects as the first side, such as
            // ariaImage and ariaPaddle.
            if (aria2 == null)
            {
                aria2 = new Sprite(ariaImage, true);
                ariaPadSprite2 = new Sprite(ariaPaddle, true);
            }
            ariaPadSprite2.SetPosition(new Vector2(600, 150));
            // Each second-side character is placed relative to the horizontal screen centre, with
            // its own offset, such as 200 right and 50 down here.
            aria2.SetPosition(new Vector2(ScreenSize.X / 2f + 200, 50));
            if (clandestine2 == null)
            {
                clandestine2 = new Sprite(clandestineImage, true);
                clandestinePadSprite2 = new Sprite(clandestinePaddle, true);
            }
            // A y of -50 places this sprite's position above the top of the screen.
            clandestine2.SetPosition(new Vector2(ScreenSize.X / 2f + 50, -50));
            clandestinePadSprite2.SetPosition(new Vector2(600, 150));
            if (stitches2 == null)
            {
                stitches2 = new Sprite(stitchesImage, true);
                stitchesPadSprite2 = new Sprite(stitchesPaddle, true);
            }
            stitches2.SetPosition(new Vector2(ScreenSize.X / 2f + 170, 100));
            stitchesPadSprite2.SetPosition(new Vector2(600, 150));
            if (blaine2 == null)
            {
                blaine2 = new Sprite(blaneImage, true);
                blainePadSprite2 = new Sprite(blanePaddle, true);
            }
            blaine2.SetPosition(new Vector2(ScreenSize.X / 2f + 50, 80));
            blainePadSprite2.SetPosition(new Vector2(600, 150));
            if (RoundPaddle2 == null)
            {
                RoundPaddle2 = new Sprite(RoundPaddleImage, true);
            }
            RoundPaddle2.SetPosition(new Vector2(600, 150));
        }
    }
}
