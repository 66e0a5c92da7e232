/*
 * Holds the game's shared enums and fixed layout data. PlayingState names the paddle and player
 * arrangements, and GameState names the screens and modes the game moves between. The partial
 * Rebound class keeps static sprite-sheet source rectangles, scales and positions for the logo and
 * main menu items, a high-score record struct, and the sound names.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Rebound
{
    /// <summary>
    /// Wall reads this value and moves itself only for MultiPlayerVS.
    /// </summary>
    internal enum PlayingState
    {
        SinglePlayer1Paddle,
        SinglePlayer2Paddles1Follow,
        SinglePlayer2PaddlesSeprateSticks,
        MultiPlayerCoop,
        MultiPlayerVS
    } ;

    internal enum GameState
    {
        TitleScreen,
        ControllerStartScreen,
        MainMenu,
        PickPlayState,
        CharacterSelect,
        Playing,
        HighScores,
        Demo,
        GameOver,
        Credits,
        PreviewMode,
        PurchaseScreen,
        HowToPlay,
    } ;

    public partial class Rebound : Game
    {
        /// <summary>
        /// The logo and powered-by positions below are computed from this fixed 1280x720 size, so
        /// changing it moves them.
        /// </summary>
        private static readonly Vector2 ScreenSize = new Vector2(1280, 720);

        #region Main Menu Logo Variables

        private static readonly Rectangle LogoSpriteSheetSource = new Rectangle(0, -10, 780, 620);
        /// <summary>
        /// X is 1280/2 minus 780*.7142857, about 640 - 557.1 = 82.9; Y is 720/8 = 90.
        /// </summary>
        private static readonly Vector2 LogoPosition = new Vector2(((ScreenSize.X/2) - (780*.7142857f)),
                                                                   ScreenSize.Y/8);
        private static readonly Color PoweredByColor = Color.Goldenrod;
        /// <summary>
        /// Works out to (1280*0.6, 720*0.65) = (768, 468).
        /// </summary>
        private static readonly Vector2 PoweredByPosition = new Vector2((ScreenSize.X*0.6f), ScreenSize.Y*0.65f);

        #endregion

        #region Play Now Button Into XML

        /// <summary>
        /// Each menu item has a normal region and a larger selected region on its sheet; every
        /// scale here is 1, so both keep their source size.
        /// </summary>
        private static readonly Rectangle MainMenuPlaySource = new Rectangle(175, 62, 218, 126);
        private static readonly Rectangle MainMenuPlaySelectedSource = new Rectangle(150, 190, 252, 146);
        private static readonly Vector2 MainMenuPlayScale = new Vector2(1, 1);
        private static readonly Vector2 MainMenuPlaySelectedScale = new Vector2(1, 1);

        #endregion

        #region Difficulty Setting Menu Item Into XML

        private static readonly Rectangle MainMenuDifficultySource = new Rectangle(130, 164, 532, 118);
        private static readonly Rectangle MainMenuDifficultySelectedSource = new Rectangle(94, 298, 606, 134);
        private static readonly Vector2 MainMenuDifficultyScale = new Vector2(1, 1);
        private static readonly Vector2 MainMenuDifficultySelectedScale = new Vector2(1, 1);

        #endregion

        #region Easy Setting Menu Item Into XML

        private static readonly Rectangle MainMenuEasySource = new Rectangle(96, 102, 224, 116);
        private static readonly Rectangle MainMenuEasySelectedSource = new Rectangle(70, 244, 250, 130);
        private static readonly Vector2 MainMenuEasyScale = new Vector2(1, 1);
        private static readonly Vector2 MainMenuEasySelectedScale = new Vector2(1, 1);

        #endregion

        #region Hard Setting Menu Item Into XML

        private static readonly Rectangle MainMenuHardSource = new Rectangle(222, 176, 246, 90);
        private static readonly Rectangle MainMenuHardSelectedSource = new Rectangle(206, 288, 280, 102);
        private static readonly Vector2 MainMenuHardScale = new Vector2(1, 1);
        private static readonly Vector2 MainMenuHardSelectedScale = new Vector2(1, 1);

        #endregion

        #region High Score Setting Menu Item Into XML

        /// <summary>
        /// Parallel arrays: PlayerName[i] and Score[i] belong to the same entry, and Count holds
        /// the length passed in.
        /// </summary>
        public struct HS_DATA
        {
            public string[] PlayerName;
            public int[] Score;

            public int Count;

            /// <summary>
            /// Both arrays get count slots, with names null and scores zero until filled; a default
            /// HS_DATA has null arrays and a Count of 0.
            /// </summary>
            public HS_DATA(int count)
            {
                this.PlayerName = new string[count];
                this.Score = new int[count];
                this.Count = count;
            }
        }

        private static readonly Rectangle MainMenuHighScoresSource = new Rectangle(94, 174, 518, 116);
        private static readonly Rectangle MainMenuHighScoresSelectedSource = new Rectangle(60, 310, 584, 130);
        private static readonly Vector2 MainMenuHighScoresScale = new Vector2(1, 1);
        private static readonly Vector2 MainMenuHighScoresSelectedScale = new Vector2(1, 1);

        #endregion

        private static readonly Rectangle MainMenuExitSource = new Rectangle(180, 190, 192, 100);
        private static readonly Rectangle MainMenuExitSelectedSource = new Rectangle(168, 310, 218, 116);
        private static readonly Vector2 MainMenuExitScale = new Vector2(1, 1);
        private static readonly Vector2 MainMenuExitSelectedScale = new Vector2(1, 1);

        /// <summary>
        /// Asset names for the hit, lost, game-over, level-up and win sounds; they are static but
        /// not readonly.
        /// </summary>
        private static string BallHit = "BallHit";
        private static string BallLost = "BallLost";
        private static string GameOver = "gameover";
        private static string LevelUp = "levelup";
        private static string YouWon = "youwon";
    }
}
