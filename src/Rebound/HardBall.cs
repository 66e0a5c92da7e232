/*
 * Builds the hard ball: loads the silver ball sprite as one 280x280 frame, passes it to BallBase
 * with the screen size, scales it to 0.125, and sets rebound speed and terminal velocity both to
 * 500.
 */
using MetaEngine.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Rebound
{
    internal class HardBall : BallBase
    {
        // Texture Constants
        private const string TextureFile = @"GameSprites\silverball";
        private const int TextureWidth = 280;
        private const int TextureHeight = 280;


        // Other Constants
        private const float Scaler = 0.125f;

        public HardBall(ContentManager Content, Vector2 screenSize)
            : base(
                Image.LoadFromSpriteSheet(Content.Load<Texture2D>(TextureFile), null, TextureWidth, TextureHeight, 1, 1),
                screenSize)
        {
            SetScale(new Vector2(Scaler, Scaler));
            // Radius is half the image height, so it equals half the width for this square sprite.
            Radius = Image.Height/2;

            ReboundSpeed = 500;
            TerminalVelocity = 500;
        }

        /// <summary>
        /// Reuses the shared ConstContent and ConstScreenSize from BallBase, so those must already
        /// be set.
        /// </summary>
        public HardBall()
            : this(ConstContent, ConstScreenSize)
        {
        }
    }
}
