/*
 * A short, dense burst of 40 to 79 fast particles that live 0.1 to 0.2 s, drawn with
 * non-premultiplied blending, each slowing to rest over its life.
 */
namespace Rebound.Particles
{
    public class Explosion : ParticleManager
    {
        public Explosion(Rebound game, string textureString)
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
            minLifetime = .1f;
            maxLifetime = .2f;
            minScale = .05f;
            maxScale = .3f;

            minNumParticles = 40;
            maxParticles = 80;
            spriteBlendMode = Microsoft.Xna.Framework.Graphics.BlendState.NonPremultiplied;
        }

        protected override void SetParticlesUp(Particle particle, Microsoft.Xna.Framework.Vector2 position)
        {
            base.SetParticlesUp(particle, position);
            // Replaces the random acceleration so that velocity falls linearly to zero at
            // timeAlive. Example: a speed of 1500 over 0.15 s gives 10000 px/s² against the
            // motion.
            particle.accRate = -particle.velocity / particle.timeAlive;
        }
    }
}
