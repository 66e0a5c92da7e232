/*
 * Holds a physics body together with the texture, texture name, draw offset and position used to
 * draw it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.Dynamics;

namespace Ricochet
{
    public class CustomTextureObject
    {
        public Body Body { get; set; }
        public Vector2 CustomOffset { get; set; }
        public Texture2D CustomTexture { get; set; }
        public String TextureName { get; set; }
        public Vector2 Position { get; set; }
    }
}
