/*
 * Sets up a 1280x720 XNA game with a variable time step and keeps a ten-entry high score table
 * through the storage device selector. The constructor registers the particle components and the
 * gamer services component. Initialize sizes the back buffer and camera, and the base Initialize
 * then calls LoadContent, which loads fonts and fixed sprites before running the per-screen
 * loaders. High scores go from SortDataThenSave, which inserts scores into hs_Data and opens the
 * selector, to the FindStorageDevice callback, which sends the request to SaveHighScore or
 * LoadHighScore by its token. The shared flags canLoadSave and hasBegun decide whether a selector
 * request is made at all, and the how-to-play screen returns to whatever state was stored in
 * previousGameState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.IO;
using System.Xml.Serialization;
using MetaEngine.Graphics;
using MetaEngine.Graphics.Menu;
using MetaEngine.Input;
using MetaEngine.Audio;

namespace Rebound
{
    public partial class Rebound : Microsoft.Xna.Framework.Game
    {
        const string MenuPlayID = "PLAY";
        const string MenuEasyID = "EASY";
        const string MenuHardID = "HARD";
        const string MenuHighScoresID = "HIGHSCORES";
        const string MenuExitID = "EXIT";

        const int Lives = 5;
        const int Lives2 = 5;

        const string RoundedPaddle = "GameSprites//RoundedPaddle";
        const string AriaPaddle = "GameSprites//AriaPaddle";
        const string StitchesPaddle = "GameSprites//StitchesPaddle";
        const string BlainePaddle = "GameSprites//BlainePaddle";
        const string ClandestinePaddle = "GameSprites//ClandestinePaddle";

        const string Border = "GameSprites//Border";
        const string Boarder = "GameSprites//Border  Horizontal";

        const string LogoSpriteSheetFile = @"TitleSprites\MetaLogoSheet";
        const int LogoFrameWidth = 390;
        const int LogoFrameHeight = 56;
        const float LogoFPS = 4;
        const float LogoScale = 3.0f;

        const string PoweredByTextureFile = @"TitleSprites\PoweredByTheMetaEngine";
        const float PoweredByScale = 0.6f;

        const float TimeToGoToMenu = 1;

        const string MainMenuPlayTextureFile = @"MenuSprites\Play";
        const string MainMenuDifficultyTextureFile = @"MenuSprites\Difficulty";
        const string MainMenuEasyTextureFile = @"MenuSprites\Easy";
        const string MainMenuHardTextureFile = @"MenuSprites\Hard";
        const string MainMenuHighScoresTextureFile = @"MenuSprites\HighScore";
        const string MainMenuExitTextureFile = @"MenuSprites\Exit";

        /// <summary>
        /// Set true by Initialize and whenever SortDataThenSave places a score, and cleared after a
        /// save or load completes; SortDataThenSave opens the storage selector only while it is
        /// true.
        /// </summary>
        bool canLoadSave;

        /// <summary>
        /// High score table held as parallel PlayerName and Score arrays. Initialize creates an
        /// empty one, and LoadHighScore replaces it with the file's contents or with a ten-entry
        /// default in descending order that SortDataThenSave keeps sorted.
        /// </summary>
        public HS_DATA hs_Data;
        bool Debug;

        Camera2D camera;

        Image pressStartImage;
        Sprite pressStartSprite;

        private GameState gameState;
        private PlayingState playingState;

        private bool PaddleOneVibrating;
        private float PaddleOneVibrationTimer;
        private bool PaddleTwoVibrating;
        private float PaddleTwoVibrationTimer;

        private bool pause;
        private bool isEasy = true;

        private int pauseDelayTimer = 0;
        private int scoreToAdd = 0;
        private int score = 0;
        private int score2 = 0;

        private int ballsLost;
        private int ballsLost2;

        private int canPushTimer = 0;
        private int canPushTimerEnd = 10;

        private bool player1Alive = true;
        private bool player2Alive = true;

        private Texture2D blackDot;

        private Sprite clandestine;
        private Sprite stitches;
        private Sprite aria;
        private Sprite blaine;

        private Sprite clandestine2;
        private Sprite stitches2;
        private Sprite aria2;
        private Sprite blaine2;

        private Sprite clandestinePadSprite;
        private Sprite stitchesPadSprite;
        private Sprite ariaPadSprite;
        private Sprite blainePadSprite;
        private Sprite RoundPaddle;

        private Sprite clandestinePadSprite2;
        private Sprite stitchesPadSprite2;
        private Sprite ariaPadSprite2;
        private Sprite blainePadSprite2;
        private Sprite RoundPaddle2;

        private Sprite ariaBeach;
        private Sprite clandestineFirstSky;
        private Sprite blaineFrogCastle;
        private Sprite stitchesDuskYard;
        private Sprite credits;

        private Sprite IntroPicture;

        private Sprite highScore;
        private Sprite onePaddle;
        private Sprite onePaddleFollow;
        private Sprite dualPaddle;
        private Sprite coOp;
        private Sprite versus;

        private Particles.Explosion explosion;
        private Particles.multiLights multiLights;

        private int characterRight = 1;
        private int characterLeft = 0;

        private double CreditsTimer = 2;

        private int GameTypeRight = 1;
        private int GameTypeLeft = 0;

        private Sprite howToPlaySprite;
        private Sprite xButtonSprite;
        private Sprite yButtonSprite;

        private string paddleTexture;
        private string paddleTexture2;

        private bool player1Ready;
        private bool player2Ready;

        private bool playerTwoAvailable;
        private bool canweSaveYet = false;

        private Texture2D BorderTexture;
        private Texture2D BorderHorizonalTexture;

        private Sprite topBorder;
        private Sprite leftBorder;
        private Sprite rightBorder;

        private bool pauseResume = true;

        private bool canPushbutton = false;

        /// <summary>
        /// These indices select the pads that UpdateHowToPlay polls and the signed-in profiles
        /// whose gamertags SortDataThenSave writes for the first and second score.
        /// </summary>
        private PlayerIndex playerOne;
        private PlayerIndex playerTwo;
        private bool playerTwoSet;
        private bool controllerNotConnected;

        private GamerPrivileges gamerPrivileges;
        private GamerPresence gamerPresence;

        private int writeVolume;
        private string datetime;

        /// <summary>
        /// Chosen in the first selector callback; FindStorageDevice uses it only while it is
        /// non-null and still connected.
        /// </summary>
        private StorageDevice storageDevice;

        private GraphicsDeviceManager graphics;
        public CustomSpriteBatch spriteBatch;
        private SpriteHelper spriteHelper;

        private SpriteFont scoreFont;
        private SpriteFont credFont;

        private InputHelper input;

        private bool hasFoundStorageDevice;
        /// <summary>
        /// Set once the first selector result has been ended. After that, FindStorageDevice reuses
        /// storageDevice and SortDataThenSave no longer opens a selector.
        /// </summary>
        private bool hasBegun;

        private GamePadState gpState1;
        private GamePadState gpState2;

        private bool draw1NotConnected;
        private bool draw2NotConnected;

        private double trialTimer;
        private bool TrialOver;
        private bool playerOneAvailable;

        private AnimatedSprite Logo;
        private Sprite PoweredBy;
        private float TimeSinceStopped;
        private List<BallBase> mainMenuBalls;
        private Menu mainMenu;
        private float elapsedMenuTime;
        private GamePadState gpOldState1;
        private GamePadState gpOldState2;

        private float demoTimer = 20;
        private float demoExplodeTimer = 1;
        private bool drawDemoBalls = true;

        private List<BallBase> demoBalls;
        private float demoElapsedTime;
        private bool explodeBalls;

        private int currentBallIndex;
        private string currentDate;
        private string currentTime;
        private List<BallBase> clockBallsTime;
        private List<BallBase> clockBallsDate;

        private GamePadState pad1;
        private GamePadState pad2;
        private GamePadState pad1Old;
        private GamePadState pad2Old;

        private KeyboardState key1State;
        private KeyboardState key2State;
        private KeyboardState oldKey1State;
        private KeyboardState oldKey2State;

        private bool characterInvalid1;
        private bool characterInvalid2;

        /// <summary>
        /// Seeded from the current tick count cast to int, so each run starts from a different
        /// sequence.
        /// </summary>
        private Random rand = new Random((int)(DateTime.Now.Ticks));

        private float ballTimer = 10;

        private bool cannotDisplayScores = true;

        #region Gameplay Variables

        private List<BallBase> ballList;
        private Paddle paddle;
        private Paddle paddle2;
        private Wall wall;
        private float elapsedTime;
        private int P1BallsLeft;
        private int P2BallsLeft;
        private bool firstBallDropped = false;

        Color paddle2Color;

        int ballType;
        int playerOneScore;
        int playerTwoScore;

        private bool canPause;

        private List<BallBase> pauseBalls;

        private bool endGame;
        private bool selectingPlayerTwo;
        private bool drawPauseBalls;
        private List<BallBase> gameOverBalls;

        private bool player1Wins;
        private bool scoreTied;

        private List<BallBase> HighScoreBalls;

        #endregion

        float masterVolume = 0.5f;
        float masterVolumeControl;

        AudioEngine audEngine = AudioHelper.audioEngine;
        SoundBank sndBank = AudioHelper.soundBank;
        WaveBank wvBank = AudioHelper.waveBank;

        Microsoft.Xna.Framework.Audio.SoundEffect titleMusic;        
        SoundEffectInstance titleMusicInstance;
        Microsoft.Xna.Framework.Audio.SoundEffect menuMusic;
        SoundEffectInstance menuMusicInstance;
        Microsoft.Xna.Framework.Audio.SoundEffect gameMusic;
        SoundEffectInstance gameMusicInstance;

        MediaLibrary sampleMediaLibrary;

        AudioHelper.Sound sound = new AudioHelper.Sound();

        Random random;

        SpriteFont font;

        Sprite purchaseScreenSprite;

        /// <summary>
        /// The state that UpdateHowToPlay restores when B or Back is pressed on the how-to-play
        /// screen.
        /// </summary>
        GameState previousGameState;

        bool showPlayerNotPrivilege;

        bool isPrivileged;
        bool isPrivileged2;
        bool playerOneConnected;
        bool playerTwoConnected;
        bool showPlayerNotConnectedToLive;

        bool drawPressBOrBackToExit;

        public Rebound()
        {
            // The graphics device manager is created in the constructor so that XNA can build the
            // graphics device before Initialize runs.
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            camera = new Camera2D();
            explosion = new Particles.Explosion(this, "Fire");

            // Components added to this collection are initialized, updated and drawn by the base
            // Game along with this class.
            this.Components.Add(explosion);
            multiLights = new Particles.multiLights(this, "sparktest");
            this.Components.Add(multiLights);

            // Guide and Gamer.SignedInGamers, which the high score code below uses, need this
            // component to be registered.
            this.Components.Add(new GamerServicesComponent(this));
        }

        protected override void Initialize()
        {
            // ApplyChanges commits the 1280x720 size before the camera reads the viewport below.
            // With IsFixedTimeStep off, Update runs once per frame with a variable elapsed time.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            this.IsFixedTimeStep = false;
            graphics.ApplyChanges();
            // This runs ahead of base.Initialize, which calls LoadContent, so the ball setup is in
            // place before LoadContent builds HighScoreBalls.
            BallBase.Initialize(Content, ScreenSize);
            base.Initialize();

            AudioHelper.Initialize();
            InitializeMusicInput();

            // ScreenSize is mapped onto the viewport's pixel size, which already reflects the
            // ApplyChanges call above.
            camera.SetProjection(ScreenSize, new Vector2(GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), 0.9f);

            hs_Data = new HS_DATA();
            // It starts true so the save gate in SortDataThenSave is open from the first game.
            canLoadSave = true;

            Window.Title = datetime;
        }

        protected override void LoadContent()
        {
            HighScoreBalls = BallString.GetBallString<StringBall>("HIGHSCORE", 30, 300);
            // The sprite batch is built around the camera from Initialize, and the sprite helper
            // draws through that batch, so the batch is created first.
            spriteBatch = new CustomSpriteBatch(GraphicsDevice, camera);
            spriteHelper = new SpriteHelper(spriteBatch);
            scoreFont = Content.Load<SpriteFont>("ScoreFont");
            credFont = Content.Load<SpriteFont>("credFont");

            blackDot = Content.Load<Texture2D>("black_dot");

            Image IntroImage = new Image(Content.Load<Texture2D>("GameSprites\\Intro"), null, Vector2.Zero, new Vector2(1, 1), Color.White);
            IntroPicture = new Sprite(IntroImage, true);

            Image howToPlayImage = new Image(Content.Load<Texture2D>("GameSprites\\howto"), null, Vector2.Zero, new Vector2(1, 1), Color.White);
            howToPlaySprite = new Sprite(howToPlayImage, true);

            Image xButton = new Image(Content.Load<Texture2D>("GameSprites\\xButton"), null, Vector2.Zero, new Vector2(1, 1), Color.White);
            xButtonSprite = new Sprite(xButton, new Vector2(1030, xButton.Height));

            Image yButton = new Image(Content.Load<Texture2D>("GameSprites\\yButton"), null, Vector2.Zero, new Vector2(1, 1), Color.White);
            yButtonSprite = new Sprite(yButton, new Vector2(260, 600));
            yButtonSprite.SetScale(new Vector2(1.5f, 1.5f));
            input = new InputHelper();
            // The per-screen loaders run in this order, after the shared fonts, textures and input
            // helper are ready.
            DebugLoad();
            LoadGameOver();
            LoadMusic();
            LoadGameItems();
            LoadTitle();
            LoadMenu();
            LoadPause();
            LoadCharacters();
            LoadCredits();
            LoadGameTypes();
            LoadBorderTexture();
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// game-specific content.
        /// </summary>
        protected override void UnloadContent()
        {            
        }

        /// <summary>
        /// Callback for Guide.BeginShowStorageDeviceSelector; AsyncState carries the request token
        /// that was passed when the selector was opened.
        /// </summary>
        private void FindStorageDevice(IAsyncResult result)
        {
            // EndShowStorageDeviceSelector is called only for the first result, and later
            // callbacks reuse the stored device.
            if (!hasBegun)
            {
                storageDevice = Guide.EndShowStorageDeviceSelector(result);
                hasBegun = true;
            }

            // Nothing is saved or loaded if no device was chosen or the device has been removed. A
            // token other than the two below is ignored.
            if (storageDevice != null && storageDevice.IsConnected)
            {
                if (result.AsyncState == "saveRequest")
                {
                    SaveHighScore(storageDevice);
                }
                else if (result.AsyncState == "loadRequest")
                {
                    LoadHighScore(storageDevice);
                }
            }
        }

        /// <summary>
        /// Writes hs_Data as XML to the HighScores file in the HighScore container, replacing any
        /// earlier file. Any exception is swallowed, and canLoadSave is cleared only after the
        /// write and the container dispose have both finished.
        /// </summary>
        private void SaveHighScore(StorageDevice storageDevice)
        {
            // Open a storage container.
            try
            {
                StorageContainer container = storageDevice.OpenContainer("HighScore");

                // Get the path of the save game.
                string filename = Path.Combine(container.Path, "HighScores");

                // Open the file, creating it if necessary.
                FileStream stream = File.Open(filename, FileMode.Create);
                // Convert the object to XML data and put it in the stream.
                XmlSerializer serializer = new XmlSerializer(typeof(HS_DATA));

                serializer.Serialize(stream, hs_Data);

                // Close the file.
                stream.Close();

                // Dispose the container, to commit changes.
                container.Dispose();
                canLoadSave = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads hs_Data from the HighScores file, and first creates and saves a default table when
        /// the file does not exist. Only InvalidOperationException is caught, so other exceptions
        /// reach the caller.
        /// </summary>
        private void LoadHighScore(StorageDevice storageDevice)
        {
            // Open a storage container.
            try
            {
                StorageContainer container = storageDevice.OpenContainer("HighScore");

                // Get the path of the save game.
                string filename = Path.Combine(container.Path, "HighScores");

                // Check to see whether the save exists.
                if (!File.Exists(filename))
                {
                    // A missing file is seeded with ten entries whose scores fall from 20000 down
                    // to 100, so later insertions compare against a full, descending table.
                    hs_Data = new HS_DATA(10);

                    hs_Data.PlayerName[0] = "NorthwindStudio";
                    hs_Data.Score[0] = 20000;
                    hs_Data.PlayerName[1] = "Morgan";
                    hs_Data.Score[1] = 15000;
                    hs_Data.PlayerName[2] = "Riley";
                    hs_Data.Score[2] = 10000;
                    hs_Data.PlayerName[3] = "Casey";
                    hs_Data.Score[3] = 6400;
                    hs_Data.PlayerName[4] = "Stitches";
                    hs_Data.Score[4] = 3200;
                    hs_Data.PlayerName[5] = "Clandestine";
                    hs_Data.Score[5] = 1600;
                    hs_Data.PlayerName[6] = "Aria";
                    hs_Data.Score[6] = 800;
                    hs_Data.PlayerName[7] = "Bubbles";
                    hs_Data.Score[7] = 400;
                    hs_Data.PlayerName[8] = "Orius";
                    hs_Data.Score[8] = 200;
                    hs_Data.PlayerName[9] = "Rebound";
                    hs_Data.Score[9] = 100;

                    // Dispose the container, to commit changes.
                    container.Dispose();

                    // SaveHighScore writes the default table to disk, so the File.Exists check
                    // below finds the file and reads it back into hs_Data.
                    SaveHighScore(storageDevice);
                }

                if (File.Exists(filename))
                {
                    // Open the file.
                    FileStream stream = File.Open(filename, FileMode.Open);

                    // Read the data from the file.
                    XmlSerializer serializer = new XmlSerializer(typeof(HS_DATA));

                    // The table in memory is replaced as a whole by the one read from the file.
                    hs_Data = (HS_DATA)serializer.Deserialize(stream);

                    // Close the file.
                    stream.Close();
                    canLoadSave = false;
                }

                // Dispose the container.
                container.Dispose();
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Inserts the two final scores into hs_Data and then asks for a storage device so the
        /// table can be saved. Each score goes into the first slot it strictly beats, and the
        /// second score is compared against the table after the first has been placed. For example,
        /// with scores 20000, 15000, 10000, 6400 down to 100 and a score of 7000, slot 3 is the
        /// first one it beats. Entries 3 through 8 move to 4 through 9, the old 100 in slot 9 is
        /// dropped, and 7000 takes slot 3.
        /// </summary>
        private void SortDataThenSave(int score, int score2)
        {
            int swapIndex = -1;
            for (int i = 0; i < hs_Data.Count; ++i)
            {
                // The comparison is strict, so a score equal to an entry lands below it. A score
                // no higher than the last entry leaves swapIndex at -1 and is not recorded.
                if (score > hs_Data.Score[i])
                {
                    swapIndex = i;
                    break;
                }
            }

            // Each score that places on the table is recorded, and a save is requested when either
            // one did.
            if (swapIndex > -1)
            {
                // Entries are shifted from the bottom up so each one is copied before it is
                // overwritten; the last entry falls off the table.
                for (int i = hs_Data.Count - 1; i > swapIndex; i--)
                {
                    hs_Data.PlayerName[i] = hs_Data.PlayerName[i - 1];
                    hs_Data.Score[i] = hs_Data.Score[i - 1];
                }

                // Copy the dude with the higha score to the top
                if (Gamer.SignedInGamers[playerOne] != null)
                {
                    if (Gamer.SignedInGamers[playerOne].IsGuest)
                    {
                        hs_Data.PlayerName[swapIndex] = "Guest";
                    }
                    else
                    {
                        hs_Data.PlayerName[swapIndex] = Gamer.SignedInGamers[playerOne].Gamertag;
                    }
                }
                else
                {
                    hs_Data.PlayerName[swapIndex] = "Guest";
                }
                hs_Data.Score[swapIndex] = score;

                canLoadSave = true;
            }

            swapIndex = -1;
            for (int i = 0; i < hs_Data.Count; ++i)
            {
                if (score2 > hs_Data.Score[i])
                {
                    swapIndex = i;
                    break;
                }
            }

            // The same insertion runs for the second score, with the name taken from playerTwo's
            // profile.
            if (swapIndex > -1)
            {
                for (int i = hs_Data.Count - 1; i > swapIndex; i--)
                {
                    hs_Data.PlayerName[i] = hs_Data.PlayerName[i - 1];
                    hs_Data.Score[i] = hs_Data.Score[i - 1];
                }

                if (Gamer.SignedInGamers[playerTwo] != null)
                {
                    if (Gamer.SignedInGamers[playerTwo].IsGuest)
                    {
                        hs_Data.PlayerName[swapIndex] = "Guest";
                    }
                    else
                    {
                        hs_Data.PlayerName[swapIndex] = Gamer.SignedInGamers[playerTwo].Gamertag;
                    }
                }
                else
                {
                    hs_Data.PlayerName[swapIndex] = "Guest";
                }
                hs_Data.Score[swapIndex] = score2;
                canLoadSave = true;
            }

            // The selector is not shown while the Guide is already open, or once hasBegun has been
            // set by an earlier selector result.
            if (canLoadSave && !Guide.IsVisible && !hasBegun)
            {
                Guide.BeginShowStorageDeviceSelector(FindStorageDevice, "saveRequest");
            }
        }

        private void UpdateHowToPlay(GameTime gameTime)
        {
            // Returns to previousGameState while B or Back is down on either player's pad. It
            // checks the current button state on each update, not the change from released to
            // pressed.
            if (GamePad.GetState(playerOne).Buttons.B == ButtonState.Pressed ||
               GamePad.GetState(playerTwo).Buttons.B == ButtonState.Pressed ||
               GamePad.GetState(playerOne).Buttons.Back == ButtonState.Pressed ||
               GamePad.GetState(playerTwo).Buttons.Back == ButtonState.Pressed)
            {
                gameState = previousGameState;
            }
        }

        private void DrawHowToPlay(GameTime gameTime)
        {
            // The instructions sprite is queued with the helper and rendered between Begin and End
            // of the camera sprite batch.
            spriteBatch.Begin();
            spriteHelper.DrawSprite(howToPlaySprite);

            spriteHelper.Render(false, false);

            spriteBatch.End();
        }
    }
}
