/*
 * Wraps SpriteBatch so that each shown Draw and DrawString overload passes its position or
 * destination rectangle through the camera given at construction, and multiplies any scale by the
 * camera's ScaleComponent, before calling the base. These methods hide SpriteBatch's members
 * rather than override them, so a call made through a SpriteBatch-typed reference skips the
 * camera.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MetaEngine.Graphics
{
    /// <summary>
    /// A SpriteBatch that places everything it draws through a Camera2D, so the game is laid out
    /// for its default size and shown scaled and offset on the real screen.
    /// </summary>
    public class CustomSpriteBatch : SpriteBatch
    {
        /// <summary>
        /// Set once in the constructor and read by every drawing call.
        /// </summary>
        Camera2D Camera;

        public CustomSpriteBatch(GraphicsDevice graphicsDevice, Camera2D camera)
            : base(graphicsDevice)
        {
            this.Camera = camera;
        }

        /// <summary>
        /// The whole destination rectangle goes through the camera, so no separate scale factor is
        /// applied here.
        /// </summary>
        public new void Draw(Texture2D texture, Rectangle destinationRectangle, Color color)
        {
            base.Draw(texture, Camera.TransformDestinationRectangle(destinationRectangle), color);
        }

        /// <summary>
        /// Origin is in texture pixels, so it is passed on untransformed, as is rotation.
        /// </summary>
        public new void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color,
            float rotation, Vector2 origin, Vector2 scale, SpriteEffects effects, float layerDepth)
        {
            base.Draw(texture, Camera.TransformPosition(position), sourceRectangle, color,
                rotation, origin, scale * Camera.ScaleComponent, effects, layerDepth);
        }

        public new void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color,
            float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            base.Draw(texture, Camera.TransformPosition(position), sourceRectangle, color,
                rotation, origin, scale * Camera.ScaleComponent, effects, layerDepth);
        }

        public new void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
            // Text is always drawn unrotated, from its top-left corner, at layer depth 0.
            base.DrawString(spriteFont, text, Camera.TransformPosition(position), color,
                0f, Vector2.Zero, Camera.ScaleComponent, SpriteEffects.None, 0f);
        }
    }
}
