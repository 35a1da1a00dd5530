/*
 * Renders one frame for whichever screen CurrentMenu selects. Draw dispatches to the loading
 * screen, title, game-type selection, briefing, gameplay, game-over, mission-complete or help
 * drawing, and returns right after. The loading screen and both menu screens keep their animation
 * state in fields, and they advance it as they draw. Alpha values, slide positions and Animated
 * flags change on every call, so each frame moves the animation one step. The title and game-type
 * screens follow the same sequence: background sprite, title model, description strip, slide-in or
 * slide-out of the menu models, then a text overlay for the highlighted item.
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
using FileIOClass;
using TextIOClass;
using CameraClass;
using TextureManagerClass;
using ModelManagerClass;
using SoundManagerClass;
using BinarySpacePartitionClass;
using SpriteManagerClass;
using AIClass;
using GameUtility;

namespace Tormevo
{
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {        
        /*--------------
        ---Draw
        ---------------
        Returns None
        Calls:
         DrawLoadingScreen
         DrawTitle
         DrawMissionBriefing
         DrawGame
         DrawGameOver
         DrawMissionComplete
         DrawHelp
         DrawGameTypeSelection
        ----------------*/   
        protected override void Draw(GameTime gameTime)
        {
            // A value of -2 draws nothing for this frame and only moves to -1, so the loading
            // screen first appears on the following frame.
            if (CurrentMenu == -2)
            {
                CurrentMenu = -1;
                return;
            }

            if (CurrentMenu == -1)
            {
                DrawLoadingScreen(gameTime);
                return;
            }

            if (CurrentMenu == 0)
            {
                DrawTitle(gameTime);
                return;
            }

            if (CurrentMenu == 1)
            {
                DrawMissionBriefing(gameTime);
                return;
            }

            if (CurrentMenu == 2)
            {
                // Any GameType other than 3 renders a single full-screen view, and only this
                // branch calls UpdateHUD. GameType 3 calls DrawGame twice, once into each
                // half-viewport, and switches iCurPlayer between the two calls.
                if (GameType != 3)
                {
                    myPlayerInfo.iCurPlayer = 0;
                    graphics.GraphicsDevice.Viewport = defaultViewport;
                    UpdateHUD(gameTime, 0);
                    DrawGame(gameTime);
                }
                else if (GameType == 3)
                {
                    myPlayerInfo.iCurPlayer = 0;
                    graphics.GraphicsDevice.Viewport = leftViewport;
                    DrawGame(gameTime);

                    myPlayerInfo.iCurPlayer = 1;
                    graphics.GraphicsDevice.Viewport = rightViewport;
                    DrawGame(gameTime);

                    // Player 0 and the full viewport are restored before the divider is drawn, so
                    // the divider is laid out against the whole screen and later code sees the
                    // default state.
                    myPlayerInfo.iCurPlayer = 0;
                    graphics.GraphicsDevice.Viewport = defaultViewport;
                    SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
                    // The divider is a 4-pixel-wide opaque black strip centred on the screen. For
                    // a width of 1280, X = 1280/2 - 2 = 638, so the strip covers columns 638
                    // through 641.
                    Rectangle SplitScreenRect = new Rectangle((((graphics.GraphicsDevice.Viewport.Width / 2) - 2)), 0, 4, graphics.GraphicsDevice.Viewport.Height);
                    SpriteMan.DrawSprite(1, SplitScreenRect, TextureMan, new Color(0, 0, 0, 255), 1f);
                    SpriteMan.spriteBatch.End();
                }
                base.Draw(gameTime);
                return;
            }

            if (CurrentMenu == 3)
            {
                DrawGameOver(gameTime);
                return;
            }

            if (CurrentMenu == 4)
            {
                // The scene is drawn first and the mission-complete screen second, so the
                // completion graphics sit on top of the last gameplay view.
                DrawGame(gameTime);
                DrawMissionComplete(gameTime);
                return;
            }
            if (CurrentMenu == 5)
            {
                DrawHelp(gameTime);
                return;
            }
            if (CurrentMenu == 6)
            {
                DrawGameTypeSelection(gameTime);
                return;
            }
        }

        /*--------------
        ---Draw Loading Screen
        ---------------
        Returns None
        ----------------*/
        private void DrawLoadingScreen(GameTime gameTime)
        {           
            // This flag is set on the first loading-screen frame and is never cleared here.
            if (!LoadingUpdated)
            {
                LoadingUpdated = true;                
            }
            graphics.GraphicsDevice.Viewport = defaultViewport;
            // Centres the loading texture in the default viewport. The progress segments below are
            // placed relative to this rectangle.
            rect = new Rectangle((defaultViewport.Width - TextureMan.LoadingTexture.Width) / 2, (defaultViewport.Height - TextureMan.LoadingTexture.Height) / 2, TextureMan.LoadingTexture.Width, TextureMan.LoadingTexture.Height);
            graphics.GraphicsDevice.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, new Color(186, 204, 178), 1.0f, 1);
            // The fade rises by 5 per frame and is clamped at 255, which keeps the byte casts
            // below in range. Starting from 0, full opacity is reached after 51 frames.
            LoadingFadeIn += 5;
            if (LoadingFadeIn > 255) LoadingFadeIn = 255;
            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            SpriteMan.spriteBatch.Draw(TextureMan.LoadingTexture, rect, new Color(255, 255, 255, (byte)LoadingFadeIn));
            SpriteMan.spriteBatch.End();
            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            // LoadedState fills five slots of the bar, each placed 102 pixels after the previous
            // one. The first slot grows over states 0 to 7 and the second over states 7 to 17. The
            // last three appear whole at states 17, 18 and 19.
            if (LoadedState >= 0)
            {
                // The width is Width / (7 / min(state, 7)), which equals Width * min(state, 7) /
                // 7. At state 0 the float division gives infinity, which makes the width 0 and
                // throws no exception. With a 98-pixel texture, state 3 gives 98 / 2.33, or 42
                // pixels.
                Rectangle Rect = new Rectangle(rect.X + 4, rect.Y + 214, (int)(TextureMan.LoadingTexture1.Width / ((7.0f) / Math.Min(LoadedState,7))), TextureMan.LoadingTexture1.Height);
                SpriteMan.spriteBatch.Draw(TextureMan.LoadingTexture1, Rect, new Color(255, 255, 255, (byte)LoadingFadeIn));
            }
            if (LoadedState >= 7)
            {
                // Same scaling as the first slot, over the ten states after 7. State 12 gives
                // min(5, 10), so the segment is half the texture width.
                Rectangle Rect = new Rectangle(rect.X + 4 + 102, rect.Y + 214, (int)(TextureMan.LoadingTexture1.Width / ((10.0f) / Math.Min(LoadedState - 7, 10))), TextureMan.LoadingTexture1.Height);
                SpriteMan.spriteBatch.Draw(TextureMan.LoadingTexture1, Rect, new Color(255, 255, 255, (byte)LoadingFadeIn));
            }
            if (LoadedState >= 17)
            {
                Rectangle Rect = new Rectangle(rect.X + 4 + 204, rect.Y + 214, TextureMan.LoadingTexture1.Width, TextureMan.LoadingTexture1.Height);
                SpriteMan.spriteBatch.Draw(TextureMan.LoadingTexture1, Rect, new Color(255, 255, 255, (byte)LoadingFadeIn));
            }
            if (LoadedState >= 18)
            {
                Rectangle Rect = new Rectangle(rect.X + 4 + 306, rect.Y + 214, TextureMan.LoadingTexture1.Width, TextureMan.LoadingTexture1.Height);
                SpriteMan.spriteBatch.Draw(TextureMan.LoadingTexture1, Rect, new Color(255, 255, 255, (byte)LoadingFadeIn));
            }
            if (LoadedState >= 19)
            {
                Rectangle Rect = new Rectangle(rect.X + 4 + 408, rect.Y + 214, TextureMan.LoadingTexture1.Width, TextureMan.LoadingTexture1.Height);
                SpriteMan.spriteBatch.Draw(TextureMan.LoadingTexture1, Rect, new Color(255, 255, 255, (byte)LoadingFadeIn));
            }
            SpriteMan.spriteBatch.End();
            base.Draw(gameTime);
            // This flag is raised only once the fade has reached full opacity. This method sets it
            // and never reads it.
            if (LoadingFadeIn >= 255) StartLoadingOtherGraphics = true;
        }

    }
}

