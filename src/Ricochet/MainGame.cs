using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input.Touch;

using EasyStorage;

using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework.Media;
using System.IO;

using Ricochet.Screens;


//THIS WILL BE THE CLASS THAT CONTROLLS VARIOUS PARTS OF THE GAME.
//IT CREATES  NEW SCREEN MANAGER FOR THE MENU SHOWING.
namespace Ricochet
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class MainGame : Microsoft.Xna.Framework.Game
    {

        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        public static Song gameMusic;

        #region Save Game Variables
        ScreenManager screenManager;

        // For saving data.
        public static string containerName = "Ricochet_Saves";
        public static string fileName_LevelHighScores = "Ricochet_HighScores";
        public static IAsyncSaveDevice SaveDevice;

        /// <summary>
        /// Guards LoadHighScores, so the dictionaries are built only once per run.
        /// </summary>
        static bool StatsLoaded = false;

        public static bool IsStartScreenActive = false;

        //THE NUMBER OF LEVELS WITHIN THIS GAME.
        public static int NumberOfLevels = 50;
        
        /// <summary>
        /// Keys follow "Level{i}HighScore", "Level{i}Locked" and "Level{i}PlayedAmount", with i
        /// from 0 to NumberOfLevels - 1. Saving and loading both rebuild keys with this exact
        /// pattern.
        /// </summary>
        public static Dictionary<string, int> LevelHighScores;
        public static Dictionary<string, bool> LevelLockStates;
        public static Dictionary<string, int> LevelPlayedAmounts;
        #endregion


        /// <summary>
        /// This contructor loads the music, adds the background screen which is used for all screens 
        /// and then adds the press start screen.
        /// </summary>
        public MainGame()
        {
            Window.Title = "Ricochet";
            graphics = new GraphicsDeviceManager(this);
            graphics.IsFullScreen = false; 
            // The 1280x720 size is what the menu bounds and the level pixel coordinates are laid
            // out for.
            graphics.PreferredBackBufferHeight = 720;
            graphics.PreferredBackBufferWidth = 1280;            
            Content.RootDirectory = "Content";
            

            // Music starts in the constructor and repeats for the whole session.
            gameMusic = Content.Load<Song>("WhimsyGroove");
            MediaPlayer.Volume = 1.0f;
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(gameMusic);

            screenManager = new ScreenManager(this);

            Components.Add(screenManager);

            // The background is added first, so it stays beneath the press-start screen and later
            // screens.
            screenManager.AddScreen(new BackgroundScreen(), null);
            screenManager.AddScreen(new PressStartScreen(),null);
        }//End of the constructer


        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

        }//End of the initialize method

        /// <summary>
        /// Loads the high scores stored within the games file for the player, if there is no
        /// score loaded or there is no score file saved, it creates a default setting instead
        /// for all levels.
        /// </summary>
        public static void LoadHighScores()
        {
            try
            {
                // Only the first call reads data. Later calls keep the values already in memory.
                if (LevelHighScores == null && StatsLoaded == false)
                {
                    LevelHighScores = new Dictionary<string, int>();
                    LevelLockStates = new Dictionary<string, bool>();
                    LevelPlayedAmounts = new Dictionary<string, int>();


                    //if the save device already has the file stored then open them name with read permissions.
                    if (SaveDevice.FileExists(containerName, fileName_LevelHighScores))
                    {
                        // Each line holds one level as "score-locked-played". For example,
                        // "1200-False-3" means a high score of 1200, unlocked, and played three
                        // times. Convert.ToBoolean reads back the "True"/"False" text that
                        // SaveHighScores writes.
                        SaveDevice.Load(containerName, fileName_LevelHighScores, stream =>
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                //loop all levels stored in the game file.
                                for (int i = 0; i < NumberOfLevels; i++)
                                {
                                    // If the file has fewer lines than NumberOfLevels, the missing
                                    // levels get score 0, locked, and 0 plays.
                                    string line = reader.ReadLine();
                                    //if the line is not empty
                                    if (line != null)
                                    {
                                        //split the line at the hypen.
                                        string[] items = line.Split('-');

                                        //add the level to the levelhighscore dictionary
                                        LevelHighScores.Add("Level" + i.ToString() + "HighScore", Convert.ToInt32(items[0]));
                                        LevelLockStates.Add("Level" + i.ToString() + "Locked", Convert.ToBoolean(items[1]));
                                        LevelPlayedAmounts.Add("Level" + i.ToString() + "PlayedAmount", Convert.ToInt32(items[2]));
                                    }
                                    //if the line is empty add the defult setting for that level into the game
                                    else
                                    {
                                        LevelHighScores.Add("Level" + i.ToString() + "HighScore", 0);
                                        LevelLockStates.Add("Level" + i.ToString() + "Locked", true);
                                        LevelPlayedAmounts.Add("Level" + i.ToString() + "PlayedAmount", 0);
                                    }
                                }
                                
                                //set Stats loaded to true to stop the for loop from happening again
                                StatsLoaded = true;
                            }
                        });
                    }
                    //if the file has never been created before, create a new one with the 
                    //default settings and save the load all of the defualt settings into game
                    else
                    {
                        // A fresh save unlocks only level 0. Every other level starts locked with
                        // a score of 0 and no plays.
                        for (int i = 0; i < NumberOfLevels; i++)
                        {
                            if (i == 0)
                            {
                                LevelLockStates.Add("Level" + i.ToString() + "Locked", false);
                            }
                            else
                            {
                                LevelLockStates.Add("Level" + i.ToString() + "Locked", true);
                            }
                            LevelHighScores.Add("Level" + i.ToString() + "HighScore", 0);
                            LevelPlayedAmounts.Add("Level" + i.ToString() + "PlayedAmount", 0);
                        }
                        //set Stats loaded to true to stop the for loop from happening again
                        StatsLoaded = true;
                    }
                }
            }
            catch
            {
                // Any failure while loading discards whatever was partly read and resets every
                // level to the fresh-save defaults.
                LevelHighScores.Clear();
                LevelLockStates.Clear();
                LevelPlayedAmounts.Clear();
                for (int i = 0; i < NumberOfLevels; i++)
                {
                    if (i == 0)
                    {
                        LevelLockStates.Add("Level" + i.ToString() + "Locked", false);
                    }
                    else
                    {
                        LevelLockStates.Add("Level" + i.ToString() + "Locked", true);
                    }
                    LevelHighScores.Add("Level" + i.ToString() + "HighScore", 0);
                    LevelPlayedAmounts.Add("Level" + i.ToString() + "PlayedAmount", 0);
                }
                StatsLoaded = true;
            }
        }//end of the method load high scores

        /// <summary>
        /// Saves the new High scores recorded into the game file. However, to save it, it 
        /// has to be formated into a string separated by '-' hypens so it can be read back in 
        /// when loaded.
        /// </summary>
        public static void SaveHighScores()
        {
            try
            {
                // When the device is not ready, nothing is written for this call.
                if (SaveDevice.IsReady)
                {
                    SaveDevice.SaveAsync(containerName, fileName_LevelHighScores, stream =>
                    {
                        using (StreamWriter writer = new StreamWriter(stream))
                        {
                            // The loop runs by count, so keys must run from 0 to Count - 1 in all
                            // three dictionaries.
                            for (int i = 0; i < LevelHighScores.Count; i++)
                            {
                                string highScore = Convert.ToString(LevelHighScores["Level" + i.ToString() + "HighScore"]);
                                string locked = Convert.ToString(LevelLockStates["Level" + i.ToString() + "Locked"]);
                                string amountPlayed = Convert.ToString(LevelPlayedAmounts["Level" + i.ToString() + "PlayedAmount"]);

                                // Writes the same hyphen-separated line format that LoadHighScores
                                // splits on.
                                writer.WriteLine(highScore + "-" + locked + "-" + amountPlayed);
                            }
                        }
                    });
                }
            }
            catch
            {
                
            }
            
        }//end of the method save high scores

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            
        }//End of the update method

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
                                    
            base.Draw(gameTime);            
        }//End of the draw method      
        
        
    }
}
