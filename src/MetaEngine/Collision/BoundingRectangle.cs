namespace MetaEngine.Collision
{
    /// <summary>
    /// An axis-aligned rectangle in float coordinates, for collision checks.
    /// </summary>
    public struct BoundingRectangle
    {
        public float X;
        public float Y;
        public float Width;
        public float Height;

        public BoundingRectangle(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }
    }
}
