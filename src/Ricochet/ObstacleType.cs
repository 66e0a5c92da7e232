/*
 * Six obstacle kinds valued 0 to 5 in order, so Normal is the default value.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace Ricochet
{
    public enum ObstacleType
    {
        Normal,
        Bad,
        End,
        ButtonControlled,
        Teleport,
        Target
    }
}
