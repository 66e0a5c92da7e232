/*
 * Draws a string line by line, with each line centred on a running point that moves down the
 * screen. The text is split on "\n", and empty pieces are kept. Each drawn line is centred
 * horizontally and vertically on the point, which then moves down 40. A line that reads "Blank" in
 * any letter case draws nothing and moves the point down 80.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Ricochet
{
    public class TextWrapper
    {
        string[] m_SplitText;

        public void WrapText(string text,Vector2 textCenterPostion, SpriteBatch spriteBatch, SpriteFont font, Color color)
        {
            m_SplitText = new[] { "\n" };
            m_SplitText = text.Split(m_SplitText, StringSplitOptions.None);
            int LineAmount = m_SplitText.Count();

            for (int i = 0; i < LineAmount; i++)
            {
                if (m_SplitText[i].Equals("Blank", StringComparison.OrdinalIgnoreCase) == false)
                {
                    // MeasureString gives the line's width and height, and subtracting half of
                    // that centres the line on the point; an empty line still moves the point down
                    // 40.
                    Vector2 origin = font.MeasureString(m_SplitText[i]);
                    spriteBatch.DrawString(font, m_SplitText[i], textCenterPostion - origin / 2, color);
                    // The step is a fixed 40 rather than the font's line spacing, and only the
                    // local copy of the position changes.
                    textCenterPostion.Y += 40;
                }
                else {
                    textCenterPostion.Y += 80;
                }

            }


        }
    }
}
