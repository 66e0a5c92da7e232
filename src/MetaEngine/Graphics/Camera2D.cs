using System;
using Microsoft.Xna.Framework;

namespace MetaEngine.Graphics
{
    /// <summary>
    /// Scales the entire game with a scaleComponent and an added offset.
    /// Use SetProjection to set the scaleComponent and offset.
    /// Use TransformPosition to correctly position sprites using this camera2D.
    /// </summary>
    public class Camera2D
    {
        private float scaleComponent = 1.0f;
        public float ScaleComponent
        {
            get
            {
                return scaleComponent;
            }
            private set
            {
                scaleComponent = value;
            }
        }
        private Vector2 offsetComponent = Vector2.Zero;
        public Vector2 OffsetComponent
        {
            get
            {
                return offsetComponent;
            }
            private set
            {
                offsetComponent = value;
            }
        }

        public Camera2D()
        {
        }

        /// <summary>
        /// Defines the scaling and offset. Devices of a different aspect-ratio will have a "safe area" of where the game is shown.
        /// </summary>
        public void SetProjection(Vector2 defaultSize, Vector2 screenSize, float safeAreaPercent)
        {
            // Fits the default size inside the given share of the screen; Min keeps the aspect
            // ratio. Default 1280x720 on 1920x1200 at 1.0 gives scales 1.5 and 1.667, so 1.5.
            Vector2 scaleFactor = (screenSize * safeAreaPercent) / (defaultSize);
            this.ScaleComponent = Math.Min(scaleFactor.X, scaleFactor.Y);
            Vector2 scaledDefaultSize = defaultSize * this.ScaleComponent;
            // Centers the scaled area: the example gives 1920x1080 content and an offset of (0,
            // 60).
            this.OffsetComponent = (screenSize - scaledDefaultSize) / 2;
        }

        public Vector2 TransformPosition(Vector2 position)
        {
            return (position * ScaleComponent + this.OffsetComponent);
        }

        public Rectangle TransformDestinationRectangle(Rectangle rectangle)
        {
            // Casting truncates toward zero, so sizes can shrink by up to a pixel.
            return new Rectangle(
                (int)(rectangle.X * ScaleComponent + this.OffsetComponent.X),
                (int)(rectangle.Y * ScaleComponent + this.OffsetComponent.Y),
                (int)(rectangle.Width * ScaleComponent),
                (int)(rectangle.Height * ScaleComponent));
        }
    }
}
