/*
 * A small additive flash of 8 or 9 particles, scaled 0.3 to 0.5, that live only 0.07 to 0.09 s and
 * slow to a stop; overlapping ones brighten each other.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Rebound.Particles
{
    public class multiLights : ParticleManager
    {
        public multiLights(Rebound game, string textureString)
            : base(game, textureString)
        {
        }

        protected override void ParticleVariables()
        {
            minRotationSpeed = -10;
            maxRotationSpeed = 10;
            minAcceleration = 1000;
            maxAcceleration = 2000;
            minStartSpeed = 1000;
            maxInitialSpeed = 2000; 
            minLifetime = .07f;
            maxLifetime = .09f;
            minScale = .3f;
            maxScale = .5f;

            minNumParticles = 8;
            maxParticles = 10;
            spriteBlendMode = BlendState.Additive;
        }

        protected override void SetParticlesUp(Particle particle, Vector2 position)
        {
            base.SetParticlesUp(particle, position);
            // The deceleration is set so velocity reaches zero at timeAlive. Example: 1000 px/s
            // over 0.08 s needs 12500 px/s² backwards.
            particle.accRate = -particle.velocity / particle.timeAlive;
        }
    }
}
