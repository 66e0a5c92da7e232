/*
 * Base for anything with a position and a velocity in units per second. Update and Move both
 * advance Position by Velocity times the elapsed time, going through the virtual SetPosition so
 * subclasses see each move.
 */
using Microsoft.Xna.Framework;

namespace MetaEngine
{
    public class GameObject
    {
        public Vector2 Position { get; protected set; }
        public Vector2 Velocity { get; protected set; }
        public float Mass;
        public bool Visible;
        
        public GameObject(Vector2 position, Vector2 velocity, bool visible)
        {
            this.Position = position;
            this.Velocity = velocity;
            this.Visible = visible;
            // Mass starts at 0 and nothing in this class changes it.
            this.Mass = 0;
        }
        
        public GameObject(bool visible) : this(new Vector2(), new Vector2(), visible)
        {
        }
        
        public GameObject() : this(new Vector2(), new Vector2(), false)
        {
        }
        
        public virtual void SetPosition(Vector2 position)
        {
            this.Position = position;
        }

		public virtual void SetVelocity(Vector2 velocity)
		{
			this.Velocity = velocity;
		}

        public virtual void Update(GameTime gameTime)
        {
            // Moves by the elapsed game time.
            float seconds = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Example: velocity (120, 0) with 0.5 s elapsed moves the object 60 units right.
            this.SetPosition(new Vector2 (this.Position.X + this.Velocity.X * seconds, 
                                         this.Position.Y + this.Velocity.Y * seconds));
        }
        
        /// <summary>
        /// Same step as the base Update but not virtual, so it moves the object without any
        /// overridden Update logic.
        /// </summary>
        public void Move(GameTime gameTime)
        {
            float seconds = (float)gameTime.ElapsedGameTime.TotalSeconds;
            this.SetPosition(new Vector2 (this.Position.X + this.Velocity.X * seconds, 
                                         this.Position.Y + this.Velocity.Y * seconds));
        }
    }
}
