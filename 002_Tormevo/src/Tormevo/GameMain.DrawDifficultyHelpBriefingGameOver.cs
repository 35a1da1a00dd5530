/*
 * Draws four full-screen states of GameMain: the difficulty selection menu, the help pages, the
 * mission briefing and the game-over sequence. Each method starts from the shared default viewport
 * and the shared camera, sets the camera to a fixed position, then clears the screen or draws over
 * the game scene. It then layers background sprites, 3D models from ModelMan and foreground
 * sprites, and ends with base.Draw. The Screen_* objects hold the animation state.
 * DrawDifficultySelection also advances that state on every call, so its fades and slides run once
 * per drawn frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TextureManagerClass;
using CameraClass;
using ModelManagerClass;
using SpriteManagerClass;
using GameUtility;

namespace Tormevo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
        protected void DrawDifficultySelection(GameTime gameTime)
        {
            // The viewport is reset first because the full-screen rect below and the later sprite
            // positions are all measured from its width and height.
            graphics.GraphicsDevice.Viewport = defaultViewport;
            rect = new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);
            myCamera.position = new Vector3(0, 0, 95);
            myCamera.target = new Vector3(0, 0, 0);
            myCamera.UpdateCamera(gameTime);

            // Clears colour to black, depth to 1.0 and stencil to 1, so the scene starts with
            // nothing occluding the models.
            graphics.GraphicsDevice.Clear(ClearOptions.DepthBuffer | ClearOptions.Target, Color.Black, 1.0f, 1);
            // SaveStateMode.SaveState restores the device render states when End is called, so
            // this background pass does not change the state used by the model draws that follow.
            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);      
            SpriteMan.DrawSprite(0, rect, TextureMan, new Color(255, 255, 255), 0);
            SpriteMan.spriteBatch.End();

            // Fades in the description box and its text while the screen is not leaving. The box
            // gains 1 alpha per frame and stops at 126. The text gains 2 per frame; from 252 it
            // steps to 254 and then stops, so the byte never passes 255.
            if (!Screen_Difficulty.TransitionOut)
            {
                //Set the alpha for the descriptive text
                if (Screen_Difficulty.Color_DescBox.A < 126)
                    Screen_Difficulty.Color_DescBox = new Color(255, 255, 255, (int)(byte)(Screen_Difficulty.Color_DescBox.A + 1));
                if (Screen_Difficulty.Color_DescText.A < 253)
                    Screen_Difficulty.Color_DescText = new Color(255, 255, 255, (int)(byte)(Screen_Difficulty.Color_DescText.A + 2));             
            }

            // When leaving, the splash model rises 2 units per step of TransitionOutCount. Both
            // description alphas drop by 5 per frame, but only while they are at least 5. Starting
            // from 126, the box reaches 1 and stays there; starting from 254, the text reaches 4.
            if (Screen_Difficulty.TransitionOut)
            {
                ModelMan.DrawModel2((int)ModelManager.MODEL.PLAYERSPLASH, new Vector3(0, 25 + Screen_Difficulty.TransitionOutCount * 2, 0), new Vector3(0, 0, 0), new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1.0f);

                //As we transition out - fade the descriptive boxes
                if (Screen_Difficulty.Color_DescBox.A >= 5)
                    Screen_Difficulty.Color_DescBox = new Color(255, 255, 255, (int)(byte)(Screen_Difficulty.Color_DescBox.A - 5));
                if (Screen_Difficulty.Color_DescText.A >= 5)
                    Screen_Difficulty.Color_DescText = new Color(255, 255, 255, (int)(byte)Math.Max(0, Screen_Difficulty.Color_DescText.A - 5));
            }
            else
            {
                // Outside the transition, the splash model holds its resting height of 25.
                ModelMan.DrawModel2((int)ModelManager.MODEL.PLAYERSPLASH, new Vector3(0, 25, 0), new Vector3(0, 0, 0), new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1.0f);
            }

            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
            // This box sits 120 px above the bottom edge and is 90 px tall. The description
            // texture drawn at the end uses the same top edge, so the text lands inside the box.
            SpriteMan.DrawSprite(1, new Rectangle(0, graphics.GraphicsDevice.Viewport.Height - 120, graphics.GraphicsDevice.Viewport.Width, 90), TextureMan, Screen_Difficulty.Color_DescBox, 0);
            SpriteMan.spriteBatch.End();

            #region Animate Selections
            // Each of the three selection models slides in 4 units per frame until it reaches X =
            // 0, and then its flag is set. Play and HelpAndOptions enter from negative X, while
            // Achievements enters from positive X. The transition-out movement is an else-if, so
            // it only runs once an item has finished sliding in.
            if (!Screen_Difficulty.Play_Animated)
            {
                Screen_Difficulty.Position_Play.X += 4;
                if (Screen_Difficulty.Position_Play.X >= 0)
                    Screen_Difficulty.Play_Animated = true;
            }
            else if (Screen_Difficulty.TransitionOut)
            {
                // While leaving, unselected items move left by 2 × TransitionOutCount each frame.
                // The selected item instead gets Z = 2 × TransitionOutCount, which carries it
                // toward the camera at z = 95.
                if (Screen_Difficulty.ActiveSelection != 0)
                    Screen_Difficulty.Position_Play.X -= (2 * Screen_Difficulty.TransitionOutCount);
                else
                    Screen_Difficulty.Position_Play.Z = Screen_Difficulty.TransitionOutCount * 2;
            }

            if (!Screen_Difficulty.Achievements_Animated)
            {
                Screen_Difficulty.Position_Achievements.X -= 4;
                if (Screen_Difficulty.Position_Achievements.X <= 0)
                    Screen_Difficulty.Achievements_Animated = true;
            }
            else if (Screen_Difficulty.TransitionOut)
            {
                if (Screen_Difficulty.ActiveSelection != 1)
                    Screen_Difficulty.Position_Achievements.X -= (2 * Screen_Difficulty.TransitionOutCount);
                else
                    Screen_Difficulty.Position_Achievements.Z = Screen_Difficulty.TransitionOutCount * 2;
            }

            if (!Screen_Difficulty.HelpAndOptions_Animated)
            {
                Screen_Difficulty.Position_HelpAndOptions.X += 4;
                if (Screen_Difficulty.Position_HelpAndOptions.X >= 0)
                    Screen_Difficulty.HelpAndOptions_Animated = true;
            }
            else if (Screen_Difficulty.TransitionOut)
            {
                if (Screen_Difficulty.ActiveSelection != 2)
                    Screen_Difficulty.Position_HelpAndOptions.X -= (2 * Screen_Difficulty.TransitionOutCount);
                else
                    Screen_Difficulty.Position_HelpAndOptions.Z = Screen_Difficulty.TransitionOutCount * 2;
            }
            #endregion Animate Selections

            // Depth testing stays on, and standard source-alpha blending lets the alpha passed to
            // each model draw fade it against what is already on screen.
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
            graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
            graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;       
            // The active selection is scaled up in proportion to its colour alpha. For example,
            // with alpha 255 the scale is 0.8 + 255/1500 = 0.97; every other item keeps 0.8.
            float extra;
            if (Screen_Difficulty.ActiveSelection == 0)
                extra = 0.8f + (Screen_Difficulty.Color_Play.A / 1500f);
            else
                extra = 0.8f;
            // Each selection model's opacity is its colour alpha divided by 255, so alpha 0 draws
            // it fully transparent. The three models are stacked at Y = 15, 5 and -5.
            ModelMan.DrawModel2(145, new Vector3(Screen_Difficulty.Position_Play.X, 15, Screen_Difficulty.Position_Play.Z), new Vector3(0, 0, 0), new Vector3(extra, extra, extra), myCamera.aspectRatio, myCamera, graphics, (Screen_Difficulty.Color_Play.A / 255f));
            if (Screen_Difficulty.ActiveSelection == 1)
                extra = 0.8f + (Screen_Difficulty.Color_Achievements.A / 1500f);
            else
                extra = 0.8f;
            ModelMan.DrawModel2(146, new Vector3(Screen_Difficulty.Position_Achievements.X, 5, Screen_Difficulty.Position_Achievements.Z), new Vector3(0, 0, 0), new Vector3(extra, extra, extra), myCamera.aspectRatio, myCamera, graphics, (Screen_Difficulty.Color_Achievements.A / 255f));
            if (Screen_Difficulty.ActiveSelection == 2)
                extra = 0.8f + (Screen_Difficulty.Color_HelpAndOptions.A / 1500f);
            else
                extra = 0.8f;
            ModelMan.DrawModel2(147, new Vector3(Screen_Difficulty.Position_HelpAndOptions.X, -5, Screen_Difficulty.Position_HelpAndOptions.Z), new Vector3(0, 0, 0), new Vector3(extra, extra, extra), myCamera.aspectRatio, myCamera, graphics, (Screen_Difficulty.Color_HelpAndOptions.A / 255f));

            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
            // Picks texture 66 + ActiveSelection and centres it horizontally. For example, an 800
            // px viewport with a 400 px texture gives x = (800 − 400) / 2 = 200. The text alpha
            // animated above controls the fade.
            SpriteMan.DrawSprite(66 + Screen_Difficulty.ActiveSelection, new Rectangle((graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[66 + (int)Screen_Difficulty.ActiveSelection].Width) / 2, graphics.GraphicsDevice.Viewport.Height - 120, TextureMan.myTextures[66 + (int)Screen_Difficulty.ActiveSelection].Width, TextureMan.myTextures[66 + (int)Screen_Difficulty.ActiveSelection].Height), TextureMan, Screen_Difficulty.Color_DescText, 0);          
            SpriteMan.spriteBatch.End();

            base.Draw(gameTime);
        }

        protected void DrawHelp(GameTime gameTime)
        {
            graphics.GraphicsDevice.Viewport = defaultViewport;
            rect = new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);

            #region Camera Configuration
            // This camera sits further back than on the selection screen (z = 130 instead of 95),
            // so the box and its title fit in view.
            myCamera.position = new Vector3(0, 0, 130);
            myCamera.target = new Vector3(0, 0, 0);
            myCamera.UpdateCamera(gameTime);
            #endregion Camera Configuration
            graphics.GraphicsDevice.Clear(ClearOptions.DepthBuffer | ClearOptions.Target, Color.Black, 1.0f, 1);

            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
            SpriteMan.DrawSprite(0, rect, TextureMan, new Color(255, 255, 255), 0);
            SpriteMan.spriteBatch.End();

            // Depth testing and depth writes are off for the translucent box (opacity 0.65) and
            // the textured face drawn over it. This lets the face show on top of the box instead
            // of being rejected by the box's depth.
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = false;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = false;          
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
            graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
            graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;

            ModelMan.DrawModel2(MODEL.BOX1, new Vector3(0, -5, 0), new Vector3(Screen_Help.boxrot, 0, 0), new Vector3(Screen_Help.boxscale, Screen_Help.boxscale, Screen_Help.boxscale), myCamera.aspectRatio, myCamera, graphics, 0.65f);

            // Help pages 0–3 map to textures 89–92. For example, helpscreen 2 gives texture 91,
            // and any page above 3 uses texture 111.
            int texnum = 89 + Screen_Help.helpscreen;
            if (Screen_Help.helpscreen > 3)
                texnum = 111;

            // The face model takes the same position, rotation and scale as the box so the two
            // stay aligned as boxrot and boxscale animate.
            ModelMan.DrawModelOverride(143, new Vector3(0, -5, 0), new Vector3(Screen_Help.boxrot, 0, 0), new Vector3(Screen_Help.boxscale, Screen_Help.boxscale, Screen_Help.boxscale), myCamera.aspectRatio, myCamera, graphics, 1.0f, TextureMan.myTextures[texnum]);

            // Depth is re-enabled before the title model so later draws sort normally.
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;

            ModelMan.DrawModel2(144, Screen_Help.MissionBriefingTitlePos, new Vector3(0, 0, 0), new Vector3(0.8f, 0.8f, 0.8f), myCamera.aspectRatio, myCamera, graphics, 1.0f);

            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState); 
            // The skip prompt is anchored to the bottom-right: flush with the bottom edge and 64
            // px in from the right edge.
            SpriteMan.DrawSprite(TEXTURE.CLICK_TO_SKIP, TextureMan, graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[TEXTURE.CLICK_TO_SKIP].Width - 64, graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[TEXTURE.CLICK_TO_SKIP].Height);
            SpriteMan.spriteBatch.End();

            base.Draw(gameTime);
        }

        protected void DrawMissionBriefing(GameTime gameTime)
        {
            graphics.GraphicsDevice.Viewport = defaultViewport;
            rect = new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);

            #region Camera Configuration
            myCamera.position = new Vector3(0, 0, 130);
            myCamera.target = new Vector3(0, 0, 0);
            myCamera.UpdateCamera(gameTime);
            #endregion Camera Configuration
            graphics.GraphicsDevice.Clear(ClearOptions.DepthBuffer | ClearOptions.Target, Color.Black, 1.0f, 1);

            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
            SpriteMan.DrawSprite(0, rect, TextureMan, new Color(255, 255, 255), 0);
            SpriteMan.spriteBatch.End();

            // Depth is turned off here for the same reason as on the help screen: the textured
            // face must draw over the translucent box.
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = false;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = false;
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
            graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
            graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;

            ModelMan.DrawModel2(MODEL.BOX1, new Vector3(0, -5, 0), new Vector3(Screen_Mission.boxrot, 0, 0), new Vector3(Screen_Mission.boxscale, Screen_Mission.boxscale, Screen_Mission.boxscale), myCamera.aspectRatio, myCamera, graphics, 0.65f);

            #region Mission Texture Display
            // The mission texture base depends on GameType: 80, 93 or 101, each plus the first
            // player's MissionNumber. GameType 3 always uses 101. For example, GameType 1 with
            // mission 2 gives texture 95. Any other GameType leaves texnum at 0.
            int texnum = 0;
            if (GameType == 0)
                texnum = 80 + myPlayerInfo.Players[0].MissionNumber;
            else if (GameType == 1)
                texnum = 93 + myPlayerInfo.Players[0].MissionNumber;
            else if (GameType == 2)
                texnum = 101 + myPlayerInfo.Players[0].MissionNumber;
            else if (GameType == 3)
                texnum = 101;

            ModelMan.DrawModelOverride(143, new Vector3(0, -5, 0), new Vector3(Screen_Mission.boxrot, 0, 0), new Vector3(Screen_Mission.boxscale, Screen_Mission.boxscale, Screen_Mission.boxscale), myCamera.aspectRatio, myCamera, graphics, 1.0f, TextureMan.myTextures[texnum]);

            graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;
            #endregion Mission Texture Display

            ModelMan.DrawModel2(MODEL.MISSION_BRIEFING, Screen_Mission.MissionBriefingTitlePos, new Vector3(0, 0, 0), new Vector3(0.8f, 0.8f, 0.8f), myCamera.aspectRatio, myCamera, graphics, 1.0f);

            #region Mission Briefing
            // Once the briefing title has finished animating, three copies of the same model are
            // drawn in a V. The first sits at JetPosition, and the other two are 15 units to
            // either side and 10 units lower.
            if (Screen_Mission.MissionBriefingAnimated)
            {
               ModelMan.DrawModel2(MODEL.OBJECTIVE_LOCATE, Screen_Mission.JetPosition, new Vector3(0, -90, 0), new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1.0f);

               ModelMan.DrawModel2(MODEL.OBJECTIVE_LOCATE, new Vector3(Screen_Mission.JetPosition.X - 15, Screen_Mission.JetPosition.Y - 10, Screen_Mission.JetPosition.Z), new Vector3(0, -90, 0), new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1.0f);
               
               ModelMan.DrawModel2(MODEL.OBJECTIVE_LOCATE, new Vector3(Screen_Mission.JetPosition.X + 15, Screen_Mission.JetPosition.Y - 10, Screen_Mission.JetPosition.Z), new Vector3(0, -90, 0), new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1.0f);
            }
            #endregion Mission Briefing

            // The skip prompt uses the same bottom-right placement as on the help screen.
            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState); 
            SpriteMan.DrawSprite(TEXTURE.CLICK_TO_SKIP, TextureMan, graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[TEXTURE.CLICK_TO_SKIP].Width - 64, graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[TEXTURE.CLICK_TO_SKIP].Height);
            SpriteMan.spriteBatch.End();
            base.Draw(gameTime);
        }

        /// <summary>
        /// Runs in three phases chosen by two flags. First the game scene is drawn alone. Next the
        /// scene is drawn and dimmed by a full-screen overlay whose alpha comes from OverlayAlpha.
        /// Once BackgroundDarkened is set, the scene is no longer drawn; the screen is cleared to
        /// black and a centred sprite is drawn. The letter models are drawn after the branch in all
        /// three phases.
        /// </summary>
        protected void DrawGameOver(GameTime gameTime)
        {
            // Until the background is darkened, the game scene stays behind the letters; only the
            // depth buffer is cleared, so the letters are not hidden by scene geometry.
            if (!Screen_GameOver.RAnimated)
            {
                DrawGame(gameTime);
                graphics.GraphicsDevice.Clear(ClearOptions.DepthBuffer, Color.Black, 1.0f, 1);
            }
            else if (!Screen_GameOver.BackgroundDarkened)
            {
                rect = new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);
                // The full-screen rect is rebuilt before drawing the overlay sprite over the
                // rendered game scene.
                DrawGame(gameTime);
                SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
                SpriteMan.DrawSprite(1, rect, TextureMan, new Color(255, 255, 255, (int)(byte)Screen_GameOver.OverlayAlpha), 0);
                SpriteMan.spriteBatch.End();
                // Only depth is cleared, as in the first phase, so the letters are not hidden
                // behind scene geometry.
                graphics.GraphicsDevice.Clear(ClearOptions.DepthBuffer, Color.Black, 1.0f, 1);
            }
            else
            {
                // From here on the game scene is not drawn, so the target is cleared as well as
                // depth.
                graphics.GraphicsDevice.Clear(ClearOptions.DepthBuffer | ClearOptions.Target, Color.Black, 1.0f, 1);

                graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;
                graphics.GraphicsDevice.RenderState.PointSpriteEnable = true;
                graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
                graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
                // DestinationBlend.One sets additive blending, and depth writes are turned off
                // while point sprites are enabled. SaveState on the sprite batch brings these
                // settings back after End.
                graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.One;
                graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = false;

                SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
                // Texture 4 is centred by subtracting its size from the viewport size and halving
                // the result in each direction.
                SpriteMan.DrawSprite(4, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[4].Width) / 2, (graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[4].Height) / 2, new Color(255, 255, 255, 255));
                SpriteMan.spriteBatch.End();
            }

            // The render states are reset to opaque, depth-tested drawing, because the letters
            // follow whichever branch ran and must look the same after each one.
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;
            graphics.GraphicsDevice.RenderState.PointSpriteEnable = false;
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = false;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;
            // Each letter model takes its own position and rotation from Screen_GameOver.
            ModelMan.DrawModel2(128, Screen_GameOver.G_Pos, Screen_GameOver.GRot, new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1.0f);
            ModelMan.DrawModel2(129, Screen_GameOver.A_Pos, Screen_GameOver.ARot, new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1.0f);
            ModelMan.DrawModel2(130, Screen_GameOver.M_Pos, Screen_GameOver.MRot, new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1.0f);
            ModelMan.DrawModel2(131, Screen_GameOver.E_Pos, Screen_GameOver.ERot, new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1.0f);
            ModelMan.DrawModel2(132, Screen_GameOver.O_Pos, Screen_GameOver.ORot, new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1.0f);
            ModelMan.DrawModel2(133, Screen_GameOver.V_Pos, Screen_GameOver.VRot, new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1.0f);
            // Model 131 is drawn a second time, at EE_Pos with EERot, independently of the first
            // copy.
            ModelMan.DrawModel2(131, Screen_GameOver.EE_Pos, Screen_GameOver.EERot, new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1.0f);
            ModelMan.DrawModel2(134, Screen_GameOver.R_Pos, Screen_GameOver.RRot, new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1.0f);

            // base.Draw runs last, after all of this screen's drawing.
            base.Draw(gameTime);
        }
    }
}
