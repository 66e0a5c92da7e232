/*
 * Places a wall sprite at the horizontal center of the screen, 70 pixels above the bottom. In
 * versus mode it is moved instead to y = 500 and shifted right by half its width. A huge mass and
 * empty SetVelocity and SetPosition overrides keep other code from moving it. Its bounding circle
 * sits 300 pixels below its position, with half the image width as radius.
 */
using MetaEngine;
using MetaEngine.Collision;
using MetaEngine.Graphics;
using MetaEngine.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Rebound
{
    internal class Wall : Sprite, IHaveBoundingCircle, IHaveBoundingRectangle
    {
        private const string TextureFile = "GameSprites//Wall";
        private const int TextureWidth = 21;
        private const int TextureHeight = 727;
        private const float Scale = 1.0f;
        private const int PositionAboveBottom = 70;
        private const int BoundingCircleYFromCenter = 300;

        private float Radius;

        private InputHelper Input;
        private PlayingState playingState;

        public Wall(ContentManager Content, Vector2 ScreenSize, InputHelper input, PlayingState PlayingState, Color color)
            : base(
                new Image(Content.Load<Texture2D>(TextureFile), null, new Vector2(10, 363), new Vector2(Scale, Scale),
                          color),
                new Vector2(ScreenSize.X/2, (ScreenSize.Y - PositionAboveBottom)))
        {
            playingState = PlayingState;
            Radius = Image.Width/2;
            Input = input;


            if (playingState == PlayingState.MultiPlayerVS)
            {
                // Assigns Position directly, because the SetPosition override ignores every call.
                Position = new Vector2((ScreenSize.X/2) + Image.Width/2, 500);
            }

            Mass = 99999; // effectively immovable
        }

        public BoundingCircle GetBoundingCircle()
        {
            // The circle copies the wall's velocity so collision code sees the same motion as the
            // sprite.
            return new BoundingCircle(new Vector2(Position.X, Position.Y + BoundingCircleYFromCenter), this.Radius)
                       {
                           Velocity = this.Velocity
                       };
        }

        /// <summary>
        /// Empty, so outside code cannot give the wall any speed.
        /// </summary>
        public override void SetVelocity(Vector2 velocity)
        {
            // do nothing
        }

        public override void SetPosition(Vector2 position)
        {
            // do nothing
        }
    }
}