namespace Tormevo
{
    /*--------------
    ---Draw Title
    ---------------
    Returns None
    ----------------*/
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
        protected void DrawTitle(GameTime gameTime)
        {
            // Every frame forces the full-screen viewport and a fixed camera at Z 95 looking at
            // the origin. Positive Z on the menu models therefore brings them closer to the
            // camera.
            graphics.GraphicsDevice.Viewport = defaultViewport;
            rect = new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);
            myCamera.position = new Vector3(0.0f, 0.0f, 95.0f);
            myCamera.target = new Vector3(0.0f, 0.0f, 0.0f);
            myCamera.UpdateCamera(gameTime);

            graphics.GraphicsDevice.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, Color.Black, 1.0f, 1); 

            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            // Sprite 0 is stretched over the whole viewport as the background, before any model is
            // drawn.
            SpriteMan.DrawSprite(0, rect, TextureMan, new Color(255, 255, 255), 0f);
            SpriteMan.spriteBatch.End();

            //Draw Battlemania Title
            
            if (!Screen_Title.Animated)
            {
                // During the intro, each frame moves the title 1 unit closer on Z and 0.25 up on
                // Y. The intro ends only when Z lands exactly on 0, so the starting Z must be
                // reachable in steps of 1.0. For example, a start of 40 finishes after 40 frames,
                // having risen 10 units.
                this.ModelMan.DrawModel2(142, Screen_Title.Position, new Vector3(0, 0, 0), new Vector3(1f, 1f, 1f), myCamera.aspectRatio, myCamera, graphics, 1.0f);
                Screen_Title.Position.Z -= 1.0f;
                Screen_Title.Position.Y += 0.25f;
                if (Screen_Title.Position.Z == 0) Screen_Title.Animated = true;
            }
            else
            {
                if (Screen_Title.TransitionOut)
                {
                    // While transitioning out, the title rises by 2 × TransitionOutCount above Y
                    // 25 unless the first item is selected. In that case it stays at (0, 25, 0).
                    if (Screen_Title.ActiveSelection != 0) ModelMan.DrawModel2(142, new Vector3(0f, 25 + (Screen_Title.TransitionOutCount * 2f), 0), new Vector3(0, 0, 0), new Vector3(1f, 1f, 1f), myCamera.aspectRatio, myCamera, graphics, 1.0f);
                    else ModelMan.DrawModel2(142, new Vector3(0, 25, 0), new Vector3(0, 0, 0), new Vector3(1f, 1f, 1f), myCamera.aspectRatio, myCamera, graphics, 1.0f);

                    // Each frame lowers the alpha by 5, but only while it is at least 5. A value
                    // such as 3 stays at 3 rather than wrapping round when cast to a byte.
                    if (Screen_Title.Color_DescText.A >= 5)
                        Screen_Title.Color_DescText = new Color((byte)255, (byte)255, (byte)255, (byte)(Math.Max(0, Screen_Title.Color_DescText.A - 5)));

                    if (Screen_Title.Color_DescBox.A >= 5)
                        Screen_Title.Color_DescBox = new Color((byte)255, (byte)255, (byte)255, (byte)(Math.Max(0, Screen_Title.Color_DescBox.A - 5)));
                }
                else ModelMan.DrawModel2(142, new Vector3(0, 25, 0), new Vector3(0, 0, 0), new Vector3(1f, 1f, 1f), myCamera.aspectRatio, myCamera, graphics, 1.0f);
            }

            // Outside a transition, the box fades in by 1 per frame to 126, which keeps it half
            // transparent. The text fades in by 2 per frame and, starting from 0, stops at 254.
            if (!Screen_Title.TransitionOut)
            {
                //Draw Description Box
                if (Screen_Title.Color_DescBox.A < 126)
                    Screen_Title.Color_DescBox = new Color((byte)255, (byte)255, (byte)255, (byte)(Screen_Title.Color_DescBox.A + 1));

                //Draw Description Text
                if (Screen_Title.Color_DescText.A < 253)
                    Screen_Title.Color_DescText = new Color((byte)255, (byte)255, (byte)255, (byte)(Screen_Title.Color_DescText.A + 2));
            }
            //Draw Description Box

            
            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            // The description strip is 90 pixels tall and starts 120 pixels above the bottom edge.
            // At a height of 720 it spans Y 600 to 690.
            SpriteMan.DrawSprite(1, new Rectangle(0, graphics.GraphicsDevice.Viewport.Height - 120, graphics.GraphicsDevice.Viewport.Width, 90), TextureMan, Screen_Title.Color_DescBox, 0f);
            SpriteMan.spriteBatch.End();
            
            //Play
            if (!Screen_Title.Play_Animated)
            {
                // Items slide in by 4 units per frame, alternating from the left and from the
                // right. The comparison is >= and X is not clamped, so the resting X is the start
                // plus a multiple of 4 and can overshoot 0. For example, a start of -18 ends at 2.
                Screen_Title.Position_Play.X += 4;
                if (Screen_Title.Position_Play.X >= 0) Screen_Title.Play_Animated = true;
            }
            else if (Screen_Title.TransitionOut)
            {
                // On exit, each unselected item moves left by 2 × TransitionOutCount per frame.
                // The selected item instead has its Z set to 2 × TransitionOutCount, which pulls
                // it toward the camera.
                if (Screen_Title.ActiveSelection != 0) Screen_Title.Position_Play.X -= (2f * Screen_Title.TransitionOutCount);
                else Screen_Title.Position_Play.Z = (Screen_Title.TransitionOutCount * 2);
            }

            //Achievements
            if (!Screen_Title.Achievements_Animated)
            {
                // Mirror of the slide above: this item enters from the right and stops once X is 0
                // or less.
                Screen_Title.Position_Achievements.X -= 4;
                if (Screen_Title.Position_Achievements.X <= 0) Screen_Title.Achievements_Animated = true;
            }
            else if (Screen_Title.TransitionOut)
            {
                if (Screen_Title.ActiveSelection != 1) Screen_Title.Position_Achievements.X -= (2f * Screen_Title.TransitionOutCount);
                else Screen_Title.Position_Achievements.Z = (Screen_Title.TransitionOutCount * 2);
            }

            //HelpAndOptions
            if (!Screen_Title.HelpAndOptions_Animated)
            {
                Screen_Title.Position_HelpAndOptions.X += 4;
                if (Screen_Title.Position_HelpAndOptions.X >= 0) Screen_Title.HelpAndOptions_Animated = true;
            }
            else if (Screen_Title.TransitionOut)
            {
                if (Screen_Title.ActiveSelection != 2) Screen_Title.Position_HelpAndOptions.X -= (2f * Screen_Title.TransitionOutCount);
                else Screen_Title.Position_HelpAndOptions.Z = (Screen_Title.TransitionOutCount * 2);
            }

            //ReturnToArcade
            if (!Screen_Title.ReturnToArcade_Animated)
            {
                Screen_Title.Position_ReturnToArcade.X -= 4;
                if (Screen_Title.Position_ReturnToArcade.X <= 0) Screen_Title.ReturnToArcade_Animated = true;
            }
            else if (Screen_Title.TransitionOut)
            {
                if (Screen_Title.ActiveSelection != 3) Screen_Title.Position_ReturnToArcade.X -= (2f * Screen_Title.TransitionOutCount);                    
                else Screen_Title.Position_ReturnToArcade.Z = (Screen_Title.TransitionOutCount * 2);
            }


            //Model drawing
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;
            // The sprite batches save and restore device state, so depth testing and source-alpha
            // blending are set here, before the models are drawn. The last argument passed to each
            // model is that item's colour alpha scaled into the range 0 to 1.
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
            graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
            graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;

            //Play
            float Scale;

            // Only the highlighted item's scale follows its colour alpha. At an alpha of 255 the
            // scale is 0.8 + 255/1500 = 0.97, and every other item stays at 0.8.
            if (Screen_Title.ActiveSelection == 0) Scale = 0.8f + Screen_Title.Color_Play.A / 1500f; else Scale = 0.8f;
            ModelMan.DrawModel2(135, new Vector3(Screen_Title.Position_Play.X, 15, Screen_Title.Position_Play.Z), new Vector3(0, 0, 0), new Vector3(Scale, Scale, Scale), myCamera.aspectRatio, myCamera, graphics, Screen_Title.Color_Play.A / 255f);

            //Achievements
            if (Screen_Title.ActiveSelection == 1) Scale = 0.8f + Screen_Title.Color_Achievements.A / 1500f; else Scale = 0.8f;

            //Help And Options
            if (Screen_Title.ActiveSelection == 2) Scale = 0.8f + Screen_Title.Color_HelpAndOptions.A / 1500f; else Scale = 0.8f;
            // The menu rows sit at Y 15, 5 and -5. Each row's X and Z come from its own slide
            // state.
            ModelMan.DrawModel2(137, new Vector3(Screen_Title.Position_HelpAndOptions.X, 5, Screen_Title.Position_HelpAndOptions.Z), new Vector3(0, 0, 0), new Vector3(Scale, Scale, Scale), myCamera.aspectRatio, myCamera, graphics, Screen_Title.Color_HelpAndOptions.A / 255f);

            //Return To Arcade
            if (Screen_Title.ActiveSelection == 3) Scale = 0.8f + Screen_Title.Color_ReturnToArcade.A / 1500f; else Scale = 0.8f;
            ModelMan.DrawModel2(138, new Vector3(Screen_Title.Position_ReturnToArcade.X, -5, Screen_Title.Position_ReturnToArcade.Z), new Vector3(0, 0, 0), new Vector3(Scale, Scale, Scale), myCamera.aspectRatio, myCamera, graphics, Screen_Title.Color_ReturnToArcade.A / 255f);

            //2d overlays
            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            // The overlay texture index is 11 plus the selection, so selection 2 shows texture 13.
            // It is centred horizontally on the strip's top edge and fades with Color_DescText.
            SpriteMan.DrawSprite(11 + Screen_Title.ActiveSelection, new Rectangle((graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[11 + Screen_Title.ActiveSelection].Width) / 2, graphics.GraphicsDevice.Viewport.Height - 120, TextureMan.myTextures[11 + Screen_Title.ActiveSelection].Width, TextureMan.myTextures[11 + Screen_Title.ActiveSelection].Height), TextureMan, Screen_Title.Color_DescText, 0f);
            SpriteMan.spriteBatch.End();
            
            base.Draw(gameTime);

        }
    }
}

