using Microsoft.Xna.Framework;

namespace MetaEngine.Graphics
{
    /// <summary>
    /// Colour arithmetic for tints. Colours are premultiplied, as XNA 4 draws them.
    /// </summary>
    public static class ColorHelper
    {
        public static Color HalfAlpha
        {
            get { return ApplyAlphaToColor(Color.White, 0.5f); }
        }

        public static Color ApplyAlphaToColor(Color color, float alpha)
        {
            return color * alpha;
        }

        public static Color MultiplyColors(Color color1, Color color2)
        {
            return new Color(color1.ToVector4() * color2.ToVector4());
        }
    }
}
