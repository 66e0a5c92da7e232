/*
 * Holds one particle's motion state. The manager fills it with Initialize and advances it with
 * Update until timer passes timeAlive.
 */
using Microsoft.Xna.Framework;

namespace Rebound.Particles
{
    public class Particle
    {
        #region Fields
        
        public Vector2 position;
        public Vector2 velocity;
        public Vector2 accRate;
        public float timeAlive;
        public float timer;
        public float size;
        public float rotation;
        public float rotationSpeed;
        #endregion
        #region Methods
        public void  Initialize(Vector2 position, Vector2 velocity, Vector2 acceleration, float lifetime, float size, float rotationSpeed)
        {
            this.position = position;
            this.velocity = velocity;
            this.accRate = acceleration;
            this.timeAlive = lifetime;
            this.size = size;
            this.rotationSpeed = rotationSpeed;
            this.timer = 0; 
            // A random start angle in the 0 to 360 range, drawn from the manager's shared Random.
            rotation = ParticleManager.RandonNumber(0f,360f);
        }
        public void Update(float time)
        {
            // Velocity is updated before position, so this step's acceleration already affects
            // this step's movement.
            velocity += accRate*time;
            position += velocity * time;
            rotation += rotationSpeed * time;
            timer += time;
        }
        #endregion
    }
}
