using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna;

using TextureManagerClass;
using ModelManagerClass;
using CraftNamespace;
using PowerupNamespace;

namespace SpriteManagerClass
{
	// encapsulate all the state variables for a single 2D sprite
	public struct spriteObject
	{
		/// <summary>
		/// Index into the texture array, not a handle to the texture itself.
		/// </summary>
		public int iTextureIndex;	// index of texture in the texture array
		public	Vector2	spritePos;	// position
		public	Vector2 spriteScale;   // scale
		/// <summary>
		/// Rotation angle applied when the sprite is drawn.
		/// </summary>
		public	float	spriteRot;	// rotation
	}
}
