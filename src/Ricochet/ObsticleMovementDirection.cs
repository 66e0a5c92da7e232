/*
 * Two movement directions; Negative is 0, so it is the default.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace Ricochet
{
    public enum ObsticleMovementDirection
    {
        Negative,
        Positive
    }

}
