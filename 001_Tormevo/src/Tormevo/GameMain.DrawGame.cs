/*
 * Renders one gameplay frame from the current player's point of view. It draws the opaque 3D world
 * first, then blended ship effects and power-ups, shadows, bullets and effects, point-sprite
 * weather and floating bonus text. After that it opens one sprite batch for the HUD, then runs
 * separate batches and model draws for the exit, reconnect and weapon-purchase overlays, the
 * achievement ribbon and the repair icon. Render states are set by hand between passes, so each
 * pass depends on the depth and blend state the previous steps leave behind. The method also
 * changes shared GameMain fields: loop indices, Timer1, the achievement rotation and the
 * repair-icon pulse.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;

namespace Tormevo
{
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {

        protected void DrawGame(GameTime gameTime)
        {
            // Clears colour and depth together so depth testing in the opaque pass starts from the
            // far plane (1.0) every frame; the last argument is the stencil clear value.
            graphics.GraphicsDevice.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, Color.Blue, 1.0f, 1);

            // Frame delta in milliseconds, shown in the debug overlay. It must be computed before
            // Timer1 is overwritten on the next line; e.g. Timer1 1000 and a total of 1016.7 give
            // 16.7.
            Timer1Result = gameTime.TotalGameTime.TotalMilliseconds - Timer1;
            Timer1 = gameTime.TotalGameTime.TotalMilliseconds;

            // Opaque pass: no blending, with depth test and depth writes on, so terrain, water and
            // the large models occlude each other correctly.
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = false;
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;

            // Terrain goes first so the water drawn next is depth-tested against it.
            myTerrain.Draw(gameTime, graphics, myPlayerInfo.GetCurrentPlayer().Camera);
            // The mission number always comes from Players[0], even when another player is
            // current, while camera and position come from the current player.
            myWater.Draw(gameTime, graphics, myPlayerInfo.GetCurrentPlayer().Camera, myPlayerInfo.Players[0].MissionNumber, myPlayerInfo.GetCurrentPlayer().LastKnownPosition);

            // Model 2 is placed at (384, 0, 384) with no rotation and unit scale; models 4 and 3
            // below share that placement.
            ModelMan.DrawModel2(2, new Vector3(384.0f, 0.0f, 384.0f), new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.0f, 1.0f, 1.0f), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myPlayerInfo.GetCurrentPlayer().Camera, graphics, 1.0f); 
            // Model 4 is skipped when GameType is 3.
            if (GameType != 3)
                ModelMan.DrawModel2(4, new Vector3(384.0f, 0.0f, 384.0f), new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.0f, 1.0f, 1.0f), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myPlayerInfo.GetCurrentPlayer().Camera, graphics, 1.0f);

            // Standard alpha blending (source times alpha plus destination times one minus alpha)
            // for ship effects and power-ups. Depth writes are still on here.
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
            graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
            graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;

            // The shared field `ships` is the loop index, and each later loop over PlayerShips
            // resets it to zero.
            for (ships = 0; ships < PlayerShips.Count; ships++)
            {
                if (PlayerShips[ships].IsActive())
                {
                    // Each ship effect gets both players' cameras plus the current player's view
                    // and index, so the ship itself picks which camera applies.
                    PlayerShips[ships].DrawEffect(myPlayerInfo.Players[0].Camera, myPlayerInfo.Players[1].Camera, false, myPlayerInfo.GetCurrentPlayer().PlayerView, myPlayerInfo.iCurPlayer);
                }
            }

            // Power-ups are drawn with no active check, so every entry in PowerUps is drawn.
            for (pups = 0; pups < PowerUps.Count; pups++)
            {
                PowerUps[pups].Draw(myPlayerInfo.GetCurrentPlayer().Camera);
            }

            // From here on, depth writes are off but depth testing stays on, so shadows and model
            // 3 are hidden by terrain without hiding each other.
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = false;

            for (ships = 0; ships < PlayerShips.Count; ships++)
            {
                // A shadow is drawn only for an active ship visible to the current player, and
                // never when GameType is 3.
                if (PlayerShips[ships].IsActive() && PlayerShips[ships].IsVisible(myPlayerInfo.iCurPlayer) && GameType != 3)
                    PlayerShips[ships].DrawShadow(myPlayerInfo.GetCurrentPlayer().Camera);
            }

            // Model 3 is drawn after the shadows, still without depth writes, and only outside
            // GameType 3.
            if (GameType != 3)
                ModelMan.DrawModel2(3, new Vector3(384.0f, 0.0f, 384.0f), new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.0f, 1.0f, 1.0f), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myPlayerInfo.GetCurrentPlayer().Camera, graphics, 1.0f);

            //Render particle systems after all 3d
            explosionParticles.SetCamera(myPlayerInfo.GetCurrentPlayer().Camera.view, myPlayerInfo.GetCurrentPlayer().Camera.projection);
            // Both particle systems get the current player's view and projection before the ship
            // loop draws bullets and effects with that camera.
            HitFXParticles.SetCamera(myPlayerInfo.GetCurrentPlayer().Camera.view, myPlayerInfo.GetCurrentPlayer().Camera.projection);
            // Bullets and effects are drawn only for active ships, in list order.
            for (ships = 0; ships < PlayerShips.Count; ships++)
            {
                if (PlayerShips[ships].IsActive())
                {
                    PlayerShips[ships].DrawBullets(gameTime, myPlayerInfo.GetCurrentPlayer().Camera);
                    PlayerShips[ships].DrawFX(gameTime, myPlayerInfo.GetCurrentPlayer().Camera);
                }
            }

            // Resets blending, alpha test and culling, and turns depth testing off completely.
            // Weather sprites drawn next are therefore never hidden by geometry.
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = false;
            graphics.GraphicsDevice.RenderState.AlphaTestEnable = false;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;
            graphics.GraphicsDevice.RenderState.CullMode = CullMode.CullCounterClockwiseFace;
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = false;

            //Draw Particles

            graphics.GraphicsDevice.RenderState.PointSpriteEnable = true;
            // Source alpha times source plus one times destination is additive blending, so
            // weather sprites only brighten what is behind them.
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
            graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
            graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.One;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = false;
            // weatherType 1 and 2 differ only in texture (28 or 29). Both are centred on the
            // current unit's BodyPosition and pass 20 as the last argument. With no current unit,
            // nothing is drawn.
            if (weatherType == 1)
            {
                if (myPlayerInfo.GetCurrentPlayer().GetCurrentUnit() != null)
                    weatherSprites.Draw(gameTime, myPlayerInfo.GetCurrentPlayer().GetCurrentUnit().BodyPosition, myPlayerInfo.GetCurrentPlayer().Camera, TextureMan.myTextures[28], TextureMan.myEffects[2], 20);
            }
            else if (weatherType == 2)
            {
                if (myPlayerInfo.GetCurrentPlayer().GetCurrentUnit() != null)
                    weatherSprites.Draw(gameTime, myPlayerInfo.GetCurrentPlayer().GetCurrentUnit().BodyPosition, myPlayerInfo.GetCurrentPlayer().Camera, TextureMan.myTextures[29], TextureMan.myEffects[2], 20);
            }
            // UpdateWeather runs for any non-zero weatherType even when no unit exists and nothing
            // was drawn, so weather keeps advancing once per draw call.
            if (weatherType != 0)
                weatherSprites.UpdateWeather(weatherType);
            // Point sprites off and normal alpha blending restored before the floating text.
            graphics.GraphicsDevice.RenderState.PointSpriteEnable = false;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;
            graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
            graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;

            // Bonus text is rendered with the current player's camera, viewport, the Materhorn
            // font and the player's name.
            BonusText.RenderAll(myPlayerInfo.GetCurrentPlayer().Camera, myPlayerInfo.GetCurrentPlayer().PlayerView, Materhorn, myPlayerInfo.GetCurrentPlayer().Name);

            // Turns blending and the depth buffer back on before the HUD batch begins.
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
            graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
            graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;
            
            // One batch holds the whole HUD up to its End below. SaveState makes End restore the
            // device render states set above, and FrontToBack sorts the queued sprites by their
            // depth before drawing.
            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);

            // When PlayerShips is null, all per-ship markers are skipped.
            if (PlayerShips != null)
            {
                // Draw Health Bars

                Healthbar_width = 24;
                Healthbar_height = 6;
                if (GameType == 3)
                {
                    Healthbar_width = 18;
                    Healthbar_height = 4;
                }

                for (ships = 0; ships < PlayerShips.Count; ships++)
                {
                    if (PlayerShips[ships].IsActive())
                    {
                        // Outside GameType 3, visibility is tested for player 0. In GameType 3 it
                        // is tested for the current player, so each player sees only markers of
                        // ships visible to them.
                        if (((GameType != 3) && PlayerShips[ships].IsVisible(0)) || (GameType == 3 && PlayerShips[ships].IsVisible(myPlayerInfo.iCurPlayer)))
                        {

                            // Draw Health Bar
                            if (PlayerShips[ships].CurrentHealth() > 0)
                            {
                                // The fill width is taken against width minus 2 because the fill
                                // sits inside a 1-pixel black frame. With width 24, a full bar is
                                // 22 pixels wide and 4 pixels tall (6 - 2).
                                bars = PlayerShips[ships].GetHealthBars(Healthbar_width - 2);

                                // Anchored on the ship's projected screen point, shifted by half
                                // of texture 51's size, then 24 left and 12 up.
                                ix = (int)PlayerShips[ships].ScreenVect1.X - TextureMan.myTextures[51].Width / 2 - 24;
                                iy = (int)PlayerShips[ships].ScreenVect1.Y - TextureMan.myTextures[51].Height / 2 - 12;
                                // For player 1 in GameType 3, the position comes from ScreenVect2
                                // minus player 1's viewport X. This makes X relative to that
                                // player's view, e.g. 700 - 640 = 60 for a view starting at 640.
                                if ((GameType == 3) && (myPlayerInfo.iCurPlayer == 1))
                                {
                                    ix = (int)PlayerShips[ships].ScreenVect2.X - TextureMan.myTextures[51].Width / 2 - 24 - myPlayerInfo.Players[1].PlayerView.X;
                                    iy = (int)PlayerShips[ships].ScreenVect2.Y - TextureMan.myTextures[51].Height / 2 - 12;
                                }

                                rect = new Rectangle(ix, iy, Healthbar_width, Healthbar_height);
                                // Black frame first, then the green fill drawn 1 pixel inside it.
                                SpriteMan.DrawSprite(51, rect, TextureMan, Color.Black, 0.5f);

                                rect = new Rectangle(ix + 1, iy + 1, bars, Healthbar_height - 2);
                                SpriteMan.DrawSprite(51, rect, TextureMan, new Color((byte)0, (byte)255, (byte)0), 1.0f);
                            }

                            // Draw Shield Bar
                            if (PlayerShips[ships].GetCurrentShields() > 0)
                            {
                                // Same layout as the health bar but 6 pixels lower (offset -6
                                // instead of -12). With 6-pixel bars the shield bar sits directly
                                // under the health bar; with 4-pixel bars a 2-pixel gap remains.
                                bars = PlayerShips[ships].GetShieldBars(Healthbar_width - 2);

                                ix = (int)PlayerShips[ships].ScreenVect1.X - TextureMan.myTextures[51].Width / 2 - 24;
                                iy = (int)PlayerShips[ships].ScreenVect1.Y - TextureMan.myTextures[51].Height / 2 - 6;
                                if ((GameType == 3) && (myPlayerInfo.iCurPlayer == 1))
                                {
                                    ix = (int)PlayerShips[ships].ScreenVect2.X - TextureMan.myTextures[51].Width / 2 - 24 - myPlayerInfo.Players[1].PlayerView.X;
                                    iy = (int)PlayerShips[ships].ScreenVect2.Y - TextureMan.myTextures[51].Height / 2 - 6;
                                }

                                rect = new Rectangle(ix, iy, Healthbar_width, Healthbar_height);
                                SpriteMan.DrawSprite(51, rect, TextureMan, Color.Black, 0.5f);

                                rect = new Rectangle(ix + 1, iy + 1, bars, Healthbar_height - 2);
                                // Blue fill for shields.
                                SpriteMan.DrawSprite(51, rect, TextureMan, new Color((byte)100, (byte)100, (byte)255), 1.0f);

                                // Shielded ships other than type 70 get texture 118 in light cyan
                                // above the bars (32 left, 48 up). Type 70 gets its own doubled
                                // marker further down.
                                if (PlayerShips[ships].Type != 70)
                                {
                                    ix = (int)PlayerShips[ships].ScreenVect1.X - TextureMan.myTextures[118].Width / 2 - 32;
                                    iy = (int)PlayerShips[ships].ScreenVect1.Y - TextureMan.myTextures[118].Height / 2 - 48;
                                    rect = new Rectangle(ix, iy, TextureMan.myTextures[118].Width, TextureMan.myTextures[117].Height);
                                    SpriteMan.DrawSprite(118, rect, TextureMan, Color.LightCyan, 0.5f);
                                }
                            }

                            // Draw Radar Bonus Indicator
                            if (PlayerShips[ships].GetRadarBonus() > 0 && PlayerShips[ships].Type != 67 && PlayerShips[ships].Type != 70)
                            {
                                ix = (int)PlayerShips[ships].ScreenVect1.X - TextureMan.myTextures[117].Width / 2 - 32;
                                iy = (int)PlayerShips[ships].ScreenVect1.Y - TextureMan.myTextures[117].Height / 2 - 32;
                                rect = new Rectangle(ix, iy, TextureMan.myTextures[117].Width, TextureMan.myTextures[117].Height);
                                SpriteMan.DrawSprite(117, rect, TextureMan, Color.Pink, 0.5f);
                            }

                            // Draw Extension Marker
                            if (PlayerShips[ships].Type == 67)
                            {
                                // Type 67 gets texture 117 at twice its size in red, anchored at
                                // the same offset as the radar marker.
                                ix = (int)PlayerShips[ships].ScreenVect1.X - TextureMan.myTextures[117].Width / 2 - 32;
                                iy = (int)PlayerShips[ships].ScreenVect1.Y - TextureMan.myTextures[117].Height / 2 - 32;
                                rect = new Rectangle(ix, iy, TextureMan.myTextures[117].Width * 2, TextureMan.myTextures[117].Height * 2);
                                SpriteMan.DrawSprite(117, rect, TextureMan, Color.Red, 0.5f);
                            }

                            if (PlayerShips[ships].Type == 70)
                            {
                                // Type 70 gets texture 118 at twice its width, tinted light blue.
                                ix = (int)PlayerShips[ships].ScreenVect1.X - TextureMan.myTextures[118].Width / 2 - 32;
                                iy = (int)PlayerShips[ships].ScreenVect1.Y - TextureMan.myTextures[118].Height / 2 - 32;
                                rect = new Rectangle(ix, iy, TextureMan.myTextures[118].Width * 2, TextureMan.myTextures[117].Height * 2);
                                SpriteMan.DrawSprite(118, rect, TextureMan, new Color((byte)128, (byte)128, (byte)255), 0.5f);
                            }
                        }
                    }
                }
            }

            // Debug overlay: text at half scale down the left edge, spaced 100 pixels apart from
            // y=100 to y=1000.
            if (DisplayDebugInfo)
            {
                SpriteMan.DrawText(Materhorn, "T1: " + Timer1Result.ToString(), new Vector2(10, 100), 0, false, 0.5f, new Color(255, 255, 255, 196));
                SpriteMan.DrawText(Materhorn, "T2: " + Timer2Result.ToString(), new Vector2(10, 200), 0, false, 0.5f, new Color(255, 255, 255, 196));
                SpriteMan.DrawText(Materhorn, "VEH KILLED: " + (myPlayerInfo.Players[0].VehiclesKilled), new Vector2(10, 300), 0, false, 0.5f, new Color(255, 255, 255, 196));
                SpriteMan.DrawText(Materhorn, "TEXT: " + BonusText.GetNumText(), new Vector2(10, 400), 0, false, 0.5f, new Color(255, 255, 255, 196));
                SpriteMan.DrawText(Materhorn, "SHIPS: " + (PlayerShips.Count), new Vector2(10, 500), 0, false, 0.5f, new Color(255, 255, 255, 196));
                SpriteMan.DrawText(Materhorn, "PUPS: " + PowerUps.Count, new Vector2(10, 600), 0, false, 0.5f, new Color(255, 255, 255, 196));
                SpriteMan.DrawText(Materhorn, "BULLETS: " + bulletcount, new Vector2(10, 700), 0, false, 0.5f, new Color(255, 255, 255, 196));
                SpriteMan.DrawText(Materhorn, "VEH KILLED: " + (myPlayerInfo.Players[0].VehiclesKilled), new Vector2(10, 800), 0, false, 0.5f, new Color(255, 255, 255, 196));
                SpriteMan.DrawText(Materhorn, "BLD KILLED: " + (myPlayerInfo.Players[0].BuildingsKilled), new Vector2(10, 900), 0, false, 0.5f, new Color(255, 255, 255, 196));
                SpriteMan.DrawText(Materhorn, "SHIP KILLED: " + (myPlayerInfo.Players[0].BoatsKilled), new Vector2(10, 1000), 0, false, 0.5f, new Color(255, 255, 255, 196));
            }

            // Health status is centered under bottom of screen
            if (GameType == 0)
                SpriteMan.DrawSprite(6, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[6].Width) / 2, TitleSafeArea.Bottom - TextureMan.myTextures[6].Height, new Color(255, 255, 255, 128));
            else
                SpriteMan.DrawSprite(5, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[6].Width) / 2, TitleSafeArea.Bottom - TextureMan.myTextures[6].Height, new Color(255, 255, 255, 128));

            // Scratch values for the event bar and weapon icons.
            int tmp, tmpw, tmpy, tmph, maxsize;

            // The event timer bar is drawn only in GameType 0 once the mission intro has been
            // drawn.
            if (Screen_Mission.IntroDrawn && GameType == 0)
            {
                // Shows total event time on mission events (helipad under attack for instance)
                maxsize = gameFuncs.GetRelativeSize(Mission.EventSeconds[0], Mission.GetEventTimeLeft(gameTime, 0), TextureMan.myTextures[63].Width);
                if (maxsize != 0)
                {
                    tmp = (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[6].Width) / 2 + 4;
                    // Source and Target share the same width, so the texture is cropped from the
                    // left rather than scaled, and the bar shortens as the event runs down.
                    Source = new Rectangle(0, 0, maxsize, TextureMan.myTextures[63].Height);
                    tmpw = graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[6].Width;
                    tmp = tmpw / 2 + 4;
                    // The bar starts 4 pixels right of the status sprite's left edge and 3 pixels
                    // below its top.
                    tmpy = TitleSafeArea.Bottom - (TextureMan.myTextures[6].Height - 3);
                    Target = new Rectangle(tmp, tmpy, maxsize, TextureMan.myTextures[63].Height);
                    SpriteMan.spriteBatch.Draw(TextureMan.myTextures[63], Target, Source, new Color(255, 255, 255, 196), 0.0f, new Vector2(0.0f, 0.0f), SpriteEffects.None, 1.0f);

                }
            }

            // Lives indicator to the right of main weapon indicator
            for (iloop = 0; iloop < myPlayerInfo.GetCurrentPlayer().Lives - 1; iloop++)
                SpriteMan.DrawSprite(3, TextureMan, 945 + (TextureMan.myTextures[3].Width * (iloop + 1)), 549, new Color(255, 255, 255, 165));

            // Display weapon additionals
            if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit() != null)
            {
                tmp = Weaponbox.Left;
                tmph = Weaponbox.Bottom + 32;
                if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().HasTripleFire())
                {
                    Source = new Rectangle(0, 0, TextureMan.myTextures[75].Width, TextureMan.myTextures[75].Height);
                    // All extra icons use texture 75's size times ViewScaleFactor. With a factor
                    // of 0.5 the five slot offsets are 0, 16, 32, 48 and 64 pixels.
                    Target = new Rectangle(tmp, tmph, (int)(TextureMan.myTextures[75].Width * ViewScaleFactor), (int)(TextureMan.myTextures[75].Height * ViewScaleFactor));
                    SpriteMan.spriteBatch.Draw(TextureMan.myTextures[75], Target, Source, new Color(255, 255, 255, 128), 0.0f, new Vector2(0.0f, 0.0f), SpriteEffects.None, 1.0f);
                }
                if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().HasQuadFire())
                {
                    Source = new Rectangle(0, 0, TextureMan.myTextures[76].Width, TextureMan.myTextures[76].Height);
                    Target = new Rectangle(tmp + 16, tmph + (int)(32.0f * ViewScaleFactor), (int)(TextureMan.myTextures[75].Width * ViewScaleFactor), (int)(TextureMan.myTextures[75].Height * ViewScaleFactor));
                    SpriteMan.spriteBatch.Draw(TextureMan.myTextures[76], Target, Source, new Color(255, 255, 255, 128), 0.0f, new Vector2(0.0f, 0.0f), SpriteEffects.None, 1.0f);
                }
                if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().HasSideFire())
                {
                    Source = new Rectangle(0, 0, TextureMan.myTextures[77].Width, TextureMan.myTextures[77].Height);
                    Target = new Rectangle(tmp, tmph + (int)(64.0f * ViewScaleFactor), (int)(TextureMan.myTextures[75].Width * ViewScaleFactor), (int)(TextureMan.myTextures[75].Height * ViewScaleFactor));
                    SpriteMan.spriteBatch.Draw(TextureMan.myTextures[77], Target, Source, new Color(255, 255, 255, 128), 0.0f, new Vector2(0.0f, 0.0f), SpriteEffects.None, 1.0f);
                }
                if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().HasRapidFire())
                {
                    Source = new Rectangle(0, 0, TextureMan.myTextures[78].Width, TextureMan.myTextures[78].Height);
                    Target = new Rectangle(tmp + 16, tmph + (int)(96.0f * ViewScaleFactor), (int)(TextureMan.myTextures[75].Width * ViewScaleFactor), (int)(TextureMan.myTextures[75].Height * ViewScaleFactor));
                    SpriteMan.spriteBatch.Draw(TextureMan.myTextures[78], Target, Source, new Color(255, 255, 255, 128), 0.0f, new Vector2(0.0f, 0.0f), SpriteEffects.None, 1.0f);
                }
                if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().HasShields())
                {
                    Source = new Rectangle(0, 0, TextureMan.myTextures[79].Width, TextureMan.myTextures[79].Height);
                    Target = new Rectangle(tmp, tmph + (int)(128.0f * ViewScaleFactor), (int)(TextureMan.myTextures[75].Width * ViewScaleFactor), (int)(TextureMan.myTextures[75].Height * ViewScaleFactor));
                    SpriteMan.spriteBatch.Draw(TextureMan.myTextures[79], Target, Source, new Color(255, 255, 255, 128), 0.0f, new Vector2(0.0f, 0.0f), SpriteEffects.None, 1.0f);
                }
            }

            // Score is centered on top of life/weapon indicator
            SpriteMan.DrawText(Materhorn, (myPlayerInfo.GetCurrentPlayer().CurrentScore), new Vector2((graphics.GraphicsDevice.Viewport.Width / 2) - 3, TitleSafeArea.Bottom - 20), 0, true, 0.4f, new Color(255, 255, 255, 255));

            // The mission screen sprite is centred in the back buffer, with its alpha taken from
            // Screen_Mission.Alpha cast to a byte.
            if (Screen_Mission.DrawSprite)
            {
                SpriteMan.DrawSprite(Screen_Mission.SpriteID, TextureMan, (graphics.PreferredBackBufferWidth - TextureMan.myTextures[Screen_Mission.SpriteID].Width) / 2, (graphics.PreferredBackBufferHeight - TextureMan.myTextures[Screen_Mission.SpriteID].Height) / 2, new Color(255, 255, 255, (byte)Screen_Mission.Alpha));
            }

            // In GameType 0, the event 0 message takes priority over the event 1 message; only one
            // is shown.
            if (GameType == 0)
            {
                if (Mission.GetEventStatus(0))
                    SpriteMan.DrawText(Materhorn, "Helipad Under Attack!!", new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, 20), 0, true, 0.6f, new Color(255, 60, 60, 255));
                else if (Mission.GetEventStatus(1))
                    SpriteMan.DrawText(Materhorn, "Helipad Attack Imminent!", new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, 20), 0, true, 0.6f, new Color(255, 200, 200, 255));
            }

            // Markers are placed on the screen points held by Screen_MainGame. The return-to-base
            // marker appears only for a helicopter, and the HQ marker always appears.
            if (Screen_Mission.IntroDrawn && GameType != 3 && myPlayerInfo.GetCurrentPlayer().GetCurrentUnit() != null)
            {
                if (myPlayerInfo.GetCurrentPlayer().GetCurrentUnit().IsHelicopter())
                {
                    SpriteMan.DrawSprite(58, TextureMan, (int)(Screen_MainGame.ReturnToBase.X) - TextureMan.myTextures[58].Width / 2, (int)(Screen_MainGame.ReturnToBase.Y) - TextureMan.myTextures[58].Height / 2, new Color(255, 255, 255, 200));
                }
                SpriteMan.DrawSprite(59, TextureMan, (int)(Screen_MainGame.HQTarget.X) - TextureMan.myTextures[59].Width / 2, (int)(Screen_MainGame.HQTarget.Y) - TextureMan.myTextures[59].Height / 2, new Color(255, 255, 255, 255));
                // The extra target markers depend on Players[0]'s mission number: missions 1 to 3
                // add HQTarget2, and missions 2 and 3 also add targets 3 and 4.
                if (myPlayerInfo.Players[0].MissionNumber == 1 || myPlayerInfo.Players[0].MissionNumber == 2 || myPlayerInfo.Players[0].MissionNumber == 3)
                {
                    SpriteMan.DrawSprite(59, TextureMan, (int)(Screen_MainGame.HQTarget2.X) - TextureMan.myTextures[59].Width / 2, (int)(Screen_MainGame.HQTarget2.Y) - TextureMan.myTextures[59].Height / 2, new Color(255, 255, 255, 255));
                }

                if (myPlayerInfo.Players[0].MissionNumber == 2 || myPlayerInfo.Players[0].MissionNumber == 3)
                {
                    SpriteMan.DrawSprite(59, TextureMan, (int)(Screen_MainGame.HQTarget3.X) - TextureMan.myTextures[59].Width / 2, (int)(Screen_MainGame.HQTarget3.Y) - TextureMan.myTextures[59].Height / 2, new Color(255, 255, 255, 255));
                    SpriteMan.DrawSprite(59, TextureMan, (int)(Screen_MainGame.HQTarget4.X) - TextureMan.myTextures[59].Width / 2, (int)(Screen_MainGame.HQTarget4.Y) - TextureMan.myTextures[59].Height / 2, new Color(255, 255, 255, 255));
                }
                
                if (GameType != 3)
                {
                    // Helicopter prompt priority runs X button (unless Objective is 2), then
                    // Objective 2, then B button; at most one is drawn. Non-helicopters can show
                    // only the Objective prompt. All pulse with myHelp.GetPulse as alpha.
                    if (myPlayerInfo.GetCurrentPlayer().GetCurrentUnit().IsHelicopter())
                    {
                        if (myHelp.X_Button == 2 && (myHelp.Objective != 2))
                            SpriteMan.DrawSprite(19, TextureMan, 32, TitleSafeArea.Bottom - TextureMan.myTextures[19].Height - 16, new Color(255, 255, 255, (byte)myHelp.GetPulse()));
                        else if (myHelp.Objective == 2)
                            SpriteMan.DrawSprite(20, TextureMan, 32, TitleSafeArea.Bottom - TextureMan.myTextures[19].Height - 16, new Color(255, 255, 255, (byte)myHelp.GetPulse()));
                        else if (myHelp.B_Button == 2)
                            SpriteMan.DrawSprite(21, TextureMan, 32, TitleSafeArea.Bottom - TextureMan.myTextures[21].Height - 16, new Color(255, 255, 255, (byte)myHelp.GetPulse()));
                    }
                    else if (myHelp.Objective == 2)
                    {
                        SpriteMan.DrawSprite(20, TextureMan, 32, TitleSafeArea.Bottom - TextureMan.myTextures[19].Height - 16, new Color(255, 255, 255, (byte)myHelp.GetPulse()));
                    }

                    // A Repair state of 2 hides the Y-button prompt. Both prompts are
                    // right-aligned and appear only for a helicopter.
                    if (myHelp.Repair == 2)
                    {
                        if (myPlayerInfo.GetCurrentPlayer().GetCurrentUnit().IsHelicopter()) SpriteMan.DrawSprite(18, TextureMan, graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[18].Width, TitleSafeArea.Bottom - TextureMan.myTextures[18].Height - 16, new Color(255, 255, 255, (byte)myHelp.GetPulse()));
                    }
                    else if (myHelp.Y_Button == 2)
                    {
                        if (myPlayerInfo.GetCurrentPlayer().GetCurrentUnit().IsHelicopter()) SpriteMan.DrawSprite(22, TextureMan, graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[18].Width, TitleSafeArea.Bottom - TextureMan.myTextures[18].Height - 16, new Color(255, 255, 255, (byte)myHelp.GetPulse()));
                    }
                }
            }

            // Flushes the HUD batch. The overlays below each use their own batch so they draw on
            // top of the HUD.
            SpriteMan.spriteBatch.End();

            if (ExitGamePending)
            {
                // Exit prompt centred in the viewport.
                SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
                SpriteMan.DrawSprite(88, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[88].Width) / 2, (graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[88].Height) / 2, new Color(255, 255, 255, 255));
                SpriteMan.spriteBatch.End();
            }

            if (ReconnectController)
            {
                SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
                SpriteMan.DrawSprite(56, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[88].Width) / 2, (graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[88].Height) / 2, new Color(255, 255, 255, 255));
                SpriteMan.spriteBatch.End();
            }

            // The buy prompt appears only for the current player whose flag is set, and is hidden
            // while that player's purchase screen is open. Player 1's purchase screen counts only
            // in GameType 3.
            if ((ShowBuyWeapons[0] && myPlayerInfo.CurrentPlayer() == 0) || (ShowBuyWeapons[1] && myPlayerInfo.CurrentPlayer() == 1))
            {
                if ((!DrawWeaponPurchase || myPlayerInfo.CurrentPlayer() != 0) && (!DrawWeaponPurchase2 || GameType != 3 || myPlayerInfo.CurrentPlayer() != 1))
                {
                    SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
                    SpriteMan.DrawSprite(49, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[49].Width) / 2, (graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[49].Height) / 4, new Color(255, 255, 255, 255));
                    SpriteMan.spriteBatch.End();
                }
            }

            if (DrawWeaponPurchase && myPlayerInfo.CurrentPlayer() == 0)
            {
                // The purchase screen draws model 159 textured with 102 + current choice, then
                // models 160 and 161 pushed along Z by the left and right scale values. These use
                // myCamera instead of the player camera. Sprite 50 is batched afterwards so it
                // lands on top.
                ModelMan.DrawModelOverride(159, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.0f, 1.0f, 1.0f), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myCamera, graphics, 1.0f, TextureMan.myTextures[102 + BuyWeapon_CurChoice]);
                ModelMan.DrawModel2(160, new Vector3(0.0f, 0.0f, BuyWeaponLeftScale), new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.0f, 1.0f, 1.0f), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myCamera, graphics, 0.75f);
                ModelMan.DrawModel2(161, new Vector3(0.0f, 0.0f, BuyWeaponRightScale), new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.0f, 1.0f, 1.0f), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myCamera, graphics, 0.75f);
                SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
                SpriteMan.DrawSprite(50, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[49].Width) / 2, (graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[49].Height) / 4, new Color(255, 255, 255, 255));
                SpriteMan.spriteBatch.End();
            }

            if (DrawWeaponPurchase2 && GameType == 3 && myPlayerInfo.CurrentPlayer() == 1)
            {
                // Player 1's purchase screen uses the second set of choice and scale fields and a
                // 0.85 final argument instead of 1.0 and 0.75.
                ModelMan.DrawModelOverride(159, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.0f, 1.0f, 1.0f), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myCamera, graphics, 0.85f, TextureMan.myTextures[102 + BuyWeapon_CurChoice2]);
                ModelMan.DrawModel2(160, new Vector3(0.0f, 0.0f, BuyWeaponLeftScale2), new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.0f, 1.0f, 1.0f), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myCamera, graphics, 0.85f);
                ModelMan.DrawModel2(161, new Vector3(0.0f, 0.0f, BuyWeaponRightScale2), new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.0f, 1.0f, 1.0f), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myCamera, graphics, 0.85f);
                SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
                SpriteMan.DrawSprite(50, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[49].Width) / 2, (graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[49].Height) / 4, new Color(255, 255, 255, 255));
                SpriteMan.spriteBatch.End();
            }

            if (AchievementDrawCounter > 0)
            {
                // AchievementRot grows by 2 on every call through the += inside the argument list.
                // The Y offset is -25 times min(1.5 * ViewScaleFactor, 1): a factor of 0.5 gives
                // -18.75, and 0.67 or above gives -25. The counter is not decremented here.
                ModelMan.DrawModelOverride(80, new Vector3(0.0f, -25.0f * Math.Min((ViewScaleFactor * 1.5f), 1.0f), 0.0f), new Vector3(0.0f, AchievementRot += 2, 0.0f), new Vector3(0.5f, 0.5f, 0.5f), myPlayerInfo.GetCurrentPlayer().Camera.aspectRatio, myCamera, graphics, 1.0f, TextureMan.myRibbonTextures[AchivementID]);
            }

            // Repair icon
            if (iShowRepairIcon > 0)
            {
                // Alpha ping-pongs between 128 and 255 in steps of 2 per draw call, so speed
                // follows frame rate. From 128 it takes 64 frames to pass 255 and clamp, then 64
                // more to drop below 128.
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

                SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
                SpriteMan.DrawSprite(112, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[112].Width) / 2, (graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[112].Height) / 2, new Color(255, 255, 255, (byte)iRepairAlpha));
                SpriteMan.spriteBatch.End();

                // iShowRepairIcon counts remaining draw calls; the icon disappears when it reaches
                // 0.
                iShowRepairIcon--;
            }
        }
    }
}
