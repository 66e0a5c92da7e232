/*
 * A ball with a single-frame texture drawn at 0.45 scale that Rebound launches at 680 px per
 * second. The parameterless constructor uses the values stored by BallBase.Initialize.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using MetaEngine.Graphics;

namespace Rebound
{
    class EasierBall : BallBase
    {
        private const string TextureFile = "GameSprites\\ColorBall";
        private const int TextureWidth = 155;
        private const int TextureHeight = 156;
        private const float Scaler = .45f;

        public EasierBall(): this(ConstContent, ConstScreenSize) { }

        public EasierBall(ContentManager Content, Vector2 screenSize)
            : base(Image.LoadFromSpriteSheet(Content.Load<Texture2D>(TextureFile), null, TextureWidth, TextureHeight, 1, 1), screenSize)
        {
            SetScale(new Vector2(Scaler, Scaler));
            // Recomputed after SetScale, so Radius reflects the image height after scaling.
            Radius = Image.Height / 2;
            ReboundSpeed = 680;
        }
    }
}
