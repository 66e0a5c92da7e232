/*
 * Places a paddle near the bottom centre of the screen and moves it sideways from gamepad and
 * keyboard input, clamped to limits that depend on the playing mode. The constructor sets the X
 * limits once for each mode. UpdatePaddleOne and UpdatePaddleTwo read input each frame, build a
 * new position and clamp it before assigning Position. UpdatePaddleTwoFollow instead pins this
 * paddle 200 px to the right of a given position. SetPosition and SetVelocity are overridden to do
 * nothing, so movement happens only by assigning Position inside this class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MetaEngine.Collision;
using MetaEngine.Graphics;
using System;

namespace Rebound
{
    class Paddle : Sprite, IHaveBoundingCircle, IHaveBoundingRectangle
    {
        private const int TextureWidth = 474;
        private const int TextureHeight = 291;
        private const float Scale = .25f;
        /// <summary>
        /// The paddle's centre sits this many pixels above the screen bottom.
        /// </summary>
        private const int PositionAboveBottom = 70;
        /// <summary>
        /// Base pixels moved per update from the D-pad or arrow keys. A pulled left trigger doubles
        /// it, and the thumbsticks scale it by their deflection.
        /// </summary>
        private const int DPadMoveModifier = 20;
        /// <summary>
        /// The collision circle sits this far below the paddle's centre.
        /// </summary>
        private const int BoundingCircleYFromCenter = 30;
        private int DPadMoveSpeed;
        public float PaddleOneMinX;
        public float PaddleOneMaxX;
        public float PaddleTwoMinX;
        public float PaddleTwoMaxX;
        private float Radius;

        public static PlayerIndex PlayerOne;
        public static PlayerIndex PlayerTwo;

        MouseState mouseState;
        private PlayingState playingState;

        public string paddleTexture;
        private KeyboardState keyboardState;

        /// <summary>
        /// The image origin is half the texture size, 237 by 145 after integer division, so
        /// Position is the paddle's centre. It starts at half the screen width and 70 px above the
        /// bottom.
        /// </summary>
        public Paddle(ContentManager Content, string PaddleTexture, Vector2 ScreenSize, PlayingState PlayingState, Color color, PlayerIndex playerIndex):
            base(new Image(Content.Load<Texture2D>(PaddleTexture), null, new Vector2(TextureWidth / 2, TextureHeight / 2), new Vector2(Scale,Scale), color),
                     new Vector2(ScreenSize.X / 2, ScreenSize.Y - PositionAboveBottom))
        {
            paddleTexture = PaddleTexture;
            playingState = PlayingState;
            Radius = Image.Width / 2 ;
            // The one-paddle layout keeps paddle one inside the middle half, 20 px plus Radius in
            // from each boundary at X/4 and 3X/4.
            if (playingState == PlayingState.SinglePlayer1Paddle)
            {
                // Example: with a 1280 px width, paddle one ranges from 340 + Radius to 940 -
                // Radius.
                PaddleOneMinX = (int)(ScreenSize.X / 4 + 20) + (int)Radius;
                PaddleOneMaxX = (int)(ScreenSize.X * .75 - 20) - (int)Radius;
            }

            if (playingState == PlayingState.SinglePlayer2PaddlesSeprateSticks)
            {
                PaddleOneMinX = Radius + 20;
                PaddleOneMaxX = ScreenSize.X - Radius - 20;
                PaddleTwoMaxX = ScreenSize.X - Radius - 20;
                PaddleTwoMinX = Radius + 20;
            }

            if (playingState == PlayingState.MultiPlayerCoop)
            {
                PaddleOneMinX = Radius + 20;
                PaddleOneMaxX = ScreenSize.X - Radius - 20;
                PaddleTwoMaxX = ScreenSize.X - Radius - 20;
                PaddleTwoMinX = Radius + 20;
            }

            // Versus splits the screen: paddle one stays in the left half and paddle two in the
            // right. Each is kept 20 px plus Radius from the edges and from the centre line.
            if (playingState == PlayingState.MultiPlayerVS)
            {
                PaddleOneMinX = Radius + 20;
                PaddleOneMaxX = ScreenSize.X / 2 - Radius - 20;
                PaddleTwoMaxX = ScreenSize.X - Radius - 20;
                PaddleTwoMinX = ScreenSize.X / 2 + Radius + 20;
            }

            if (playingState == PlayingState.SinglePlayer2Paddles1Follow)
            {
                PaddleOneMinX = Radius + 20;
                PaddleOneMaxX = ScreenSize.X - Radius - 20;
            }

            Mass = 99999;
        }

        #region Collison

        /// <summary>
        /// Centred 30 px below Position, with the paddle's half-width as radius, and carries
        /// Velocity for the collision code.
        /// </summary>
        public BoundingCircle GetBoundingCircle()
        {
            return new BoundingCircle(new Vector2(Position.X, Position.Y + BoundingCircleYFromCenter) , Radius) { Velocity = Velocity };
        }
        #endregion

        #region Movement
        /// <summary>
        /// Both overrides discard their argument, so outside code cannot move the paddle through
        /// these calls.
        /// </summary>
        public override void SetVelocity(Vector2 velocity)
        {

        }
        public override void SetPosition(Vector2 position)
        {

        }
        #endregion

        public void Dispose()
        {
        }

        public void Initiliaze()
        {
        }

        /// <summary>
        /// Reads the keyboard on each call and stores it in keyboardState, which UpdatePaddleTwo on
        /// this instance also reads. Input only moves the paddle while player one's gamepad is
        /// connected; the clamp below runs either way.
        /// </summary>
        public void UpdatePaddleOne(GameTime gametime)
        {
            keyboardState = Keyboard.GetState();
            Vector2 newPosition = Position;

            //Check if Gamepad exists so C didn't break
            if (GamePad.GetState(PlayerOne).IsConnected)
            {
                if (GamePad.GetState(PlayerOne).Triggers.Left > .3f)
                {
                    DPadMoveSpeed = DPadMoveModifier*2;
                }
                else DPadMoveSpeed = DPadMoveModifier;
                // D-pad left or the Left key takes priority over the stick for leftward motion.
                // Rightward inputs are checked separately, so D-pad right and stick right can both
                // apply in one update.
                if (GamePad.GetState(PlayerOne).DPad.Left == ButtonState.Pressed || keyboardState.IsKeyDown(Keys.Left))
                {
                    newPosition.X -= DPadMoveSpeed;
                }
                else if (GamePad.GetState(PlayerOne).ThumbSticks.Left.X < -.1f)
                {
                    // Example: a stick X of -0.5 at speed 20 moves the paddle 10 px left; with the
                    // trigger past 0.3 it moves 20 px.
                    newPosition.X -= DPadMoveSpeed * Math.Abs(GamePad.GetState(PlayerOne).ThumbSticks.Left.X);
                }
                {
                    if (GamePad.GetState(PlayerOne).DPad.Right == ButtonState.Pressed || keyboardState.IsKeyDown(Keys.Right))
                    {
                        newPosition.X += DPadMoveSpeed;
                    }
                    if (GamePad.GetState(PlayerOne).ThumbSticks.Left.X > .1f)
                    {
                        newPosition.X += DPadMoveSpeed * Math.Abs(GamePad.GetState(PlayerOne).ThumbSticks.Left.X);
                    }
                    Position = newPosition;
                }
            }

            // In this mode the right limit is pulled in by the image width plus 200 px, the same
            // offset at which UpdatePaddleTwoFollow places the second paddle.
            if (playingState == PlayingState.SinglePlayer2Paddles1Follow)
            {
                if (newPosition.X < PaddleOneMinX)
                {
                    newPosition.X = PaddleOneMinX;
                }
                else if (newPosition.X > PaddleOneMaxX - Image.Width - 200)
                {
                    newPosition.X = PaddleOneMaxX - Image.Width - 200;
                }
            }
            else
            {
                if (newPosition.X < PaddleOneMinX)
                {
                    newPosition.X = PaddleOneMinX;
                }
                else if (newPosition.X > PaddleOneMaxX)
                {
                    newPosition.X = PaddleOneMaxX;
                }
            }
            Position = newPosition;
        }

        /// <summary>
        /// Moves the second paddle. In the two-player modes it reads PlayerTwo's pad and left
        /// stick. In the single-player modes it reads PlayerOne's right stick, so one controller
        /// drives both paddles. Arrow keys come from keyboardState as last read by UpdatePaddleOne,
        /// and no connection check is made.
        /// </summary>
        public void UpdatePaddleTwo(GameTime gametime)
        {
            Vector2 newPosition = Position;

            if (playingState == PlayingState.MultiPlayerCoop || playingState == PlayingState.MultiPlayerVS)
            {
                if (GamePad.GetState(PlayerTwo).Triggers.Left > .3f)
                {
                    DPadMoveSpeed = DPadMoveModifier * 2;
                }
                else DPadMoveSpeed = DPadMoveModifier;
                if (GamePad.GetState(PlayerTwo).DPad.Left == ButtonState.Pressed || keyboardState.IsKeyDown(Keys.Left))
                {
                    newPosition.X -= DPadMoveSpeed;
                }
                else if (GamePad.GetState(PlayerTwo).ThumbSticks.Left.X < -.1f)
                {
                    newPosition.X -= DPadMoveSpeed * Math.Abs(GamePad.GetState(PlayerTwo).ThumbSticks.Left.X);
                }
                {
                    if (GamePad.GetState(PlayerTwo).DPad.Right == ButtonState.Pressed || keyboardState.IsKeyDown(Keys.Right))
                    {
                        newPosition.X += DPadMoveSpeed;
                    }
                    if (GamePad.GetState(PlayerTwo).ThumbSticks.Left.X > .1f)
                    {
                        newPosition.X += DPadMoveSpeed * Math.Abs(GamePad.GetState(PlayerTwo).ThumbSticks.Left.X);
                    }
                }
            }

            if (playingState == PlayingState.SinglePlayer1Paddle || playingState == PlayingState.SinglePlayer2Paddles1Follow || playingState == PlayingState.SinglePlayer2PaddlesSeprateSticks)
            {
                // Here the trigger threshold is 0.1 rather than 0.3. Left D-pad and right stick
                // are not exclusive, so both can add in the same update.
                if (GamePad.GetState(PlayerOne).Triggers.Left > .1f)
                {
                    DPadMoveSpeed = DPadMoveModifier * 2;
                }
                else DPadMoveSpeed = DPadMoveModifier;
                if (GamePad.GetState(PlayerOne).DPad.Left == ButtonState.Pressed || keyboardState.IsKeyDown(Keys.Left))
                {
                    newPosition.X -= DPadMoveSpeed;
                }
                if (GamePad.GetState(PlayerOne).ThumbSticks.Right.X < -.1f)
                {
                    
                    newPosition.X -= DPadMoveSpeed * Math.Abs(GamePad.GetState(PlayerOne).ThumbSticks.Right.X);
                }
                
                {
                    if (GamePad.GetState(PlayerOne).DPad.Right == ButtonState.Pressed || keyboardState.IsKeyDown(Keys.Right))
                    {
                        newPosition.X += DPadMoveSpeed;
                    }
                    if (GamePad.GetState(PlayerOne).ThumbSticks.Right.X > .1f)
                    {
                        newPosition.X += DPadMoveSpeed * Math.Abs(GamePad.GetState(PlayerOne).ThumbSticks.Right.X);
                        
                    }
                }
            }

            // This clamp runs in every mode. The limits are only set for the separate-sticks,
            // co-op and versus modes and are 0 otherwise.
            if (newPosition.X < PaddleTwoMinX)
            {
                newPosition.X = PaddleTwoMinX;
            }
            else if (newPosition.X > PaddleTwoMaxX)
            {
                newPosition.X = PaddleTwoMaxX;
            }


            Position = newPosition;
        }

        /// <summary>
        /// Places this paddle 200 px right of paddlePos at the same height, with no clamping. Call
        /// it after the leading paddle has moved so the two stay in step.
        /// </summary>
        public void UpdatePaddleTwoFollow(GameTime gametime, Vector2 paddlePos)
        {
            Position = new Vector2((paddlePos.X) + 200, paddlePos.Y);
        }
    }
}
