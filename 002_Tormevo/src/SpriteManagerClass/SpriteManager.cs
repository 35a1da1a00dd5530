/*
 * Wraps a SpriteBatch and a fixed table of 256 sprite slots, each holding a texture index into a
 * TextureManager's myTextures and a screen position. The constructor allocates the table.
 * LoadSpriteData must run next to create the SpriteBatch and map slot i to texture i at the
 * origin. The DrawSprite overloads and the text helpers all draw through that one batch, so
 * callers must bracket them with spriteBatch.Begin and End.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TextureManagerClass;

namespace SpriteManagerClass
{
    public class SpriteManager
    {
        public SpriteBatch spriteBatch;

        public spriteObject[] sprite;

        public SpriteManager()
        {
            m_vReset();
        }


        // Methods of the Sprite Manager

        // Resets all values of an instantiated sprite manager

        public void m_vReset()
        {
            sprite = new spriteObject[256];
        }

        public void LoadSpriteData(ContentManager contentman, GraphicsDeviceManager graphics)
        {
            int i = 0; // For textures


            spriteBatch = new SpriteBatch(graphics.GraphicsDevice);


            // Runs 256 times to match the array size, and i advances once per pass. After loading,
            // slot i uses texture i until a caller changes it.
            for (int iTemp = 0; iTemp <= 255; iTemp++)
            {
                sprite[i].iTextureIndex = i;

                sprite[i++].spritePos = new Vector2(0, 0);



            }
        }

        // Draws the sprite with the index in the world at sprite[index]

        public void DrawSprite(int index, TextureManager texman)
        {
            spriteBatch.Draw(texman.myTextures[sprite[index].iTextureIndex], sprite[index].spritePos, Color.White);
        }
        /// <summary>
        /// The null source rectangle draws the whole texture stretched into rect. Depth only orders
        /// sprites when the batch was begun with a depth sort mode.
        /// </summary>
        public void DrawSprite(int index, Rectangle rect, TextureManager texman, Color color, float depth)
        {
            spriteBatch.Draw(texman.myTextures[sprite[index].iTextureIndex], rect, null, color, 0, Vector2.Zero, SpriteEffects.None, depth);
        }

        // Draws the sprite with the index at the location described at Rect

        public void DrawSprite(int index, Rectangle rect, TextureManager texman)
        {
            spriteBatch.Draw(texman.myTextures[sprite[index].iTextureIndex], rect, Color.White);
        }

        public void DrawSprite(int index, Rectangle rect, TextureManager texman, float depth)
        {
            spriteBatch.Draw(texman.myTextures[sprite[index].iTextureIndex], rect, null,
                Color.White, 0.0f, new Vector2(0, 0), SpriteEffects.None, depth);
        }

        public void DrawSprite(int index, TextureManager texman, int iX, int iY)
        {
            spriteBatch.Draw(texman.myTextures[sprite[index].iTextureIndex], new Vector2(iX, iY), Color.White);
        }

        public void DrawSprite(int index, TextureManager texman, int iX, int iY, Color color)
        {
            spriteBatch.Draw(texman.myTextures[sprite[index].iTextureIndex], new Vector2(iX, iY), color);
        }

        public void DrawTextWithShadow(SpriteFont spritefont, string inputstring, Vector2 Loc,
            float rot, bool CenterOnLoc, float scale, Color fontcolor)
        {
            Vector2 Center;

            // MeasureString gives the unscaled pixel size. Using half of it as the origin centres
            // the text on Loc and makes rotation pivot about its middle. Example: text measuring
            // 200x40 gets origin (100,20), and at scale 2 it covers 400x80 around Loc.
            Center = spritefont.MeasureString(inputstring) / 2;

            Vector2 CenterPos;

            if (CenterOnLoc == true)
                CenterPos = Center;
            else
                CenterPos = Vector2.Zero;

            spriteBatch.DrawString(spritefont, inputstring, Loc, fontcolor, rot, CenterPos,
                    scale, SpriteEffects.None, 1.0f);

            // The shadow is the same string shifted 5 pixels right and down, an offset that is not
            // scaled. It is drawn in black with the text's alpha, at depth 0.9 against the text's
            // 1.0.
            spriteBatch.DrawString(spritefont, inputstring, new Vector2(Loc.X + 5, Loc.Y + 5),
                                new Color((byte)0, (byte)0, (byte)0, fontcolor.A), rot, CenterPos,
        scale, SpriteEffects.None, 0.9f);
        }

        public void DrawText(SpriteFont spritefont, string inputstring, Vector2 Loc,
    float rot, bool CenterOnLoc, float scale, Color fontcolor)
        {
            Vector2 Center;

            Center = spritefont.MeasureString(inputstring) / 2;

            Vector2 CenterPos;

            if (CenterOnLoc == true)
                CenterPos = Center;
            else
                CenterPos = Vector2.Zero;

            spriteBatch.DrawString(spritefont, inputstring, Loc, fontcolor, rot, CenterPos,
                    scale, SpriteEffects.None, 1.0f);
        }
    }
}
