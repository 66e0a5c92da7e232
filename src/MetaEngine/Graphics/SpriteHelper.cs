/*
 * Batches sprite draws for one frame. DrawSprite and DrawSprites only queue sprites. Render draws
 * the visible ones in the order they were queued and then empties the queue, so sprites must be
 * queued again every frame.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MetaEngine.Graphics
{
    /// <summary>
    /// Helper for drawing sprites.
    /// Collects all the sprites to be drawn before the draw phase, This allows for fewer sprite batches.
    /// </summary>
    public class SpriteHelper
    {
        CustomSpriteBatch SpriteBatch;
        List<Sprite> Sprites;

        public SpriteHelper(CustomSpriteBatch spriteBatch)
        {
            this.Sprites = new List<Sprite>();
            this.SpriteBatch = spriteBatch;
        }

        public void DrawSprite(Sprite sprite)
        {
            Sprites.Add(sprite);
        }

        public void DrawSprites(params Sprite[] sprites)
        {
            foreach (Sprite sprite in sprites)
            {
                DrawSprite(sprite);
            }
        }

        /// <summary>
        /// Begin and End let a caller share one batch: Render(true, false) leaves the batch open
        /// for further draws, and the caller must end it.
        /// </summary>
        public void Render(bool Begin, bool End)
        {
            if (Begin)
            {
                SpriteBatch.Begin();
            }
            foreach (Sprite sprite in Sprites)
            {
                if (sprite.Visible)
                {
                    // Every sprite is drawn at layer depth 0.
                    this.SpriteBatch.Draw(
                        sprite.Image.Texture,
                        sprite.Position,
                        sprite.Image.Source,
                        sprite.Image.Tint,
                        sprite.Image.RotationRadians,
                        sprite.Image.Origin,
                        sprite.Image.Scale,
                        sprite.SpriteEffects,
                        0);
                }
            }
            if (End)
            {
                SpriteBatch.End();
            }

            // Cleared even of invisible sprites, which are dropped rather than kept for the next
            // frame.
            this.Sprites.Clear();
        }

        public void Render()
        {
            this.Render(true, true);
        }
    }
}
