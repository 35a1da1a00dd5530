/*
 * Plain value record of one sprite's texture index, position, scale and rotation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpriteManagerClass
{
    public struct spriteObject
    {
        public int iTextureIndex;
        public Vector2 spritePos;
        public Vector2 spriteScale;
        public float spriteRot;

    }
}