namespace Tormevo
{
    /*--------------
    ---Draw Game Type Selection
    ---------------
    Returns None
    ----------------*/
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {        
        /// <summary>
        /// Uses the same layout and animation rules as DrawTitle, with its own Screen_GameType
        /// state. Here the description fades are applied before the title model is drawn. During
        /// the exit, the title always rises, whichever item is selected.
        /// </summary>
        protected void DrawGameTypeSelection(GameTime gameTime)
        {
            graphics.GraphicsDevice.Viewport = defaultViewport;
            rect = new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);
            myCamera.position = new Vector3(0.0f, 0.0f, 95.0f);
            myCamera.target = new Vector3(0.0f, 0.0f, 0.0f);
            myCamera.UpdateCamera(gameTime);

            graphics.GraphicsDevice.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, Color.Black, 1.0f, 1);

            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            SpriteMan.DrawSprite(0, rect, TextureMan, new Color(255, 255, 255), 0f);
            SpriteMan.spriteBatch.End();
            
            //Draw Description Box
            if (!Screen_GameType.TransitionOut)
            {
                if (Screen_GameType.Color_DescBox.A < 126)
                    Screen_GameType.Color_DescBox = new Color((byte)255, (byte)255, (byte)255, (byte)(Screen_GameType.Color_DescBox.A + 1));

                //Draw Description Text
                if (Screen_GameType.Color_DescText.A < 253)
                    Screen_GameType.Color_DescText = new Color((byte)255, (byte)255, (byte)255, (byte)(Screen_GameType.Color_DescText.A + 2));
            }
            if (!Screen_GameType.Animated)
            {
                this.ModelMan.DrawModel2(142, Screen_GameType.Position, new Vector3(0, 0, 0), new Vector3(1f, 1f, 1f), myCamera.aspectRatio, myCamera, graphics, 1.0f);
                Screen_GameType.Position.Z -= 1.0f;
                Screen_GameType.Position.Y += 0.25f;
                if (Screen_GameType.Position.Z == 0) Screen_GameType.Animated = true;
            }
            else
            {
                if (Screen_GameType.TransitionOut)
                {
                    // The rise on exit uses 25 + 2 × TransitionOutCount and does not check the
                    // selection.
                    ModelMan.DrawModel2(142, new Vector3(0, 25 + (Screen_GameType.TransitionOutCount * 2), 0), new Vector3(0, 0, 0), new Vector3(1f, 1f, 1f), myCamera.aspectRatio, myCamera, graphics, 1.0f);

                    // The >= 5 guard already keeps A - 5 from going below zero, so this line works
                    // without the Math.Max used for the text.
                    if (Screen_GameType.Color_DescBox.A >= 5)
                        Screen_GameType.Color_DescBox = new Color((byte)255, (byte)255, (byte)255, (byte)(Screen_GameType.Color_DescBox.A - 5));

                    if (Screen_GameType.Color_DescText.A >= 5)
                        Screen_GameType.Color_DescText = new Color((byte)255, (byte)255, (byte)255, (byte)(Math.Max(0, Screen_GameType.Color_DescText.A - 5)));
                }
                else ModelMan.DrawModel2(142, new Vector3(0, 25, 0), new Vector3(0, 0, 0), new Vector3(1f, 1f, 1f), myCamera.aspectRatio, myCamera, graphics, 1.0f);
            }

            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            SpriteMan.DrawSprite(1, new Rectangle(0, graphics.GraphicsDevice.Viewport.Height - 120, graphics.GraphicsDevice.Viewport.Width, 90), TextureMan, Screen_GameType.Color_DescBox, 0f);
            SpriteMan.spriteBatch.End();
            
