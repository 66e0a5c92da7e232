/*
 * Builds a small ball whose sprite is picked at random from five colored ball textures each time
 * one is constructed, then scales it to 0.08 and sets its rebound speed to 700.
 */
using MetaEngine;
using MetaEngine.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Rebound
{
    internal class StringBall : BallBase
    {
        // Texture Constants
        private static readonly string[] TextureFiles =
            {
                @"GameSprites\blueball", @"GameSprites\greenball",
                @"GameSprites\redball", @"GameSprites\silverball",
                @"GameSprites\yellowball"
            };

        private const int TextureWidth = 280;
        private const int TextureHeight = 280;

        // Other Constants
        private const float Scale = 0.08f;

        public StringBall(ContentManager Content, Vector2 ScreenSize)
            : base(
                Image.LoadFromSpriteSheet(Content.Load<Texture2D>(TextureFiles[RandomHelper.GetRandomInt(TextureFiles.Length)]), null, TextureWidth, TextureHeight, 1, 1),
                ScreenSize)
        {
            SetScale(new Vector2(Scale, Scale));
            // Radius comes from Width here, and TerminalVelocity is not set, so it keeps whatever
            // value BallBase gives it.
            Radius = Image.Width/2;

            ReboundSpeed = 700;
        }

        /// <summary>
        /// Reuses the shared ConstContent and ConstScreenSize from BallBase.
        /// </summary>
        public StringBall()
            : this(ConstContent, ConstScreenSize)
        {
        }
    }
}
