// Part of a small working replacement for Farseer Physics 3.x, written for Ricochet: only the
// members the game calls, plus the few settings the replacement's own solver reads.
namespace FarseerPhysics
{
    /// <summary>
    /// Tuning values of the replacement's solver, in simulation units (metres, seconds).
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Below this approach speed a contact does not bounce, so a resting ball settles.
        /// </summary>
        public const float VelocityThreshold = 1f;

        /// <summary>
        /// A touching contact lasts while the shapes stay closer than this, so a rolling ball
        /// does not begin and end its contact every step.
        /// </summary>
        public const float ContactSlop = 0.01f;

        /// <summary>
        /// A moving circle travels at most this part of its radius per sub-step, so a fast ball
        /// cannot pass through a plank.
        /// </summary>
        public const float MaxSubStepTravel = 0.25f;

        public const int MaxSubSteps = 64;
    }
}