            //Play
            if (!Screen_GameType.Play_Animated)
            {
                Screen_GameType.Position_Play.X += 4;
                if (Screen_GameType.Position_Play.X >= 0) Screen_GameType.Play_Animated = true;
            }
            else if (Screen_GameType.TransitionOut)
            {
                if (Screen_GameType.ActiveSelection != 0) Screen_GameType.Position_Play.X -= (2f * Screen_GameType.TransitionOutCount);
                else Screen_GameType.Position_Play.Z = (Screen_GameType.TransitionOutCount * 2);
            }

            //Achievements
            if (!Screen_GameType.Achievements_Animated)
            {
                Screen_GameType.Position_Achievements.X -= 4;
                if (Screen_GameType.Position_Achievements.X <= 0) Screen_GameType.Achievements_Animated = true;
            }
            else if (Screen_GameType.TransitionOut)
            {
                if (Screen_GameType.ActiveSelection != 1) Screen_GameType.Position_Achievements.X -= (2f * Screen_GameType.TransitionOutCount);
                else Screen_GameType.Position_Achievements.Z = (Screen_GameType.TransitionOutCount * 2);
            }

            //HelpAndOptions
            if (!Screen_GameType.HelpAndOptions_Animated)
            {
                Screen_GameType.Position_HelpAndOptions.X += 4;
                if (Screen_GameType.Position_HelpAndOptions.X >= 0) Screen_GameType.HelpAndOptions_Animated = true;
            }
            else if (Screen_GameType.TransitionOut)
            {
                if (Screen_GameType.ActiveSelection != 2) Screen_GameType.Position_HelpAndOptions.X -= (2f * Screen_GameType.TransitionOutCount);
                else Screen_GameType.Position_HelpAndOptions.Z = (Screen_GameType.TransitionOutCount * 2);
            }

