/*
 * Draws the main menu backdrop, picks which of a player's ships has focus, and silences engine
 * sounds. DrawMenuBackground moves the shared camera to a fixed spot and draws the intro-screen
 * sprite. It then draws terrain and water with depth testing and overlays the player splash model
 * with alpha blending. GetNextUnit scans the shared PlayerShips list onward from the player's
 * current unit, wrapping round to the start, and saves its pick back as that player's current
 * unit. GetNextUnit and TurnOffEngines both use the class-level field ships as their loop counter.
 */
using System;
using System.Linq;
using EnvironmentClassNamespace;
using ModelManagerClass;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Design;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameUtility;
using CraftNamespace;

namespace Tormevo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
        protected void DrawMenuBackground(GameTime gameTime)
        {
            // One offset shifts the camera, the water and the splash model together, so changing
            // it moves the whole menu scene at once.
            Vector3 v = new Vector3(350, 5, 100);
            graphics.GraphicsDevice.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, Color.Blue, 1.0f, 1);
            myCamera.position = new Vector3(0, 10, 50) + v;
            myCamera.target = new Vector3(0, 9, 1) + v;
            myCamera.UpdateCamera(gameTime);

            // The width is the larger of the texture width and the viewport width, and the height
            // is the texture's own. For example, an 800-wide texture in a 1024-wide viewport gives
            // a 1024-wide rectangle.
            rect = new Rectangle(0, 0, Math.Max(TextureMan.myTextures[(int)TextureManagerClass.TextureManager.TEXTURE.INTROSCREEN].Width, graphics.GraphicsDevice.Viewport.Width), TextureMan.myTextures[(int)TextureManagerClass.TextureManager.TEXTURE.INTROSCREEN].Height);
            SpriteMan.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.FrontToBack, SaveStateMode.SaveState);
            SpriteMan.DrawSprite((int)TextureManagerClass.TextureManager.TEXTURE.INTROSCREEN, rect, TextureMan, new Color(255, 255, 255), 0.0f);
            SpriteMan.spriteBatch.End();
            // Terrain and water need opaque, depth-tested drawing, so these states are set
            // explicitly after the sprite pass.
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = false;
            graphics.GraphicsDevice.RenderState.DepthBufferEnable = true;
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;
            myTerrain.Draw(gameTime, graphics, myCamera);
            myWater.Draw(gameTime, graphics, myCamera, 0, new Vector3(0, 0, 0) + v);

            // Clearing only depth keeps the drawn image but lets the splash model draw on top of
            // the terrain.
            graphics.GraphicsDevice.Clear(ClearOptions.DepthBuffer, Color.Black, 1.0f, 1);
            graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
            // With depth writes off and source-alpha blending on, the translucent splash blends
            // over the scene behind it.
            graphics.GraphicsDevice.RenderState.DepthBufferWriteEnable = false;
            graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
            graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;
            ModelMan.DrawModel2((int)ModelManager.MODEL.PLAYERSPLASH, new Vector3(45 - 90, 0, -10) + v, new Vector3(0, 0, 0), new Vector3(1, 1, 1), myCamera.aspectRatio, myCamera, graphics, 1);
        }

        /// <summary>
        /// Returns null if the list is empty or the index is past its end. Otherwise returns the
        /// next active, unsunk battleship owned by a player with the same name, skipping the
        /// current unit. If none is found, it keeps the current unit.
        /// </summary>
        private CraftClass GetNextUnit(int player) {
            CraftClass cc = myPlayerInfo.Players[player].GetCurrentUnit();
            CraftClass cc2 = null;

            int index = PlayerShips.IndexOf(cc);

            // Fix screw ups
            if ( PlayerShips.Count == 0 || PlayerShips.Count <= index )
                return null;
            
            // When the current unit is not in the list, IndexOf gives -1, so the search starts
            // from the first ship.
            if ( index == -1 )
                index = 0;

            // Find the next ship to focus on
            for ( ships = index; ships < PlayerShips.Count; ships++) {
                // This first pass runs from the current index to the end. With the current unit at
                // 2 of 5 ships, it checks 2, 3 and 4, then the second pass starts again from 0.
                if(PlayerShips[ships].IsActive() && PlayerShips[ships].Type==(int)CraftClass.UnitType.BATTLESHIP && !PlayerShips[ships].IsSunk() && PlayerShips[ships].Owner.Name == myPlayerInfo.Players[player].Name && PlayerShips[ships]!=cc) {
                    cc2 = PlayerShips[ships];
                    break;
                }
            }

            // Start from the beginning and find the next ship
            if (cc2 == null) {
                for (ships = 0; ships < PlayerShips.Count; ships++) {
                    if (PlayerShips[ships].IsActive() && PlayerShips[ships].Type == (int)CraftClass.UnitType.BATTLESHIP && !PlayerShips[ships].IsSunk() && PlayerShips[ships].Owner.Name == myPlayerInfo.Players[player].Name && PlayerShips[ships]!=cc ) {
                        cc2 = PlayerShips[ships];
                        break;
                    }
                }
            }

            // Look like we have nothing else to focus on
            if (cc2 == null)
                cc2 = cc;

            // The chosen unit, even if unchanged, is stored as the player's current unit.
            myPlayerInfo.Players[player].SetCurrentUnit(cc2);

            return cc2;
        }

        /// <summary>
        /// Stops the engine sound of every listed ship, then of player 0's current unit, which need
        /// not be in PlayerShips.
        /// </summary>
        private void TurnOffEngines()
        {
            if (PlayerShips == null)
                return;

            for (ships = 0; ships < PlayerShips.Count; ships++)
            {
                PlayerShips[ships].StopEngineSound(true);
            }

            if( myPlayerInfo.Players[0].GetCurrentUnit() != null )
                myPlayerInfo.Players[0].GetCurrentUnit().StopEngineSound(true);
        }
    }
}
