/*
 * Per-frame update logic for the in-game HUD markers and two animated menus. UpdateHUD projects
 * fixed world points for the current mission into the player's screen space and stores them on
 * Screen_MainGame. UpdateTitle and UpdateGameTypeSelection share one pattern. A transition-out
 * counter switches CurrentMenu after 60 frames, a selection bar slides toward its target, and once
 * the bar arrives the highlighted entry fades up while the others fade down. UpdateLoadScreen
 * loads content one step per call while LoadingUpdated is set, then switches CurrentMenu to 0.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ModelManagerClass;
using TextureManagerClass;
using EnvironmentClassNamespace;
using GameUtility;
#endregion
namespace Tormevo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
    #region HUD related functions
    /// <summary>
    /// Recomputes the HUD marker positions for one player each frame by projecting hard-coded world
    /// points through that player's view and camera. It does not return the results; it stores them
    /// in Screen_MainGame.ReturnToBase and the HQTarget fields.
    /// </summary>
    public void UpdateHUD(GameTime gameTime, int player)
    {
        // When GameType is 3, no markers are updated, so the Screen_MainGame fields keep whatever
        // they held before.
        if (GameType == 3) { return; }
        // A player with no current unit gets no update, and every later call depends on a non-null
        // unit because each projection reads its BodyPosition.
        if (myPlayerInfo.Players[player].GetCurrentUnit() != null)
        {
            // The mission is always read from player 0, whichever player index was passed in. The
            // view, unit and camera, however, come from the given player. A MissionNumber outside
            // 0 to 7 matches no branch, so no field is written.
            if (myPlayerInfo.Players[0].MissionNumber == 0)
            {
                // Each target is a world point with Y fixed at 0, passed with the unit's body
                // position, the player's view, camera and the graphics device. CalculateScreenPos
                // turns these into the value shown on screen.
                Screen_MainGame.ReturnToBase = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(655, 0, 604),
                    myPlayerInfo.Players[player].Camera, graphics);
                                // Mission 0 sets only ReturnToBase and HQTarget. HQTarget2 through
                                // HQTarget4 are not assigned here, so they keep the values from
                                // whatever mission last wrote them.
                                Screen_MainGame.HQTarget = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(219, 0, 208),
                    myPlayerInfo.Players[player].Camera, graphics);
            }
                        else if (myPlayerInfo.Players[0].MissionNumber == 1)
            {
                // Mission 1 writes three markers, and mission 5 below uses exactly the same three
                // world points.
                Screen_MainGame.ReturnToBase = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(1468, 0, 1450),
                    myPlayerInfo.Players[player].Camera, graphics);
                Screen_MainGame.HQTarget = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(478, 0, 345),
                    myPlayerInfo.Players[player].Camera, graphics);
                                // HQTarget2 is assigned in missions 1 through 7. HQTarget3 is
                                // assigned only in missions 2, 3, 4 and 7, and HQTarget4 only in
                                // 2, 3 and 7.
                                Screen_MainGame.HQTarget2 = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(315, 0, 345),
                    myPlayerInfo.Players[player].Camera, graphics);
            }
            else if (myPlayerInfo.Players[0].MissionNumber == 2)
            {
                Screen_MainGame.ReturnToBase = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(832, 0, 1246),
                    myPlayerInfo.Players[player].Camera, graphics);
                Screen_MainGame.HQTarget = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(358, 0, 408),
                    myPlayerInfo.Players[player].Camera, graphics);
                Screen_MainGame.HQTarget2 = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(915, 0, 172),
                    myPlayerInfo.Players[player].Camera, graphics);
                // Mission 2 is one of the missions that sets all five markers, together with
                // missions 3 and 7.
                Screen_MainGame.HQTarget3 = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(1278, 0, 234),
                    myPlayerInfo.Players[player].Camera, graphics);
                Screen_MainGame.HQTarget4 = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(1272, 0, 588),
                    myPlayerInfo.Players[player].Camera, graphics);
            }
            else if (myPlayerInfo.Players[0].MissionNumber == 3)
            {
                Screen_MainGame.ReturnToBase = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(778, 0, 723),
                    myPlayerInfo.Players[player].Camera, graphics);
                Screen_MainGame.HQTarget = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(226, 0, 1372),
                    myPlayerInfo.Players[player].Camera, graphics);
                Screen_MainGame.HQTarget2 = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(180, 0, 275),
                    myPlayerInfo.Players[player].Camera, graphics);
                Screen_MainGame.HQTarget3 = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(1266, 0, 272),
                    myPlayerInfo.Players[player].Camera, graphics);
                Screen_MainGame.HQTarget4 = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(1307, 0, 1394),
                    myPlayerInfo.Players[player].Camera, graphics);
            }
            else if (myPlayerInfo.Players[0].MissionNumber == 4)
            {
                // Mission 4 sets four markers. HQTarget4 is left untouched in this branch.
                Screen_MainGame.ReturnToBase = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(823, 0, 1247),
                    myPlayerInfo.Players[player].Camera, graphics);
                Screen_MainGame.HQTarget = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(246, 0, 612),
                    myPlayerInfo.Players[player].Camera, graphics);
                Screen_MainGame.HQTarget2 = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(806, 0, 483),
                    myPlayerInfo.Players[player].Camera, graphics);
                Screen_MainGame.HQTarget3 = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(1313, 0, 425),
                    myPlayerInfo.Players[player].Camera, graphics);
            }
            else if (myPlayerInfo.Players[0].MissionNumber == 5)
            {
                // These are the same coordinates as mission 1, so the two missions project
                // identical markers.
                Screen_MainGame.ReturnToBase = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(1468, 0, 1450),
                    myPlayerInfo.Players[player].Camera, graphics);
                Screen_MainGame.HQTarget = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(478, 0, 345),
                    myPlayerInfo.Players[player].Camera, graphics);
                Screen_MainGame.HQTarget2 = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(315, 0, 345),
                    myPlayerInfo.Players[player].Camera, graphics);
            }
            else if (myPlayerInfo.Players[0].MissionNumber == 6)
            {
                // Missions 6 and 7 share this ReturnToBase point but use different HQ points.
                Screen_MainGame.ReturnToBase = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(734, 0, 1467),
                    myPlayerInfo.Players[player].Camera, graphics);
                Screen_MainGame.HQTarget = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(510, 0, 623),
                    myPlayerInfo.Players[player].Camera, graphics);
                Screen_MainGame.HQTarget2 = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(933, 0, 648),
                    myPlayerInfo.Players[player].Camera, graphics);
            }
            else if (myPlayerInfo.Players[0].MissionNumber == 7)
            {
                // Mission 7 sets all five markers, with ReturnToBase at the same world point as
                // mission 6.
                Screen_MainGame.ReturnToBase = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(734, 0, 1467),
                    myPlayerInfo.Players[player].Camera, graphics);
                Screen_MainGame.HQTarget = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(740, 0, 384),
                    myPlayerInfo.Players[player].Camera, graphics);
                Screen_MainGame.HQTarget2 = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(533, 0, 240),
                    myPlayerInfo.Players[player].Camera, graphics);
                Screen_MainGame.HQTarget3 = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(950, 0, 225),
                    myPlayerInfo.Players[player].Camera, graphics);
                Screen_MainGame.HQTarget4 = Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition, new Vector3(741, 0, 736),
                    myPlayerInfo.Players[player].Camera, graphics);
            }
        }
    }
        #endregion
        #region Menu Support functions
        /// <summary>
        /// Runs the title menu for one frame. It first handles a pending transition out, then eases
        /// the selection bar and the entry fades. The menu choice is made elsewhere through
        /// TransitionOut and ActiveSelection; this method only acts on them.
        /// </summary>
        private void UpdateTitle(GameTime gameTime)
        {
            // While TransitionOut is set, the counter advances once per call and the screen is
            // kept animated until the switch happens.
            if (Screen_Title.TransitionOut)
            {
                Screen_Title.Animated = true;
                Screen_Title.TransitionOutCount++;
                // The switch happens on the call where the counter passes 60. Starting from 0,
                // that is the 61st frame of the transition.
                if (Screen_Title.TransitionOutCount > 60)
                {
                    // ActiveSelection picks the next menu. A value of 0 also resets and animates
                    // the game type screen so it starts fresh. Values other than 0 to 3 change no
                    // menu, but the title screen is still recreated below.
                    if (Screen_Title.ActiveSelection == 0)
                    {
                        Screen_GameType.Reset();
                        Screen_GameType.Animated = true;
                        CurrentMenu = 6;
                    }
                    else if (Screen_Title.ActiveSelection == 1)
                    {
                        CurrentMenu = 0;
                    }
                    else if (Screen_Title.ActiveSelection == 2)
                    {
                        CurrentMenu = 5;
                        // Choosing menu 5 also replaces Screen_Help with a new
                        // Screen_MissionScreen instance, so it starts from a fresh state.
                        Screen_Help = new Screen_MissionScreen();
                    }
                    else if (Screen_Title.ActiveSelection == 3)
                    {
                        Exit();
                    }
                    // Replacing Screen_Title clears TransitionOut, the counter and the selection.
                    // The rest of this method then runs on the new instance in the same frame,
                    // including the Exit case.
                    Screen_Title = new Screen_TitleScreen(); 
                }
            }

            // Called every frame while this menu is updated, whether or not a transition is
            // running.
            TurnOffEngines();
            // The bar moves 2 units per frame toward its target Y.
            if(Screen_Title.SelectionBarPosition.Y<Screen_Title.SelectionBarTarget.Y)
            {Screen_Title.SelectionBarPosition.Y+=2;}
            else if(Screen_Title.SelectionBarPosition.Y > Screen_Title.SelectionBarTarget.Y)
            { Screen_Title.SelectionBarPosition.Y -= 2; }
            // Within 10 units the bar snaps to the target. For example, moving from 100 toward 130
            // it goes 102, 104 and so on; at 120 the distance is exactly 10, so one more step to
            // 122 gives 8 and it snaps to 130. The fades below run only once the bar has snapped.
            if(Math.Abs(Screen_Title.SelectionBarPosition.Y-Screen_Title.SelectionBarTarget.Y)<10)
        {
            // After the snap, the position equals the target, so the movement branches above do
            // nothing on later frames until the target changes.
            Screen_Title.SelectionBarPosition.Y = Screen_Title.SelectionBarTarget.Y;
            // Each branch raises the selected entry's alpha by 10 per frame and lowers each other
            // entry by 10 per frame, stopping once it is no longer above 155. From 255 an
            // unselected entry goes 245, 235 and on to 155, which takes ten frames. A selected
            // entry starting at 155 takes ten frames to reach 255.
            if (Screen_Title.ActiveSelection == 0)
            {
                // Every colour is rebuilt as white with only the alpha changed, so any RGB tint
                // set elsewhere is replaced by white here.
                if (Screen_Title.Color_Play.A < 255)
                {
                    byte tempA = (byte)(Screen_Title.Color_Play.A + 10);
                    Screen_Title.Color_Play = new Color((byte)255, (byte)255, (byte)255, tempA);
                }
                // The lower bound is checked before subtracting, so an entry stepping down from
                // 255 in tens stops at 155 and goes no lower.
                if (Screen_Title.Color_Achievements.A > 155)
                {
                    byte tempA2 = (byte)(Screen_Title.Color_Achievements.A - 10);
                    Screen_Title.Color_Achievements = new Color((byte)255, (byte)255, (byte)255, tempA2);
                }
                if (Screen_Title.Color_HelpAndOptions.A > 155)
                {
                    byte tempA3 = (byte)(Screen_Title.Color_HelpAndOptions.A - 10);
                    Screen_Title.Color_HelpAndOptions = new Color((byte)255, (byte)255, (byte)255, tempA3);
                }
                if (Screen_Title.Color_ReturnToArcade.A > 155)
                {
                    byte tempA4 = (byte)(Screen_Title.Color_ReturnToArcade.A - 10);
                    Screen_Title.Color_ReturnToArcade = new Color((byte)255, (byte)255, (byte)255, tempA4);
                }
            }
            else if (Screen_Title.ActiveSelection == 1)
            {
                // Same fade rules with Achievements as the highlighted entry.
                if (Screen_Title.Color_Achievements.A < 255)
                {
                    byte tempA = (byte)(Screen_Title.Color_Achievements.A + 10);
                    Screen_Title.Color_Achievements = new Color((byte)255, (byte)255, (byte)255, tempA);
                }
                if (Screen_Title.Color_Play.A > 155)
                {
                    byte tempA2 = (byte)(Screen_Title.Color_Play.A - 10);
                    Screen_Title.Color_Play = new Color((byte)255, (byte)255, (byte)255, tempA2);
                }
                if (Screen_Title.Color_HelpAndOptions.A > 155)
                {
                    byte tempA3 = (byte)(Screen_Title.Color_HelpAndOptions.A - 10);
                    Screen_Title.Color_HelpAndOptions = new Color((byte)255, (byte)255, (byte)255, tempA3);
                }
                if (Screen_Title.Color_ReturnToArcade.A > 155)
                {
                    byte tempA4 = (byte)(Screen_Title.Color_ReturnToArcade.A - 10);
                    Screen_Title.Color_ReturnToArcade = new Color((byte)255, (byte)255, (byte)255, tempA4);
                }
            }
            else if (Screen_Title.ActiveSelection == 2)
            {
                // Same fade rules with HelpAndOptions as the highlighted entry.
                if (Screen_Title.Color_HelpAndOptions.A < 255)
                {
                    byte tempA = (byte)(Screen_Title.Color_HelpAndOptions.A + 10);
                    Screen_Title.Color_HelpAndOptions = new Color((byte)255, (byte)255, (byte)255, tempA);
                }
                if (Screen_Title.Color_Play.A > 155)
                {
                    byte tempA2 = (byte)(Screen_Title.Color_Play.A - 10);
                    Screen_Title.Color_Play = new Color((byte)255, (byte)255, (byte)255, tempA2);
                }
                if (Screen_Title.Color_Achievements.A > 155)
                {
                    byte tempA3 = (byte)(Screen_Title.Color_Achievements.A - 10);
                    Screen_Title.Color_Achievements = new Color((byte)255, (byte)255, (byte)255, tempA3);
                }
                if (Screen_Title.Color_ReturnToArcade.A > 155)
                {
                    byte tempA4 = (byte)(Screen_Title.Color_ReturnToArcade.A - 10);
                    Screen_Title.Color_ReturnToArcade = new Color((byte)255, (byte)255, (byte)255, tempA4);
                }
            }
            else if (Screen_Title.ActiveSelection == 3)
            {
                // Same fade rules with ReturnToArcade as the highlighted entry.
                if (Screen_Title.Color_ReturnToArcade.A < 255)
                {
                    byte tempA = (byte)(Screen_Title.Color_ReturnToArcade.A + 10);
                    Screen_Title.Color_ReturnToArcade = new Color((byte)255, (byte)255, (byte)255, tempA);
                }
                if (Screen_Title.Color_Play.A > 155)
                {
                    byte tempA2 = (byte)(Screen_Title.Color_Play.A - 10);
                    Screen_Title.Color_Play = new Color((byte)255, (byte)255, (byte)255, tempA2);
                }
                if (Screen_Title.Color_Achievements.A > 155)
                {
                    byte tempA3 = (byte)(Screen_Title.Color_Achievements.A - 10);
                    Screen_Title.Color_Achievements = new Color((byte)255, (byte)255, (byte)255, tempA3);
                }
                if (Screen_Title.Color_HelpAndOptions.A > 155)
                {
                    byte tempA4 = (byte)(Screen_Title.Color_HelpAndOptions.A - 10);
                    Screen_Title.Color_HelpAndOptions = new Color((byte)255, (byte)255, (byte)255, tempA4);
                }
            }
        }
        }
        /// <summary>
        /// Loads the remaining content in stages, at most one stage per call. LoadedState records
        /// how far the loading has got, and each stage runs only when StartLoadingOtherGraphics and
        /// LoadingUpdated are both true.
        /// </summary>
        private void UpdateLoadScreen(GameTime gameTime)
        {
            if(StartLoadingOtherGraphics)
            {
                // States 0 to 6 each load one model data set, passing the state itself as the
                // index, so seven model calls run in total.
                if (LoadedState < 7 && LoadingUpdated)
                {
                    ModelMan.LoadModelData(content, LoadedState);
                    LoadedState++;
                    // Clearing LoadingUpdated makes the next stage wait until the flag is true
                    // again. This limits loading to one stage per frame.
                    LoadingUpdated = false;
                }
                else if (LoadedState < 17 && LoadingUpdated)
                {
                    // States 7 to 16 load texture sets 0 to 9 by subtracting 7 from the state. For
                    // example, state 12 loads texture set 5.
                    TextureMan.LoadTextureData(content, graphics, LoadedState - 7);
                    LoadedState++;
                    LoadingUpdated = false;
                }
                else if (LoadedState == 17 && LoadingUpdated)
                {
                    // State 17 loads the terrain's base graphics and state 18 loads the water
                    // graphics, in that order.
                    myTerrain.LoadBaseGraphics(content);
                    LoadedState++;
                    LoadingUpdated = false;
                }
                else if (LoadedState == 18 && LoadingUpdated)
                {
                    myWater.LoadGraphics(content);
                    LoadedState++;
                    LoadingUpdated = false;
                }
                else if (LoadedState == 19 && LoadingUpdated)
                {
                    // State 19 loads the SpriteFont asset named Materhorn through the content
                    // manager.
                    Materhorn = content.Load<SpriteFont>("Materhorn");
                    LoadedState++;
                    LoadingUpdated = false;
                }
                else if (LoadingUpdated)
                {
                    // From state 20 on, each call with LoadingUpdated true still increments the
                    // state and sets CurrentMenu to 0. This last branch does not clear
                    // LoadingUpdated.
                    LoadedState++;

                    CurrentMenu = 0;
                }
            }
        }
        /// <summary>
        /// Runs the game type menu for one frame, following the same transition, bar and fade rules
        /// as UpdateTitle but on Screen_GameType.
        /// </summary>
        private void UpdateGameTypeSelection(GameTime gameTime)
        {
            // TransitionOut is handled the same way as on the title screen: the screen stays
            // animated and the counter increases by one per call.
            if (Screen_GameType.TransitionOut)
            {
                Screen_GameType.Animated = true;
                Screen_GameType.TransitionOutCount++;
                // Past 60 frames the menu always moves to 8, whatever ActiveSelection holds.
                if (Screen_GameType.TransitionOutCount > 60)
                {
                    // A new Screen_GameTypeClass instance clears the transition state, so
                    // returning to this menu starts fresh.
                    Screen_GameType = new Screen_GameTypeClass();
                    // The difficulty screen is reset and animated before it becomes the current
                    // menu, so it opens with its own entry animation.
                    Screen_Difficulty.Reset();
                    Screen_Difficulty.Animated = true;
                    CurrentMenu = 8;
                }
            }

            // As on the title screen, this runs every frame the menu is updated.
            TurnOffEngines();
            if (Screen_GameType.SelectionBarPosition.Y < Screen_GameType.SelectionBarTarget.Y)
            { Screen_GameType.SelectionBarPosition.Y += 2; }
            else if (Screen_GameType.SelectionBarPosition.Y > Screen_GameType.SelectionBarTarget.Y)
            { Screen_GameType.SelectionBarPosition.Y -= 2; }
            // The bar steps by 2 and snaps within 10, as in UpdateTitle. The entry fades start
            // only after the snap.
            if (Math.Abs(Screen_GameType.SelectionBarPosition.Y - Screen_GameType.SelectionBarTarget.Y) < 10)
            {
                Screen_GameType.SelectionBarPosition.Y = Screen_GameType.SelectionBarTarget.Y;
                // The fields reuse the title screen's Color_Play, Color_Achievements,
                // Color_HelpAndOptions and Color_ReturnToArcade names. They are indexed by
                // ActiveSelection 0 to 3 in the same order as on the title screen.
                if (Screen_GameType.ActiveSelection == 0)
                {
                    // The selected entry gains 10 alpha per frame while below 255, and each other
                    // entry loses 10 while above 155, rebuilt as white.
                    if (Screen_GameType.Color_Play.A < 255)
                    {
                        byte tempA = (byte)(Screen_GameType.Color_Play.A + 10);
                        Screen_GameType.Color_Play = new Color((byte)255, (byte)255, (byte)255, tempA);
                    }
                    if (Screen_GameType.Color_Achievements.A > 155)
                    {
                        byte tempA2 = (byte)(Screen_GameType.Color_Achievements.A - 10);
                        Screen_GameType.Color_Achievements = new Color((byte)255, (byte)255, (byte)255, tempA2);
                    }
                    if (Screen_GameType.Color_HelpAndOptions.A > 155)
                    {
                        byte tempA3 = (byte)(Screen_GameType.Color_HelpAndOptions.A - 10);
                        Screen_GameType.Color_HelpAndOptions = new Color((byte)255, (byte)255, (byte)255, tempA3);
                    }
                    if (Screen_GameType.Color_ReturnToArcade.A > 155)
                    {
                        byte tempA4 = (byte)(Screen_GameType.Color_ReturnToArcade.A - 10);
                        Screen_GameType.Color_ReturnToArcade = new Color((byte)255, (byte)255, (byte)255, tempA4);
                    }
                }
                else if (Screen_GameType.ActiveSelection == 1)
                {
                    if (Screen_GameType.Color_Achievements.A < 255)
                    {
                        byte tempA = (byte)(Screen_GameType.Color_Achievements.A + 10);
                        Screen_GameType.Color_Achievements = new Color((byte)255, (byte)255, (byte)255, tempA);
                    }
                    if (Screen_GameType.Color_Play.A > 155)
                    {
                        byte tempA2 = (byte)(Screen_GameType.Color_Play.A - 10);
                        Screen_GameType.Color_Play = new Color((byte)255, (byte)255, (byte)255, tempA2);
                    }
                    if (Screen_GameType.Color_HelpAndOptions.A > 155)
                    {
                        byte tempA3 = (byte)(Screen_GameType.Color_HelpAndOptions.A - 10);
                        Screen_GameType.Color_HelpAndOptions = new Color((byte)255, (byte)255, (byte)255, tempA3);
                    }
                    if (Screen_GameType.Color_ReturnToArcade.A > 155)
                    {
                        byte tempA4 = (byte)(Screen_GameType.Color_ReturnToArcade.A - 10);
                        Screen_GameType.Color_ReturnToArcade = new Color((byte)255, (byte)255, (byte)255, tempA4);
                    }
                }
                else if (Screen_GameType.ActiveSelection == 2)
                {
                    if (Screen_GameType.Color_HelpAndOptions.A < 255)
                    {
                        byte tempA = (byte)(Screen_GameType.Color_HelpAndOptions.A + 10);
                        Screen_GameType.Color_HelpAndOptions = new Color((byte)255, (byte)255, (byte)255, tempA);
                    }
                    if (Screen_GameType.Color_Play.A > 155)
                    {
                        byte tempA2 = (byte)(Screen_GameType.Color_Play.A - 10);
                        Screen_GameType.Color_Play = new Color((byte)255, (byte)255, (byte)255, tempA2);
                    }
                    if (Screen_GameType.Color_Achievements.A > 155)
                    {
                        byte tempA3 = (byte)(Screen_GameType.Color_Achievements.A - 10);
                        Screen_GameType.Color_Achievements = new Color((byte)255, (byte)255, (byte)255, tempA3);
                    }
                    if (Screen_GameType.Color_ReturnToArcade.A > 155)
                    {
                        byte tempA4 = (byte)(Screen_GameType.Color_ReturnToArcade.A - 10);
                        Screen_GameType.Color_ReturnToArcade = new Color((byte)255, (byte)255, (byte)255, tempA4);
                    }
                }
                else if (Screen_GameType.ActiveSelection == 3)
                {
                    // For selection 3, ReturnToArcade brightens while the other three dim toward
                    // 155. Any ActiveSelection outside 0 to 3 leaves every alpha as it is.
                    if (Screen_GameType.Color_ReturnToArcade.A < 255)
                    {
                        byte tempA = (byte)(Screen_GameType.Color_ReturnToArcade.A + 10);
                        Screen_GameType.Color_ReturnToArcade = new Color((byte)255, (byte)255, (byte)255, tempA);
                    }
                    if (Screen_GameType.Color_Play.A > 155)
                    {
                        byte tempA2 = (byte)(Screen_GameType.Color_Play.A - 10);
                        Screen_GameType.Color_Play = new Color((byte)255, (byte)255, (byte)255, tempA2);
                    }
                    if (Screen_GameType.Color_Achievements.A > 155)
                    {
                        byte tempA3 = (byte)(Screen_GameType.Color_Achievements.A - 10);
                        Screen_GameType.Color_Achievements = new Color((byte)255, (byte)255, (byte)255, tempA3);
                    }
                    if (Screen_GameType.Color_HelpAndOptions.A > 155)
                    {
                        byte tempA4 = (byte)(Screen_GameType.Color_HelpAndOptions.A - 10);
                        Screen_GameType.Color_HelpAndOptions = new Color((byte)255, (byte)255, (byte)255, tempA4);
                    }
                }
            }
        }
        #endregion
    }
}
