/*
 * Moves a round sprite under gravity and keeps it inside the play area by rolling its position
 * back and flipping its velocity at each wall. Update saves the start-of-frame position, runs the
 * base update, adds gravity, checks the side, top and bottom limits, then caps fall speed and
 * advances the sparkle timer. Initialize must run before any subclass's parameterless constructor.
 * The static playingState and gameState are shared by all balls.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MetaEngine.Collision;
using MetaEngine.Graphics;

namespace Rebound
{
    class BallBase : AnimatedSprite, IHaveBoundingCircle, IHaveBoundingRectangle
    {
        private const float FPS = 1;
        protected static ContentManager ConstContent;
        protected static Vector2 ConstScreenSize;

        public Vector2 OldPosition { get; protected set; }

        protected readonly Vector2 ScreenSize;
        /// <summary>
        /// Pixels per second added to Velocity.Y over each second of game time; SetGravity replaces
        /// it.
        /// </summary>
        protected float GravityPerSecond = 400f;
        protected float TerminalVelocity = 700f;
        /// <summary>
        /// The speed that Rebound gives the ball; each subclass sets its own.
        /// </summary>
        protected float ReboundSpeed;
        public float Radius;
        public bool canBounce;
        public bool reboundsOffBottom;
        public bool isOffScreen;
        public bool removeMe;
        public int collisionTimer = 500;
        public int paddleCollisions;
        public Rectangle collisionRect;
        public static PlayingState playingState;
        public static GameState gameState;

        private double SparkleTimer;
        private double SparkleTimerEnd = 2;
        public bool SparkleBool = false;
        
        /// <summary>
        /// Radius and collisionRect come from the image size here, with the rectangle centred on
        /// Position. The origin is set to the image centre, so Position marks the ball's middle.
        /// </summary>
        protected BallBase(List<Image> frames, Vector2 screenSize) : base(frames, FPS, true)
        {
            ScreenSize = screenSize;
            Radius = Image.Height / 2;
            Mass = 1;
            OldPosition = Position;
            collisionRect = new Rectangle((int)(Position.X - Image.Width / 2), (int)(Position.Y - Image.Height / 2), (int)Image.Width, (int)Image.Height);
            canBounce = true;
            SetOrigin(new Vector2(Image.Width / 2, Image.Height / 2));
        }

        public static void Initialize(ContentManager content, Vector2 screenSize)
        {
            ConstContent = content;
            ConstScreenSize = screenSize;
        }

        public override void Update(GameTime gameTime)
        {
            // Saved before base.Update so that each wall check below can put Position back to its
            // start-of-frame value.
            OldPosition = Position;
            base.Update(gameTime);

            // Gravity, like the sparkle timer below, uses elapsed game time.
            // Example: 400 * 0.0167 s adds about 6.7 to Velocity.Y per frame at 60 fps.
            float gravityOnFrame = GravityPerSecond * (float)gameTime.ElapsedGameTime.TotalSeconds;
            Velocity = new Vector2(Velocity.X, Velocity.Y + gravityOnFrame);

            // The one-paddle layout confines the ball to the middle half of the screen, between X/4
            // and 3X/4. With a width of 1280 that is 320 to 960.
            if (playingState == PlayingState.SinglePlayer1Paddle && gameState == GameState.Playing)
            {
                // The 10 px margin makes this side trigger a little before the ball reaches X/4.
                // After the roll back, if the ball still overlaps the line, it is moved 20 px
                // right and 20 px up.
                if (Position.X - (Radius + 10) <= (int)(ScreenSize.X / 4))
                {

                    Position = OldPosition;
                    Velocity = new Vector2(Math.Abs(Velocity.X), Velocity.Y);
                    if (Position.X - Radius < (int)(ScreenSize.X / 4))
                    {
                        SetPosition(new Vector2(Math.Abs(Position.X + 20), Position.Y - 20));
                    }
                }
                // Mirror of the left check at 3X/4, without the 10 px margin; a leftover overlap
                // moves the ball 20 px left and 20 px up.
                if (Position.X + Radius >= (int)(ScreenSize.X * 0.75))
                {
                    Position = OldPosition;
                    Velocity = new Vector2((Math.Abs(Velocity.X))*-1, Velocity.Y);
                    if (Position.X + Radius > (int)(ScreenSize.X * 0.75))
                    {
                        SetPosition(new Vector2(Math.Abs(Position.X - 20), Position.Y-20));
                    }
                }
            }
            // The screen edges apply in every mode: roll back, point the X velocity away from the
            // wall, and nudge the ball 20 px inward and up if it is still touching.
            if (Position.X - Radius <= 0)
            {
                Position = OldPosition;
                Velocity = new Vector2(Math.Abs(Velocity.X), Velocity.Y);
                if (Position.X - Radius <= 0)
                {
                    SetPosition(new Vector2(Math.Abs(Position.X) + 20, Position.Y - 20));
                }
            }

            if (Position.X >= ScreenSize.X - Radius)
            {
                Position = OldPosition;
                Velocity = new Vector2((Math.Abs(Velocity.X)) * -1, Velocity.Y);
                if (Position.X >= ScreenSize.X - Radius)
                {
                    SetPosition(new Vector2(Math.Abs(Position.X) - 20, Position.Y - 20));
                }
            }

            // Ceiling: roll back and force Velocity.Y positive, which is downward in screen
            // coordinates; there is no nudge here.
            if (Position.Y - Radius <= 0)
            {
                Position = OldPosition;
                Velocity = new Vector2(Velocity.X, Math.Abs(Velocity.Y));
            }

            // Without bottom rebounds, the ball is marked off screen once its centre is within 20
            // px of the bottom.
            if (Position.Y >= ScreenSize.Y - 20 && !isOffScreen && !reboundsOffBottom)
            {
                isOffScreen = true;
            }

            // With bottom rebounds, touching the floor relaunches the ball at ReboundSpeed along
            // (Velocity.X, -|Velocity.Y|).
            if (Position.Y + Radius >= ScreenSize.Y && reboundsOffBottom)
            {
                Position = OldPosition; 
                Rebound(new Vector2(Velocity.X, Math.Abs(Velocity.Y) * -1));
            }

            if (Velocity.Y > TerminalVelocity)
            {
                Velocity = new Vector2(Velocity.X, TerminalVelocity);
            }

            // SparkleBool stays on for just over SparkleTimerEnd seconds of game time, then the
            // timer resets to 0 for the next use.
            if (SparkleBool)
            {
                SparkleTimer = SparkleTimer + gameTime.ElapsedGameTime.TotalSeconds;
                if (SparkleTimer > SparkleTimerEnd)
                {
                    SparkleBool = false;
                    SparkleTimer = 0;
                }
            }
        }

        /// <summary>
        /// Scales Direction to length ReboundSpeed. Example: (3, -4) has length 5, so with 680 the
        /// multiplier is 136 and Velocity becomes (408, -544). With ReboundSpeed 0 the ball stops.
        /// </summary>
        public virtual void Rebound(Vector2 Direction)
        {
            float Distance = Direction.Length();
            float Multiplier = ReboundSpeed / Distance;
            Direction.X = Direction.X * Multiplier;
            Direction.Y = Direction.Y * Multiplier;
            Velocity = Direction;
        }

        /// <summary>
        /// Keeps the current speed but takes Direction's heading. Example: speed 500 and Direction
        /// (0, -2) give multiplier 250 and Velocity (0, -500).
        /// </summary>
        public void Bounce(Vector2 Direction)
        {
            float Distance = Direction.Length();
            float CurrentSpeed = Velocity.Length();
            float Multiplier = CurrentSpeed / Distance;
            Direction.X = Direction.X * Multiplier;
            Direction.Y = Direction.Y * Multiplier;
            Velocity = Direction;
        }

        #region IHaveBoundingCircle Members

        public virtual BoundingCircle GetBoundingCircle()
        {
            return new BoundingCircle(Position, Radius) { Velocity = Velocity };
        }

        public void SetGravity(int gravity)
        {
            GravityPerSecond = gravity;
        }
        #endregion

    }
}
