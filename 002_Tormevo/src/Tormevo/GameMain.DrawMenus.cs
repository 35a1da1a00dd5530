/*
 * Renders one frame of whichever screen `CurrentMenu` selects: the loading screen, the title menu,
 * the game-type menu, or the in-game view, which can be a single viewport or two side-by-side
 * viewports. `Draw` only dispatches; each screen routine sets its own viewport, camera and clear
 * colour before drawing. Each screen draws 2D sprites in separate `SpriteBatch` Begin/End pairs
 * around its 3D model calls. The title and game-type screens keep their animation state in
 * `Screen_Title` and `Screen_GameType` and advance it inside these draw calls, so each animation
 * moves one step per rendered frame rather than per unit of time. The field `rect` is shared
 * scratch space that several routines overwrite.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ModelManagerClass;
using SpriteManagerClass;
using TextureManagerClass;
using CameraClass;
using GameUtility;
using Microsoft.Xna.Framework.GamerServices;

namespace Tormevo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Chooses what to render from `CurrentMenu`. Values with no branch, and menu 7, whose
        /// branch is empty, render nothing and do not call base.Draw. Of the branches, -2 and 7
        /// skip base.Draw; the others reach it either directly or inside the routine they call.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // Menu -2 renders nothing for one frame and then switches to the loading screen. The
            // next `Draw` call therefore goes to `DrawLoadingScreen`.
            if (CurrentMenu == -2)
            {
                CurrentMenu = -1;
                return;
            }
            else if ( CurrentMenu == -1 )
            {
                DrawLoadingScreen( gameTime );
            }
            else if ( CurrentMenu == 0 )
            {
                DrawTitle(gameTime);
            }
            else if ( CurrentMenu == 1 )
            {
                DrawMissionBriefing(gameTime);
            }
            else if ( CurrentMenu == 2 )
            {
                // `GameType` 3 is drawn as a split screen. Every other game type gets one
                // full-screen view with the HUD refreshed first.
                if (GameType != 3)
                {
                    // `DrawGame` reads `iCurPlayer` to decide whose view to render, so it is
                    // pinned to player 0 for the single-view case.
                    myPlayerInfo.iCurPlayer = 0;

                    graphics.GraphicsDevice.Viewport = defaultViewport;

                    // The HUD is updated only in this single-view path. The split-screen branch
                    // below calls `DrawGame` without it.
                    UpdateHUD(gameTime, 0);
                    DrawGame(gameTime);
                }
                else
                {
                    // Each half sets the current player and the viewport before calling
                    // `DrawGame`, so the left viewport shows player 0 and the right viewport shows
                    // player 1.
                    myPlayerInfo.iCurPlayer = 0;

                    graphics.GraphicsDevice.Viewport = leftViewport;

                    DrawGame(gameTime);

                    myPlayerInfo.iCurPlayer = 1;

                    graphics.GraphicsDevice.Viewport = rightViewport;

                    DrawGame(gameTime);

                    // The player index and viewport go back to 0 and full screen. Everything after
                    // this point, including the next frame's other screens, then starts from the
                    // single-view state.
                    myPlayerInfo.iCurPlayer = 0;

                    graphics.GraphicsDevice.Viewport = defaultViewport;

                    // The divider must be drawn after the viewport is reset to full screen. Drawn
                    // inside either half, its centred position would land at the middle of that
                    // half instead of the middle of the display.
                    SpriteMan.spriteBatch.Begin(   SpriteBlendMode.AlphaBlend, 
                                                   SpriteSortMode.Immediate, 
                                                   SaveStateMode.SaveState);

                    Rectangle rect;

                    // A local `rect` that shadows the shared field. It makes a 4-pixel vertical
                    // bar centred on the screen: on a 1280-wide viewport, X = 1280/2 − 2 = 638, so
                    // it covers columns 638 to 641.
                    rect = new Rectangle(   graphics.GraphicsDevice.Viewport.Width / 2 - 2,
                                            0, 
                                            4, 
                                            graphics.GraphicsDevice.Viewport.Height );

                    // Sprite 1 is tinted opaque black (alpha 255) to form the dividing line
                    // between the two player views.
                    SpriteMan.DrawSprite(   1, rect, TextureMan,
                        new Color (   (byte)0, (byte)0, (byte)0, (byte)255 ), 1.0f );

                    SpriteMan.spriteBatch.End();
                }

                // base.Draw runs once after both halves, not once per viewport.
                base.Draw(gameTime);
            }
            else if ( CurrentMenu == 3 )
            {
                DrawGameOver( gameTime );
            }
            else if ( CurrentMenu == 4 )
            {
            // Mission complete is drawn over the live game frame, so the game scene is rendered
            // first as the backdrop.
            DrawGame(gameTime);
            DrawMissionComplete(gameTime);
            }
            else if ( CurrentMenu == 5 )
            {
                DrawHelp( gameTime );
            }
            else if ( CurrentMenu == 6 )
            {
                DrawGameTypeSelection( gameTime );
            }
            else if ( CurrentMenu == 7 )
            {
            }
            else if ( CurrentMenu == 8 )
            {
                DrawDifficultySelection(gameTime);
            }
        }

        /// <summary>
        /// Draws the splash texture centred on screen and fading in, with a progress bar built from
        /// copies of `LoadingTexture1` whose lengths follow `LoadedState`. When the fade-in is
        /// complete it sets `StartLoadingOtherGraphics`.
        /// </summary>
        private void DrawLoadingScreen( GameTime gameTime )
        {
            // `LoadingUpdated` is only ever set to true here. It is set on the first call and
            // never cleared in this method.
            if ( !LoadingUpdated )
            {
                LoadingUpdated = true;
            }

            // The viewport is forced to full screen because the previous frame may have left a
            // split-screen viewport active.
            graphics.GraphicsDevice.Viewport = defaultViewport;

            // Stores the splash position in the shared `rect` field. For example, a 1280×720
            // viewport and a 1024×512 texture give X = (1280−1024)/2 = 128 and Y = (720−512)/2 =
            // 104. All the progress pieces below are placed relative to this point.
            rect = new Rectangle(   ( defaultViewport.Width - TextureMan.LoadingTexture.Width ) / 2,
                                    ( defaultViewport.Height - TextureMan.LoadingTexture.Height ) / 2, 
                        TextureMan.LoadingTexture.Width, TextureMan.LoadingTexture.Height );

            // Clears colour, depth (to 1) and stencil (to 1) with a fixed RGB background colour
            // behind the splash.
            graphics.GraphicsDevice.Clear( ClearOptions.Target | ClearOptions.Stencil | ClearOptions.DepthBuffer,
                                           new Color( ( byte )186, ( byte )204, ( byte )178 ), 1f, 1 );

            // Alpha rises by 5 per rendered frame and is clamped at 255. Starting from 0, it takes
            // 51 frames to become fully opaque, and every sprite on this screen uses this same
            // alpha.
            LoadingFadeIn = LoadingFadeIn + 5;
            if ( LoadingFadeIn > 255 ) LoadingFadeIn = 255;
           
            SpriteMan.spriteBatch.Begin(   SpriteBlendMode.AlphaBlend, 
                                           SpriteSortMode.Immediate, 
                                           SaveStateMode.SaveState);

            SpriteMan.spriteBatch.Draw( TextureMan.LoadingTexture, rect,
                new Color (    (byte)255, (byte)255, (byte)255, (byte)LoadingFadeIn ) );

            SpriteMan.spriteBatch.End();
            // A second batch is opened for the progress pieces. Because the sort mode is
            // Immediate, each piece is drawn as soon as it is submitted, on top of the splash.
            SpriteMan.spriteBatch.Begin(   SpriteBlendMode.AlphaBlend, 
                                           SpriteSortMode.Immediate, 
                                           SaveStateMode.SaveState);

			Rectangle rectDest;

			// First segment, covering `LoadedState` 0 to 7. Its width is W / (7 / min(state, 7)),
			// which equals W·state/7: state 3 gives 3/7 of the texture width. At state 0 the
			// divisor 7/0 is float infinity, so the width is 0 and nothing visible is drawn.
			if ( LoadedState >= 0 )
			{
                rectDest = new Rectangle(    rect.X + 760, rect.Y + 644, 
											( int )( TextureMan.LoadingTexture1.Width / ( 7.0f / Math.Min( LoadedState, 7 ) ) ),
                            TextureMan.LoadingTexture1.Height );

		        SpriteMan.spriteBatch.Draw( TextureMan.LoadingTexture1, rectDest,
                    new Color (    (byte)255, (byte)255, (byte)255, (byte)LoadingFadeIn ) );
			}

			// Second segment, covering states 7 to 17, placed 102 pixels to the right. Its width
			// is W·(state−7)/10: state 12 gives half the texture width, and state 7 gives zero
			// width through the same infinity division.
			if ( LoadedState >= 7 )
			{
                rectDest = new Rectangle(    rect.X + 760 + 102, rect.Y + 644, 
											( int )( TextureMan.LoadingTexture1.Width / ( 10.0f / Math.Min( LoadedState - 7, 10 ) ) ),
                            TextureMan.LoadingTexture1.Height );

		        SpriteMan.spriteBatch.Draw( TextureMan.LoadingTexture1, rectDest,
                    new Color (    (byte)255, (byte)255, (byte)255, (byte)LoadingFadeIn ) );
			}

			// Third and fourth segments are full width as soon as states 17 and 18 are reached.
			// Each sits a further 102 pixels to the right of the one before.
			if ( LoadedState >= 17 )
			{
                rectDest = new Rectangle(    rect.X + 760 + 204, rect.Y + 644, 
                            TextureMan.LoadingTexture1.Width, TextureMan.LoadingTexture1.Height );

		        SpriteMan.spriteBatch.Draw( TextureMan.LoadingTexture1, rectDest,
                    new Color (    (byte)255, (byte)255, (byte)255, (byte)LoadingFadeIn ) );
			}

			if ( LoadedState >= 18 )
			{
                rectDest = new Rectangle(    rect.X + 760 + 306, rect.Y + 644, 
                            TextureMan.LoadingTexture1.Width, TextureMan.LoadingTexture1.Height );

		        SpriteMan.spriteBatch.Draw( TextureMan.LoadingTexture1, rectDest,
                    new Color (    (byte)255, (byte)255, (byte)255, (byte)LoadingFadeIn ) );
			}

			// The piece for state 19 and beyond is drawn at a different spot on the splash, offset
			// (412, 214) from its top-left corner rather than in the bottom row.
			if ( LoadedState >= 19 )
			{
                rectDest = new Rectangle(    rect.X + 4 + 408, rect.Y + 214, 
                            TextureMan.LoadingTexture1.Width, TextureMan.LoadingTexture1.Height );

		        SpriteMan.spriteBatch.Draw( TextureMan.LoadingTexture1, rectDest,
                    new Color (    (byte)255, (byte)255, (byte)255, (byte)LoadingFadeIn ) );
			}

			SpriteMan.spriteBatch.End();

            // The hand-off flag is checked after base.Draw. Other loading starts only once the
            // splash is fully opaque, which takes at least 51 frames from alpha 0.
            base.Draw(gameTime);

			if ( LoadingFadeIn >= 255 )
				StartLoadingOtherGraphics = true;
        }

        /// <summary>
        /// Title menu. It draws the background, then the title model (flying in, then holding
        /// still, then moving during the exit transition), then a description box with a fade, then
        /// the menu option models sliding in and out, then the description for the highlighted
        /// option. In trial mode it also adds two marker sprites.
        /// </summary>
        protected void DrawTitle(GameTime gameTime)
        {
            graphics.GraphicsDevice.Viewport = defaultViewport;

            rect = new Rectangle(   0,
                                    0, 
                                    graphics.GraphicsDevice.Viewport.Width,
                                    graphics.GraphicsDevice.Viewport.Height );

            // The camera is placed on the +Z axis, 95 units from the origin and looking at it. The
            // menu items' Z values below therefore move them toward or away from the viewer.
            myCamera.position    = new Vector3( 0.0f, 0.0f, 95.0f );
            myCamera.target        = new Vector3( 0.0f, 0.0f, 0.0f );
            myCamera.UpdateCamera( gameTime );

            graphics.GraphicsDevice.Clear(    ClearOptions.Target | ClearOptions.Stencil | ClearOptions.DepthBuffer,
                                            Color.Black, 1f, 1 );

            ///////////////////////////////////////
            // Draw background
            SpriteMan.spriteBatch.Begin(   SpriteBlendMode.AlphaBlend, 
                                           SpriteSortMode.Immediate, 
                                           SaveStateMode.SaveState);

            // Sprite 0 is drawn untinted across the whole viewport as the backdrop. Its depth
            // argument of 0 is passed to `DrawSprite`.
            SpriteMan.DrawSprite( 0, rect, TextureMan,
                new Color ( (byte)255, (byte)255, (byte)255 ), 0.0f );

            SpriteMan.spriteBatch.End();

            // Intro animation: each frame the title model moves 1 unit toward the viewer's origin
            // plane in Z and rises 0.25 in Y. The flag flips only when Z lands exactly on 0.0, so
            // the starting Z must be a whole number of 1.0 steps from zero.
            if ( Screen_Title.Animated == false )
            {
                ModelMan.DrawModel2(    142, Screen_Title.Position, 
                                    new Vector3( 0.0f,0.0f,0.0f ),
                                    new Vector3( 1.0f,1.0f,1.0f ),
                                    myCamera.aspectRatio,
                                    myCamera, graphics, 1.0f);

                Screen_Title.Position.Z -= 1.0f;
                Screen_Title.Position.Y += 0.25f;

                if ( Screen_Title.Position.Z == 0.0f )
                    Screen_Title.Animated = true;
            }
            else if ( Screen_Title.TransitionOut == true )
            {
                // During the exit transition the title model rises 2 units per
                // `TransitionOutCount` above its resting height of 25. If selection 0 (Play) is
                // active, it stays put at Y = 25.
                if ( Screen_Title.ActiveSelection != 0 )
                {
                    ModelMan.DrawModel2(    142, 
                        new Vector3( 0.0f,25.0f+(Screen_Title.TransitionOutCount*2),0.0f ),
                        new Vector3( 0.0f,0.0f,0.0f ),
                        new Vector3( 1.0f,1.0f,1.0f ),
                        myCamera.aspectRatio,
                        myCamera, graphics, 1.0f);
                }
                else
                {
                    ModelMan.DrawModel2(    142, 
                        new Vector3( 0.0f,25.0f,0.0f ),
                        new Vector3( 0.0f,0.0f,0.0f ),
                        new Vector3( 1.0f,1.0f,1.0f ),
                        myCamera.aspectRatio,
                        myCamera, graphics, 1.0f);
                }

                // Fades the description text and box out by 5 alpha per frame, but only while
                // alpha is at least 5. For example, text at 254 steps down to 4 and stops there,
                // and a box at 126 stops at 1. The `Math.Max` guard keeps the byte cast from
                // receiving a negative value.
                if (Screen_Title.Color_DescText.A >= 5 )
                {
                    Screen_Title.Color_DescText = new Color(    (byte)255, 
                                                                (byte)255, 
                                                                (byte)255, 
                                                                (byte)Math.Max(    0, 
                                                                Screen_Title.Color_DescText.A-5)); 

                }

                if (Screen_Title.Color_DescBox.A >= 5 )
                {
                    Screen_Title.Color_DescBox = new Color(    (byte)255, 
                                                                (byte)255, 
                                                                (byte)255, 
                                                                (byte)Math.Max(    0, 
                                                                Screen_Title.Color_DescBox.A-5)); 

                }
            }
            else
            {
                ModelMan.DrawModel2(    142, new Vector3( 0.0f,25.0f, 0.0f ),
                                    new Vector3( 0.0f,0.0f,0.0f ),
                                    new Vector3( 1.0f,1.0f,1.0f ),
                                    myCamera.aspectRatio,
                                    myCamera, graphics, 1.0f);
            }

            // While not transitioning out, the box fades in by 1 per frame up to 126 (about half
            // opacity). The text fades in by 2 per frame until it is no longer below 253; starting
            // from 0 it ends at 254.
            if ( Screen_Title.TransitionOut == false )
            {
                if (Screen_Title.Color_DescBox.A < 126 )
                    Screen_Title.Color_DescBox = new Color(    (byte)255, 
                                                                (byte)255, 
                                                                (byte)255, 
                                                                (byte)(Screen_Title.Color_DescBox.A+1)); 

                if (Screen_Title.Color_DescText.A < 253 )
                    Screen_Title.Color_DescText = new Color(    (byte)255, 
                                                                (byte)255, 
                                                                (byte)255, 
                                                                (byte)(Screen_Title.Color_DescText.A+2)); 
            }

                ///////////////////////////////////////
                // Draw description box
                SpriteMan.spriteBatch.Begin(   SpriteBlendMode.AlphaBlend, 
                                               SpriteSortMode.Immediate, 
                                               SaveStateMode.SaveState);

                // The description box is a 90-pixel-tall strip of sprite 1 that starts 120 pixels
                // above the bottom of the viewport. The description text below is drawn with the
                // same top edge.
                SpriteMan.DrawSprite(    1, new Rectangle(0, graphics.GraphicsDevice.Viewport.Height - 120, 
                                    graphics.GraphicsDevice.Viewport.Width, 90),
                    TextureMan, Screen_Title.Color_DescBox, 0.0f );

                SpriteMan.spriteBatch.End();

                // Play and Help & Options slide in from the left (X grows by 4 until it is at
                // least 0), and Achievements and Return to Arcade slide in from the right (X
                // shrinks by 4 until it is at most 0). Any overshoot past 0 is kept.
                if ( Screen_Title.Play_Animated == false )
                {
                    Screen_Title.Position_Play.X += 4;
                    if ( Screen_Title.Position_Play.X >= 0 )
                        Screen_Title.Play_Animated = true;
                }
                else if ( Screen_Title.TransitionOut == true )
                {
                    if ( Screen_Title.ActiveSelection != 0 )
                    {
                        // During the exit transition every unselected item moves left by
                        // 2·`TransitionOutCount` each frame, so it speeds up as the count rises.
                        // The selected item instead has its Z set to 2·`TransitionOutCount`, which
                        // moves it toward the camera at Z = 95.
                        Screen_Title.Position_Play.X -= 2 * Screen_Title.TransitionOutCount;
                    }
                    else
                    {
                        Screen_Title.Position_Play.Z = Screen_Title.TransitionOutCount*2;
                    }
                }

                if ( Screen_Title.Achievements_Animated == false )
                {
                    Screen_Title.Position_Achievements.X -= 4;
                    if ( Screen_Title.Position_Achievements.X <= 0 )
                        Screen_Title.Achievements_Animated = true;
                }
                else if ( Screen_Title.TransitionOut == true )
                {
                    if ( Screen_Title.ActiveSelection != 1 )
                    {
                        Screen_Title.Position_Achievements.X -= 2 * Screen_Title.TransitionOutCount;
                    }
                    else
                    {
                        Screen_Title.Position_Achievements.Z = Screen_Title.TransitionOutCount*2;
                    }
                }

                if ( Screen_Title.HelpAndOptions_Animated == false )
                {
                    Screen_Title.Position_HelpAndOptions.X += 4;
                    if ( Screen_Title.Position_HelpAndOptions.X >= 0 )
                        Screen_Title.HelpAndOptions_Animated = true;
                }
                else if ( Screen_Title.TransitionOut == true )
                {
                    if ( Screen_Title.ActiveSelection != 2 )
                    {
                        Screen_Title.Position_HelpAndOptions.X -= 2 * Screen_Title.TransitionOutCount;
                    }
                    else
                    {
                        Screen_Title.Position_HelpAndOptions.Z = Screen_Title.TransitionOutCount*2;
                    }
                }

                if ( Screen_Title.ReturnToArcade_Animated == false )
                {
                    Screen_Title.Position_ReturnToArcade.X -= 4;
                    if ( Screen_Title.Position_ReturnToArcade.X <= 0 )
                        Screen_Title.ReturnToArcade_Animated = true;
                }
                else if ( Screen_Title.TransitionOut == true )
                {
                    if ( Screen_Title.ActiveSelection != 3 )
                    {
                        Screen_Title.Position_ReturnToArcade.X -= 2 * Screen_Title.TransitionOutCount;
                    }
                    else
                    {
                        Screen_Title.Position_ReturnToArcade.Z = Screen_Title.TransitionOutCount*2;
                    }
                }

                // The device render state is set for the 3D option models: depth testing on, and
                // standard alpha blending so partially transparent models blend over the
                // background. The `SpriteBatch` sections use SaveState, which restores the state
                // they changed when they end.
                graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;
                graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
                graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
                graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;


                float fScale;

                // The highlighted option grows with its colour's alpha: scale = 0.8 + A/1500. At A
                // = 255 that is 0.8 + 0.17 = 0.97, and every other option stays at 0.8.
                if ( Screen_Title.ActiveSelection == (int)TitleMenu.TitleMenu_Play )
                {
                    fScale = 0.8f + ( Screen_Title.Color_Play.A / 1500.0f );
                }
                else
                {
                    fScale = 0.8f;
                }

                // Each option model is drawn at a fixed height (15, 5, −5 down the menu) with its
                // animated X and Z. Its colour alpha, mapped to 0..1, is passed as the last
                // argument; for example, A = 255 gives 1.0.
                ModelMan.DrawModel2(    135, new Vector3( Screen_Title.Position_Play.X, 15.0f, Screen_Title.Position_Play.Z ),
                                    new Vector3( 0.0f,0.0f,0.0f ),
                                    new Vector3( fScale,fScale,fScale ),
                                    myCamera.aspectRatio,
                                    myCamera, graphics, (float)Screen_Title.Color_Play.A / 255.0f );

                // The scale is computed for Achievements here, but the next block reassigns
                // `fScale` before any model uses it.
                if ( Screen_Title.ActiveSelection == (int)TitleMenu.TitleMenu_Achievements )
                {
                    fScale = 0.8f + ( Screen_Title.Color_Achievements.A / 1500.0f );
                }
                else
                {
                    fScale = 0.8f;
                }

                if ( Screen_Title.ActiveSelection == (int)TitleMenu.TitleMenu_HelpAndOptions )
                {
                    fScale = 0.8f + ( Screen_Title.Color_HelpAndOptions.A / 1500.0f );
                }
                else
                {
                    fScale = 0.8f;
                }
                ModelMan.DrawModel2(    137, new Vector3( Screen_Title.Position_HelpAndOptions.X, 5.0f, Screen_Title.Position_HelpAndOptions.Z ),
                                    new Vector3( 0.0f,0.0f,0.0f ),
                                    new Vector3( fScale,fScale,fScale ),
                                    myCamera.aspectRatio,
                                    myCamera, graphics, (float)Screen_Title.Color_HelpAndOptions.A / 255.0f );


                if ( Screen_Title.ActiveSelection == (int)TitleMenu.TitleMenu_ReturnToArcade )
                {
                    fScale = 0.8f + ( Screen_Title.Color_ReturnToArcade.A / 1500.0f );
                }
                else
                {
                    fScale = 0.8f;
                }
                ModelMan.DrawModel2(    138, new Vector3( Screen_Title.Position_ReturnToArcade.X, -5.0f, Screen_Title.Position_ReturnToArcade.Z ),
                                    new Vector3( 0.0f,0.0f,0.0f ),
                                    new Vector3( fScale,fScale,fScale ),
                                    myCamera.aspectRatio,
                                    myCamera, graphics, (float)Screen_Title.Color_ReturnToArcade.A / 255.0f );

                ///////////////////////////////////////
                // Draw selection description text
                SpriteMan.spriteBatch.Begin(   SpriteBlendMode.AlphaBlend, 
                                               SpriteSortMode.Immediate, 
                                               SaveStateMode.SaveState);

                // Description sprites are indexed 11 + `ActiveSelection`, so selection 2 uses
                // texture 13. Each is centred horizontally using its own width and drawn at the
                // description box's top edge with the fading text colour.
                SpriteMan.DrawSprite(    11 + Screen_Title.ActiveSelection, 
                    new Rectangle(    (graphics.GraphicsDevice.Viewport.Width - 
                                    TextureMan.myTextures[(int)( 11 + Screen_Title.ActiveSelection )].Width) / 
                                    2,
                                    graphics.GraphicsDevice.Viewport.Height - 120, 
                                    TextureMan.myTextures[(int)( 11 + Screen_Title.ActiveSelection )].Width, 
                                    TextureMan.myTextures[(int)( 11 + Screen_Title.ActiveSelection )].Height),
                    TextureMan, Screen_Title.Color_DescText , 0.0f );

                SpriteMan.spriteBatch.End();
            

            // `Guide.IsTrialMode` adds two copies of sprite 109 along the bottom, both 28 pixels
            // above the bottom edge. The left copy is 32 pixels inside the title-safe area's left
            // edge, and the right copy ends 64 pixels inside the safe area's right edge.
            if (Guide.IsTrialMode)
            {
                SpriteMan.spriteBatch.Begin(    SpriteBlendMode.AlphaBlend, 
                                                SpriteSortMode.Immediate, 
                                                SaveStateMode.SaveState);

                SpriteMan.DrawSprite(
                                109, 
                                TextureMan,
                                graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 32,
                                graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[109].Height - 28);

                SpriteMan.DrawSprite(
                                109, 
                                TextureMan,
                                (graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 
                                   graphics.GraphicsDevice.Viewport.TitleSafeArea.Width) - 
                                   TextureMan.myTextures[109].Width - 64,
                                graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[109].Height - 28);
                SpriteMan.spriteBatch.End();
            }

            // base.Draw is called last, after all 2D and 3D title content has been submitted.
            base.Draw(gameTime);
        }

        /// <summary>
        /// Game-type menu. It follows the same frame layout and slide animations as the title
        /// screen, using `Screen_GameType` state and model indices 155 and 156. Its title model has
        /// no exit movement, and its description does not fade out during the transition.
        /// </summary>
        protected void DrawGameTypeSelection(GameTime gameTime)
        {
            graphics.GraphicsDevice.Viewport = defaultViewport;

            rect = new Rectangle(   0,
                                    0, 
                                    graphics.GraphicsDevice.Viewport.Width,
                                    graphics.GraphicsDevice.Viewport.Height );

            // The camera setup is the same as on the title screen, so item positions and Z offsets
            // have the same meaning here.
            myCamera.position    = new Vector3( 0.0f, 0.0f, 95.0f );
            myCamera.target        = new Vector3( 0.0f, 0.0f, 0.0f );
            myCamera.UpdateCamera( gameTime );

            graphics.GraphicsDevice.Clear(    ClearOptions.Target | ClearOptions.Stencil | ClearOptions.DepthBuffer,
                                            Color.Black, 1f, 1 );

            ///////////////////////////////////////
            // Draw background
            SpriteMan.spriteBatch.Begin(   SpriteBlendMode.AlphaBlend, 
                                           SpriteSortMode.Immediate, 
                                           SaveStateMode.SaveState);

            SpriteMan.DrawSprite( 0, rect, TextureMan,
                new Color ( (byte)255, (byte)255, (byte)255 ), 0.0f );

            SpriteMan.spriteBatch.End();

            // The fade-in runs before the models are drawn, so this frame's box already uses the
            // updated alpha. While `TransitionOut` is set the alpha simply stops changing here.
            if ( Screen_GameType.TransitionOut == false )
            {
                if (Screen_GameType.Color_DescBox.A < 126 )
                    Screen_GameType.Color_DescBox = new Color(    (byte)255, 
                                                                (byte)255, 
                                                                (byte)255, 
                                                                (byte)(Screen_GameType.Color_DescBox.A+1)); 

                if (Screen_GameType.Color_DescText.A < 253 )
                    Screen_GameType.Color_DescText = new Color(    (byte)255, 
                                                                (byte)255, 
                                                                (byte)255, 
                                                                (byte)(Screen_GameType.Color_DescText.A+2)); 
            }

            // Same intro as the title model: Z drops by 1 and Y rises by 0.25 per frame until Z is
            // exactly 0. After that the model is held at Y = 25 whether or not a transition is
            // under way.
            if ( Screen_GameType.Animated == false )
            {
                ModelMan.DrawModel2(    142, Screen_GameType.Position, 
                                    new Vector3( 0.0f,0.0f,0.0f ),
                                    new Vector3( 1.0f,1.0f,1.0f ),
                                    myCamera.aspectRatio,
                                    myCamera, graphics, 1.0f);

                Screen_GameType.Position.Z -= 1.0f;
                Screen_GameType.Position.Y += 0.25f;

                if ( Screen_GameType.Position.Z == 0.0f )
                    Screen_GameType.Animated = true;
            }
            else 
            {
                ModelMan.DrawModel2(    142, new Vector3( 0.0f,25.0f, 0.0f ),
                                    new Vector3( 0.0f,0.0f,0.0f ),
                                    new Vector3( 1.0f,1.0f,1.0f ),
                                    myCamera.aspectRatio,
                                    myCamera, graphics, 1.0f);
            }

                ///////////////////////////////////////
                // Draw description box
                SpriteMan.spriteBatch.Begin(   SpriteBlendMode.AlphaBlend, 
                                               SpriteSortMode.Immediate, 
                                               SaveStateMode.SaveState);

                SpriteMan.DrawSprite(    1, new Rectangle(0, graphics.GraphicsDevice.Viewport.Height - 120, 
                                    graphics.GraphicsDevice.Viewport.Width, 90),
                    TextureMan, Screen_GameType.Color_DescBox, 0.0f );

                SpriteMan.spriteBatch.End();

                // The slide-in and exit rules match the title menu. The `Play`/`Achievements`
                // fields here hold the Single Player and Co-Operative entries, as the scale checks
                // against `GameTypeMenu` show.
                if ( Screen_GameType.Play_Animated == false )
                {
                    Screen_GameType.Position_Play.X += 4;
                    if ( Screen_GameType.Position_Play.X >= 0 )
                        Screen_GameType.Play_Animated = true;
                }
                else if ( Screen_GameType.TransitionOut == true )
                {
                    if ( Screen_GameType.ActiveSelection != 0 )
                    {
                        Screen_GameType.Position_Play.X -= 2 * Screen_GameType.TransitionOutCount;
                    }
                    else
                    {
                        Screen_GameType.Position_Play.Z = Screen_GameType.TransitionOutCount*2;
                    }
                }

                if ( Screen_GameType.Achievements_Animated == false )
                {
                    Screen_GameType.Position_Achievements.X -= 4;
                    if ( Screen_GameType.Position_Achievements.X <= 0 )
                        Screen_GameType.Achievements_Animated = true;
                }
                else if ( Screen_GameType.TransitionOut == true )
                {
                    if ( Screen_GameType.ActiveSelection != 1 )
                    {
                        Screen_GameType.Position_Achievements.X -= 2 * Screen_GameType.TransitionOutCount;
                    }
                    else
                    {
                        Screen_GameType.Position_Achievements.Z = Screen_GameType.TransitionOutCount*2;
                    }
                }

                if ( Screen_GameType.HelpAndOptions_Animated == false )
                {
                    Screen_GameType.Position_HelpAndOptions.X += 4;
                    if ( Screen_GameType.Position_HelpAndOptions.X >= 0 )
                        Screen_GameType.HelpAndOptions_Animated = true;
                }
                else if ( Screen_GameType.TransitionOut == true )
                {
                    if ( Screen_GameType.ActiveSelection != 2 )
                    {
                        Screen_GameType.Position_HelpAndOptions.X -= 2 * Screen_GameType.TransitionOutCount;
                    }
                    else
                    {
                        Screen_GameType.Position_HelpAndOptions.Z = Screen_GameType.TransitionOutCount*2;
                    }
                }

                if ( Screen_GameType.ReturnToArcade_Animated == false )
                {
                    Screen_GameType.Position_ReturnToArcade.X -= 4;
                    if ( Screen_GameType.Position_ReturnToArcade.X <= 0 )
                        Screen_GameType.ReturnToArcade_Animated = true;
                }
                else if ( Screen_GameType.TransitionOut == true )
                {
                    if ( Screen_GameType.ActiveSelection != 3 )
                    {
                        Screen_GameType.Position_ReturnToArcade.X -= 2 * Screen_GameType.TransitionOutCount;
                    }
                    else
                    {
                        Screen_GameType.Position_ReturnToArcade.Z = Screen_GameType.TransitionOutCount*2;
                    }
                }

                // Render state for the option models is set after the description-box batch ends
                // and before any model is drawn.
                graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;
                graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
                graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
                graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;


                float fScale;

                // Highlighted Single Player scales to 0.8 + A/1500, the same formula as on the
                // title menu.
                if ( Screen_GameType.ActiveSelection == (int)GameTypeMenu.GameTypeMenu_SinglePlayer )
                {
                    fScale = 0.8f + ( Screen_GameType.Color_Play.A / 1500.0f );
                }
                else
                {
                    fScale = 0.8f;
                }

                ModelMan.DrawModel2(    155, new Vector3( Screen_GameType.Position_Play.X, 15.0f, Screen_GameType.Position_Play.Z ),
                                    new Vector3( 0.0f,0.0f,0.0f ),
                                    new Vector3( fScale,fScale,fScale ),
                                    myCamera.aspectRatio,
                                    myCamera, graphics, (float)Screen_GameType.Color_Play.A / 255.0f );

                if ( Screen_GameType.ActiveSelection == (int)GameTypeMenu.GameTypeMenu_CoOperative )
                {
                    fScale = 0.8f + ( Screen_GameType.Color_Achievements.A / 1500.0f );
                }
                else
                {
                    fScale = 0.8f;
                }

                // In trial mode the Co-Operative model's opacity is A/1024 instead of A/255. At A
                // = 255 that is about 0.25, so the option is drawn at roughly a quarter of its
                // full opacity.
                if (!Guide.IsTrialMode)
                {
                    ModelMan.DrawModel2(    156, new Vector3( Screen_GameType.Position_Achievements.X, 5.0f, Screen_GameType.Position_Achievements.Z ),
                                        new Vector3( 0.0f,0.0f,0.0f ),
                                        new Vector3( fScale,fScale,fScale ),
                                        myCamera.aspectRatio,
                                        myCamera, graphics, (float)Screen_GameType.Color_Achievements.A / 255.0f );
                }
                else
                {
                    ModelMan.DrawModel2(    156, new Vector3( Screen_GameType.Position_Achievements.X, 5.0f, Screen_GameType.Position_Achievements.Z ),
                                        new Vector3( 0.0f,0.0f,0.0f ),
                                        new Vector3( fScale,fScale,fScale ),
                                        myCamera.aspectRatio,
                                        myCamera, graphics, (float)Screen_GameType.Color_Achievements.A / 1024.0f );
                }

                // The scales for Versus and Return to Title are computed, but no model in this
                // method uses these values.
                if ( Screen_GameType.ActiveSelection == (int)GameTypeMenu.GameTypeMenu_Versus )
                {
                    fScale = 0.8f + ( Screen_GameType.Color_HelpAndOptions.A / 1500.0f );
                }
                else
                {
                    fScale = 0.8f;
                }

                if ( Screen_GameType.ActiveSelection == (int)GameTypeMenu.GameTypeMenu_ReturnToTitle )
                {
                    fScale = 0.8f + ( Screen_GameType.Color_ReturnToArcade.A / 1500.0f );
                }
                else
                {
                    fScale = 0.8f;
                }

                ///////////////////////////////////////
                // Draw selection description text
                SpriteMan.spriteBatch.Begin(   SpriteBlendMode.AlphaBlend, 
                                               SpriteSortMode.Immediate, 
                                               SaveStateMode.SaveState);
                              // Full mode draws description sprites 45 + `ActiveSelection`; trial
                              // mode draws 119 + `ActiveSelection`. Both take their rectangle from
                              // texture 11 + `Screen_Title.ActiveSelection` and use the shared
                              // fading text colour.
                              if (!Guide.IsTrialMode)
                {
                SpriteMan.DrawSprite(    45 + Screen_GameType.ActiveSelection, 
                    new Rectangle(    (graphics.GraphicsDevice.Viewport.Width - 
                                    TextureMan.myTextures[(int)( 11 + Screen_Title.ActiveSelection )].Width) / 
                                    2,
                                    graphics.GraphicsDevice.Viewport.Height - 120, 
                                    TextureMan.myTextures[(int)( 11 + Screen_Title.ActiveSelection )].Width, 
                                    TextureMan.myTextures[(int)( 11 + Screen_Title.ActiveSelection )].Height),
                    TextureMan, Screen_GameType.Color_DescText , 0.0f );
                }else
                {
                    SpriteMan.DrawSprite(    119 + Screen_GameType.ActiveSelection, 
                    new Rectangle(    (graphics.GraphicsDevice.Viewport.Width - 
                                    TextureMan.myTextures[(int)( 11 + Screen_Title.ActiveSelection )].Width) / 
                                    2,
                                    graphics.GraphicsDevice.Viewport.Height - 120, 
                                    TextureMan.myTextures[(int)( 11 + Screen_Title.ActiveSelection )].Width, 
                                    TextureMan.myTextures[(int)( 11 + Screen_Title.ActiveSelection )].Height),
                    TextureMan, Screen_GameType.Color_DescText , 0.0f );
                }

                SpriteMan.spriteBatch.End();

            // The frame is finished by base.Draw once the description batch has ended.
            base.Draw(gameTime);
        }
    }
}
