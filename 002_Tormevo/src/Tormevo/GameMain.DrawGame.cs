/*
 * Renders one gameplay frame for the current player: the opaque 3D world first, then translucent
 * effects, shadows, overlays, particles and weather, then a single sprite batch of overhead bars,
 * HUD and objective markers, then separate batches for full-screen prompts and 3D purchase or
 * achievement models. Each pass first sets the device render state it depends on, so moving a
 * block means moving its render-state setup with it. Most values come from state shared across the
 * partial class: myPlayerInfo, PlayerShips, PowerUps, the texture and model managers, and flags
 * such as GameType and the purchase switches. Along the way it also advances per-frame state
 * (frame timer, weather, pulsing alpha, achievement spin, repair countdown), so it is meant to run
 * exactly once per drawn frame.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Tormevo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Reused loop counters and scratch values (ships, pups, iloop, bars, ix, iy, rect, Source,
        /// Target) are class members rather than locals, so after this method they hold whatever
        /// the last loop or block left in them.
        /// </summary>
        protected void DrawGame(GameTime gameTime)
        {
            // Clears colour to blue, depth to 1.0 (the far plane, so any geometry passes the depth
            // test) and stencil to 1, before anything is drawn.
            graphics.GraphicsDevice.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, Color.Blue, 1.0f, 1);
            // Time since the previous DrawGame call in milliseconds, shown later as T1 in the
            // debug text; if Timer1 was 1000 and the total is now 1016.7, the result is 16.7. It
            // must be read before Timer1 is overwritten on the next line.
            Timer1Result = gameTime.TotalGameTime.TotalMilliseconds - (double)Timer1;
            Timer1 = gameTime.TotalGameTime.TotalMilliseconds;
            // Opaque pass: blending off with depth test and depth writes on, so terrain, water and
            // the models below hide each other correctly before any translucent layer is drawn.
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = false;
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;
           

            // Both terrain and water use the current player's camera; water also gets player 0's
            // mission number and the current player's last known position.
            myTerrain.Draw(gameTime, graphics, myPlayerInfo.GetCurrentPlayer().Camera);
            myWater.Draw(gameTime, graphics, myPlayerInfo.GetCurrentPlayer().Camera, myPlayerInfo.Players[0].MissionNumber, myPlayerInfo.GetCurrentPlayer().LastKnownPosition);

            // Model 2 is drawn at (384, 0, 384) with no rotation and unit scale in every game
            // type; models 4 and 3 use the same placement but are skipped when GameType is 3.
            ModelMan.DrawModel2(2, new Vector3(384, 0, 384), new Vector3(0, 0, 0), new Vector3(1, 1, 1), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myPlayerInfo.GetCurrentPlayer().Camera, graphics, 1.0f);

            //draw cliff overlay model
            if (GameType != 3)
            {
                ModelMan.DrawModel2(4, new Vector3(384, 0, 384), new Vector3(0, 0, 0), new Vector3(1, 1, 1), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myPlayerInfo.GetCurrentPlayer().Camera, graphics, 1.0f);
            }


            //draw all effects
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
            // Standard alpha blending (source alpha over inverse source alpha) for ship effects
            // and power-ups, while depth writes are still on.
            graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
            graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;

            // Each active ship draws its effect with both player cameras, the current player's
            // view and its index, so Players must hold at least two entries even when only one is
            // playing.
            ships = 0;
            while (ships < PlayerShips.Count)
            {
                if (PlayerShips[ships].IsActive())
                {
                    PlayerShips[ships].DrawEffect(myPlayerInfo.Players[0].Camera, myPlayerInfo.Players[1].Camera, false, myPlayerInfo.GetCurrentPlayer().PlayerView, myPlayerInfo.iCurPlayer);
                }
                ships = ships + 1;
            }

            // Power-ups are drawn regardless of any visibility test, using the current player's
            // camera.
            for (pups = 0; pups < PowerUps.Count; pups += 1)
            {
                PowerUps[pups].Draw(myPlayerInfo.GetCurrentPlayer().Camera);
            }

            // Depth writes go off from here so shadows, overlays and particles are still hidden by
            // the world but do not hide each other; the flag is turned back on before the sprite
            // batch.
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = false;

            //DRAW SHADOWS BENEATH SHIPS FIRST
            ships = 0;
            // A shadow is drawn only when its ship is active and visible to the current player,
            // and never in GameType 3.
            while (ships < PlayerShips.Count)
            {   
                if (PlayerShips[ships].IsActive() && PlayerShips[ships].IsVisible(myPlayerInfo.iCurPlayer) && GameType != 3)
                {
                    PlayerShips[ships].DrawShadow(myPlayerInfo.GetCurrentPlayer().Camera);
                }
                ships = ships + 1;
            }

            
            //draw terrain overlays
            if (GameType != 3)
            {
                // Overlay model 3 is drawn after the shadows with depth writes off, at the same
                // placement as models 2 and 4.
                ModelMan.DrawModel2(3, new Vector3(384, -0, 384), new Vector3(0, 0, 0), new Vector3(1, 1, 1), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myPlayerInfo.GetCurrentPlayer().Camera, graphics, 1.0f);
            }

            //draw all bullets and special FX for other vehicles
            explosionParticles.SetCamera(myPlayerInfo.GetCurrentPlayer().Camera.view, myPlayerInfo.GetCurrentPlayer().Camera.projection);
            // Every particle system receives the current camera's view and projection before the
            // ship loop, because DrawBullets and DrawFX below can add to or draw these systems.
            bulletParticles.SetCamera(myPlayerInfo.GetCurrentPlayer().Camera.view, myPlayerInfo.GetCurrentPlayer().Camera.projection);
            bulletadvParticles.SetCamera(myPlayerInfo.GetCurrentPlayer().Camera.view, myPlayerInfo.GetCurrentPlayer().Camera.projection);
            pulseParticles.SetCamera(myPlayerInfo.GetCurrentPlayer().Camera.view, myPlayerInfo.GetCurrentPlayer().Camera.projection);
            HitFXParticles.SetCamera(myPlayerInfo.GetCurrentPlayer().Camera.view, myPlayerInfo.GetCurrentPlayer().Camera.projection);
            smokeParticles.SetCamera(myPlayerInfo.GetCurrentPlayer().Camera.view, myPlayerInfo.GetCurrentPlayer().Camera.projection);
            // Bullets and FX are drawn for every active ship, without the visibility check used
            // for shadows.
            ships = 0;
            while (ships < PlayerShips.Count)
            {
                if (PlayerShips[ships].IsActive())
                {
                    PlayerShips[ships].DrawBullets(gameTime, myPlayerInfo.GetCurrentPlayer().Camera);
                    PlayerShips[ships].DrawFX(gameTime, myPlayerInfo.GetCurrentPlayer().Camera);
                }
                ships = ships + 1;
            }
           

            //reset the graphicsdevice to prepare for spritebatch
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = false;
            // Restores opaque, depth-writing, counter-clockwise-culling state and disables the
            // depth test, so the weather sprites drawn next are never hidden by the world.
            graphics.GraphicsDevice.RenderState.AlphaTestEnable = false;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;
            graphics.GraphicsDevice.RenderState.CullMode = CullMode.CullCounterClockwiseFace;
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = false;


            //Draw weather special effects
            graphics.GraphicsDevice.RenderState.PointSpriteEnable = true;
            // Weather uses additive blending (destination factor One), so overlapping point
            // sprites brighten instead of covering each other.
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
            graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
            graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.One;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = false;

            // weatherType 1 and 2 pick different textures with the same effect and size 20, both
            // centred on the current unit's body position; nothing is drawn when the current
            // player has no unit. Other nonzero values still update below but draw nothing.
            if (weatherType == 1)
            {
                if (null != myPlayerInfo.GetCurrentPlayer().GetCurrentUnit())
                {
                    weatherSprites.Draw(gameTime, myPlayerInfo.GetCurrentPlayer().GetCurrentUnit().BodyPosition, myPlayerInfo.GetCurrentPlayer().Camera, TextureMan.myTextures[28], TextureMan.myEffects[2], 20.0f);
                }
            }
            else if (weatherType == 2)
            {
                if (null != myPlayerInfo.GetCurrentPlayer().GetCurrentUnit())
                {
                    weatherSprites.Draw(gameTime, myPlayerInfo.GetCurrentPlayer().GetCurrentUnit().BodyPosition, myPlayerInfo.GetCurrentPlayer().Camera, TextureMan.myTextures[29], TextureMan.myEffects[2], 20.0f);
                }
            }
            //Update the weather routine
            if (weatherType != 0)
            {
                // The weather simulation advances after drawing, so this frame shows the state
                // from the previous update.
                weatherSprites.UpdateWeather(weatherType);
            }
            // Point sprites off and the usual alpha-blend factors back before the bonus text,
            // which is drawn outside any sprite batch.
            graphics.GraphicsDevice.RenderState.PointSpriteEnable = false;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;
            graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
            graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;
                       
            //draw overhead bonus points
            BonusText.RenderAll(myPlayerInfo.GetCurrentPlayer().Camera, myPlayerInfo.GetCurrentPlayer().PlayerView, Materhorn, myPlayerInfo.GetCurrentPlayer().Name);

            //Draw the overhead stats for each ship and the critical info for user(like shields, health, etc)
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
            // Depth test and writes are switched on again ahead of the sprite batch;
            // SaveStateMode.SaveState makes the batch restore the device state when it ends.
            graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
            graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;

            // This batch stays open until the End call after the objective markers, so all HUD
            // sprites in between are queued and sorted together. FrontToBack sorting draws lower
            // layer depths first, which is why each bar's 1.0 fill lands over its 0.5 frame.
            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
            if (PlayerShips != null)
            {
                // Bar size defaults to 24 by 6 pixels and shrinks to 18 by 4 in GameType 3.
                Healthbar_width = 24;
                Healthbar_height = 6;

                if (GameType == 3)
                {
                    Healthbar_width = 18;
                    Healthbar_height = 4;
                }
                ships = 0;
                while (ships < PlayerShips.Count)
                {
                    if (PlayerShips[ships].IsActive())
                    {
                        // && binds tighter than ||, so a ship qualifies when GameType is not 3 and
                        // it is visible to player 0, or when GameType is 3 and it is visible to
                        // the current player.
                        if (GameType != 3 && PlayerShips[ships].IsVisible(0)
                           || GameType == 3 && PlayerShips[ships].IsVisible(myPlayerInfo.iCurPlayer))
                        {
                            //health bar
                            if (PlayerShips[ships].CurrentHealth() > 0)
                            {                               
                                // The fill length is requested for Healthbar_width - 2 pixels,
                                // matching the one-pixel inset on each side of the frame; with the
                                // default width a full bar is 22 pixels inside a 24-pixel frame.
                                bars = (int)PlayerShips[ships].GetHealthBars(Healthbar_width - 2);
                                // The bar is placed from the ship's screen position, left by half
                                // of texture 51's width plus 24 and up by half its height plus 12.
                                // With ScreenVect1 at (400, 300) and an 8 by 8 texture it starts
                                // at (372, 284).
                                ix = (int)PlayerShips[ships].ScreenVect1.X - TextureMan.myTextures[51].Width / 2 - 24;
                                iy = (int)PlayerShips[ships].ScreenVect1.Y - TextureMan.myTextures[51].Height / 2 - 12;

                                // In GameType 3 with player index 1 current, the second screen
                                // vector is used and the second player's view X offset is
                                // subtracted, converting the position into coordinates relative to
                                // that view.
                                if (GameType == 3 && myPlayerInfo.iCurPlayer == 1)
                                {
                                    ix = (int)PlayerShips[ships].ScreenVect2.X - TextureMan.myTextures[51].Width / 2 - 24 - myPlayerInfo.Players[1].PlayerView.X;
                                    iy = (int)PlayerShips[ships].ScreenVect2.Y - TextureMan.myTextures[51].Height / 2 - 12;
                                }

                                // The black frame uses the full bar size at depth 0.5; the green
                                // fill is inset by one pixel on every side and drawn at depth 1.0.
                                rect = new Rectangle(ix, iy, Healthbar_width, Healthbar_height);
                                SpriteMan.DrawSprite(51, rect, TextureMan, Color.Black, 0.5F);

                                rect = new Rectangle(ix + 1, iy + 1, bars, Healthbar_height - 2);
                                SpriteMan.DrawSprite(51, rect, TextureMan, new Color((byte)(0), (byte)(255), (byte)(0)), 1.0f);
                            }
                            // shield bar                           
                            if (PlayerShips[ships].GetCurrentShields() > 0)
                            {
                                // Same layout as the health bar but 6 pixels lower (offset -6
                                // instead of -12), so the shield bar sits directly under the
                                // health bar at the default height of 6.
                                bars = PlayerShips[ships].GetShieldBars(Healthbar_width - 2);
                                ix = (int)PlayerShips[ships].ScreenVect1.X - TextureMan.myTextures[51].Width / 2 - 24;
                                iy = (int)PlayerShips[ships].ScreenVect1.Y - TextureMan.myTextures[51].Height / 2 - 6;

                                if (GameType == 3 && myPlayerInfo.iCurPlayer == 1)
                                {
                                    ix = (int)PlayerShips[ships].ScreenVect2.X - TextureMan.myTextures[51].Width / 2 - 24 - myPlayerInfo.Players[1].PlayerView.X;
                                    iy = (int)PlayerShips[ships].ScreenVect2.Y - TextureMan.myTextures[51].Height / 2 - 6;
                                }


                                // Frame in black at half depth, then a light-blue fill of the
                                // shield length inset by one pixel.
                                rect = new Rectangle(ix, iy, Healthbar_width, Healthbar_height);
                                SpriteMan.DrawSprite(51, rect, TextureMan, Color.Black, 0.5F);
                                rect = new Rectangle(ix + 1, iy + 1, bars, Healthbar_height - 2);
                                SpriteMan.DrawSprite(51, rect, TextureMan, new Color((byte)(100), (byte)(100), (byte)(255)), 1.0f);
                                // Ships of type 70 or 67 skip this icon because they get their own
                                // larger markers further down.
                                if (PlayerShips[ships].Type != 70
                                    && PlayerShips[ships].Type != 67)
                                {
                                    // Icon 118 is placed 32 pixels left of and 48 pixels above the
                                    // ship's centre-offset position, higher than the radar marker.
                                    ix = (int)PlayerShips[ships].ScreenVect1.X - TextureMan.myTextures[118].Width / 2 - 32;
                                    iy = (int)PlayerShips[ships].ScreenVect1.Y - TextureMan.myTextures[118].Height / 2 - 48;
                                    rect = new Rectangle(ix, iy, TextureMan.myTextures[118].Width, TextureMan.myTextures[117].Height);
                                    SpriteMan.DrawSprite(118, rect, TextureMan, Color.LightCyan, 0.5F);
                                }
                            }
                            // radar bonus
                            if (PlayerShips[ships].GetRadarBonus() > 0 && !PlayerShips[ships].IsAircraft())
                            {
                                // The radar marker uses texture 117 at its own size, 32 pixels up
                                // and left of the ship, tinted pink; aircraft never get it.
                                ix = (int)PlayerShips[ships].ScreenVect1.X - TextureMan.myTextures[117].Width / 2 - 32;
                                iy = (int)PlayerShips[ships].ScreenVect1.Y - TextureMan.myTextures[117].Height / 2 - 32;
                                rect = new Rectangle(ix, iy, TextureMan.myTextures[117].Width, TextureMan.myTextures[117].Height);
                                SpriteMan.DrawSprite(117, rect, TextureMan, Color.Pink, 0.5F);
                            }
                            //king unit always shows radar location
                            if (PlayerShips[ships].Type == 67)
                            {
                                // Same anchor as the radar marker, but drawn at twice the texture
                                // size in red. Only the top-left corner uses the half-size offset,
                                // so the doubled icon extends further right and down.
                                ix = (int)PlayerShips[ships].ScreenVect1.X - TextureMan.myTextures[117].Width / 2 - 32;
                                iy = (int)PlayerShips[ships].ScreenVect1.Y - TextureMan.myTextures[117].Height / 2 - 32;
                                rect = new Rectangle(ix, iy, TextureMan.myTextures[117].Width * 2, TextureMan.myTextures[117].Height * 2);
                                SpriteMan.DrawSprite(117, rect, TextureMan, Color.Red, 0.5F);
                            }

                            //horizontal bonus marker
                            if (PlayerShips[ships].Type == 70)
                            {
                                // Type 70 gets icon 118 at double width, tinted light blue,
                                // anchored like the radar marker.
                                ix = (int)PlayerShips[ships].ScreenVect1.X - TextureMan.myTextures[118].Width / 2 - 32;
                                iy = (int)PlayerShips[ships].ScreenVect1.Y - TextureMan.myTextures[118].Height / 2 - 32;
                                rect = new Rectangle(ix, iy, TextureMan.myTextures[118].Width * 2, TextureMan.myTextures[117].Height * 2);
                                SpriteMan.DrawSprite(118, rect, TextureMan, new Color((byte)(128), (byte)(128), (byte)(255)), 0.5F);

                            }
                        }
                    
                    }
                    // The counter advances outside every condition, so inactive or hidden ships
                    // are simply skipped.
                    ships = ships + 1;
                }
            }       
            //Debug Info
            if (DisplayDebugInfo)
                {
                // Debug lines are stacked down the left edge in 100-pixel steps from y 100 to
                // 1000, in translucent white at scale 0.5; the lower lines may fall outside a
                // short viewport.
                SpriteMan.DrawText(Materhorn, "T1: " + Timer1Result.ToString(), new Vector2(10, 100), 0.0f, false, 0.5f, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(196)));
                SpriteMan.DrawText(Materhorn, "T2: " + Timer2Result.ToString(), new Vector2(10, 200), 0.0f, false, 0.5f, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(196)));
                SpriteMan.DrawText(Materhorn, "VEH KILLED: " + myPlayerInfo.Players[0].VehiclesKilled, new Vector2(10, 300), 0.0f, false, 0.5f, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(196)));
                SpriteMan.DrawText(Materhorn, "TEXT: " + BonusText.GetNumText().ToString(), new Vector2(10, 400), 0.0f, false, 0.5f, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(196)));
                SpriteMan.DrawText(Materhorn, "SHIPS: " + PlayerShips.Count.ToString(), new Vector2(10, 500), 0.0f, false, 0.5f, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(196)));
                SpriteMan.DrawText(Materhorn, "PUPS: " + PowerUps.Count.ToString(), new Vector2(10, 600), 0.0f, false, 0.5f, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(196)));
                SpriteMan.DrawText(Materhorn, "BULLETS: " + bulletcount.ToString(), new Vector2(10, 700), 0.0f, false, 0.5f, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(196)));
                SpriteMan.DrawText(Materhorn, "VEH KILLED: " + myPlayerInfo.Players[0].VehiclesKilled,  new Vector2(10, 800), 0.0f, false, 0.5f, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(196)));
                SpriteMan.DrawText(Materhorn, "BLD KILLED: " + myPlayerInfo.Players[0].BuildingsKilled, new Vector2(10, 900), 0.0f, false, 0.5f, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(196)));
                SpriteMan.DrawText(Materhorn, "SHIP KILLED: " + myPlayerInfo.Players[0].BoatsKilled, new Vector2(10, 1000), 0.0f, false, 0.5f, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(196)));
                }

            //Draw HUD elements
            if (GameType == 0)
            {
                // In GameType 0 the large frame (texture 6) is drawn, centred horizontally and
                // resting on the bottom of the title-safe area at half alpha.
                SpriteMan.DrawSprite(6, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[6].Width) / 2, TitleSafeArea.Bottom - TextureMan.myTextures[6].Height, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(128)));
            }
            else
            { //smaller HUD frame
                // Other game types draw texture 5 but still position it using texture 6's size, so
                // both frames share the same anchor.
                SpriteMan.DrawSprite(5, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[6].Width) / 2, TitleSafeArea.Bottom - TextureMan.myTextures[6].Height, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(128)));
            }

            // The event timer bar appears only in GameType 0 and only after the mission intro has
            // been drawn.
            if (Screen_Mission.IntroDrawn && GameType == 0)
            {
                int Energyread;               
                int ix1, iy1, ix2, iy2;

                // GetRelativeSize takes event 0's total seconds, its remaining time and texture
                // 63's width; the result is used as a pixel width, and a zero result skips the bar
                // entirely.
                Energyread = gameFuncs.GetRelativeSize(Mission.EventSeconds[0], Mission.GetEventTimeLeft(gameTime, 0), TextureMan.myTextures[63].Width);
                if (Energyread != 0)
                {
                    // Source and target both use that width, so the texture is cropped from the
                    // left rather than squeezed, and the bar shortens from its right end.
                    Source = new Rectangle(0, 0, Energyread, TextureMan.myTextures[63].Height);
                    Viewport viewPort = graphics.GraphicsDevice.Viewport;
                    // The bar starts 4 pixels inside the left edge of the centred HUD frame and 3
                    // pixels below the frame's top.
                    ix1 = (viewPort.Width - TextureMan.myTextures[6].Width) / 2 + 4;
                    iy1 = (TitleSafeArea.Bottom - (TextureMan.myTextures[6].Height - 3));

                    ix2 = Energyread;
                    iy2 = TextureMan.myTextures[63].Height;
                    Target = new Rectangle(ix1, iy1, ix2, iy2);
                    SpriteMan.spriteBatch.Draw(TextureMan.myTextures[63], Target, Source, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(196)), 0, new Vector2(0, 0), SpriteEffects.None, 1);
                }

            }

            int hudIndex, hudY;

            //Weapon display
            hudIndex = 102; //default                        
            // Picks the weapon icon from player 0's firepower: under 3 gives 102, under 9 103,
            // under 16 104, under 24 105, under 32 106, under 48 107, under 64 108. A firepower of
            // 20 gives 105; a missing unit or a value of 64 or more keeps the default 102.
            if (myPlayerInfo.Players[0].GetCurrentUnit() == null || myPlayerInfo.Players[0].GetCurrentUnit().iGetFirepower() < 3)
            {
                hudIndex = 102;
            }
            else if (myPlayerInfo.Players[0].GetCurrentUnit().iGetFirepower() < 9)
            {
                hudIndex = 103;
            }
            else if (myPlayerInfo.Players[0].GetCurrentUnit().iGetFirepower() < 16)
            {
                hudIndex = 104;
            }
            else if (myPlayerInfo.Players[0].GetCurrentUnit().iGetFirepower() < 24)
            {
                hudIndex = 105;
            }
            else if (myPlayerInfo.Players[0].GetCurrentUnit().iGetFirepower() < 32)
            {
                hudIndex = 106;
            }
            else if (myPlayerInfo.Players[0].GetCurrentUnit().iGetFirepower() < 48)
            {
                hudIndex = 107;
            }
            else if (myPlayerInfo.Players[0].GetCurrentUnit().iGetFirepower() < 64)
            {
                hudIndex = 108;
            }

            // The weapon icon shares the HUD frame's horizontal anchor and sits 20 pixels above
            // where the frame starts.
            SpriteMan.DrawSprite(hudIndex, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[6].Width) / 2, TitleSafeArea.Bottom - TextureMan.myTextures[6].Height - 20, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(128)));



            //lives
            for (iloop = 0; iloop < myPlayerInfo.GetCurrentPlayer().Lives - 1; iloop += 1)
            {
                // Draws Lives - 1 icons at y 549, starting one icon width to the right of x 945.
                // With 3 lives, icons appear at 945 + w and 945 + 2w; with 1 life or fewer none
                // are drawn.
                SpriteMan.DrawSprite(3, TextureMan, 945 + TextureMan.myTextures[3].Width * (iloop + 1), 549, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(165)));
            }

            //power level
            if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit() != null)
            {
                // The power-level icons only appear when the current player has a unit; hudIndex
                // and hudY are reassigned from Weaponbox here.
                hudIndex = Weaponbox.Left;
                hudY = Weaponbox.Bottom + 32;
                if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().HasRapidFire() == true)
                {
                    // The rapid-fire icon is placed 48 pixels left of the HUD frame. Its full
                    // texture 78 is drawn into a rectangle sized from texture 75 times
                    // ViewScaleFactor, so it scales with the view.
                    Source = new Rectangle(0, 0, TextureMan.myTextures[78].Width, TextureMan.myTextures[78].Height);
                    Target = new Rectangle((graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[6].Width) / 2 - 48, TitleSafeArea.Bottom - TextureMan.myTextures[6].Height - 4,
                        (int)((float)TextureMan.myTextures[75].Width * ViewScaleFactor), (int)((float)TextureMan.myTextures[75].Height * ViewScaleFactor));
                    SpriteMan.spriteBatch.Draw(TextureMan.myTextures[78], Target, Source, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(128)), 0, new Vector2(0, 0), SpriteEffects.None, 1);
                }
                if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().HasShields() == true)
                {
                    // The shields icon sits 16 pixels past the frame's right edge, sized the same
                    // way as the rapid-fire icon.
                    Source = new Rectangle(0, 0, TextureMan.myTextures[79].Width, TextureMan.myTextures[79].Height);
                    Target = new Rectangle((graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[6].Width) / 2 + TextureMan.myTextures[6].Width + 16, TitleSafeArea.Bottom - TextureMan.myTextures[6].Height - 4,
                        (int)((float)TextureMan.myTextures[75].Width * ViewScaleFactor), (int)((float)TextureMan.myTextures[75].Height * ViewScaleFactor));
                    SpriteMan.spriteBatch.Draw(TextureMan.myTextures[79], Target, Source, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(128)), 0, new Vector2(0, 0), SpriteEffects.None, 1);
                }
            }

            //score
            SpriteMan.DrawText(Materhorn, myPlayerInfo.GetCurrentPlayer().CurrentScore, new Vector2((graphics.GraphicsDevice.Viewport.Width / 2 - 3), TitleSafeArea.Bottom - 20), 0.0f, true, 0.4f, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(255)));


            if (Screen_Mission.DrawSprite)
            {
                // The mission screen sprite is centred on the preferred back-buffer size, not the
                // viewport, and fades using Screen_Mission.Alpha cast to a byte.
                SpriteMan.DrawSprite(Screen_Mission.SpriteID, TextureMan, (graphics.PreferredBackBufferWidth - TextureMan.myTextures[Screen_Mission.SpriteID].Width) / 2, (graphics.PreferredBackBufferHeight - TextureMan.myTextures[Screen_Mission.SpriteID].Height) / 2, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(Screen_Mission.Alpha)));
            }
            //mission event status
            if (GameType == 0)
            {
                // In GameType 0 at most one event banner is shown, and event 0 wins over event 1.
                // Both pulse with iRepairAlpha, which is stepped further down this method.
                if (Mission.GetEventStatus(0))
                {
                    SpriteMan.DrawSprite(16, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[16].Width) / 2, graphics.GraphicsDevice.Viewport.TitleSafeArea.Top + 32, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(iRepairAlpha)));
                }
                else if (Mission.GetEventStatus(1))
                {
                    SpriteMan.DrawSprite(15, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[15].Width) / 2, graphics.GraphicsDevice.Viewport.TitleSafeArea.Top + 32, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(iRepairAlpha)));
                }
            }

            // Objective markers need the intro to be finished, a game type other than 3, and a
            // current unit; the unit's methods are called freely inside because of this null
            // check.
            if (Screen_Mission.IntroDrawn && GameType != 3 && myPlayerInfo.GetCurrentPlayer().GetCurrentUnit() != null)
            {

                if (myPlayerInfo.GetCurrentPlayer().GetCurrentUnit().IsHelicopter())
                {
                    // The return-to-base marker is only shown to helicopters; the HQ marker below
                    // is drawn for every unit type.
                    SpriteMan.DrawSprite(58, TextureMan, (int)(Screen_MainGame.ReturnToBase.X) - TextureMan.myTextures[58].Width / 2, (int)(Screen_MainGame.ReturnToBase.Y) - TextureMan.myTextures[58].Height / 2, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(200)));
                }

                SpriteMan.DrawSprite(59, TextureMan, (int)(Screen_MainGame.HQTarget.X) - TextureMan.myTextures[59].Width / 2, (int)(Screen_MainGame.HQTarget.Y) - TextureMan.myTextures[59].Height / 2, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(255)));

                // Extra HQ markers depend on player 0's mission: the second target for missions 1
                // to 7, the third for 2, 3, 4 and 7, the fourth for 2, 3 and 7. Mission 5, for
                // example, shows the first and second targets only.
                if (myPlayerInfo.Players[0].MissionNumber == 1 || myPlayerInfo.Players[0].MissionNumber == 2
                    || myPlayerInfo.Players[0].MissionNumber == 3 || myPlayerInfo.Players[0].MissionNumber == 4
                    || myPlayerInfo.Players[0].MissionNumber == 5 || myPlayerInfo.Players[0].MissionNumber == 6
                    || myPlayerInfo.Players[0].MissionNumber == 7)
                {
                    SpriteMan.DrawSprite(59, TextureMan, (int)(Screen_MainGame.HQTarget2.X) - TextureMan.myTextures[59].Width / 2, (int)(Screen_MainGame.HQTarget2.Y) - TextureMan.myTextures[59].Height / 2, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(255)));
                }

                if (myPlayerInfo.Players[0].MissionNumber == 2 || myPlayerInfo.Players[0].MissionNumber == 3 || myPlayerInfo.Players[0].MissionNumber == 4 || myPlayerInfo.Players[0].MissionNumber == 7)
                {
                    SpriteMan.DrawSprite(59, TextureMan, (int)(Screen_MainGame.HQTarget3.X) - TextureMan.myTextures[59].Width / 2, (int)(Screen_MainGame.HQTarget3.Y) - TextureMan.myTextures[59].Height / 2, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(255)));
                }

                if (myPlayerInfo.Players[0].MissionNumber == 2 || myPlayerInfo.Players[0].MissionNumber == 3 || myPlayerInfo.Players[0].MissionNumber == 7)
                {
                    SpriteMan.DrawSprite(59, TextureMan, (int)(Screen_MainGame.HQTarget4.X) - TextureMan.myTextures[59].Width / 2, (int)(Screen_MainGame.HQTarget4.Y) - TextureMan.myTextures[59].Height / 2, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(255)));
                }

                // Help prompts are skipped in mission 0; each one pulses through myHelp.GetPulse()
                // and sits 128 pixels in from the left or right edge above the title-safe bottom.
                if (GameType != 3 && myPlayerInfo.GetCurrentPlayer().MissionNumber != 0)
                {
                    if (myPlayerInfo.GetCurrentPlayer().GetCurrentUnit().IsHelicopter())
                    {
                        // A helicopter shows at most one left-hand prompt: the X-button prompt if
                        // it is due and the objective prompt is not, otherwise the objective
                        // prompt, otherwise the B-button prompt. The first two are positioned from
                        // texture 19's height.
                        if (myHelp.X_Button == 2 && myHelp.Objective != 2)
                        {
                            SpriteMan.DrawSprite(19, TextureMan, 128, TitleSafeArea.Bottom - TextureMan.myTextures[19].Height - 16, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(myHelp.GetPulse())));
                        }
                        else if (myHelp.Objective == 2)
                        {
                            SpriteMan.DrawSprite(20, TextureMan, 128, TitleSafeArea.Bottom - TextureMan.myTextures[19].Height - 16, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(myHelp.GetPulse())));
                        }
                        else if (myHelp.B_Button == 2)
                        {
                            SpriteMan.DrawSprite(21, TextureMan, 128, TitleSafeArea.Bottom - TextureMan.myTextures[21].Height - 16, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(myHelp.GetPulse())));
                        }
                    }
                    else
                    {
                        // Units that are not helicopters can only get the objective prompt on the
                        // left.
                        if (myHelp.Objective == 2)
                        {
                            SpriteMan.DrawSprite(20, TextureMan, 128, TitleSafeArea.Bottom - TextureMan.myTextures[19].Height - 16, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(myHelp.GetPulse())));
                        }
                    }

                    // On the right, a pending repair prompt takes priority over the Y-button
                    // prompt. Both are shown only to helicopters and are positioned from texture
                    // 18's size.
                    if (myHelp.Repair == 2)
                    {
                        if (myPlayerInfo.GetCurrentPlayer().GetCurrentUnit().IsHelicopter())
                        {
                            SpriteMan.DrawSprite(18, TextureMan, graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[18].Width - 128, TitleSafeArea.Bottom - TextureMan.myTextures[18].Height - 16, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(myHelp.GetPulse())));
                        }
                    }
                    else if (myHelp.Y_Button == 2 && myPlayerInfo.GetCurrentPlayer().GetCurrentUnit().IsHelicopter())
                    {
                        SpriteMan.DrawSprite(22, TextureMan, graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[18].Width - 128, TitleSafeArea.Bottom - TextureMan.myTextures[18].Height - 16, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(myHelp.GetPulse())));
                    }
                }
            }//end objective arrows
            // Flushes every queued HUD sprite; each overlay below opens its own batch so it is
            // drawn after, and therefore over, the whole HUD.
            SpriteMan.spriteBatch.End();


            // The exit prompt and the reconnect-controller prompt are centred on the viewport; if
            // both flags are set, the reconnect prompt is drawn last and covers the exit prompt.
            if (ExitGamePending)
            {
                SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
                SpriteMan.DrawSprite(88, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[88].Width) / 2, (graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[88].Height) / 2, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(255)));
                SpriteMan.spriteBatch.End();
            }
            if (ReconnectController)
            {
                SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
                SpriteMan.DrawSprite(56, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[56].Width) / 2, (graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[56].Height) / 2, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(255)));
                SpriteMan.spriteBatch.End();
            }


            // The buy prompt appears for the current player whose ShowBuyWeapons entry is set, but
            // not while that player's purchase view is open. For player 1 this counts only in
            // GameType 3, matching the condition under which that view is drawn below.
            if ((ShowBuyWeapons[0] && myPlayerInfo.CurrentPlayer() == 0) || (ShowBuyWeapons[1] && myPlayerInfo.CurrentPlayer() == 1))
            {
                if (DrawWeaponPurchase == false || myPlayerInfo.CurrentPlayer() != 0)
                {
                    if (DrawWeaponPurchase2 == false || GameType != 3 || myPlayerInfo.CurrentPlayer() != 1)
                    {
                        SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
                        // Centred horizontally and placed at a quarter of the free vertical space,
                        // so it sits in the upper part of the screen.
                        SpriteMan.DrawSprite(49, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[49].Width) / 2, (graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[49].Height) / 4, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(255)));
                        SpriteMan.spriteBatch.End();
                    }
                }
            }

            if ((DrawWeaponPurchase && myPlayerInfo.CurrentPlayer() == 0))
            {
                // The purchase view draws three models with myCamera rather than the player's
                // camera. Model 159 is retextured with 102 plus the current choice, the same icon
                // range as the weapon display, and the other two are pushed along Z by the left
                // and right scale values.
                ModelMan.DrawModelOverride(159, new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(1, 1, 1), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myCamera, graphics, 1.0f, TextureMan.myTextures[102 + BuyWeapon_CurChoice]);
                ModelMan.DrawModel2(160, new Vector3(0, 0, BuyWeaponLeftScale), new Vector3(0, 0, 0), new Vector3(1, 1, 1), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myCamera, graphics, 0.75f);
                ModelMan.DrawModel2(161, new Vector3(0, 0, BuyWeaponRightScale), new Vector3(0, 0, 0), new Vector3(1, 1, 1), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myCamera, graphics, 0.75f);
                SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
                // The purchase banner uses texture 50 but is positioned from texture 49's size, so
                // it takes the same spot as the buy prompt.
                SpriteMan.DrawSprite(50, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[49].Width) / 2, (graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[49].Height) / 4, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(255)));
                SpriteMan.spriteBatch.End();
            }
            if ((DrawWeaponPurchase2 && GameType == 3 && myPlayerInfo.CurrentPlayer() == 1))
            {
                // Second-player purchase view for GameType 3: the same models as player 0 with its
                // own choice and scale values, drawn at 0.85 instead of 1.0 and 0.75.
                ModelMan.DrawModelOverride(159, new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(1, 1, 1), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myCamera, graphics, 0.85f, TextureMan.myTextures[102 + BuyWeapon_CurChoice2]);
                ModelMan.DrawModel2(160, new Vector3(0, 0, BuyWeaponLeftScale2), new Vector3(0, 0, 0), new Vector3(1, 1, 1), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myCamera, graphics, 0.85f);
                ModelMan.DrawModel2(161, new Vector3(0, 0, BuyWeaponRightScale2), new Vector3(0, 0, 0), new Vector3(1, 1, 1), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myCamera, graphics, 0.85f);
                SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
                SpriteMan.DrawSprite(50, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[49].Width) / 2, (graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[49].Height) / 4, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(255)));
                SpriteMan.spriteBatch.End();
            }

            if (AchievementDrawCounter > 0)
            {
                // The ribbon model is lowered by 25 times min(ViewScaleFactor * 1.5, 1); with
                // ViewScaleFactor 0.5 that is 18.75. AchievementRot grows by 2 inside the argument
                // list, so the ribbon spins 2 units every frame while the counter is positive; the
                // counter itself is not changed here.
                ModelMan.DrawModelOverride(80, new Vector3(0, -25 * (float)(Math.Min(ViewScaleFactor * 1.5f, 1.0f)), 0), new Vector3(0, AchievementRot += 2f, 0), new Vector3(0.5f, 0.5f, 0.5f), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myCamera, graphics, 1.0f, TextureMan.myRibbonTextures[AchivementID]);
            }
  
            // iRepairAlpha moves back and forth between 128 and 255 in steps of 2, with bRepairDir
            // false meaning rising. Climbing from 128 reaches 256 after 64 frames and is clamped
            // to 255, then falling reaches 127 after 64 more and is clamped to 128, so one full
            // pulse takes about 128 frames.
            if (!bRepairDir)
            {
                iRepairAlpha += 2;
                if (iRepairAlpha > 255)
                {
                    iRepairAlpha = 255;
                    bRepairDir = true;
                }
            }
            else
            {
                iRepairAlpha -= 2;
                if (iRepairAlpha < 128)
                {
                    iRepairAlpha = 128;
                    bRepairDir = false;
                }
            }

            // iShowRepairIcon counts the frames left to show the centred repair icon, which fades
            // with the same pulsing alpha; it drops by one per draw until it reaches zero.
            if (iShowRepairIcon > 0)
            {
                SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
                SpriteMan.DrawSprite(112, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[112].Width) / 2, (graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[112].Height) / 2, new Color((byte)(255), (byte)(255), (byte)(255), (byte)(iRepairAlpha)));
                SpriteMan.spriteBatch.End();
                iShowRepairIcon--;
            }


        }

    }
}