            //ReturnToArcade
            if (!Screen_GameType.ReturnToArcade_Animated)
            {
                Screen_GameType.Position_ReturnToArcade.X -= 4;
                if (Screen_GameType.Position_ReturnToArcade.X <= 0) Screen_GameType.ReturnToArcade_Animated = true;
            }
            else if (Screen_GameType.TransitionOut)
            {
                if (Screen_GameType.ActiveSelection != 3) Screen_GameType.Position_ReturnToArcade.X -= (2f * Screen_GameType.TransitionOutCount);
                else Screen_GameType.Position_ReturnToArcade.Z = (Screen_GameType.TransitionOutCount * 2);
            }


            //Model drawing
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
            graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
            graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;
           
            //Singleplayer
            float Scale;
            // The first row draws model 155 from the Play slide state. Its scale and opacity come
            // from Color_Play.
            if (Screen_GameType.ActiveSelection == 0) Scale = 0.8f + Screen_GameType.Color_Play.A / 1500f; else Scale = 0.8f;
            ModelMan.DrawModel2(155, new Vector3(Screen_GameType.Position_Play.X, 15, Screen_GameType.Position_Play.Z), new Vector3(0, 0, 0), new Vector3(Scale, Scale, Scale), myCamera.aspectRatio, myCamera, graphics, Screen_GameType.Color_Play.A / 255f);

