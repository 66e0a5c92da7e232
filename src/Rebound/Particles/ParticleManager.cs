/*
 * Base for particle effects as a drawable game component. Subclasses set the random ranges in
 * ParticleVariables, AddParticles spawns a burst at a point, and Update and Draw advance, fade and
 * cull the particles each frame. Initialize calls ParticleVariables before base.Initialize, which
 * in XNA calls LoadContent to create the list and load the texture, so AddParticles works only
 * after initialization. All instances share one Random.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace Rebound.Particles
{
    public abstract class ParticleManager : DrawableGameComponent
    {
        #region Fields
        static Random random = new Random();
        List<Particle> particles;
        Particle particle;
        private string textureString;
        private Rebound game;
        public BlendState spriteBlendMode;
        private Texture2D texture;
        protected int minNumParticles;
        protected int maxParticles;
        protected float minStartSpeed; 
        protected float maxInitialSpeed;
        protected float minAcceleration;
        protected float maxAcceleration; 
        protected float minRotationSpeed;
        protected float maxRotationSpeed;
        protected float minLifetime;
        protected float maxLifetime;
        protected float minScale;
        protected float maxScale;
        Vector2 origin;
        
       #endregion
        #region Random
        public static Random Random
        {
            get { return random; }
        }
        #endregion
        #region Constructors
        protected ParticleManager(Rebound game, string textureString):
            base (game)
        {
            this.game = game;
            this.textureString = textureString;
        }
        protected virtual Vector2 Direction()
        {
            // The angle goes straight to Math.Cos and Math.Sin, which read radians; either way the
            // result is a unit vector at a random heading.
            float angle = RandonNumber(0, 360);
            return new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
        }
        /// <summary>
        /// Returns a uniform float in [min, max). Example: min 1000, max 2000 and NextDouble 0.25
        /// give 1250.
        /// </summary>
        public static float RandonNumber(float min, float max)
        {
           return min + (float)random.NextDouble() * (max - min);
        }
        #endregion
        #region Initialization
        public override void Initialize()
        {
            ParticleVariables();
            base.Initialize();
        }
        protected abstract void ParticleVariables();
        protected override void LoadContent()
        {
            particles = new List<Particle>();
            texture = game.Content.Load<Texture2D>(textureString);
            // The origin is the texture centre, so each particle rotates and scales about its
            // middle.
            origin.X = texture.Width/2;
            origin.Y = texture.Height/2;
            base.LoadContent();
        }
        #endregion
        #region AddParticles
        public void AddParticles(Vector2 position)
        {
                // Random.Next excludes its upper bound, so the count runs from minNumParticles to
                // maxParticles - 1.
                int numParticles = random.Next(minNumParticles, maxParticles);
                for (int i = 0; i < numParticles; i++)
                {
                    particle = new Particle();
                    SetParticlesUp(particle, position);
                    particles.Add(particle); 
                }    
        }
        /// <summary>
        /// Speed and acceleration share the same random direction, so a particle accelerates along
        /// its line of travel unless a subclass changes accRate.
        /// </summary>
        protected virtual void SetParticlesUp(Particle particle, Vector2 position)
        {
            Vector2 randomDirection = Direction();
            float startSpeed = RandonNumber(minStartSpeed, maxInitialSpeed);
            float acceleration = RandonNumber(minAcceleration, maxAcceleration);
            float lifetime = RandonNumber(minLifetime, maxLifetime);
            float scale = RandonNumber(minScale, maxScale);
            float rotationSpeed = RandonNumber(minRotationSpeed, maxRotationSpeed);
            particle.Initialize(position, startSpeed *randomDirection, acceleration*randomDirection, lifetime, scale, rotationSpeed);
        }
        #endregion
        #region Update
        public override void Update(GameTime gameTime)
        {
            // Elapsed game seconds, so particle motion is measured in pixels per second.
            float time = (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (particles != null)
            {
                for (int i = 0; i < particles.Count; i++)
                {
                    // Removing at i shifts the list, so i steps back to update the next particle
                    // this frame.
                    if (particles[i].timer < particles[i].timeAlive)
                    {
                        particles[i].Update(time);
                        // A particle is removed on the frame its timer passes timeAlive, so Draw
                        // never shows it past its life.
                        if (particles[i].timer > particles[i].timeAlive)
                        {
                            particles.RemoveAt(i--);
                        }
                    }
                }
            }
            base.Update(gameTime);
        }
        #endregion
        #region Draw
        public override void Draw(GameTime gameTime)
        {
            // Each manager runs its own Begin/End pair so that it can use its own blend mode.
            game.spriteBatch.Begin(SpriteSortMode.Deferred, spriteBlendMode);
            if (particles != null)
            {
                for (int i = 0; i < particles.Count; i++) //This picks a particle
                {
                    //For fading
                    float lifeRatio = particles[i].timer / particles[i].timeAlive;
                    // Alpha rises from 0, peaks at 0.25 at half life and falls back to 0. Example:
                    // a lifeRatio of 0.2 gives 0.16.
                    float alpha = lifeRatio *(1 - lifeRatio);

                    float size = particles[i].size;
                    Color color = new Color(new Vector4(1, 1, 1, alpha));
                    game.spriteBatch.Draw(texture, particles[i].position, null, color, particles[i].rotation, origin, size, SpriteEffects.None, 0);
                }
            }
            game.spriteBatch.End();
            base.Draw(gameTime);
        }
        #endregion
    }
}
