/*
 * A ball with a 157 by 156 single-frame texture, drawn at one tenth scale, that does not rebound.
 * ReboundSpeed 0 makes Rebound stop it, and Mass 9999 makes it heavy.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using MetaEngine.Graphics;

namespace Rebound
{
    class BallWallBall : BallBase
    {
        private const string TextureFile = "GameSprites\\PsycoBall";
        private const int TextureWidth = 157;
        private const int TextureHeight = 156;
        private const float Scaler = .1f;

        public BallWallBall() : this(ConstContent, ConstScreenSize) { }

        public BallWallBall(ContentManager Content, Vector2 screenSize)
            : base(Image.LoadFromSpriteSheet(Content.Load<Texture2D>(TextureFile), null, TextureWidth, TextureHeight, 1, 1), screenSize)
        {
            SetScale(new Vector2(Scaler, Scaler));
            // Set again after scaling, so Radius follows the image height as it stands now.
            Radius = Image.Height / 2;
            ReboundSpeed = 0;
            Mass = 9999;
        }
    }
}
