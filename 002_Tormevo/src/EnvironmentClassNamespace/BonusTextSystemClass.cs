/*
 * Keeps a growable pool of floating score and message effects that are spawned at world positions,
 * animated each frame and drawn as screen-space sprites or text. AddBonusText reuses the first
 * inactive BonusEffect or appends a new one, UpdateAllText advances every active effect until its
 * life runs out, and RenderAll projects each active effect with the given owner onto the viewport
 * and draws it. Pool entries are never removed, only marked inactive, so the list size is the peak
 * number of effects shown at once. The loop index iloop is a field shared by all methods, so each
 * method resets it before looping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using TextureManagerClass;

namespace EnvironmentClassNamespace
{
    class BonusTextSystemClass
    {
        private GraphicsDeviceManager graphics;
        private List<BonusEffect> BonusEffects;
        TextureManager TexMan;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Fixed seed, so the random offsets given to type 0 effects follow the same sequence on
        /// every run.
        /// </summary>
        Random RandGen;

        /// <summary>
        /// Every method and the recursive call in AddBonusText overwrite this index, so no method
        /// can rely on its value across a call into another.
        /// </summary>
        int iloop;
        public BonusTextSystemClass(GraphicsDeviceManager graphics, TextureManager texman)
        {
            TexMan = texman;
            this.graphics = graphics;
            BonusEffects = new List<BonusEffect>();
            spriteBatch = new SpriteBatch(graphics.GraphicsDevice);
            RandGen = new Random(2343);
        }
        /// <summary>
        /// Drops every pooled effect, active or not, so the pool regrows from empty.
        /// </summary>
        public void Init()
        {
            BonusEffects.Clear();
        }
        /// <summary>
        /// Picks the first inactive slot in list order. When every slot is active, one new slot is
        /// appended and the method calls itself again; that call finds the new slot, since it is
        /// the only inactive one, so the recursion goes one level deep. Example: with three active
        /// effects the list grows to four and the fourth is activated.
        /// </summary>
        public void AddBonusText(int type, Vector3 Position, int value, string bonustext, string owner)
        {
            bool found = false;
            iloop = 0;
            while (iloop < BonusEffects.Count)
            {
                if (!BonusEffects[iloop].Active)
                {
                    BonusEffects[iloop].Activate(type, Position, value, RandGen, bonustext, owner);
                    found = true;
                    break;
                }
                iloop++;
            }
            // no unused BonusEffects found
            if (!found)
            {
                BonusEffect newBonusEffect = new BonusEffect();
                BonusEffects.Add(newBonusEffect);

                AddBonusText(type, Position, value, bonustext, owner);
            }
        }
        /// <summary>
        /// Advances each active effect by one tick; an effect whose life reaches zero turns itself
        /// inactive and becomes free for AddBonusText.
        /// </summary>
        public void UpdateAllText()
        {
            iloop = 0;
            while (iloop < BonusEffects.Count)
            {
                if (BonusEffects[iloop].Active)
                {
                    BonusEffects[iloop].Update();
                }
                iloop++;
            }
        }
        /// <summary>
        /// Counts pooled slots, inactive ones included, not just the effects currently shown.
        /// </summary>
        public int GetNumText()
        {
            return BonusEffects.Count;
        }
        /// <summary>
        /// Filters by OwnerName so each owner's effects are drawn with that owner's camera and
        /// viewport; screen positions are recomputed here, not in UpdateAllText, so they follow the
        /// camera passed to this call.
        /// </summary>
        public void RenderAll(CameraClass.Camera camera, Viewport view, SpriteFont bonusfont, string ownerid)
        {
            // FrontToBack sorting uses the layer depths given below; SaveState makes SpriteBatch
            // restore the device render state on End, so drawing done after this call is not left
            // with sprite state.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
            iloop = 0;
            while (iloop < BonusEffects.Count)
            {
                if (BonusEffects[iloop].Active && BonusEffects[iloop].OwnerName == ownerid)
                {
                    BonusEffects[iloop].UpdateScreenPosition(graphics, camera, view, TexMan);

                    // Type 0 draws a texture with its top-left corner at SpritePosition, which
                    // UpdateScreenPosition has already shifted by half the texture size; a type
                    // other than 0, 1 or 2 is not drawn.
                    if (BonusEffects[iloop].Type == 0)
                        spriteBatch.Draw(TexMan.myTextures[BonusEffects[iloop].TextureID], BonusEffects[iloop].SpritePosition, BonusEffects[iloop].RenderColor);
                    else if (BonusEffects[iloop].Type == 1 || BonusEffects[iloop].Type == 2)
                    {
                        // The origin is half the unscaled text size, because SpriteBatch applies
                        // the origin before scaling, and this keeps the pivot at the text centre.
                        Vector2 Origin = bonusfont.MeasureString(BonusEffects[iloop].BonusText) / 2.0f;
                        // Rotation is held in degrees and converted here; type 1 leaves it at 0,
                        // while type 2 adds 3 degrees per update.
                        spriteBatch.DrawString(bonusfont, BonusEffects[iloop].BonusText, BonusEffects[iloop].SpritePosition, BonusEffects[iloop].RenderColor,
                            MathHelper.ToRadians(BonusEffects[iloop].Rotation), Origin, BonusEffects[iloop].Scale, SpriteEffects.None, 1.0f);
                    }
                        
                }

                iloop++;
            }
            spriteBatch.End();
        }
        /// <summary>
        /// One pooled floating effect; Active marks the slot as in use, and Activate rewrites its
        /// state when the slot is reused.
        /// </summary>
        class BonusEffect
        {
            public int TextureID;
            public Vector3 Position;
            public float Rotation;
            private float ScaleFactor;
            public Vector2 SpritePosition;
            public Vector3 ScreenVect;
            private Vector2 Offset;
            public float Scale;
            public Color RenderColor;
            public int Type;
            public bool Active;
            /// <summary>
            /// Remaining updates; Update deactivates the effect when this reaches 0.
            /// </summary>
            private int Life;
            public string BonusText;
            public string OwnerName;
            public BonusEffect()
            {
                Active = false;
            }
            /// <summary>
            /// Type selects one of three setups. Fields that a type does not set keep their values
            /// from the slot's previous use; for example type 0 leaves BonusText and Scale as they
            /// were, since its drawing reads neither.
            /// </summary>
            public void Activate(int type, Vector3 Position, int value, Random rand, string text, string owner)
            {
                Type = type;
                this.Position = Position;
                Rotation = 0.0f;
                ScaleFactor = 0.0f;
                OwnerName = owner;
                if (type == 0)  // normal text
                {
                    // Maps point values to texture indices: 100 to 10, 250 to 11, 500 to 12, and
                    // 1000 or any other value to 13.
                    if (value == 100)
                        TextureID = 10;
                    else if (value == 250)
                        TextureID = 11;
                    else if (value == 500)
                        TextureID = 12;
                    else if (value == 1000)
                        TextureID = 13;
                    else
                        TextureID = 13;
                    Life = 100;
                    RenderColor = new Color(255, 255, 255, 255);
                    // Random.Next excludes its upper bound, so each axis of the jitter falls
                    // between -30 and 29 pixels.
                    Offset = new Vector2((float)rand.Next(-30, 30), (float)rand.Next(-30, 30));
                }
                else if (type == 1)  // you're target is dead text
                {
                    BonusText = text;
                    Life = 100;
                    RenderColor = new Color(255, 255, 255, 255);
                    Offset = new Vector2(0.0f, 0);
                    // Starts at half size and grows by 0.025 per update, reaching 3.0 after its
                    // 100 updates.
                    Scale = .5f;
                }
                else if (type == 2)  // player awarded bonus text
                {
                    Life = 120;
                    Offset = new Vector2(25, 50);
                    BonusText = text;
                    // The text must hold an integer; Convert.ToInt32 throws FormatException
                    // otherwise, while a null string gives 0 and so takes the first branch.
                    int value2 = Convert.ToInt32(BonusText);
                    // Thresholds pick a colour and a growth rate per update; for example a text of
                    // 300 falls in the up-to-500 band, so Scale grows from 0.05 by 0.005 per
                    // update to 0.65 after 120 updates.
                    if (value2 <= 0)
                    {
                        RenderColor = new Color(255, 100, 100, 255);
                        ScaleFactor = .025f / 2.0f;
                    }
                    else if (value2 <= 100)
                    {
                        RenderColor = new Color(255, 255, 100, 255);
                        ScaleFactor = .005f / 2.0f;
                    }
                    else if (value2 <= 500)
                    {
                        RenderColor = new Color(255, 255, 50, 255);
                        ScaleFactor = .01f / 2.0f;
                    }
                    else if (value2 <= 1000)
                    {
                        RenderColor = new Color(255, 255, 25, 255);
                        ScaleFactor = .015f / 2.0f;
                    }
                    else
                    {
                        RenderColor = new Color(255, 255, 0, 255);
                        ScaleFactor = 0.025f / 2.0f;
                    }
                     
                    BonusText = text;
                    Scale = .05f;
                }
                Active = true;
            }
            public void Update()
            {
                if (Active)
                {
                    if (Type == 0) // normal text
                    {
                        Life--;
                        Offset.Y -= 3;
                        // Alpha drops by 2 per update, from 255 to 55 over the 100 updates, so it
                        // never wraps below zero as a byte.
                        RenderColor = new Color(RenderColor.R, RenderColor.G, RenderColor.B, (byte)(RenderColor.A - 2));
                        if (Life == 0)
                            Active = false;
                    }
                    if (Type == 1)  //target dead text
                    {
                        Life--;
                        Scale += .025f;
                        // Red and green fall by 1 and alpha by 2 per update; after 100 updates red
                        // and green are 155 and alpha is 55.
                        RenderColor = new Color((byte)(RenderColor.R - 1), (byte)(RenderColor.G - 1), RenderColor.B, (byte)(RenderColor.A - 2));
                        if (Life == 0)
                            Active = false;
                    }
                    if (Type == 2)  // bonus text
                    {
                        Life--;
                        Offset.Y -= 1;
                        Scale += ScaleFactor;
                        Rotation += 3;
                        // Alpha fades by 1 only while it is at least 2, so it cannot wrap; over
                        // 120 updates it falls from 255 to 135.
                        if (RenderColor.A >= 2)
                            RenderColor = new Color(RenderColor.R, RenderColor.G, RenderColor.B, (byte)(RenderColor.A - 1));
                        if (Life == 0)
                            Active = false;
                    }
                }
            }
            public void UpdateScreenPosition(GraphicsDeviceManager graphics, CameraClass.Camera camera, Viewport view, TextureManager texman)
            {
                // Viewport.Project maps the world position through the camera's view and
                // projection into pixels, adding the viewport's X and Y offset; below, view.X is
                // taken off X only.
                ScreenVect = view.Project(Position, camera.projection, camera.view, Matrix.Identity);
                if (Type == 0)
                {
                    // Integer division halves the texture size, so the texture is centred on the
                    // projected point plus Offset.
                    SpritePosition.X = (ScreenVect.X + Offset.X) - texman.myTextures[TextureID].Width / 2 - view.X;
                    SpritePosition.Y = (ScreenVect.Y + Offset.Y) - texman.myTextures[TextureID].Height / 2;

                }
                else
                {
                    SpritePosition.X = (ScreenVect.X + Offset.X) - view.X;
                    SpritePosition.Y = (ScreenVect.Y + Offset.Y);
                }
            }
        }
    }
}
