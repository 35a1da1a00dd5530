/*
 * Draws four full-screen menu screens: help, mission briefing, game over and mission complete.
 * Help, briefing and mission complete each aim the camera at the origin from a fixed point, draw a
 * background sprite, then a translucent backdrop box, a title logo model and, where enabled, a
 * formation of three jets and a corner sprite. Animation values such as box rotation, box scale,
 * model positions and fade alphas come from the Screen_Help, Screen_Mission, Screen_GameOver and
 * Screen_MissionComplete objects, and these methods only read them, except the rotation counter in
 * DrawMissionComplete. The order of render-state changes matters: depth testing is switched off
 * while the backdrop boxes blend over the background, then switched back on for the logo and text
 * models. The game-over screen has three phases, and its first two draw the live game scene
 * underneath its letters.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameUtility;
using ModelManagerClass;
using TextureManagerClass;
using SpriteManagerClass;
using CameraClass;
using InputHandlerClass;
using EffectsClass;
using RadarClass;
using BoundingSpheresClass;
using ShipManagerClass;
using PowerUpManagerClass;
using VehicleManagerClass;
using PersonalUpgradeManagerClass;
using LightClass;
using GameSoundClasses;
using AircraftManagerClass;
using SkyClass;
using Microsoft.Xna.Framework.Input;

namespace Tormevo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
        //************************************************************
        // DrawHelp:
        //  Used to draw the help info
        //************************************************************

        protected void DrawHelp(GameTime gameTime)
        {
            //set back to default viewport which renders full scene
            graphics.GraphicsDevice.Viewport = defaultViewport;

            // Built after the viewport is reset, so rect spans the full default viewport; rect is
            // a shared field that the other screens in this file rebuild for their own use.
            rect = new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);

            // Fixed camera 130 units back on the Z axis looking at the origin; both values are set
            // before UpdateCamera so that call sees this view and not the in-game one.
            myCamera.position = new Vector3(0f, 0f, 130);
            myCamera.target = new Vector3(0f, 0f, 0f);
            myCamera.UpdateCamera(gameTime);

            // Clears colour to opaque black, depth to 1.0 (the far plane) and stencil to 1 before
            // anything is drawn.
            graphics.GraphicsDevice.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, new Color(0, 0, 0), 1.0f, 1);

            //Get ready to use the sprite manager object to draw the sprites (2D)
            #region Draw background first
            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.SaveState);
                // Texture 0 is stretched over the whole viewport; a white tint leaves its colours
                // unchanged.
                SpriteMan.DrawSprite(0, rect, TextureMan, new Color(255, 255, 255), 0.0f);
                SpriteMan.spriteBatch.End();
            #endregion

            // Depth testing and depth writes go off and standard alpha blending goes on, so the
            // translucent box models below blend over the background and cannot hide models drawn
            // after them.
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = false;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = false;
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
            graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
            graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;

                #region Draw Backdrop for logo and credits
                // Model 141 is the backdrop box; it uses the same position, boxrot and boxscale as
                // model 143 below so the two stay lined up as the box animates.
                ModelMan.DrawModel2(141, new Vector3(0, -5, 0),
                    new Vector3(Screen_Help.boxrot, 0, 0),
                    new Vector3(Screen_Help.boxscale, Screen_Help.boxscale, Screen_Help.boxscale),
                    myCamera.aspectRatio, myCamera, graphics, 0.65f);
            // Picks the help page texture: helpscreen 0 to 3 maps to textures 89 to 92, e.g.
            // helpscreen 2 gives 91, and any value above 3 uses texture 111.
            int box = 89 + Screen_Help.helpscreen;
            if (Screen_Help.helpscreen > 3)
            {
                box = 111;
            }
            // Model 143 is drawn with the chosen page texture in place of its own, at full opacity
            // and over the backdrop.
            ModelMan.DrawModelOverride(143, new Vector3(0, -5, 0),
                new Vector3(Screen_Help.boxrot, 0, 0),
                new Vector3(Screen_Help.boxscale, Screen_Help.boxscale, Screen_Help.boxscale),
                    myCamera.aspectRatio, myCamera, graphics, 1.0f, TextureMan.myTextures[box]);
                #endregion

            // Depth is re-enabled so the title logo is depth-tested and written normally.
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;

            #region Draw title logo
            // Model 144 is the help title, placed by Screen_Help and scaled to 0.8 on every axis.
            ModelMan.DrawModel2(144, Screen_Help.MissionBriefingTitlePos,
                         new Vector3(0, 0, 0),
                         new Vector3(0.8f, 0.8f, 0.8f),
                         myCamera.aspectRatio, myCamera, graphics, 1.0f);
            #endregion

            // Texture 17 is anchored to the bottom-right corner: x = viewport width minus texture
            // width, e.g. 1280 − 200 = 1080, and y is worked out the same way from the heights.
            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.SaveState);
            SpriteMan.DrawSprite(17, TextureMan,
                        graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[17].Width,
                        graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[17].Height);
                SpriteMan.spriteBatch.End();

            // Called last so the framework's own draw step runs after this screen's drawing.
            base.Draw(gameTime);
        }//end DrawHelp

        //************************************************************
        // DrawMissionBriefing:
        //************************************************************

        protected void DrawMissionBriefing(GameTime gameTime)
        {
            //set back to default viewport which renders full scene
            graphics.GraphicsDevice.Viewport = defaultViewport;

            // Spans the full default viewport set just above; used by the background sprite.
            rect = new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);

            // Same fixed view as the help screen, so the shared box and logo models appear in the
            // same place on both screens.
            myCamera.position = new Vector3(0f, 0f, 130);
            myCamera.target = new Vector3(0f, 0f, 0f);
            myCamera.UpdateCamera(gameTime);

            // Full clear of colour and depth, so nothing from the previous frame shows behind the
            // briefing.
            graphics.GraphicsDevice.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, new Color(0, 0, 0), 1.0f, 1);

            //Get ready to use the sprite manager object to draw the sprites (2D)
            #region Draw background
            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.SaveState);
            // Background texture 0 stretched across the screen with an unchanged white tint.
            SpriteMan.DrawSprite(0, rect, TextureMan, new Color(255, 255, 255), 0.0f);
            SpriteMan.spriteBatch.End();
            #endregion

            // Depth off and alpha blending on while the translucent box models are drawn, as on
            // the help screen.
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = false;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = false;
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
            graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
            graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;

            #region Draw Backdrop for logo and credits
            // The backdrop box takes its rotation and scale from Screen_Mission so it animates
            // separately from the help screen's box.
            ModelMan.DrawModel2(141, new Vector3(0, -5, 0),
                    new Vector3(Screen_Mission.boxrot, 0, 0),
                    new Vector3(Screen_Mission.boxscale, Screen_Mission.boxscale, Screen_Mission.boxscale),
                    myCamera.aspectRatio, myCamera, graphics, 0.65f);
            // Chooses the briefing texture from the game type and the first player's mission
            // number: type 0 uses 80 + mission, type 1 uses 93 + mission, type 2 uses 101 +
            // mission and type 3 always uses 101. For example, type 1 with mission 2 gives texture
            // 95. Any other game type leaves box at 0, the background texture.
            int box = 0;
            if (GameType == 0)
            {
                box = 80 + myPlayerInfo.Players[0].MissionNumber;
            }
            else if (GameType == 1)
            {
                box = 93 + myPlayerInfo.Players[0].MissionNumber;
            }
            else if (GameType == 2)
            {
                box = 101 + myPlayerInfo.Players[0].MissionNumber;
            }
            else if (GameType == 3)
            {
                box = 101;
            }
            // The box face is drawn with the briefing texture chosen above, using the same
            // transform as the backdrop.
            ModelMan.DrawModelOverride(143, new Vector3(0, -5, 0),
                    new Vector3(Screen_Mission.boxrot, 0, 0),
                    new Vector3(Screen_Mission.boxscale, Screen_Mission.boxscale, Screen_Mission.boxscale),
                    myCamera.aspectRatio, myCamera, graphics, 1f,
                    TextureMan.myTextures[box]);
            #endregion

            // Depth restored before the logo and jets so they overlap each other correctly.
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;

            #region Draw title logo
            // Model 140 is the briefing title, placed by Screen_Mission.
            ModelMan.DrawModel2(140, Screen_Mission.MissionBriefingTitlePos,
                         new Vector3(0, 0, 0),
                         new Vector3(0.8f, 0.8f, 0.8f),
                         myCamera.aspectRatio, myCamera, graphics, 1.0f);
            #endregion

            #region if animated, draw planes and stuff

            // When animated, model 85 is drawn three times as a formation: a lead at JetPosition
            // and two wingmen 15 units to the left and right and 10 units lower, all sharing one
            // rotation and unit scale.
            if (Screen_Mission.MissionBriefingAnimated)
            {
                ModelMan.DrawModel2(85, Screen_Mission.JetPosition,
                         new Vector3(0, -90, 0),
                         new Vector3(1f, 1f, 1f),
                         myCamera.aspectRatio, myCamera, graphics, 1.0f);
                ModelMan.DrawModel2(85, 
                    new Vector3(Screen_Mission.JetPosition.X - 15, Screen_Mission.JetPosition.Y - 10, Screen_Mission.JetPosition.Z),
                         new Vector3(0, -90, 0),
                         new Vector3(1f, 1f, 1f),
                         myCamera.aspectRatio, myCamera, graphics, 1.0f);
                ModelMan.DrawModel2(85,
                    new Vector3(Screen_Mission.JetPosition.X + 15, Screen_Mission.JetPosition.Y - 10, Screen_Mission.JetPosition.Z),
                         new Vector3(0, -90, 0),
                         new Vector3(1f, 1f, 1f),
                         myCamera.aspectRatio, myCamera, graphics, 1.0f);
            }
            #endregion
            // The corner sprite is drawn whether or not the jets are animating.
            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.SaveState);
            SpriteMan.DrawSprite(17, TextureMan,
                        graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[17].Width,
                        graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[17].Height);
                // Ends the batch opened above; SaveState has the sprite batch restore the device
                // states it changed.
                SpriteMan.spriteBatch.End();

            // Framework draw step runs after the briefing has been drawn.
            base.Draw(gameTime);
        }//end DrawMissionBriefing

        //************************************************************
        // DrawGameOver:
        //************************************************************

        protected void DrawGameOver(GameTime gameTime)
        {
            // Three phases. Until RAnimated is set, the live game is drawn as it is. While the
            // background is not yet darkened, the game is drawn under a fading overlay. After
            // that, the screen goes black with a centred box. In every phase the letter models are
            // drawn last. The camera and viewport are not set here, so the letters use whatever
            // state DrawGame leaves.
            if (!Screen_GameOver.RAnimated) //if it's not animating, draw game again as background
            {
                // Draws the full game scene as this frame's backdrop.
                DrawGame(gameTime);

                // Only depth is cleared, so the game image stays but its geometry cannot hide the
                // letters drawn afterwards.
                graphics.GraphicsDevice.Clear(ClearOptions.DepthBuffer, new Color(0, 0, 0), 1.0f, 1);
            }
            else if (!Screen_GameOver.BackgroundDarkened) //if background not darkened yet
            {
                // Rebuilt from the current viewport, since no viewport reset is done on this
                // screen.
                rect = new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);
                DrawGame(gameTime);

                #region Draw darkened background slowly
                SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.SaveState);
                // Texture 1 covers the scene with an alpha of OverlayAlpha cast to a byte, so the
                // scene darkens as that value rises toward 255.
                SpriteMan.DrawSprite(1, rect, TextureMan, new Color((byte)255, (byte)255, (byte)255, (byte)Screen_GameOver.OverlayAlpha), 0.0f);
                SpriteMan.spriteBatch.End();
                #endregion

                // Only depth is cleared, so the darkening game image stays while the letters draw on top.
                graphics.GraphicsDevice.Clear(ClearOptions.DepthBuffer, new Color(0, 0, 0), 1.0f, 1);
            }
            else
            {
                // Final phase: the game is no longer drawn, and the screen is cleared to black.
                graphics.GraphicsDevice.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, new Color(0, 0, 0), 1.0f, 1);

                #region Draw the YOU box
                // These states give additive blending (destination weight One) with depth testing
                // but no depth writes; the sprite batch below runs with SaveState, so after End
                // these states are back in effect until the reset below.
                graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;
                graphics.GraphicsDevice.RenderState.PointSpriteEnable = true;
                graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
                graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
                graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.One;
                graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = false;

                SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.SaveState);
                // Texture 4 is centred: x = (viewport width − texture width) / 2, e.g. (1280 −
                // 512) / 2 = 384, and y is worked out the same way from the heights.
                SpriteMan.DrawSprite(4, TextureMan, (graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[4].Width) / 2, (graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[4].Height) / 2, new Color((byte)255, (byte)255, (byte)255, (byte)255));
                SpriteMan.spriteBatch.End();
                #endregion
            }
            // Whatever phase ran, depth testing and writes are turned on and blending and point
            // sprites turned off, so the letter models draw opaque and overlap correctly.
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;
            graphics.GraphicsDevice.RenderState.PointSpriteEnable = false;
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = false;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;
            #region Draw text models
            // Each letter is its own model with its own position and rotation from
            // Screen_GameOver. Model 131 is used twice, once for each E, with separate positions
            // so the two can move independently.
            ModelMan.DrawModel2(128, Screen_GameOver.G_Pos, Screen_GameOver.GRot,
                new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1f);
            ModelMan.DrawModel2(129, Screen_GameOver.A_Pos, Screen_GameOver.ARot,
                new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1f);
            ModelMan.DrawModel2(130, Screen_GameOver.M_Pos, Screen_GameOver.MRot,
                new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1f);
            ModelMan.DrawModel2(131, Screen_GameOver.E_Pos, Screen_GameOver.ERot,
                new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1f);
            ModelMan.DrawModel2(132, Screen_GameOver.O_Pos, Screen_GameOver.ORot,
                new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1f);
            ModelMan.DrawModel2(133, Screen_GameOver.V_Pos, Screen_GameOver.VRot,
                new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1f);
            ModelMan.DrawModel2(131, Screen_GameOver.EE_Pos, Screen_GameOver.EERot,
                new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1f);
            ModelMan.DrawModel2(134, Screen_GameOver.R_Pos, Screen_GameOver.RRot,
                new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1f);
            #endregion

            // Framework draw step after the letters.
            base.Draw(gameTime);
        }//end Draw GameOver

        //************************************************************
        // DrawMissionComplete:
        //************************************************************

        protected void DrawMissionComplete(GameTime gameTime)
        {
            // Unlike help and briefing, no viewport reset is done here; rect takes whatever
            // viewport is current.
            rect = new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);

            // Fixed camera at the origin, matching the other menu screens so shared models line
            // up.
            myCamera.position = new Vector3(0f, 0f, 130);
            myCamera.target = new Vector3(0f, 0f, 0f);
            myCamera.UpdateCamera(gameTime);

            // Only depth is cleared, so the previous frame's colour remains and the background
            // drawn next with BackgroundFade alpha blends over it, giving a fade-in.
            graphics.GraphicsDevice.Clear(ClearOptions.DepthBuffer, new Color(0, 0, 0), 1.0f, 1);

            #region Draw background
            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.SaveState);
            // Alpha is BackgroundFade cast to a byte; at 255 the background fully covers what was
            // there before.
            SpriteMan.DrawSprite(0, rect, TextureMan, new Color((byte)255, (byte)255, (byte)255, (byte)Screen_MissionComplete.BackgroundFade), 0.0f);
            SpriteMan.spriteBatch.End();
            #endregion

            // Depth testing goes off for the translucent backdrop; depth writes are not changed
            // here, unlike on the help and briefing screens.
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = false;
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
            graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
            graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;

            #region Draw Backdrop for logo and credits
            // Only the backdrop box is drawn on this screen; there is no textured overlay box.
            ModelMan.DrawModel2(141, new Vector3(0, -5, 0),
                    new Vector3(Screen_MissionComplete.boxrot, 0, 0),
                    new Vector3(Screen_MissionComplete.boxscale, Screen_MissionComplete.boxscale, Screen_MissionComplete.boxscale),
                    myCamera.aspectRatio, myCamera, graphics, 0.65f);

            #endregion

            // Depth back on before the title, jets and text.
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;

            #region Draw title logo
            // Model 153 is the mission-complete title, placed by Screen_MissionComplete.
            ModelMan.DrawModel2(153, Screen_MissionComplete.MissionBriefingTitlePos,
                         new Vector3(0, 0, 0),
                         new Vector3(0.8f, 0.8f, 0.8f),
                         myCamera.aspectRatio, myCamera, graphics, 1.0f);
            #endregion

            #region if animated, draw planes and stuff

            // The jets, stats text and corner sprite are drawn only while MissionBriefingAnimated
            // is set; otherwise only the background, backdrop and title appear.
            if (Screen_MissionComplete.MissionBriefingAnimated)
            {


                // Same three-jet formation as the briefing: a lead plus two wingmen offset by ±15
                // across and 10 down.
                ModelMan.DrawModel2(85, Screen_MissionComplete.JetPosition,
                         new Vector3(0, -90, 0),
                         new Vector3(1f, 1f, 1f),
                         myCamera.aspectRatio, myCamera, graphics, 1.0f);
                ModelMan.DrawModel2(85,
                    new Vector3(Screen_MissionComplete.JetPosition.X - 15, Screen_MissionComplete.JetPosition.Y - 10, Screen_MissionComplete.JetPosition.Z),
                         new Vector3(0, -90, 0),
                         new Vector3(1f, 1f, 1f),
                         myCamera.aspectRatio, myCamera, graphics, 1.0f);
                ModelMan.DrawModel2(85,
                    new Vector3(Screen_MissionComplete.JetPosition.X + 15, Screen_MissionComplete.JetPosition.Y - 10, Screen_MissionComplete.JetPosition.Z),
                         new Vector3(0, -90, 0),
                         new Vector3(1f, 1f, 1f),
                         myCamera.aspectRatio, myCamera, graphics, 1.0f);


                // A single sprite batch wraps all the text and the corner sprite so they share one
                // Begin and End.
                SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.SaveState);

                // Game type 3 shows a winner banner; every other type shows the stats list.
                if (GameType != 3)
                {
                    // Starting height scales with ViewScaleFactor, and each later line adds 75 ×
                    // factor through += inside its argument. At factor 1 the rows fall at 220,
                    // 295, 370, 445, 520 and 595. At 0.5 they start at 110 and step by (int)37.5 =
                    // 37, giving 147 and then 184.
                    int stringHeight = (int)(220 * ViewScaleFactor);
                    // Money left comes from GetCurrentPlayer().RoundScore, while every other stat
                    // reads Players[0] directly; AddCommas formats the number before the dollar
                    // sign is joined on.
                    SpriteMan.DrawTextWithShadow(Materhorn, "Money Left: $" + gameFuncs.AddCommas(myPlayerInfo.GetCurrentPlayer().RoundScore),
                        new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, stringHeight), 0,
                        true, ViewScaleFactor, new Color((byte)50, (byte)255, (byte)50, (byte)255));

                    // Each stat line has its own colour: green for money left, red for money spent
                    // and pale yellow for the kill counts.
                    SpriteMan.DrawTextWithShadow(Materhorn, "Money Spent: $" + gameFuncs.AddCommas(myPlayerInfo.Players[0].ScoreTaken),
                        new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, stringHeight += (int)(75 * ViewScaleFactor)), 0,
                        true, ViewScaleFactor, new Color((byte)255, (byte)50, (byte)50, (byte)255));

                    SpriteMan.DrawTextWithShadow(Materhorn, "Aircraft Destroyed: " + myPlayerInfo.Players[0].AircraftKilled,
                        new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, stringHeight += (int)(75 * ViewScaleFactor)), 0,
                        true, ViewScaleFactor, new Color((byte)255, (byte)255, (byte)150, (byte)255));

                    SpriteMan.DrawTextWithShadow(Materhorn, "Ships Destroyed: " + myPlayerInfo.Players[0].BoatsKilled,
                        new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, stringHeight += (int)(75 * ViewScaleFactor)), 0,
                        true, ViewScaleFactor, new Color((byte)255, (byte)255, (byte)150, (byte)255));

                    SpriteMan.DrawTextWithShadow(Materhorn, "Buildings Destroyed: " + myPlayerInfo.Players[0].BuildingsKilled,
                        new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, stringHeight += (int)(75 * ViewScaleFactor)), 0,
                        true, ViewScaleFactor, new Color((byte)255, (byte)255, (byte)150, (byte)255));

                    SpriteMan.DrawTextWithShadow(Materhorn, "Vehicles Destroyed: " + myPlayerInfo.Players[0].VehiclesKilled,
                        new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, stringHeight += (int)(75 * ViewScaleFactor)), 0,
                        true, ViewScaleFactor, new Color((byte)255, (byte)255, (byte)150, (byte)255));
                }
                else
                {
                    // Player one is checked first, so if both flags are true player one is shown
                    // as the winner; if neither is true, no banner is drawn.
                    if (PlayerOneAlive)
                    {
                        // The banner is placed at the viewport centre at a fixed scale of 1, not
                        // scaled by ViewScaleFactor like the stats.
                        SpriteMan.DrawTextWithShadow(Materhorn, "PLAYER ONE WINS!",
                            new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2), 0,
                            true, 1, new Color((byte)250, (byte)50, (byte)50, (byte)255));
                    }
                    else if (PlayerTwoAlive)
                    {
                        SpriteMan.DrawTextWithShadow(Materhorn, "PLAYER TWO WINS!",
                            new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2), 0,
                            true, 1, new Color((byte)250, (byte)50, (byte)250, (byte)255));
                    }
                }
                // Corner sprite at the bottom right, drawn inside the same batch as the text.
                SpriteMan.DrawSprite(17, TextureMan,
                        graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[17].Width,
                        graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[17].Height);
                SpriteMan.spriteBatch.End();
            }
            #endregion

            // Framework draw step after the whole screen, and before the rotation counter below is
            // advanced.
            base.Draw(gameTime);

            // The rotation counter goes up by one on every call to this method, so it is tied to
            // draw frequency and not to elapsed time.
            Screen_MissionComplete.rotation++;

            // Wraps the counter: counting up one at a time from a whole number below 360, it
            // reaches exactly 360 and 360 − 360 resets it to 0, e.g. 359 → 360 → 0.
            if (Screen_MissionComplete.rotation >= 360)
            {
                Screen_MissionComplete.rotation = 360 - Screen_MissionComplete.rotation;
            }
        }//end DrawMissionComplete
    }//end class
}//end namespace
