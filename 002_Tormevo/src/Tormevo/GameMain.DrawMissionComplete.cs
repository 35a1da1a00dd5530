/*
 * Draws one frame of the mission-complete screen. It aims a fixed camera, clears only the depth
 * buffer and covers the viewport with a background sprite faded by
 * Screen_MissionComplete.BackgroundFade. It then draws the box and title models in 3D. Once
 * MissionBriefingAnimated is set, it also draws three objective models around JetPosition and a 2D
 * overlay picked by game type, bShowBuyScreen and which player is alive. Fade, box angle and
 * scale, positions and the flag are only read here; the one value written is the rotation counter
 * advanced at the end.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Tormevo {
    public partial class GameMain : Game {
        #region Drawing Functions

        #region Mission Complete Screens
        protected void DrawMissionComplete(GameTime gameTime) {
            // create rectangle the same size as current display
            rect = new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);


            // Camera
            myCamera.position = new Vector3(0.0f, 0.0f, 55.0f + 75.0f);
            // The camera sits 130 units out on the Z axis (55 + 75) and looks at the origin, so
            // models placed near z = 0 are seen head-on. UpdateCamera is called after both values
            // are set.
            myCamera.target = new Vector3(0.0f, 0.0f, 0.0f);
            myCamera.UpdateCamera(gameTime);

            // Clear the backbuffer.
            graphics.GraphicsDevice.Clear(ClearOptions.DepthBuffer, Color.Black, 1.0f, 1);

            // Draw our starfield.
            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
            // The clear above leaves colour untouched, so this full-viewport sprite with alpha
            // BackgroundFade is what paints over the backbuffer. Where the alpha is below 255,
            // earlier colour shows through.
            SpriteMan.DrawSprite(0, rect, TextureMan, new Color(255, 255, 255, Screen_MissionComplete.BackgroundFade), 0.0f);
            SpriteMan.spriteBatch.End();

            // The sprite batch was begun with SaveStateMode.SaveState, so End restored the device
            // state. These lines then turn depth testing off and set standard alpha blending,
            // which lets the box draw over everything without depth testing.
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = false;
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
            graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
            graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;



            // Draw our box model.


            ModelMan.DrawModel2(MODEL.BOX1, new Vector3(0.0f, -5.0f, 0.0f), new Vector3(Screen_MissionComplete.boxrot, 0.0f, 0.0f), new Vector3(Screen_MissionComplete.boxscale, Screen_MissionComplete.boxscale, Screen_MissionComplete.boxscale), myCamera.aspectRatio, myCamera, graphics, 0.65f);


            // Draw our Mission Briefing title.

            graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;
            // Depth testing and writing come back on so the title and objective models sort
            // correctly against each other.
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;

            // The title is unrotated and scaled to 0.8 at a position read from
            // Screen_MissionComplete. The box uses boxrot for its angle rather than the rotation
            // counter advanced below.
            ModelMan.DrawModel2(MODEL.MISSION_BRIEFING, Screen_MissionComplete.MissionBriefingTitlePos, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.8f, 0.8f, 0.8f), myCamera.aspectRatio, myCamera, graphics, 1.0f);

           


            // Until this flag is set, a frame shows only the background, the box and the title.
            if (Screen_MissionComplete.MissionBriefingAnimated) {

              // These three copies form a triangle: one at JetPosition and two 15 units left and
              // right, 10 units lower. For example, JetPosition (0, 20, 0) gives (0, 20, 0), (-15,
              // 10, 0) and (15, 10, 0).
              ModelMan.DrawModel2(MODEL.OBJECTIVE_LOCATE, Screen_MissionComplete.JetPosition, new Vector3(0, -90.0f, 0), new Vector3(1.0f, 1.0f, 1.0f), myCamera.aspectRatio, myCamera, graphics, 1.0f);
              ModelMan.DrawModel2(MODEL.OBJECTIVE_LOCATE, new Vector3(Screen_MissionComplete.JetPosition.X - 15, Screen_MissionComplete.JetPosition.Y - 10, Screen_MissionComplete.JetPosition.Z), new Vector3(0, -90.0f, 0), new Vector3(1.0f, 1.0f, 1.0f), myCamera.aspectRatio, myCamera, graphics, 1.0f);
              ModelMan.DrawModel2(MODEL.OBJECTIVE_LOCATE, new Vector3(Screen_MissionComplete.JetPosition.X + 15, Screen_MissionComplete.JetPosition.Y - 10, Screen_MissionComplete.JetPosition.Z), new Vector3(0, -90.0f, 0), new Vector3(1.0f, 1.0f, 1.0f), myCamera.aspectRatio, myCamera, graphics, 1.0f);

                // Draw a lot of things in 2d.
              SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);

              // bShowBuyScreen outranks game type: when it is set, the buy-screen image draws even
              // in competition. In competition without it, player one is checked first, and if
              // neither player is alive no text is drawn.
              if( GameType != (int)TormeVoConstants.GAME_TYPE.GAME_COMPETITION && !bShowBuyScreen) {
                  // Each later row adds 75 scaled units to nYPos inside its own call. At
                  // ViewScaleFactor 1.0 the rows land at 220, 295, 370, 445, 520 and 595,
                  // horizontally centred.
                  int nYPos = (int)(220.0f * ViewScaleFactor);

                  Color cWhiteColor = new Color(255, 255, 255, 255);
                  // Draw out the diaglog that pulls up some statsbefore going back to the buy screen
                  SpriteMan.DrawTextWithShadow(Materhorn, "Credits Left: " + gameFuncs.AddCommas(myPlayerInfo.GetCurrentPlayer().RoundScore), new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, nYPos), 0.0f, true, ViewScaleFactor, new Color(50, 255, 50, 255));

                  // Credits Left comes from GetCurrentPlayer, while this row and the kill counts
                  // read Players[0] directly.
                  SpriteMan.DrawTextWithShadow(Materhorn, "Credits Spent: " + gameFuncs.AddCommas(myPlayerInfo.Players[0].ScoreTaken), new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, nYPos += (int)(75.0f * ViewScaleFactor)), 0.0f, true, ViewScaleFactor, new Color(255, 50, 50, 255));


                  SpriteMan.DrawTextWithShadow(Materhorn, "Aircraft Destroyed: " + myPlayerInfo.Players[0].AircraftKilled, new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, nYPos += (int)(75.0f * ViewScaleFactor)), 0.0f, true, ViewScaleFactor, new Color(255, 255, 150, 255));

                  SpriteMan.DrawTextWithShadow(Materhorn, "Ships Destroyed: " + myPlayerInfo.Players[0].BoatsKilled, new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, nYPos += (int)(75.0f * ViewScaleFactor)), 0.0f, true, ViewScaleFactor, new Color(255, 255, 150, 255));

                  SpriteMan.DrawTextWithShadow(Materhorn, "Buildings Destroyed: " + myPlayerInfo.Players[0].BuildingsKilled, new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, nYPos += (int)(75.0f * ViewScaleFactor)), 0.0f, true, ViewScaleFactor, new Color(255, 255, 150, 255));
                  SpriteMan.DrawTextWithShadow(Materhorn, "Vehicles Destroyed: " + myPlayerInfo.Players[0].VehiclesKilled, new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, nYPos += (int)(75.0f * ViewScaleFactor)), 0.0f, true, ViewScaleFactor, new Color(255, 255, 150, 255));

              } else if(bShowBuyScreen) {
                  // The buy-screen image shares BackgroundFade, so it fades in step with the
                  // background.
                  SpriteMan.DrawSprite(TEXTURE.SCREEN_BUY, rect, TextureMan, new Color(255, 255, 255, Screen_MissionComplete.BackgroundFade), 0.0f);        
              } else if (PlayerOneAlive) {
                // The winner text is centred at a fixed scale of 1.0, unlike the stats rows, which
                // scale with ViewScaleFactor.
                SpriteMan.DrawTextWithShadow(Materhorn, "PLAYER ONE WINS!", new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2), 0.0f, true, 1.0f, new Color(250, 50, 50, 255));
              } else if (PlayerTwoAlive) {
                SpriteMan.DrawTextWithShadow(Materhorn, "PLAYER TWO WINS!", new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2), 0.0f, true, 1.0f, new Color(250, 50, 250, 255));
            }


              // Draw our "Click to skip" sprite.
              SpriteMan.DrawSprite(TEXTURE.CLICK_TO_SKIP, TextureMan, graphics.GraphicsDevice.Viewport.Width - TextureMan.myTextures[TEXTURE.CLICK_TO_SKIP].Width - 64, graphics.GraphicsDevice.Viewport.Height - TextureMan.myTextures[TEXTURE.CLICK_TO_SKIP].Height);

                //================================================
                // STOP DRAWING SPRITES
                // ===============================================
              SpriteMan.spriteBatch.End();
            }

            // Draw the rest of the game.
            base.Draw(gameTime);


            // The counter rises by 1 for each frame drawn, so its speed follows the frame rate.
            Screen_MissionComplete.rotation++;
            if (Screen_MissionComplete.rotation >= 360.0f) {
                // Reaching 360 wraps the counter: 359 becomes 360, then 360 - 360 = 0.
                Screen_MissionComplete.rotation = 360.0f - Screen_MissionComplete.rotation;
            }

        }

        #endregion

        #endregion
    }
}