            //Multiplayer
            if (Screen_GameType.ActiveSelection == 1) Scale = 0.8f + Screen_GameType.Color_Achievements.A / 1500f; else Scale = 0.8f;
            // In trial mode the alpha is divided by 1024 rather than 255, so this row peaks at
            // about 0.25 opacity instead of fully opaque.
            if (!Guide.IsTrialMode) ModelMan.DrawModel2(156, new Vector3(Screen_GameType.Position_Achievements.X, 5, Screen_GameType.Position_Achievements.Z), new Vector3(0, 0, 0), new Vector3(Scale, Scale, Scale), myCamera.aspectRatio, myCamera, graphics, Screen_GameType.Color_Achievements.A / 255f);
            else ModelMan.DrawModel2(156, new Vector3(Screen_GameType.Position_Achievements.X, 5, Screen_GameType.Position_Achievements.Z), new Vector3(0, 0, 0), new Vector3(Scale, Scale, Scale), myCamera.aspectRatio, myCamera, graphics, Screen_GameType.Color_Achievements.A / 1024f);
            
            //Splitscreen
            if (Screen_GameType.ActiveSelection == 2) Scale = 0.8f + Screen_GameType.Color_HelpAndOptions.A / 1500f; else Scale = 0.8f;

            //Return To Start Menu
            if (Screen_GameType.ActiveSelection == 3) Scale = 0.8f + Screen_GameType.Color_ReturnToArcade.A / 1500f; else Scale = 0.8f;
            // Model 158 takes its X and Z from the HelpAndOptions slide state. Its opacity comes
            // from Color_ReturnToArcade, and its scale is whatever the selection-3 check left in
            // Scale. In trial mode it is dimmed to about 0.25 opacity in the same way.
            if (!Guide.IsTrialMode) ModelMan.DrawModel2(158, new Vector3(Screen_GameType.Position_HelpAndOptions.X, -5, Screen_GameType.Position_HelpAndOptions.Z), new Vector3(0, 0, 0), new Vector3(Scale, Scale, Scale), myCamera.aspectRatio, myCamera, graphics, Screen_GameType.Color_ReturnToArcade.A / 255f);
            else ModelMan.DrawModel2(158, new Vector3(Screen_GameType.Position_HelpAndOptions.X, -5, Screen_GameType.Position_HelpAndOptions.Z), new Vector3(0, 0, 0), new Vector3(Scale, Scale, Scale), myCamera.aspectRatio, myCamera, graphics, Screen_GameType.Color_ReturnToArcade.A / 1024f);

            //2d overlays
            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            // This screen's overlay textures start at index 45, so selection 1 shows texture 46.
            // Placement and fading match the title screen's overlay.
            SpriteMan.DrawSprite(45 + Screen_GameType.ActiveSelection, new Rectangle((graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[45 + Screen_GameType.ActiveSelection].Width) / 2, graphics.GraphicsDevice.Viewport.Height - 120, TextureMan.myTextures[45 + Screen_GameType.ActiveSelection].Width, TextureMan.myTextures[45 + Screen_GameType.ActiveSelection].Height), TextureMan, Screen_GameType.Color_DescText, 0f);
            SpriteMan.spriteBatch.End();
            
            base.Draw(gameTime);
        }
    }
}
