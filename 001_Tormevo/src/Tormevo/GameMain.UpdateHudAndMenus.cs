/*
 * Per-frame update logic for the in-game HUD markers and the front-end screens of the game.
 * UpdateHUD passes fixed world points for the current mission to
 * Screen_MainGame.CalculateScreenPos and stores the results in the marker fields. The title and
 * game-type menus work the same way: the selection bar glides toward its target, the highlighted
 * entry fades in, and, once a transition has run past 60 calls, CurrentMenu switches and the
 * screen object is replaced with a fresh instance. The load screen performs one content-loading
 * step per call, and the help and mission-briefing screens run a staged intro animation. The
 * game-type screen creates the single- or multiplayer game first, then resets Screen_Mission and
 * moves CurrentMenu to 1.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using ModelManagerClass;

namespace Tormevo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
        /* ***PUBLIC Voids*** */
        public void UpdateHUD(GameTime gameTime, int player)
        {
            // GameType 3 is the value that sends UpdateGameTypeSelection to NewMultiPlayerGame. In
            // that mode the method returns before writing anything, so every marker field keeps
            // whatever value it already held.
            if (GameType == 3)
            {
                return;
            }
            // Without a current unit there is no body position to pass, so nothing is updated on
            // that call and the markers keep their previous values.
            if (myPlayerInfo.Players[player].GetCurrentUnit() != null)
            {
                // The branch is chosen by Players[0].MissionNumber for every player index passed
                // in. Each branch hands CalculateScreenPos the player's view, the unit's body
                // position, a fixed world point with Y of 0, the camera and graphics, and stores
                // the result. Fields a branch does not assign keep their old values: mission 0
                // sets only ReturnToBase and HQTarget, and mission numbers outside 0 to 8 leave
                // all five fields untouched.
                if (myPlayerInfo.Players[0].MissionNumber == 0)
                {
                    // Mission 0 writes two markers only, so HQTarget2, HQTarget3 and HQTarget4 are
                    // not refreshed while it is active.
                    Screen_MainGame.ReturnToBase =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(655, 0, 604),
                    myPlayerInfo.Players[player].Camera, graphics);

                    Screen_MainGame.HQTarget =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(219, 0, 208),
                    myPlayerInfo.Players[player].Camera, graphics);
                }
                else if (myPlayerInfo.Players[0].MissionNumber == 1)
                {
                    // Missions 1, 4, 5, 6, 7 and 8 all use the same three points: (1468,0,1450),
                    // (478,0,345) and (315,0,345). Moving one of these points means editing every
                    // one of those branches.
                    Screen_MainGame.ReturnToBase =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(1468, 0, 1450),
                    myPlayerInfo.Players[player].Camera, graphics);

                    Screen_MainGame.HQTarget =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(478, 0, 345),
                    myPlayerInfo.Players[player].Camera, graphics);

                    // HQTarget2 is the third marker; mission 1 stops here and does not write
                    // HQTarget3 or HQTarget4.
                    Screen_MainGame.HQTarget2 =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(315, 0, 345),
                    myPlayerInfo.Players[player].Camera, graphics);
                }
                else if (myPlayerInfo.Players[0].MissionNumber == 2)
                {
                    // Missions 2 and 3 are the only branches that set all five marker fields, each
                    // with its own set of points.
                    Screen_MainGame.ReturnToBase =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(832, 0, 1246),
                    myPlayerInfo.Players[player].Camera, graphics);

                    Screen_MainGame.HQTarget =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(358, 0, 408),
                    myPlayerInfo.Players[player].Camera, graphics);

                    Screen_MainGame.HQTarget2 =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(915, 0, 172),
                    myPlayerInfo.Players[player].Camera, graphics);

                    // Mission 2 is where HQTarget3 and HQTarget4 first receive values.
                    Screen_MainGame.HQTarget3 =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(1278, 0, 234),
                    myPlayerInfo.Players[player].Camera, graphics);

                    Screen_MainGame.HQTarget4 =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(1272, 0, 588),
                    myPlayerInfo.Players[player].Camera, graphics);
                }
                else if (myPlayerInfo.Players[0].MissionNumber == 3)
                {
                    // None of mission 3's five points is shared with mission 2, although its
                    // ReturnToBase point differs from the one used by missions 1 and 4 to 8.
                    Screen_MainGame.ReturnToBase =
                        Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                        myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                        new Vector3(778, 0, 723),
                        myPlayerInfo.Players[player].Camera, graphics);

                    Screen_MainGame.HQTarget =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(226, 0, 1372),
                    myPlayerInfo.Players[player].Camera, graphics);

                    Screen_MainGame.HQTarget2 =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(180, 0, 275),
                    myPlayerInfo.Players[player].Camera, graphics);

                    Screen_MainGame.HQTarget3 =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(1266, 0, 272),
                    myPlayerInfo.Players[player].Camera, graphics);

                    Screen_MainGame.HQTarget4 =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(1307, 0, 1394),
                    myPlayerInfo.Players[player].Camera, graphics);
                }
                else if (myPlayerInfo.Players[0].MissionNumber == 4)
                {
                    // From here through mission 8, every branch repeats mission 1's three points
                    // exactly. HQTarget3 and HQTarget4 are not written here, so they keep whatever
                    // they last got from a mission 2 or 3 frame.
                    Screen_MainGame.ReturnToBase =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(1468, 0, 1450),
                    myPlayerInfo.Players[player].Camera, graphics);

                    Screen_MainGame.HQTarget =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(478, 0, 345),
                    myPlayerInfo.Players[player].Camera, graphics);

                    Screen_MainGame.HQTarget2 =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(315, 0, 345),
                    myPlayerInfo.Players[player].Camera, graphics);
                }
                else if (myPlayerInfo.Players[0].MissionNumber == 5)
                {
                    Screen_MainGame.ReturnToBase =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(1468, 0, 1450),
                    myPlayerInfo.Players[player].Camera, graphics);

                    Screen_MainGame.HQTarget =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(478, 0, 345),
                    myPlayerInfo.Players[player].Camera, graphics);

                    Screen_MainGame.HQTarget2 =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(315, 0, 345),
                    myPlayerInfo.Players[player].Camera, graphics);
                }
                else if (myPlayerInfo.Players[0].MissionNumber == 6)
                {
                    Screen_MainGame.ReturnToBase =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(1468, 0, 1450),
                    myPlayerInfo.Players[player].Camera, graphics);

                    Screen_MainGame.HQTarget =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(478, 0, 345),
                    myPlayerInfo.Players[player].Camera, graphics);

                    Screen_MainGame.HQTarget2 =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(315, 0, 345),
                    myPlayerInfo.Players[player].Camera, graphics);
                }
                else if (myPlayerInfo.Players[0].MissionNumber == 7)
                {
                    Screen_MainGame.ReturnToBase =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(1468, 0, 1450),
                    myPlayerInfo.Players[player].Camera, graphics);

                    Screen_MainGame.HQTarget =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(478, 0, 345),
                    myPlayerInfo.Players[player].Camera, graphics);

                    Screen_MainGame.HQTarget2 =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(315, 0, 345),
                    myPlayerInfo.Players[player].Camera, graphics);
                }
                else if (myPlayerInfo.Players[0].MissionNumber == 8)
                {
                    Screen_MainGame.ReturnToBase =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(1468, 0, 1450),
                    myPlayerInfo.Players[player].Camera, graphics);

                    Screen_MainGame.HQTarget =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(478, 0, 345),
                    myPlayerInfo.Players[player].Camera, graphics);

                    Screen_MainGame.HQTarget2 =
                    Screen_MainGame.CalculateScreenPos(myPlayerInfo.Players[player].PlayerView,
                    myPlayerInfo.Players[player].GetCurrentUnit().BodyPosition,
                    new Vector3(315, 0, 345),
                    myPlayerInfo.Players[player].Camera, graphics);
                }
            }
        }



        /* ***PRIVATE Voids*** */
        private void UpdateTitle(GameTime gameTime)
        { 
            // Once TransitionOut is set, the title screen is kept animating and the call counter
            // grows. The menu switch happens only after the counter passes 60, so the outgoing
            // animation gets that many calls to play.
            if(Screen_Title.TransitionOut)
            {
                Screen_Title.Animated = true;
                // Counting from 0, the check below first succeeds on the 61st call made while
                // TransitionOut is set.
                Screen_Title.TransitionOutCount++;
                if(Screen_Title.TransitionOutCount>60)
                {
                    // ActiveSelection maps as follows: 0 resets the game-type screen and opens
                    // menu 6, 1 opens menu 0, 2 opens menu 5 with a new help screen, and 3 exits.
                    if(Screen_Title.ActiveSelection == 0)
                    {
                        // Reset and Animated are applied before CurrentMenu changes, so the
                        // game-type screen is ready on the first call that UpdateGameTypeSelection
                        // handles.
                        Screen_GameType.Reset();
                        Screen_GameType.Animated = true;
                        CurrentMenu = 6;
                    }
                    else if(Screen_Title.ActiveSelection == 1)
                    {
                        CurrentMenu = 0;
                    }
                    else if(Screen_Title.ActiveSelection == 2)
                    {
                        CurrentMenu = 5;
                        // Screen_Help gets a new Screen_MissionScreen, so UpdateHelp starts from a
                        // fresh object rather than one left over from an earlier visit.
                        Screen_Help = new Screen_MissionScreen();
                    }
                    else if (Screen_Title.ActiveSelection == 3)
                    {
                        // Exit is requested here, but the rest of this method still runs in the
                        // same call, including the replacement of Screen_Title below.
                        this.Exit();
                    }
                    // The title screen is replaced after any choice, so the next visit starts from
                    // the constructor's state. The bar and fade code below already works on this
                    // new instance within the same call.
                    Screen_Title = new Screen_TitleScreen();
                }
            }
            // TurnOffEngines runs on every title update, whether or not a transition is in
            // progress.
            TurnOffEngines();
            // The bar moves 2 units per call toward the target row. Only Y is touched; X is left
            // as set elsewhere.
            if(Screen_Title.SelectionBarPosition.Y<Screen_Title.SelectionBarTarget.Y)
            {
                Screen_Title.SelectionBarPosition.Y+=2;
            }
            else if(Screen_Title.SelectionBarPosition.Y > Screen_Title.SelectionBarTarget.Y)
            {
                Screen_Title.SelectionBarPosition.Y-=2;
            }
            // The snap covers gaps the 2-unit steps would not close exactly. For example, with Y
            // at 100 and a target of 131, the bar steps 102, 104 and so on to 122; the gap is then
            // 9, so Y jumps to 131. The fades below run only after this snap, so highlighting
            // waits for the bar to settle.
            if(Math.Abs(Screen_Title.SelectionBarPosition.Y - Screen_Title.SelectionBarTarget.Y) < 10)
            {
                Screen_Title.SelectionBarPosition.Y = Screen_Title.SelectionBarTarget.Y;
                // The selected entry's alpha rises by 10 per call while below 255, and each other
                // entry falls by 10 per call while above 155. Starting from 155, ten calls land
                // exactly on 255, and ten calls bring 255 back to 155.
                if (Screen_Title.ActiveSelection == 0)
                {
                    if (Screen_Title.Color_Play.A < 255)
                    {
                        // Adding to a byte yields an int in C#, so the sum is cast back to byte
                        // before building an opaque white Color with the new alpha.
                        byte alpha = (byte)(Screen_Title.Color_Play.A + 10);
                        Screen_Title.Color_Play = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_Title.Color_Achievements.A > 155)
                    {
                        byte alpha = (byte)(Screen_Title.Color_Achievements.A - 10);
                        Screen_Title.Color_Achievements = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_Title.Color_HelpAndOptions.A > 155)
                    {
                        byte alpha = (byte)(Screen_Title.Color_HelpAndOptions.A - 10);
                        Screen_Title.Color_HelpAndOptions = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_Title.Color_ReturnToArcade.A > 155)
                    {
                        byte alpha = (byte)(Screen_Title.Color_ReturnToArcade.A - 10);
                        Screen_Title.Color_ReturnToArcade = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                }
                else if (Screen_Title.ActiveSelection == 1)
                {
                    // Same fade pattern as above, with Achievements as the highlighted entry and
                    // the other three dimmed.
                    if (Screen_Title.Color_Achievements.A < 255)
                    {
                        byte alpha = (byte)(Screen_Title.Color_Achievements.A + 10);
                        Screen_Title.Color_Achievements = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_Title.Color_Play.A > 155)
                    {
                        byte alpha = (byte)(Screen_Title.Color_Play.A - 10);
                        Screen_Title.Color_Play = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_Title.Color_HelpAndOptions.A > 155)
                    {
                        byte alpha = (byte)(Screen_Title.Color_HelpAndOptions.A - 10);
                        Screen_Title.Color_HelpAndOptions = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_Title.Color_ReturnToArcade.A > 155)
                    {
                        byte alpha = (byte)(Screen_Title.Color_ReturnToArcade.A - 10);
                        Screen_Title.Color_ReturnToArcade = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                }
                else if (Screen_Title.ActiveSelection == 2)
                {
                    // HelpAndOptions is highlighted for selection 2, matching the help branch of
                    // the transition switch.
                    if (Screen_Title.Color_HelpAndOptions.A < 255)
                    {
                        byte alpha = (byte)(Screen_Title.Color_HelpAndOptions.A + 10);
                        Screen_Title.Color_HelpAndOptions = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_Title.Color_Play.A > 155)
                    {
                        byte alpha = (byte)(Screen_Title.Color_Play.A - 10);
                        Screen_Title.Color_Play = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_Title.Color_Achievements.A > 155)
                    {
                        byte alpha = (byte)(Screen_Title.Color_Achievements.A - 10);
                        Screen_Title.Color_Achievements = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_Title.Color_ReturnToArcade.A > 155)
                    {
                        byte alpha = (byte)(Screen_Title.Color_ReturnToArcade.A - 10);
                        Screen_Title.Color_ReturnToArcade = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                }
                else if (Screen_Title.ActiveSelection == 3)
                {
                    // Selection 3 highlights ReturnToArcade, the same index that calls Exit when
                    // the transition completes.
                    if (Screen_Title.Color_ReturnToArcade.A < 255)
                    {
                        byte alpha = (byte)(Screen_Title.Color_ReturnToArcade.A + 10);
                        Screen_Title.Color_ReturnToArcade = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_Title.Color_Play.A > 155)
                    {
                        byte alpha = (byte)(Screen_Title.Color_Play.A - 10);
                        Screen_Title.Color_Play = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_Title.Color_Achievements.A > 155)
                    {
                        byte alpha = (byte)(Screen_Title.Color_Achievements.A - 10);
                        Screen_Title.Color_Achievements = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_Title.Color_HelpAndOptions.A > 155)
                    {
                        byte alpha = (byte)(Screen_Title.Color_HelpAndOptions.A - 10);
                        Screen_Title.Color_HelpAndOptions = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                }
            }
        }
        /// <summary>
        /// Content loading is split into one step per call, with LoadedState as the step index.
        /// Each step requires LoadingUpdated to be true and clears it, so the next step runs only
        /// after the flag is set to true again; this spreads the work across many calls.
        /// </summary>
        private void UpdateLoadScreen(GameTime gameTime)
        {
            // Nothing loads, and LoadedState does not change, until StartLoadingOtherGraphics is
            // true.
            if(StartLoadingOtherGraphics)
            {
                // States 0 to 6 load model data, passing the state itself as the index, so model
                // indices 0 to 6 are loaded over seven steps.
                if(LoadedState < 7 && LoadingUpdated)
                {
                    ModelMan.LoadModelData(content, LoadedState);
                    LoadedState++;
                    LoadingUpdated = false;
                }
                else if (LoadedState < 17 && LoadingUpdated)
                {
                    // States 7 to 16 load textures with the index shifted down by 7, giving
                    // indices 0 to 9; for example, state 12 loads texture index 5.
                    TextureMan.LoadTextureData(content,graphics, LoadedState-7);
                    LoadedState++;
                    LoadingUpdated = false;
                }
                else if(LoadedState == 17 && LoadingUpdated)
                {
                    // States 17, 18 and 19 each load one item in fixed order: terrain base
                    // graphics, then water graphics, then the Materhorn sprite font.
                    myTerrain.LoadBaseGraphics(content);
                    LoadedState++;
                    LoadingUpdated = false;
                }
                else if (LoadedState == 18 && LoadingUpdated)
                {
                    this.myWater.LoadGraphics(content);
                    LoadedState++;
                    LoadingUpdated = false;
                }
                else if (LoadedState == 19 && LoadingUpdated)
                {
                    Materhorn = content.Load<SpriteFont>("Materhorn");
                    LoadedState++;
                    LoadingUpdated = false;
                }
                else if (LoadingUpdated)
                {
                    // From state 20 on, each call with LoadingUpdated true sets menu 0 and
                    // increments LoadedState. Unlike the earlier steps, this branch leaves
                    // LoadingUpdated set.
                    CurrentMenu = 0;
                    LoadedState++;
                }
            }
        }
        /// <summary>
        /// Works like UpdateTitle: a 60-call transition, a gliding bar and alpha fades. When the
        /// transition finishes, it builds the new game instead of choosing among several menus.
        /// </summary>
        private void UpdateGameTypeSelection(GameTime gameTime)
        {
            if (Screen_GameType.TransitionOut)
            {
                Screen_GameType.Animated = true;
                Screen_GameType.TransitionOutCount++;
                // As on the title screen, counting from 0, this block runs on the 61st call made
                // while TransitionOut is set.
                if (Screen_GameType.TransitionOutCount > 60)
                {
                    // CurrentMenu holds 7 while the new game is being created, and is 1 by the
                    // time this block ends.
                    CurrentMenu = 7;
                    // The game-type screen is replaced before the game is created, so any later
                    // return to it starts from the constructor's state.
                    Screen_GameType = new Screen_GameTypeClass();
                    // GameType 3 selects NewMultiPlayerGame. Every other value selects
                    // NewSinglePlayerGame, which matches the GameType 3 early return in UpdateHUD.
                    if (GameType != 3)
                    {
                        NewSinglePlayerGame(gameTime);
                    }
                    else
                    {
                        NewMultiPlayerGame(gameTime);
                    }
                    // Reset runs after the game is created and reads Players[0].MissionNumber
                    // together with GameType, so the briefing sees player state as the new game
                    // left it.
                    Screen_Mission.Reset(myPlayerInfo.Players[0].MissionNumber, GameType);
                    CurrentMenu = 1;
                }
            }
            // Engines are turned off on every call to this screen, just as on the title screen.
            TurnOffEngines();
            if (Screen_GameType.SelectionBarPosition.Y < Screen_GameType.SelectionBarTarget.Y)
            {
                Screen_GameType.SelectionBarPosition.Y += 2;
            }
            else if (Screen_GameType.SelectionBarPosition.Y > Screen_GameType.SelectionBarTarget.Y)
            {
                Screen_GameType.SelectionBarPosition.Y -= 2;
            }
            // Same 10-unit snap as the title bar. The fades below wait for it, so the highlight
            // changes only once the bar has reached its row.
            if (Math.Abs(Screen_GameType.SelectionBarPosition.Y - Screen_GameType.SelectionBarTarget.Y) < 10)
            {
                Screen_GameType.SelectionBarPosition.Y = Screen_GameType.SelectionBarTarget.Y;
                // This screen uses the same four color field names as the title screen, with
                // selections 0 to 3 each brightening one entry toward 255 and dimming the rest
                // toward 155.
                if (Screen_GameType.ActiveSelection == 0)
                {
                    if (Screen_GameType.Color_Play.A < 255)
                    {
                        byte alpha = (byte)(Screen_GameType.Color_Play.A + 10);
                        Screen_GameType.Color_Play = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_GameType.Color_Achievements.A > 155)
                    {
                        byte alpha = (byte)(Screen_GameType.Color_Achievements.A - 10);
                        Screen_GameType.Color_Achievements = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_GameType.Color_HelpAndOptions.A > 155)
                    {
                        byte alpha = (byte)(Screen_GameType.Color_HelpAndOptions.A - 10);
                        Screen_GameType.Color_HelpAndOptions = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_GameType.Color_ReturnToArcade.A > 155)
                    {
                        byte alpha = (byte)(Screen_GameType.Color_ReturnToArcade.A - 10);
                        Screen_GameType.Color_ReturnToArcade = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                }
                else if (Screen_GameType.ActiveSelection == 1)
                {
                    if (Screen_GameType.Color_Achievements.A < 255)
                    {
                        byte alpha = (byte)(Screen_GameType.Color_Achievements.A + 10);
                        Screen_GameType.Color_Achievements = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_GameType.Color_Play.A > 155)
                    {
                        byte alpha = (byte)(Screen_GameType.Color_Play.A - 10);
                        Screen_GameType.Color_Play = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_GameType.Color_HelpAndOptions.A > 155)
                    {
                        byte alpha = (byte)(Screen_GameType.Color_HelpAndOptions.A - 10);
                        Screen_GameType.Color_HelpAndOptions = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_GameType.Color_ReturnToArcade.A > 155)
                    {
                        byte alpha = (byte)(Screen_GameType.Color_ReturnToArcade.A - 10);
                        Screen_GameType.Color_ReturnToArcade = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                }
                else if (Screen_GameType.ActiveSelection == 2)
                {
                    if (Screen_GameType.Color_HelpAndOptions.A < 255)
                    {
                        byte alpha = (byte)(Screen_GameType.Color_HelpAndOptions.A + 10);
                        Screen_GameType.Color_HelpAndOptions = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_GameType.Color_Play.A > 155)
                    {
                        byte alpha = (byte)(Screen_GameType.Color_Play.A - 10);
                        Screen_GameType.Color_Play = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_GameType.Color_Achievements.A > 155)
                    {
                        byte alpha = (byte)(Screen_GameType.Color_Achievements.A - 10);
                        Screen_GameType.Color_Achievements = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_GameType.Color_ReturnToArcade.A > 155)
                    {
                        byte alpha = (byte)(Screen_GameType.Color_ReturnToArcade.A - 10);
                        Screen_GameType.Color_ReturnToArcade = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                }
                else if (Screen_GameType.ActiveSelection == 3)
                {
                    if (Screen_GameType.Color_ReturnToArcade.A < 255)
                    {
                        byte alpha = (byte)(Screen_GameType.Color_ReturnToArcade.A + 10);
                        Screen_GameType.Color_ReturnToArcade = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_GameType.Color_Play.A > 155)
                    {
                        byte alpha = (byte)(Screen_GameType.Color_Play.A - 10);
                        Screen_GameType.Color_Play = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_GameType.Color_Achievements.A > 155)
                    {
                        byte alpha = (byte)(Screen_GameType.Color_Achievements.A - 10);
                        Screen_GameType.Color_Achievements = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                    if (Screen_GameType.Color_HelpAndOptions.A > 155)
                    {
                        byte alpha = (byte)(Screen_GameType.Color_HelpAndOptions.A - 10);
                        Screen_GameType.Color_HelpAndOptions = new Color((byte)255, (byte)255, (byte)255, alpha);
                    }
                }
            }
        }
        /// <summary>
        /// The intro runs in stages, one small change per call: first the title slides, then the
        /// box grows, then the box rotates. After MissionBriefingAnimated is set, only targetalpha
        /// changes.
        /// </summary>
        private void UpdateHelp(GameTime gameTime)
        {
            if (!Screen_Help.MissionBriefingAnimated)
            {
                // The title moves up one unit per call until its Y is no longer above -12.
                if (Screen_Help.MissionBriefingTitlePos.Y > -12)
                {
                    Screen_Help.MissionBriefingTitlePos.Y -= 1;
                    // The cue fires only when Y equals -12 right after a decrement. Whole-unit
                    // steps from a whole-number start land on that value once, so the sound plays
                    // a single time.
                    if (Screen_Help.MissionBriefingTitlePos.Y == -12)
                    {
                        soundBank.PlayCue("Homing");
                    }
                }
                else
                {
                    // The box scale grows by 0.05 per call until it reaches 0.7, which takes about
                    // 14 calls from 0. Rotation starts only after that.
                    if (Screen_Help.boxscale < 0.7f)
                    {
                        Screen_Help.boxscale += 0.05f;
                    }
                    else if (Screen_Help.boxrot > 0.0f)
                    {
                        // Rotation then drops 4 units per call until it is zero or below.
                        Screen_Help.boxrot -= 4.0f;
                    }
                    else
                    {
                        // Setting the flag ends all three stages for good. The second Homing cue
                        // marks the end of the box animation.
                        Screen_Help.MissionBriefingAnimated = true;
                        soundBank.PlayCue("Homing");
                    }
                }
            }
            else
            {
                // After the intro, targetalpha rises 0.01 per call, about 100 calls from 0, and
                // stops once it reaches 1.
                if (Screen_Help.targetalpha < 1.0f)
                {
                    Screen_Help.targetalpha += 0.01f;
                }
            }
        }

        /// <summary>
        /// Keeps the briefing music going, moves a jet along Z with an occasional random restart,
        /// and then runs the same staged intro as UpdateHelp on Screen_Mission.
        /// </summary>
        private void UpdateMissionBriefing(GameTime gameTime)
        {
            // A new "alien" cue is fetched and played when none exists, or when the current one is
            // disposed or no longer playing. The music therefore restarts for as long as this
            // method keeps being called.
            if(cueIntroMusic == null)
            {
                cueIntroMusic = soundBank.GetCue("alien");
                cueIntroMusic.Play();
            }
            else if (cueIntroMusic.IsDisposed == true || !cueIntroMusic.IsPlaying)
            {
                cueIntroMusic = soundBank.GetCue("alien");
                cueIntroMusic.Play();
            }
            
            // The jet advances 5 units in Z on every call, including after it has passed 100.
            Screen_Mission.JetPosition.Z += 5;
            if (Screen_Mission.JetPosition.Z >= 100)
            {
                // random.Next(0, 10000) returns 0 to 9999, and only the 49 values from 9951 to
                // 9999 pass. That gives about a 0.49% chance per call that the jet restarts once
                // it is at 100 or beyond.
                if (random.Next(0, 10000) > 9950)
                {
                    // From -1500, 5-unit steps reach -500 after 200 calls, which triggers the
                    // flyby sound, and reach 100 after another 120 calls.
                    Screen_Mission.JetPosition.Z = -1500;
                }
            }
            else if (Screen_Mission.JetPosition.Z == -500)
            {
                // The exact comparison works because steps of 5 from -1500 always pass through
                // -500. That happens once per run, and only if the jet starts on that grid.
                soundBank.PlayCue("JetFlybyFast");
            }

            // Same staged intro as in UpdateHelp, applied to Screen_Mission: slide the title to
            // -12, grow the box to 0.7, rotate it down to 0, then fade targetalpha up to 1.
            if (!Screen_Mission.MissionBriefingAnimated)
            {
                if (Screen_Mission.MissionBriefingTitlePos.Y > -12)
                {
                    Screen_Mission.MissionBriefingTitlePos.Y -= 1;
                    if (Screen_Mission.MissionBriefingTitlePos.Y == -12)
                    {
                        soundBank.PlayCue("Homing");
                    }
                }
                else
                {
                    if (Screen_Mission.boxscale < 0.7f)
                    {
                        Screen_Mission.boxscale += 0.05f;
                    }
                    else if (Screen_Mission.boxrot > 0.0f)
                    {
                        Screen_Mission.boxrot -= 4.0f;
                    }
                    else
                    {
                        Screen_Mission.MissionBriefingAnimated = true;
                        soundBank.PlayCue("Homing");
                    }
                }
            }
            else
            {
                if (Screen_Mission.targetalpha < 1.0f)
                {
                    Screen_Mission.targetalpha += 0.01f;
                }
            }
        }



    }
}
