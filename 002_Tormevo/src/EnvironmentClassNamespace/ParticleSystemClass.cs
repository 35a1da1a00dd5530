/*
 * Runs a growable pool of point-sprite particle effects: small bursts of moving particles, and
 * single sprites that swell in size. AddEffect maps an integer type to a named preset and
 * activates the first unused ParticleEffect, appending one if none is free; UpdateEffects moves
 * particles, counts down their lives and rebuilds each effect's vertex array; Draw renders that
 * array as a point list. Each ParticleEffect holds 150 EffectElement records and 150 vertices, and
 * returns to the pool once no particle has life left. Draw shows only what UpdateVertexBuffer last
 * copied, so UpdateEffects should run first each frame.
 */
using System;
using System.Collections.Generic;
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
    class ParticleSystemClass
    {
        GraphicsDeviceManager graphics;
        /// <summary>
        /// Vertex layout for VertexPositionColor, matching the RenderData arrays that Draw submits.
        /// </summary>
        VertexDeclaration myVertexDecl;
        private List<ParticleEffect> ParticleEffects;
        private TextureManager TexMan;
        /// <summary>
        /// Loop indices kept as fields; AddEffect's recursive call resets iloop, and the calling
        /// frame does not read it afterwards.
        /// </summary>
        int ipass, iloop;
        int Index;
        public ParticleSystemClass(GraphicsDeviceManager graphics, TextureManager TexMan)
        {
            this.graphics = graphics;
            this.TexMan = TexMan;
            myVertexDecl = new VertexDeclaration(VertexPositionColor.VertexElements);
            ParticleEffects = new List<ParticleEffect>();
        }
        /// <summary>
        /// Type 1 to 7 picks a preset: 1 SPLASH, 2 EXPLOSION and 3 BIG EXPLOSION use texture 27
        /// with sizes 10, 15 and 20; 4 SHOCKWAVE, 5 NUKE, 6 EMP and 7 EMPMINI use texture 52 with
        /// size 10, or 1 for EMPMINI; all use effect 2. Any other type matches no branch, so the
        /// free slot stays unused and nothing appears. If no slot is free, one is appended and the
        /// method calls itself once; that call finds the new slot.
        /// </summary>
        public void AddEffect(int type, Vector3 Position)
        {
            bool found = false;
            iloop = 0;
            // necessary to look for particle effects that aren't being used first
            while (iloop < ParticleEffects.Count)
            {
                if (!ParticleEffects[iloop].GetInUse())
                {
                    // activates this particle effect
                    if (type == 1)
                    {
                        // The preset name given here is the key that ParticleEffect.Activate and
                        // UpdateEffect compare against, so it must match their strings exactly.
                        ParticleEffects[iloop].Activate("SPLASH", TexMan.myTextures[27], TexMan.myEffects[2], 10.0f, Position);
                    }
                    else if (type == 2)
                    {
                        ParticleEffects[iloop].Activate("EXPLOSION", TexMan.myTextures[27], TexMan.myEffects[2], 15.0f, Position);
                    }
                    else if (type == 3)
                    {
                        ParticleEffects[iloop].Activate("BIG EXPLOSION", TexMan.myTextures[27], TexMan.myEffects[2], 20.0f, Position);
                    }
                    else if (type == 4)
                    {
                        ParticleEffects[iloop].Activate("SHOCKWAVE", TexMan.myTextures[52], TexMan.myEffects[2], 10.0f, Position);
                    }
                    else if (type == 5)
                    {
                        ParticleEffects[iloop].Activate("NUKE", TexMan.myTextures[52], TexMan.myEffects[2], 10.0f, Position);
                    }
                    else if (type == 6)
                    {
                        ParticleEffects[iloop].Activate("EMP", TexMan.myTextures[52], TexMan.myEffects[2], 10.0f, Position);
                    }
                    else if (type == 7)
                    {
                        ParticleEffects[iloop].Activate("EMPMINI", TexMan.myTextures[52], TexMan.myEffects[2], 1.0f, Position);
                    }

                    found = true;
                    break;
                }
                iloop++;
            }

            // no unused particle effects found
            if (!found)
            {
                ParticleEffect newparticleeffect = new ParticleEffect();
                ParticleEffects.Add(newparticleeffect);

                AddEffect(type, Position);
            }
        }
        public void UpdateEffects()
        {
            // Walks from the end of the list; the list itself is not changed here, so the
            // direction only decides which effect updates first.
            iloop = ParticleEffects.Count - 1;
            // copying for loop, arrays affected by particle effects need to be reset before the loop
            while (iloop >= 0)
            {
                if (ParticleEffects[iloop].GetInUse())
                {
                    ParticleEffects[iloop].UpdateEffect();

                    // An effect whose last particle died on this update goes back to the pool and
                    // can be reused by the next AddEffect.
                    if (ParticleEffects[iloop].GetNumParticles() == 0)
                    {
                        ParticleEffects[iloop].Deactivate();
                    }
                }
                iloop--;
            }
        }
        
        /// <summary>
        /// Renders each in-use effect that has particles left. Device state and every shader
        /// parameter are set per effect because all presets share the same Effect object from
        /// TexMan.myEffects[2], so values left by the previous effect must be replaced.
        /// </summary>
        public void Draw(GameTime gameTime, CameraClass.Camera camera)
        {
            // Identity world matrix, since particle positions are already stored in world space.
            Matrix worldMatrix = Matrix.Identity;

            Index = 0;
            while (Index < ParticleEffects.Count)
            {
                if (ParticleEffects[Index].GetInUse() && ParticleEffects[Index].GetNumParticles() > 0)
                {
                    // Point size comes from the effect's ParticleSize, which grows on each update
                    // for the single-sprite presets.
                    graphics.GraphicsDevice.RenderState.PointSize = ParticleEffects[Index].GetParticleSize();
                    graphics.GraphicsDevice.VertexDeclaration = myVertexDecl;
                    ParticleEffects[Index].ViewParam.SetValue(camera.view);
                    ParticleEffects[Index].WorldParam.SetValue(worldMatrix);
                    ParticleEffects[Index].ProjParam.SetValue(camera.projection);
                    ParticleEffects[Index].Effect.Parameters["xTexture"].SetValue(ParticleEffects[Index].GetTexture());

                    ParticleEffects[Index].Effect.Begin();
                    for (ipass = 0; ipass < ParticleEffects[Index].Effect.CurrentTechnique.Passes.Count; ipass++)
                    {
                        ParticleEffects[Index].Effect.CurrentTechnique.Passes[ipass].Begin();
                        // Draws GetNumParticles points from the start of RenderData, where
                        // UpdateVertexBuffer packed the live particles.
                        graphics.GraphicsDevice.DrawUserPrimitives(PrimitiveType.PointList, ParticleEffects[Index].GetVertexData(), 0, ParticleEffects[Index].GetNumParticles());
                        ParticleEffects[Index].Effect.CurrentTechnique.Passes[ipass].End();
                    }
                    ParticleEffects[Index].Effect.End();
                }
                Index++;
            }
        }
        /// <summary>
        /// Pool size, unused effects included.
        /// </summary>
        public int GetNumEffects()
        {
            return ParticleEffects.Count;
        }
        /// <summary>
        /// Marks every effect unused while keeping the pool; element data is rewritten by the next
        /// Activate.
        /// </summary>
        public void Reset()
        {
            iloop = ParticleEffects.Count - 1;
            while (iloop >= 0)
            {
                if (ParticleEffects[iloop].GetInUse())
                    ParticleEffects[iloop].Deactivate();
                iloop--;
            }
        }
        /// <summary>
        /// Per-particle record; a Life of 0 means the particle is dead, and UpdateVertexBuffer
        /// skips it.
        /// </summary>
        class EffectElement
        {
            private Vector3 Velocity;
            Vector3 Position;
            Color RenderColor;
            int Life;
            public EffectElement()
            {

            }
            public void SetAttributes(Vector3 Position, Color color, Vector3 Velocity, int Life)
            {
                RenderColor = color;
                this.Position = Position;
                this.Velocity = Velocity;
                this.Life = Life;
            }
            public Vector3 GetPosition()
            {
                return Position;
            }
            public Vector3 GetVelocity()
            {
                return Velocity;
            }
            public Color GetRenderColor()
            {
                return RenderColor;
            }
            public int GetLife()
            {
                return Life;
            }
            public void SetLife(int newlife)
            {
                Life = newlife;
            }
            public void SetColor(Color newcolor)
            {
                RenderColor = newcolor;
            }
            public void SetPosition(Vector3 Position)
            {
                this.Position = Position;
            }
            public void SetVelocity(Vector3 Velocity)
            {
                this.Velocity = Velocity;
            }
        }
        /// <summary>
        /// One pooled effect: a preset name, its particle records and the vertex array it draws.
        /// MaxParticles starts at 150 for allocation, then Activate lowers it to the preset's
        /// count, and that count bounds every loop over Elements.
        /// </summary>
        class ParticleEffect
        {
            VertexPositionColor[] RenderData;
            private List<EffectElement> Elements;
            private int MaxParticles;
            private int TotalParticles;
            Texture2D ParticleTexture;
            public Effect Effect;
            public EffectParameter ViewParam;
            public EffectParameter WorldParam;
            public EffectParameter ProjParam;
            private float ParticleSize;
            private string Name;
            Vector3 StartPosition;
            Random RandomGen;
            private bool InUse;
            private int iloop, i;
            /// <summary>
            /// Allocates the 150 records and vertices once; Activate and the update loops touch
            /// only the first MaxParticles of them, so no preset may ask for more than 150.
            /// </summary>
            public ParticleEffect()
            {
                InUse = false;
                Elements = new List<EffectElement>();
                // physically allocated space, used particles are just rendered
                MaxParticles = 150;
                RenderData = new VertexPositionColor[MaxParticles];
                for (iloop = 0; iloop < MaxParticles; iloop++)
                {
                    EffectElement temp = new EffectElement();
                    temp.SetLife(0);
                    Elements.Add(temp);                    
                }
                // Unseeded, so particle spreads differ between runs.
                RandomGen = new Random();
            }
            /// <summary>
            /// Resets the preset-specific state and binds the shader. Only the first MaxParticles
            /// records are reinitialised, and ParticleSize restarts here, so the growing presets
            /// begin again from the size passed in.
            /// </summary>
            public void Activate(string Name, Texture2D ParticleTexture, Effect ParticleEffect, float ParticleSize, Vector3 StartPosition)
            {
                this.StartPosition = StartPosition;
                this.Name = Name;
                InUse = true;

                if (Name == "SPLASH")
                {
                    // splash effect for sharks
                    MaxParticles = 50;

                    for (iloop = 0; iloop < 50; iloop++)
                    {
                        // X and Z span -0.125 to 0.125 and Y spans 0 to 0.25 per update, so the
                        // spray never moves below its start height.
                        float X = .25f * ((float)RandomGen.NextDouble() - .5f);
                        float Y = .25f * ((float)RandomGen.NextDouble());
                        float Z = .25f * ((float)RandomGen.NextDouble() - .5f);
                        Color newcolor = Color.White;
                        // Random.Next(20, 50) gives lives of 20 to 49 updates.
                        Elements[iloop].SetAttributes(StartPosition, newcolor, new Vector3(X, Y, Z), RandomGen.Next(20, 50));
                    }
                }
                else if (Name == "EXPLOSION")
                {
                    MaxParticles = 50;
                    for (iloop = 0; iloop < 50; iloop++)
                    {
                        // Each axis spans -0.5 to 0.5 per update, spreading particles in all
                        // directions around the start point.
                        float X = 1f * ((float)RandomGen.NextDouble() - .5f);
                        float Y = 1f * ((float)RandomGen.NextDouble() - .5f);
                        float Z = 1f * ((float)RandomGen.NextDouble() - .5f);
                        // Red and green each fall between 206 and 255 and blue between 0 and 49,
                        // keeping the colours in a narrow yellowish range.
                        Color newcolor = new Color((byte)(255 - (RandomGen.Next(0, 50))), (byte)(255 - (RandomGen.Next(0, 50))), (byte)(RandomGen.Next(0, 50)), (byte)255);
                        Elements[iloop].SetAttributes(StartPosition, newcolor, new Vector3(X, Y, Z), RandomGen.Next(20, 50));
                    }
                }
                else if (Name == "BIG EXPLOSION")
                {
                    // for asteroids
                    MaxParticles = 100;
                    for (iloop = 0; iloop < 100; iloop++)
                    {
                        float X = 1f * ((float)RandomGen.NextDouble() - .5f);
                        float Y = 1f * ((float)RandomGen.NextDouble() - .5f);
                        float Z = 1f * ((float)RandomGen.NextDouble() - .5f);
                        Color newcolor = Color.Purple;
                        Elements[iloop].SetAttributes(StartPosition, newcolor, new Vector3(X, Y, Z), RandomGen.Next(20, 50));
                    }
                }
                else if (Name == "SHOCKWAVE")
                {
                    // Single-sprite presets use one stationary particle; only its colour and life
                    // differ (30, 120, 60 and 30 updates for SHOCKWAVE, NUKE, EMP and EMPMINI),
                    // and its size grows in UpdateEffect.
                    MaxParticles = 1;
                    for (iloop = 0; iloop < 1; iloop++)
                    {
                        Color newcolor = Color.Orange;
                        Elements[iloop].SetAttributes(StartPosition, newcolor, new Vector3(0.0f, 0.0f, 0.0f), 30);
                    }
                }
                else if (Name == "NUKE")
                {
                    MaxParticles = 1;
                    for (iloop = 0; iloop < 1; iloop++)
                    {
                        Color newcolor = new Color((byte)255, (byte)10, (byte)10, (byte)255);
                        Elements[iloop].SetAttributes(StartPosition, newcolor, new Vector3(0.0f, 0.0f, 0.0f), 120);
                    }
                }
                else if (Name == "EMP")
                {
                    MaxParticles = 1;
                    for (iloop = 0; iloop < 1; iloop++)
                    {
                        Color newcolor = new Color((byte)50, (byte)50, (byte)255, (byte)255);
                        Elements[iloop].SetAttributes(StartPosition, newcolor, new Vector3(0.0f, 0.0f, 0.0f), 60);
                    }
                }
                else if (Name == "EMPMINI")
                {
                    MaxParticles = 1;
                    for (iloop = 0; iloop < 1; iloop++)
                    {
                        Color newcolor = new Color((byte)50, (byte)50, (byte)255, (byte)255);
                        Elements[iloop].SetAttributes(StartPosition, newcolor, new Vector3(0.0f, 0.0f, 0.0f), 30);
                    }
                }
                // Starts as the full preset count; UpdateVertexBuffer replaces it with the live
                // count on each update.
                TotalParticles = MaxParticles;
                this.ParticleTexture = ParticleTexture;
                this.ParticleSize = ParticleSize;
                this.Effect = ParticleEffect;
                // set the current technique for this effect to PointSprites
                Effect.CurrentTechnique = Effect.Techniques["PointSprites"];
                // The Effect is shared by all presets, so Draw sets this texture again before each
                // use.
                Effect.Parameters["xTexture"].SetValue(this.ParticleTexture);
                // get view and projection matricies from parameters, these will be set later
                ViewParam = Effect.Parameters["xView"];
                WorldParam = Effect.Parameters["xWorld"];
                ProjParam = Effect.Parameters["xProjection"];
            }
            /// <summary>
            /// Only clears InUse; the records keep their state until the next Activate.
            /// </summary>
            public void Deactivate()
            {
                InUse = false;
            }
            public int GetTotalParticles()
            {
                return TotalParticles;
            }
            public bool GetInUse()
            {
                return InUse;
            }
            public Texture2D GetTexture()
            {
                return ParticleTexture;
            }
            /// <summary>
            /// Same value as GetTotalParticles: the live count from the last UpdateVertexBuffer, or
            /// the preset count just after Activate.
            /// </summary>
            public int GetNumParticles()
            {
                return TotalParticles;
            }
            /// <summary>
            /// Packs the live particles to the front of RenderData in element order, so Draw can
            /// submit the first TotalParticles vertices. Example: if elements 0 and 2 are live and
            /// 1 is dead, RenderData[0] and RenderData[1] get elements 0 and 2, and TotalParticles
            /// becomes 2. With no live particles left, the effect deactivates itself.
            /// </summary>
            public void UpdateVertexBuffer()
            {
                // copy data from used particles into a VertexArray to be rendered
                int counter = 0;
                // Bounded by MaxParticles, so records past the current preset's count, left from a
                // larger preset, are ignored.
                for (i = 0; i < Elements.Count && i < MaxParticles; i++)
                {
                    if (Elements[i].GetLife() != 0)
                    {
                        RenderData[counter].Position = Elements[i].GetPosition();
                        RenderData[counter].Color = Elements[i].GetRenderColor();
                        counter++;
                    }
                }
                TotalParticles = counter;
                if (TotalParticles == 0)
                    Deactivate();
            }
            /// <summary>
            /// Dispatches on Name; a name that matches no branch leaves the effect unchanged.
            /// </summary>
            public void UpdateEffect()
            {
                // update every particle with a life
                // particles whose life reach 0 are deactivated
                if (Name == "SPLASH")
                {
                    for (i = 0; i < MaxParticles; i ++)
                    {
                        // Trace for a life of 20: the particle moves on 19 updates, and on the
                        // 20th its life reaches 0 and it stops without moving.
                        int ParticleLife = Elements[i].GetLife();

                        if (ParticleLife > 0)
                        {
                            Vector3 ParticlePosition = Elements[i].GetPosition();
                            ParticleLife--;
                            if (ParticleLife == 0)
                            {
                                Elements[i].SetLife(0);
                            }
                            else
                            {
                                // add velocity/direction to position
                                ParticlePosition += Elements[i].GetVelocity();
                                Elements[i].SetPosition(ParticlePosition);
                                Elements[i].SetLife(ParticleLife);
                            }
                        }
                    }

                    UpdateVertexBuffer();
                }
                else if (Name == "EXPLOSION")
                {
                    // effect for sharks
                    for (i = 0; i < MaxParticles; i++)
                    {
                        int ParticleLife = Elements[i].GetLife();

                        if (ParticleLife > 0)
                        {
                            Vector3 ParticlePosition = Elements[i].GetPosition();
                            ParticleLife--;
                            if (ParticleLife == 0)
                            {
                                Elements[i].SetLife(0);
                            }
                            else
                            {
                                // add velocity/direction to position
                                ParticlePosition += Elements[i].GetVelocity();
                                Elements[i].SetPosition(ParticlePosition);
                                Elements[i].SetLife(ParticleLife);
                            }
                        }
                    }

                    UpdateVertexBuffer();
                }
                else if (Name == "BIG EXPLOSION")
                {
                    // Same per-particle step as SPLASH, over the 100 records this preset uses.
                    for (i = 0; i < MaxParticles; i++)
                    {
                        int ParticleLife = Elements[i].GetLife();

                        if (ParticleLife > 0)
                        {
                            Vector3 ParticlePosition = Elements[i].GetPosition();
                            ParticleLife--;
                            if (ParticleLife == 0)
                            {
                                Elements[i].SetLife(0);
                            }
                            else
                            {
                                // add velocity/direction to position
                                ParticlePosition += Elements[i].GetVelocity();
                                Elements[i].SetPosition(ParticlePosition);
                                Elements[i].SetLife(ParticleLife);
                            }
                        }
                    }

                    UpdateVertexBuffer();
                }
                else if (Name == "SHOCKWAVE" || Name == "NUKE")
                {
                    // Only element 0 is used by these presets; its life just counts down and its
                    // position never changes.
                    for (i = 0; i < 1; i++)
                    {
                        int ParticleLife = Elements[i].GetLife();

                        if (ParticleLife > 0)
                        {
                            Vector3 ParticlePosition = Elements[i].GetPosition();
                            ParticleLife--;
                            if (ParticleLife == 0)
                            {
                                Elements[i].SetLife(0);
                            }
                            else
                            {
                                Elements[i].SetLife(ParticleLife);
                            }
                        }
                    }
                    // Size grows by 6 per update; a SHOCKWAVE starting at 10 is last drawn at 184
                    // after 29 updates, because the 30th update empties it.
                    ParticleSize += 6.0f;
                    UpdateVertexBuffer();
                }
                else if (Name == "EMP" || Name == "EMPMINI")
                {
                    for (i = 0; i < 1; i++)
                    {
                        int ParticleLife = Elements[i].GetLife();

                        if (ParticleLife > 0)
                        {
                            Vector3 ParticlePosition = Elements[i].GetPosition();
                            ParticleLife--;
                            if (ParticleLife == 0)
                            {
                                Elements[i].SetLife(0);
                            }
                            else
                            {
                                Elements[i].SetLife(ParticleLife);
                            }
                        }
                    }
                    // Grows twice as fast; an EMP starting at 10 is last drawn at 718 after 59
                    // updates, and an EMPMINI starting at 1 at 349 after 29.
                    ParticleSize += 12.0f;
                    UpdateVertexBuffer();
                }
            }
            /// <summary>
            /// Returns the array itself, not a copy; only its first GetNumParticles entries are
            /// current.
            /// </summary>
            public VertexPositionColor[] GetVertexData()
            {
                return RenderData;
            }
            public float GetParticleSize()
            {
                return ParticleSize;
            }
        }        
    }
}
