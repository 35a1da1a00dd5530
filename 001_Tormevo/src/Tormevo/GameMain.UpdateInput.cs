/*
 * Turns gamepad and keyboard input into actions for the menus and for play, once per call to
 * UpdateInput. A single branch on CurrentMenu picks the screen. Each branch reads the pads or the
 * keyboard state in newState, then changes screen objects, player units, sounds or CurrentMenu
 * itself. Repeated presses are throttled by comparing total game time with timestamps in
 * myInputTimers. Every branch shares those timestamps, so a press stamped on one screen can hold
 * off input on the next. After the branch, the keyboard state is saved in oldState.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using GameUtility;
using PowerupNamespace;
using TerrainNamespace;
using ModelManagerNamespace;

namespace Tormevo
{
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Menus read all four pads, so any connected pad can drive them, while most in-play
        /// controls come from the pad stored for each player. Most actions compare
        /// TotalMilliseconds with a stored time plus a fixed gap. For example, with LastAButton at
        /// 1000 and a 250 ms gap, a press at 1200 is ignored and one at 1260 is accepted.
        /// </summary>
        protected void UpdateInput(GameTime gameTime)
        {
            // The pad One state read here is used only for the connection test; it is read again
            // wherever a button is checked.
            GamePadState currentState = GamePad.GetState(PlayerIndex.One);
            // GamePadConnected ends true when at least one of the four pads is connected, and
            // false only when none is.
            if (!currentState.IsConnected
                && !GamePad.GetState(PlayerIndex.Two).IsConnected
                && !GamePad.GetState(PlayerIndex.Three).IsConnected
                && !GamePad.GetState(PlayerIndex.Four).IsConnected)
                GamePadConnected = false;
            else
                GamePadConnected = true;

            // Title screen: A or Space confirms the selected entry, Back or Escape quits, and up
            // or down moves the selection bar.
            if (CurrentMenu == eCURRENTSTATE.TITLE1)
            {
                // Called on every frame this branch runs, as on the other menu screens; during
                // play, vibration is instead set from each player's camera shake further down.
                StopAllShake();
                // The pad holding A becomes primplayer. Pads are checked from One to Four, so if
                // several hold A in the same frame the highest-numbered one wins. This runs before
                // the debounce below, so primplayer can change even on a press that is otherwise
                // ignored.
                currentState = GamePad.GetState(PlayerIndex.One);
                if (currentState.Buttons.A == ButtonState.Pressed)
                    primplayer = PlayerIndex.One;
                currentState = GamePad.GetState(PlayerIndex.Two);
                if (currentState.Buttons.A == ButtonState.Pressed)
                    primplayer = PlayerIndex.Two;
                currentState = GamePad.GetState(PlayerIndex.Three);
                if (currentState.Buttons.A == ButtonState.Pressed)
                    primplayer = PlayerIndex.Three;
                currentState = GamePad.GetState(PlayerIndex.Four);
                if (currentState.Buttons.A == ButtonState.Pressed)
                    primplayer = PlayerIndex.Four;
                // Space on the keyboard counts the same as A on any pad.
                if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed
                    || newState.IsKeyDown(Keys.Space))
                {
                // 250 ms gap on the A timestamp; the stamp is taken only when the press is
                // accepted.
                if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastAButton + 250)
                {
                    myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;
                    soundBank.PlayCue("menu_select");
                    // TransitionOut asks the title screen to leave; CurrentMenu is not changed in
                    // this branch.
                    Screen_Title.TransitionOut = true;
                }
                }
                // Quitting needs both the Back and the B timestamps to be more than 250 ms old,
                // and neither is stamped in this branch. The game-type, help and mission-select
                // screens stamp LastBButton when their B or Escape returns here, so a key still
                // held from those screens cannot quit straight away.
                if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Two).Buttons.Back == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Three).Buttons.Back == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Four).Buttons.Back == ButtonState.Pressed
                    || newState.IsKeyDown(Keys.Escape))
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastBackButton + 250)
                        if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastBButton + 250)
                            base.Exit();
                // if DPAD UP pressed
                if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastDPAD + 250)
                {
                    // Up is D-pad up, W, or any upward tilt of a left stick on any pad; even a
                    // slight positive Y counts.
                    if (GamePad.GetState(PlayerIndex.One).DPad.Up == ButtonState.Pressed
                        || GamePad.GetState(PlayerIndex.Two).DPad.Up == ButtonState.Pressed
                        || GamePad.GetState(PlayerIndex.Three).DPad.Up == ButtonState.Pressed
                        || GamePad.GetState(PlayerIndex.Four).DPad.Up == ButtonState.Pressed
                        || newState.IsKeyDown(Keys.W)
                        || GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y > 0
                        || GamePad.GetState(PlayerIndex.Two).ThumbSticks.Left.Y > 0
                        || GamePad.GetState(PlayerIndex.Three).ThumbSticks.Left.Y > 0
                        || GamePad.GetState(PlayerIndex.Four).ThumbSticks.Left.Y > 0
                        )
                    {
                        soundBank.PlayCue("menu_select");

                        bool endpass = false;
                        // Entry 1 is skipped, so only 0, 2 and 3 can be selected. Moving up from 2
                        // lands on 1 and is pushed to 0; moving up from 0 goes to -1 and wraps to
                        // 3.
                        Screen_Title.ActiveSelection--;
                        if (Screen_Title.ActiveSelection == 1)
                            Screen_Title.ActiveSelection = 0;
                        if (Screen_Title.ActiveSelection < 0)
                        {
                            Screen_Title.ActiveSelection = 3;
                            endpass = true;
                        }
                        // Each entry has a fixed target height for the selection bar.
                        if (Screen_Title.ActiveSelection == 0)
                            Screen_Title.SelectionBarTarget = new Vector3(0, 7, 0);
                        else if (Screen_Title.ActiveSelection == 1)
                            Screen_Title.SelectionBarTarget = new Vector3(0, -4, 0);
                        else if (Screen_Title.ActiveSelection == 2)
                            Screen_Title.SelectionBarTarget = new Vector3(0, -18, 0);
                        else if (Screen_Title.ActiveSelection == 3)
                            Screen_Title.SelectionBarTarget = new Vector3(0, -30, 0);
                        // On a wrap the bar jumps straight to its target and its colour is reset
                        // to translucent white; without a wrap only the target changes.
                        if (endpass)
                        {
                            Screen_Title.SelectionBar = new Color(255, 255, 255, 50);
                            Screen_Title.SelectionBarPosition = Screen_Title.SelectionBarTarget;
                        }
                        // Stamping LastDPAD here also keeps the down block below from running in
                        // the same frame, because its check needs more than 250 ms since this
                        // stamp.
                        myInputTimers.LastDPAD = gameTime.TotalGameTime.TotalMilliseconds;
                    }
                }
                // if DPAD DOWN pressed
                if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastDPAD + 250)
                {
                    // Down mirrors up: D-pad down, S, or any negative Y on a left stick.
                    if (GamePad.GetState(PlayerIndex.One).DPad.Down == ButtonState.Pressed
                        || GamePad.GetState(PlayerIndex.Two).DPad.Down == ButtonState.Pressed
                        || GamePad.GetState(PlayerIndex.Three).DPad.Down == ButtonState.Pressed
                        || GamePad.GetState(PlayerIndex.Four).DPad.Down == ButtonState.Pressed
                        || newState.IsKeyDown(Keys.S)
                        || GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y < 0
                        || GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y < 0
                        || GamePad.GetState(PlayerIndex.Two).ThumbSticks.Left.Y < 0
                        || GamePad.GetState(PlayerIndex.Three).ThumbSticks.Left.Y < 0
                        || GamePad.GetState(PlayerIndex.Four).ThumbSticks.Left.Y < 0
                        )
                    {
                        soundBank.PlayCue("menu_select");

                        bool endpass = false;
                        // Moving down from 0 reaches 1 and is pushed to 2; moving down from 3
                        // reaches 4 and wraps to 0, which snaps the bar as on the way up.
                        Screen_Title.ActiveSelection++;
                        if (Screen_Title.ActiveSelection == 1)
                            Screen_Title.ActiveSelection = 2;
                        if (Screen_Title.ActiveSelection > 3)
                        {
                            Screen_Title.ActiveSelection = 0;
                            endpass = true;
                        }
                        if (Screen_Title.ActiveSelection == 0)
                            Screen_Title.SelectionBarTarget = new Vector3(0, 7, 0);
                        else if (Screen_Title.ActiveSelection == 1)
                            Screen_Title.SelectionBarTarget = new Vector3(0, -4, 0);
                        else if (Screen_Title.ActiveSelection == 2)
                            Screen_Title.SelectionBarTarget = new Vector3(0, -18, 0);
                        else if (Screen_Title.ActiveSelection == 3)
                            Screen_Title.SelectionBarTarget = new Vector3(0, -30, 0);
                        if (endpass)
                        {
                            Screen_Title.SelectionBar = new Color(255, 255, 255, 50);
                            Screen_Title.SelectionBarPosition = Screen_Title.SelectionBarTarget;
                        }
                        // Up and down share LastDPAD, so together they act at most once per 250
                        // ms.
                        myInputTimers.LastDPAD = gameTime.TotalGameTime.TotalMilliseconds;
                    }
                }
            }
            else if (CurrentMenu == eCURRENTSTATE.TITLE2)
            {
                // Screen that the game-over and mission-complete branches return to after
                // resetting Screen_Mission. A or Space starts play, and B or Escape goes back to
                // game-type selection.
                StopAllShake();
                if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed
                    || newState.IsKeyDown(Keys.Space)
                    )
                {
                    // The gap here is 500 ms, twice the usual menu gap, so an A stamp from the
                    // previous screen holds this one off for longer.
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastAButton + 500)
                    {
                        // The intro cue is stopped at once, but only if it exists and is playing;
                        // a null cue is passed over.
                        if (cueIntroMusic != null)
                            if (cueIntroMusic.IsPlaying)
                                cueIntroMusic.Stop(AudioStopOptions.Immediate);
                        soundBank.PlayCue("menu_select");
                        // With IN_GAME set, the next call runs the play branch, whose first frame
                        // sets up the mission intro state before any controls are read.
                        CurrentMenu = eCURRENTSTATE.IN_GAME;

                        myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;

                        if (cueIntroMusic != null)
                            if (cueIntroMusic.IsPlaying)
                                cueIntroMusic.Stop(AudioStopOptions.Immediate);
                    }
                }
                else if (GamePad.GetState(PlayerIndex.One).Buttons.B == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Two).Buttons.B == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Three).Buttons.B == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Four).Buttons.B == ButtonState.Pressed
                    || newState.IsKeyDown(Keys.Escape)
                    )
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastBButton + 250)
                    {
                        // Because this is an else-if, B or Escape is seen only in frames where
                        // neither A nor Space is held.
                        myInputTimers.LastBButton = gameTime.TotalGameTime.TotalMilliseconds;
                        // The game-type screen is reset before it becomes the current menu.
                        Screen_GameType.Reset();
                        CurrentMenu = eCURRENTSTATE.GAMETYPE;
                    }
            }
            else if (CurrentMenu == eCURRENTSTATE.IN_GAME)
            {
                // On the first frame of play the intro is only marked as drawn (see the else
                // branch at the end); controls are handled from the next frame on.
                if (Screen_Mission.IntroDrawn)
                {
                    // TEST2
                    ReconnectController = false;
                    // ReconnectController is cleared and recomputed on every frame. It is true
                    // when player 0's pad is not connected, or, when GameType is 3, player 1's pad
                    // is not connected.
                    if (!GamePad.GetState(myPlayerInfo.Players[0].myIndex).IsConnected)
                        ReconnectController = true;
                    if (GameType == 3)
                        if (!GamePad.GetState(myPlayerInfo.Players[1].myIndex).IsConnected)
                            ReconnectController = true;

                    // currentState1 and currentState2 come from the pad index stored for each
                    // player, not from a fixed pad. currentState2 is refreshed only when GameType
                    // is 3.
                    currentState1 = GamePad.GetState(myPlayerInfo.Players[0].myIndex);
                    if (GameType == 3)
                        currentState2 = GamePad.GetState(myPlayerInfo.Players[1].myIndex);

                    // F1 sets MissionComplete directly.
                    if (newState.IsKeyDown(Keys.F1))
                        MissionComplete = true;

                    // Player1 - Confirm exit - Y
                    if (currentState1.Buttons.Y == ButtonState.Pressed ||
                       newState.IsKeyDown(Keys.X))
                    {
                        // Y (or X on the keyboard) confirms an exit that Back, Start or Escape
                        // raised further down. The pending flag is cleared, the title screen is
                        // launched and the method returns at once, so no other input in this frame
                        // reaches the game.
                        if (ExitGamePending)
                        {
                            ExitGamePending = false;
                            LaunchTitleScreen();
                            CurrentMenu = eCURRENTSTATE.TITLE1;
                            myInputTimers.LastYButton = gameTime.TotalGameTime.TotalMilliseconds;
                            return;
                        }

                        // With no exit pending, Y only stamps its timer.
                        myInputTimers.LastYButton = gameTime.TotalGameTime.TotalMilliseconds;
                    }

                    // Player2 - Y
                    if (GameType == 3)
                    {
                        // Player 2's Y is only stamped; it does not confirm an exit.
                        if (currentState2.Buttons.Y == ButtonState.Pressed)
                        {
                            myInputTimers.LastYButton = gameTime.TotalGameTime.TotalMilliseconds;
                        }
                    }

                    // Player1 - Activate Afterburner
                    if (currentState1.Buttons.B == ButtonState.Pressed ||
                      (newState.IsKeyDown(Keys.LeftControl) && ExitGamePending == false))
                    {
                        // B first closes player 1's weapon purchase panel if it is open, and only
                        // otherwise reaches the afterburner. B has no gap, so if B is still held
                        // on the frame after the panel closes, the afterburner branch runs then.
                        if (DrawWeaponPurchase == true)
                        {
                            DrawWeaponPurchase = false;
                            soundBank.PlayCue("menu_select");
                        }
                        else
                        {
                            // Pressing B stops the help B timeout. The afterburner applies only to
                            // aircraft, so other units ignore B here.
                            myHelp.StopBTimeout();
                            // Activate Afterburner
                            if (myPlayerInfo.Players[0].GetCurrentUnit().IsAircraft())
                                myPlayerInfo.Players[0].GetCurrentUnit().ActivateAfterburner(gameTime);
                        }
                        // Stamped on every frame that B is held.
                        myInputTimers.LastBButton = gameTime.TotalGameTime.TotalMilliseconds;
                    }

                    // Player2 - Activate Afterburner
                    if (GameType == 3)
                    {
                        // Player 2's B mirrors player 1's, with its own panel flag and its own
                        // timestamp, and is ignored while an exit is pending.
                        if (currentState2.Buttons.B == ButtonState.Pressed && ExitGamePending == false)
                        {
                            if (DrawWeaponPurchase2 == true)
                            {
                                DrawWeaponPurchase2 = false;
                                soundBank.PlayCue("menu_select");
                            }
                            else
                            {
                                myHelp.StopBTimeout();
                                // Activate Afterburner
                                if (myPlayerInfo.Players[1].GetCurrentUnit().IsAircraft())
                                    myPlayerInfo.Players[1].GetCurrentUnit().ActivateAfterburner(gameTime);
                            }
                            myInputTimers.LastBButton2 = gameTime.TotalGameTime.TotalMilliseconds;
                        }
                    }

                    // Player1 - Shoot - A
                    if (currentState1.Buttons.A == ButtonState.Pressed ||
                        newState.IsKeyDown(Keys.Space))
                    {
                        // A or Space cancels a pending exit, so the exit prompt is answered with Y
                        // to leave or A to stay.
                        if (ExitGamePending)
                            ExitGamePending = false;

                        // With no purchase panel open, A fires the primary gun of an aircraft when
                        // CanShootNow allows. Ground units do not fire from A; they fire with the
                        // right stick further down.
                        if (DrawWeaponPurchase == false)
                        {
                            myHelp.StopATimeout();

                            if (myPlayerInfo.Players[0].GetCurrentUnit().IsAircraft())
                                if (myPlayerInfo.Players[0].GetCurrentUnit().CanShootNow(gameTime, true))
                                {
                                    // The shot gets a random Y value from random.Next(-5, 5), an
                                    // integer from -5 to 4 because the upper bound is exclusive.
                                    myPlayerInfo.Players[0].GetCurrentUnit().Shoot(new Vector3(0, random.Next(-5, 5), 0));
                                }
                        }
                        else
                        {
                            // With the panel open, A buys the current choice through BuyWeapon(0)
                            // and closes the panel if that returns true. The stamp below is set on
                            // every frame A is held, so the 125 ms gap counts from the last held
                            // frame. Holding A therefore buys at most once, and a new buy needs A
                            // released for more than 125 ms.
                            if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastAButton + 125)
                                if (BuyWeapon(0))
                                    DrawWeaponPurchase = false;
                        }

                        // Stamped on every frame A is held, whatever happened above.
                        myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;
                    }

                    // Player2 - Shoot - A
                    if (GameType == 3)
                    {
                        // Player 2 fires with a zero vector and no random offset, and uses
                        // LastAButton2 for its buy gap.
                        if (currentState2.Buttons.A == ButtonState.Pressed ||
                            newState.IsKeyDown(Keys.Space))
                        {
                            // Unlike player 1's A, player 2's A leaves ExitGamePending as it is.
                            if (DrawWeaponPurchase2 == false)
                            {
                                myHelp.StopATimeout();

                                if (myPlayerInfo.Players[1].GetCurrentUnit().IsAircraft())
                                    if (myPlayerInfo.Players[1].GetCurrentUnit().CanShootNow(gameTime, true))
                                    {
                                        myPlayerInfo.Players[1].GetCurrentUnit().Shoot(new Vector3(0,0,0));
                                    }
                            }
                            else
                            {
                                // Same hold-once rule as for player 1, measured on LastAButton2.
                                if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastAButton2 + 125)
                                    if (BuyWeapon(1))
                                        DrawWeaponPurchase2 = false;
                            }

                            myInputTimers.LastAButton2 = gameTime.TotalGameTime.TotalMilliseconds;
                        }
                    }

                    // Player1 - Drop Bomb - X
                    if (currentState1.Buttons.X == ButtonState.Pressed ||
                        (newState.IsKeyDown(Keys.P) && ExitGamePending == false))
                        if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastXButton + 50)
                        {
                            // Help Stuff
                            if (myHelp.X_Button != 3)
                            {
                                // X has a 50 ms gap. The help hooks run for every accepted press
                                // while myHelp.X_Button is not 3, before any check that a bomb can
                                // actually be dropped.
                                if (myHelp.Objective == 6)
                                    // For Objective 6 TIMEOUT - Drop a bomb or rocket (one time through will do it)
                                    myHelp.StartObjectiveTimeout(gameTime);

                                // The X timeout starts even when the unit cannot drop anything.
                                myHelp.StartXTimeout(gameTime);
                            }

                            // Is player an aircraft?
                            if (myPlayerInfo.Players[0].GetCurrentUnit().IsAircraft()
                                && !myPlayerInfo.Players[0].GetCurrentUnit().Landed)
                                // Can player shoot?
                                if (myPlayerInfo.Players[0].GetCurrentUnit().CanShootNow(gameTime, false))
                            {
                                // Try to shoot!
                                if (myPlayerInfo.Players[0].GetCurrentUnit().DropBomb())
                                {
                                    // Play Drop Bomb Sound
                                    int ktemp = 0;
                                    // A successful drop spawns a PowerUpClass whose kind comes
                                    // from the selected secondary weapon: weapons 4 to 8 map to
                                    // kinds 8 to 12 (weapon number plus four), each with its own
                                    // sound. Any other weapon number leaves ktemp at 0 and plays
                                    // nothing. If DropBomb returns false, the menu_select cue
                                    // plays instead.
                                    if (myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 4)
                                    {
                                        ktemp = 8;
                                        soundBank.PlayCue("hatch");
                                    }
                                    else if (myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 5) // Rocket
                                    {
                                        ktemp = 9;
                                        soundBank.PlayCue("RocketsLo");
                                    }
                                    else if (myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 6)
                                    {
                                        ktemp = 10;
                                        soundBank.PlayCue("hatch");
                                    }
                                    else if (myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 7)
                                    {
                                        ktemp = 11;
                                        soundBank.PlayCue("hatch");
                                    }
                                    else if (myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 8)
                                    {
                                        ktemp = 12;
                                        soundBank.PlayCue("hatch");
                                    }

                                    // The object is created for player 0 at the unit's current
                                    // body position and added to the shared PowerUps list.
                                    PowerUpClass temp = new PowerUpClass(ktemp, ModelMan, graphics, content, TextureMan, soundBank, myPlayerInfo.Players[0], myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition, myTerrain, gameTime);
                                    PowerUps.Add(temp);
                                    // The dropped object takes the unit's heading.
                                    temp.BodyRotation = myPlayerInfo.Players[0].GetCurrentUnit().BodyRotation;

                                    // Non-rocket drops start at half the unit's speed. A rocket
                                    // (weapon 5) adds the unit's speed to whatever speed it was
                                    // given on creation. For example, with the unit at speed 10, a
                                    // bomb starts at 5 and a rocket with its own speed s starts at
                                    // s + 10.
                                    if (myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary != 5) // If not Rocket
                                        temp.Speed = myPlayerInfo.Players[0].GetCurrentUnit().Speed / 2;
                                    else
                                        temp.Speed += myPlayerInfo.Players[0].GetCurrentUnit().Speed;
                                }
                                else
                                    soundBank.PlayCue("menu_select");

                            }

                            // Stamped for every X press that passes the 50 ms gap, whether or not
                            // anything dropped.
                            myInputTimers.LastXButton = gameTime.TotalGameTime.TotalMilliseconds;
                        }
                    // Player2 - Drop Bomb - X
                    if (GameType == 3)
                    {
                        // Player 2's X has no help hooks and no keyboard key. Only the rocket
                        // plays a sound; the other kinds spawn silently.
                        if (currentState2.Buttons.X == ButtonState.Pressed)
                            if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastXButton2 + 50)
                            {
                                // Is player an aircraft?
                                if (myPlayerInfo.Players[1].GetCurrentUnit().IsAircraft()
                                    && !myPlayerInfo.Players[1].GetCurrentUnit().Landed)
                                {
                                    // Can player shoot?
                                    if (myPlayerInfo.Players[1].GetCurrentUnit().CanShootNow(gameTime, false))
                                    {
                                        // Try to shoot!
                                        if (myPlayerInfo.Players[1].GetCurrentUnit().DropBomb())
                                        {
                                            // Play Drop Bomb Sound
                                            int ktemp = 0;
                                            // Same kind mapping as for player 1: weapon number
                                            // plus four, or 0 for anything else.
                                            if (myPlayerInfo.Players[1].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 4)
                                                ktemp = 8;
                                            else if (myPlayerInfo.Players[1].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 5) // Rocket
                                            {
                                                ktemp = 9;
                                                soundBank.PlayCue("RocketsLo");
                                            }
                                            else if (myPlayerInfo.Players[1].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 6)
                                                ktemp = 10;
                                            else if (myPlayerInfo.Players[1].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 7)
                                                ktemp = 11;
                                            else if (myPlayerInfo.Players[1].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 8)
                                                ktemp = 12;

                                            // Created for player 1, at player 1's unit position.
                                            PowerUpClass temp = new PowerUpClass(ktemp, ModelMan, graphics, content, TextureMan, soundBank, myPlayerInfo.Players[1], myPlayerInfo.Players[1].GetCurrentUnit().BodyPosition, myTerrain, gameTime);
                                            PowerUps.Add(temp);
                                            temp.BodyRotation = myPlayerInfo.Players[1].GetCurrentUnit().BodyRotation;

                                            // Same speed rule as for player 1: half the unit's
                                            // speed, or the rocket's own speed plus the unit's.
                                            if (myPlayerInfo.Players[1].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary != 5) // If not Rocket
                                                temp.Speed = myPlayerInfo.Players[1].GetCurrentUnit().Speed / 2;
                                            else
                                                temp.Speed += myPlayerInfo.Players[1].GetCurrentUnit().Speed;
                                        }
                                        else
                                            soundBank.PlayCue("menu_select");

                                    }
                                }
                                else
                                {
                                    // When player 2's unit is not an airborne aircraft, X instead
                                    // opens the weapon purchase panel. It does so only if the unit
                                    // is landed and the panel is not already open.
                                    if (myPlayerInfo.Players[1].GetCurrentUnit().Landed
                                        && DrawWeaponPurchase2 == false)
                                    {
                                        // Picks the lowest index below WeaponChoices for which
                                        // CheckIfWeaponExists(1, i) is false. For example, with
                                        // WeaponChoices 4 and that check true for 0 and 1 but
                                        // false for 2, the panel opens on choice 2. If the check
                                        // is true for every index, or WeaponChoices is 0, the
                                        // panel stays closed.
                                        bool isfound = false;
                                        int i;
                                        for (i = 0; i < WeaponChoices; i++)
                                        {
                                            if (CheckIfWeaponExists(1, i) == false) // not exist
                                            {
                                                isfound = true;
                                                break;
                                            }
                                        }

                                        // Opening the panel sets the starting choice and plays the
                                        // RocketsLo cue.
                                        if (isfound == true)
                                        {
                                            DrawWeaponPurchase2 = true;
                                            BuyWeapon_CurChoice2 = i;
                                            soundBank.PlayCue("RocketsLo");
                                        }
                                    }
                                }


                                // Stamped after any X press that passes the gap, including one
                                // that neither drops nor opens the panel.
                                myInputTimers.LastXButton2 = gameTime.TotalGameTime.TotalMilliseconds;
                            }
                    }


                    // KEYBOARD
                    if (GameType != 8)
                    {
			    // Keyboard steering applies to whichever player CurrentPlayer() returns and is
			    // skipped when GameType is 8. Each key needs a current unit that is not null and
			    // is IsMovable. Keys are checked one by one, so opposite keys held together both
			    // act in the same frame. A and D also step the purchase panel further down, so
			    // with the panel open they both turn the unit and change the choice.
			    if (newState.IsKeyDown(Keys.A) ||
			        newState.IsKeyDown(Keys.Left))
			    {
				if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit() != null)
				    if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().IsMovable())
                        myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().TurnLeft();
			    }

			   // D or Right turns right, once per frame while held.
			   if (newState.IsKeyDown(Keys.D) ||
			       newState.IsKeyDown(Keys.Right))
			   {
				if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit() != null)
				    if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().IsMovable())
                        myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().TurnRight();
			    }

			   // S or Down calls SlowDown on every frame the key is held, with no gap.
			   if (newState.IsKeyDown(Keys.S) ||
			       newState.IsKeyDown(Keys.Down))
			   {
				if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit() != null)
				    if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().IsMovable())
                        myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().SlowDown();
			    }

			   // W or Up calls SpeedUp on every frame the key is held.
			   if (newState.IsKeyDown(Keys.W) ||
			       newState.IsKeyDown(Keys.Up))
			   {
				if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit() != null)
				    if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().IsMovable())
                        myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().SpeedUp();
			    }
                    }

                    // Player1 - Shoot - right thumbstick
                    if (currentState1.ThumbSticks.Right.X != 0 || currentState1.ThumbSticks.Right.Y != 0)
                    {
                            {
                                Vector2 Point1;
                                Vector2 Point2;
                                Point1 = new Vector2(0, 0);
                                Point2 = new Vector2(0, 0);
                                // The right stick aims and fires only for units that are not
                                // aircraft; aircraft fire with A.
                                if (myPlayerInfo.Players[0].GetCurrentUnit() != null)
                                    if (!myPlayerInfo.Players[0].GetCurrentUnit().IsAircraft())
                                    {

                                        // With Point1 at the origin, Atan2(0 - y, 0 - x) is the
                                        // angle of the reversed stick. The factor
                                        // 57.29577951308232 is 180/pi, turning radians into
                                        // degrees, and adding 180 turns the angle back to the
                                        // stick's own direction. For example, stick (0, 1) gives
                                        // Atan2(-1, 0) = -90, so 90; stick (1, 0) gives 180 + 180
                                        // = 360, stored as 0.
                                        Point2.X += currentState1.ThumbSticks.Right.X;
                                        Point2.Y += currentState1.ThumbSticks.Right.Y;
                                        TargetAngle = 180 + (float)(57.29577951308232 * (Math.Atan2((Point1.Y - Point2.Y), (Point1.X - Point2.X))));
                                        // An exact 360 is folded to 0, so the angle passed on
                                        // stays within 0 to below 360.
                                        if (TargetAngle == 360.0f)
                                            TargetAngle = 0;
                                        if (TargetAngle > 360.0f)
                                            TargetAngle -= 360.0f;

                                        // The first angle, from the stick as read, sets the turret
                                        // rotation.
                                        myPlayerInfo.Players[0].GetCurrentUnit().SetTurretRot1(new Vector3(0, TargetAngle, 0));

                                        // REVERSE - for AI
                                        Point1 = new Vector2(0, 0);
                                        // This second pass negates the stick's Y before the same
                                        // formula, which mirrors the angle. For example, stick (0,
                                        // 1) now gives Atan2(1, 0) = 90, so 270. The mirrored
                                        // angle is the one passed to Shoot, and TargetAngle keeps
                                        // it after this block.
                                        Point2 = new Vector2(0, 0);
                                        Point2.X += currentState1.ThumbSticks.Right.X;
                                        Point2.Y -= currentState1.ThumbSticks.Right.Y;
                                        TargetAngle = 180 + (float)(57.29577951308232 * (Math.Atan2((Point1.Y - Point2.Y), (Point1.X - Point2.X))));
                                        if (TargetAngle == 360.0f)
                                            TargetAngle = 0;
                                        if (TargetAngle > 360.0f)
                                            TargetAngle -= 360.0f;

                                        // The turret follows any nonzero stick, but firing needs a
                                        // deflection over 0.1 on either axis, so small tilts aim
                                        // without shooting.
                                        if (Math.Abs(currentState1.ThumbSticks.Right.X) > 0.1f || Math.Abs(currentState1.ThumbSticks.Right.Y) > 0.1f)
                                        {
                                            // CanShootNow decides the fire rate; the stick itself
                                            // has no gap.
                                            if (myPlayerInfo.Players[0].GetCurrentUnit().CanShootNow(gameTime, true))
                                            {
                                                myPlayerInfo.Players[0].GetCurrentUnit().Shoot(new Vector3(0, TargetAngle, 0));
                                            }

                                        }

                                        // LastRightThumb is stamped whenever a ground unit reads a
                                        // nonzero stick, even if nothing fires.
                                        myInputTimers.LastRightThumb = gameTime.TotalGameTime.TotalMilliseconds;
                                    }
                            }
                    }
                    // Player2 - Shoot - right thumbstick
                    if (GameType == 3)
                    {
                        // Player 2's right stick goes through the same steps with currentState2
                        // and Players[1], and stamps the same LastRightThumb field.
                        if (currentState2.ThumbSticks.Right.X != 0 || currentState2.ThumbSticks.Right.Y != 0)
                        {
                            {
                                Vector2 Point1;
                                Vector2 Point2;
                                Point1 = new Vector2(0, 0);
                                Point2 = new Vector2(0, 0);
                                if (myPlayerInfo.Players[1].GetCurrentUnit() != null)
                                    if (!myPlayerInfo.Players[1].GetCurrentUnit().IsAircraft())
                                    {

                                        Point2.X += currentState2.ThumbSticks.Right.X;
                                        Point2.Y += currentState2.ThumbSticks.Right.Y;
                                        TargetAngle = 180 + (float)(57.29577951308232 * (Math.Atan2((Point1.Y - Point2.Y), (Point1.X - Point2.X))));
                                        if (TargetAngle == 360.0f)
                                            TargetAngle = 0;
                                        if (TargetAngle > 360.0f)
                                            TargetAngle -= 360.0f;

                                        // Player 1's turret takes the unmirrored angle.
                                        myPlayerInfo.Players[1].GetCurrentUnit().SetTurretRot1(new Vector3(0, TargetAngle, 0));

                                        // REVERSE - for AI
                                        Point1 = new Vector2(0, 0);
                                        Point2 = new Vector2(0, 0);
                                        Point2.X += currentState2.ThumbSticks.Right.X;
                                        // The Y value is negated again, as for player 0, to get
                                        // the angle passed to Shoot.
                                        Point2.Y -= currentState2.ThumbSticks.Right.Y;
                                        TargetAngle = 180 + (float)(57.29577951308232 * (Math.Atan2((Point1.Y - Point2.Y), (Point1.X - Point2.X))));
                                        if (TargetAngle == 360.0f)
                                            TargetAngle = 0;
                                        if (TargetAngle > 360.0f)
                                            TargetAngle -= 360.0f;

                                        // Same 0.1 firing threshold as for the first player.
                                        if (Math.Abs(currentState2.ThumbSticks.Right.X) > 0.1f || Math.Abs(currentState2.ThumbSticks.Right.Y) > 0.1f)
                                        {
                                            if (myPlayerInfo.Players[1].GetCurrentUnit().CanShootNow(gameTime, true))
                                            {
                                                myPlayerInfo.Players[1].GetCurrentUnit().Shoot(new Vector3(0, TargetAngle, 0));
                                            }

                                        }

                                        // Stamps the LastRightThumb field that the first player's
                                        // block also uses.
                                        myInputTimers.LastRightThumb = gameTime.TotalGameTime.TotalMilliseconds;
                                    }
                            }
                        }
                    }


                    // Player1 - Drive - left thumb stick
                    if (currentState1.ThumbSticks.Left.X != 0 || currentState1.ThumbSticks.Left.Y != 0)
                    {
                        // Player 1 cannot drive while an exit is pending. Beyond the nonzero test,
                        // the raw stick X and Y go to AdjustDirectionAndSpeed with no dead zone.
                        if (ExitGamePending == false)
                            if (myPlayerInfo.Players[0].GetCurrentUnit() != null)
                                if (myPlayerInfo.Players[0].GetCurrentUnit().IsMovable())
                                    {
                                        myPlayerInfo.Players[0].GetCurrentUnit().AdjustDirectionAndSpeed(currentState1.ThumbSticks.Left.X, currentState1.ThumbSticks.Left.Y);
                                        myInputTimers.LastLeftThumb = gameTime.TotalGameTime.TotalMilliseconds;
                                    }
                    }
                    // Player2 - Drive - left thumb stick
                    if (GameType == 3)
                    {
                        if (currentState2.ThumbSticks.Left.X != 0 || currentState2.ThumbSticks.Left.Y != 0)
                        {
                            if (myPlayerInfo.Players[1].GetCurrentUnit() != null)
                                if (myPlayerInfo.Players[1].GetCurrentUnit().IsMovable())
                                {
                                    // Same call as for the first player, for player 1's unit,
                                    // stamping the shared LastLeftThumb.
                                    myPlayerInfo.Players[1].GetCurrentUnit().AdjustDirectionAndSpeed(currentState2.ThumbSticks.Left.X, currentState2.ThumbSticks.Left.Y);
                                    myInputTimers.LastLeftThumb = gameTime.TotalGameTime.TotalMilliseconds;
                                }
                        }
                    }

                    // Player1 - Switch Weapon - Left Shoulder
                    if (currentState1.Buttons.LeftShoulder == ButtonState.Pressed ||
                        newState.IsKeyDown(Keys.OemComma))
                        if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastLeftShoulder + 125)
                        {
                            // Left shoulder or comma cycles the primary weapon at most once per
                            // 125 ms while held, so no more than eight times a second.
                            myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.SelectNextWeapon();

                            myInputTimers.LastLeftShoulder = gameTime.TotalGameTime.TotalMilliseconds;
                        }
                    // Player2 - Switch Weapon - Left Shoulder
                    if (GameType == 3)
                    {
                        if (currentState2.Buttons.LeftShoulder == ButtonState.Pressed)
                            if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastLeftShoulder2 + 125)
                            {
                                // Player 1's left shoulder uses its own timer, LastLeftShoulder2,
                                // with the same 125 ms gap.
                                myPlayerInfo.Players[1].GetCurrentUnit().PlayerWeapons.SelectNextWeapon();

                                myInputTimers.LastLeftShoulder2 = gameTime.TotalGameTime.TotalMilliseconds;
                            }
                    }

                    // Player1 - Switch Weapons - Right Shoulder
                    if (currentState1.Buttons.RightShoulder == ButtonState.Pressed ||
                        newState.IsKeyDown(Keys.Enter))
                        if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastRightShoulder + 125)
                        {
                            // Right shoulder or Enter cycles the secondary weapon, then calls
                            // NeedToClearBulletBuffer on the unit, after the selection has
                            // changed.
                            myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.SelectNextWeaponSecondary();
                            myPlayerInfo.Players[0].GetCurrentUnit().NeedToClearBulletBuffer();

                            myInputTimers.LastRightShoulder = gameTime.TotalGameTime.TotalMilliseconds;
                        }
                    // Player2 - Switch Weapons - Right Shoulder
                    if (GameType == 3)
                    {
                        if (currentState2.Buttons.RightShoulder == ButtonState.Pressed ||
                            newState.IsKeyDown(Keys.Enter))
                            if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastRightShoulder2 + 125)
                            {
                                // Same order for player 1's unit, timed on LastRightShoulder2.
                                myPlayerInfo.Players[1].GetCurrentUnit().PlayerWeapons.SelectNextWeaponSecondary();
                                myPlayerInfo.Players[1].GetCurrentUnit().NeedToClearBulletBuffer();

                                myInputTimers.LastRightShoulder2 = gameTime.TotalGameTime.TotalMilliseconds;
                            }
                    }


                    // Any pad - Back or Start to bring up the exit prompt
                    if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed
                      || GamePad.GetState(PlayerIndex.Two).Buttons.Back == ButtonState.Pressed
                      || GamePad.GetState(PlayerIndex.Three).Buttons.Back == ButtonState.Pressed
                      || GamePad.GetState(PlayerIndex.Four).Buttons.Back == ButtonState.Pressed
                      || GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed
                      || GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Pressed
                      || GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Pressed
                      || GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Pressed
                      || newState.IsKeyDown(Keys.Escape)
                      )
                        if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastBackButton + 250)
                        {
                            // Back or Start on any of the four pads, or Escape, only sets
                            // ExitGamePending, at most once per 250 ms. Y or X confirms it and A
                            // or Space cancels it. The Y check runs earlier in the method, so a
                            // confirm always lands at least one frame after the prompt is raised.
                            myInputTimers.LastBackButton = gameTime.TotalGameTime.TotalMilliseconds;
                            ExitGamePending = true;
                        }

                    // Adjust Weapons to buy...
                    if (DrawWeaponPurchase == true)
                    {
                        // While player 1's purchase panel is open, D-pad left or right, or A or D,
                        // steps through the WeaponChoices entries. Steps come at most once per 125
                        // ms, on the LastDPAD timer that the menus also use.
                        if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastDPAD + 125)
                        {
                            if (currentState1.DPad.Left == ButtonState.Pressed
                                || newState.IsKeyDown(Keys.A))
                            {
                                // Step left with wrap: 0 goes to WeaponChoices - 1.
                                BuyWeapon_CurChoice -= 1;
                                if (BuyWeapon_CurChoice < 0)
                                    BuyWeapon_CurChoice = WeaponChoices - 1;
                                // A new choice for which CheckIfWeaponExists(0, ...) is true
                                // starts a search, first downward from it and then downward from
                                // the top. For example, with WeaponChoices 5, stepping left from 2
                                // lands on 1. If the check is true for 1 but false for 4, the
                                // first loop tries only i = 1, and the second starts at 4 and
                                // stops there, so the choice becomes 4.
                                if (CheckIfWeaponExists(0, BuyWeapon_CurChoice))
                                {
                                    bool isfound = false;
                                    int i = 0;
                                    for (i = BuyWeapon_CurChoice; i > 0; i--)
                                    {
                                        if (!CheckIfWeaponExists(0, i))
                                        {
                                            isfound = true;
                                            break;
                                        }
                                    }
                                    if (isfound == false)
                                        for (i = WeaponChoices - 1; i > 0; i--)
                                        {
                                            if (!CheckIfWeaponExists(0, i))
                                            {
                                                isfound = true;
                                                break;
                                            }
                                        }

                                    // If the search finds nothing, the panel is closed instead.
                                    if (isfound == true)
                                        BuyWeapon_CurChoice = i;
                                    else
                                        DrawWeaponPurchase = false;
                                }

                                // The sound, the timer stamp and the two button scale values are
                                // set on every step, whether or not a search ran. The right step
                                // sets the opposite pair of scale values.
                                soundBank.PlayCue("menu_select");
                                myInputTimers.LastDPAD = gameTime.TotalGameTime.TotalMilliseconds;
                                BuyWeaponLeftButtonScaleMod = -0.5f;
                                BuyWeaponRightScale = 0;
                            }
                            if (currentState1.DPad.Right == ButtonState.Pressed
                                || newState.IsKeyDown(Keys.D))
                            {
                                // Step right with wrap: WeaponChoices - 1 goes back to 0.
                                BuyWeapon_CurChoice += 1;
                                if (BuyWeapon_CurChoice > WeaponChoices - 1)
                                    BuyWeapon_CurChoice = 0;
                                // The rightward search runs upward from the new choice to the end,
                                // then again from 0. For example, with WeaponChoices 5, stepping
                                // right from 4 wraps to 0. If the check is true for 0 and false
                                // for 1, the choice becomes 1.
                                if (CheckIfWeaponExists(0, BuyWeapon_CurChoice))
                                {
                                    bool isfound = false;
                                    int i = 0;
                                    for (i = BuyWeapon_CurChoice; i < WeaponChoices; i++)
                                    {
                                        if (!CheckIfWeaponExists(0, i))
                                        {
                                            isfound = true;
                                            break;
                                        }
                                    }
                                    if (isfound == false)
                                        for (i = 0; i < WeaponChoices; i++)
                                        {
                                            if (!CheckIfWeaponExists(0, i))
                                            {
                                                isfound = true;
                                                break;
                                            }
                                        }

                                    // Closes the panel when no index passes the check.
                                    if (isfound == true)
                                        BuyWeapon_CurChoice = i;
                                    else
                                        DrawWeaponPurchase = false;
                                }

                                soundBank.PlayCue("menu_select");
                                myInputTimers.LastDPAD = gameTime.TotalGameTime.TotalMilliseconds;
                                BuyWeaponRightButtonScaleMod = -0.5f;
                                BuyWeaponLeftScale = 0;
                            }
                        }
                    }

                    // Adjust Weapons to buy Player 2...
                    if (GameType == 3)
                        if (DrawWeaponPurchase2 == true)
                        {
                            // Player 1's panel uses the same steps with currentState2 and index 1
                            // for CheckIfWeaponExists. It keeps its own choice, its own LastDPAD2
                            // timer and its own scale fields.
                            if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastDPAD2 + 125)
                            {
                                if (currentState2.DPad.Left == ButtonState.Pressed
                                    || newState.IsKeyDown(Keys.A))
                                {
                                    BuyWeapon_CurChoice2 -= 1;
                                    if (BuyWeapon_CurChoice2 < 0)
                                        BuyWeapon_CurChoice2 = WeaponChoices - 1;
                                    // Same downward-then-from-the-top search as for player 0.
                                    if (CheckIfWeaponExists(1, BuyWeapon_CurChoice2))
                                    {
                                        bool isfound = false;
                                        int i = 0;
                                        for (i = BuyWeapon_CurChoice2; i > 0; i--)
                                        {
                                            if (!CheckIfWeaponExists(1, i))
                                            {
                                                isfound = true;
                                                break;
                                            }
                                        }
                                        if (isfound == false)
                                            for (i = WeaponChoices - 1; i > 0; i--)
                                            {
                                                if (!CheckIfWeaponExists(1, i))
                                                {
                                                    isfound = true;
                                                    break;
                                                }
                                            }

                                        if (isfound == true)
                                            BuyWeapon_CurChoice2 = i;
                                        else
                                            DrawWeaponPurchase2 = false;
                                    }

                                    soundBank.PlayCue("menu_select");
                                    myInputTimers.LastDPAD2 = gameTime.TotalGameTime.TotalMilliseconds;
                                    BuyWeaponLeftButtonScaleMod2 = -0.5f;
                                    BuyWeaponRightScale2 = 0;
                                }
                                if (currentState2.DPad.Right == ButtonState.Pressed
                                    || newState.IsKeyDown(Keys.D))
                                {
                                    BuyWeapon_CurChoice2 += 1;
                                    if (BuyWeapon_CurChoice2 > WeaponChoices - 1)
                                        BuyWeapon_CurChoice2 = 0;
                                    // Same upward-then-from-0 search as for player 0.
                                    if (CheckIfWeaponExists(1, BuyWeapon_CurChoice2))
                                    {
                                        bool isfound = false;
                                        int i = 0;
                                        for (i = BuyWeapon_CurChoice2; i < WeaponChoices; i++)
                                        {
                                            if (!CheckIfWeaponExists(1, i))
                                            {
                                                isfound = true;
                                                break;
                                            }
                                        }
                                        if (isfound == false)
                                            for (i = 0; i < WeaponChoices; i++)
                                            {
                                                if (!CheckIfWeaponExists(1, i))
                                                {
                                                    isfound = true;
                                                    break;
                                                }
                                            }

                                        if (isfound == true)
                                            BuyWeapon_CurChoice2 = i;
                                        else
                                            DrawWeaponPurchase2 = false;
                                    }

                                    soundBank.PlayCue("menu_select");
                                    myInputTimers.LastDPAD2 = gameTime.TotalGameTime.TotalMilliseconds;
                                    BuyWeaponRightButtonScaleMod2 = -0.5f;
                                    BuyWeaponLeftScale2 = 0;
                                }
                            }
                        }

                    // VIBRATION CHECKING...
                    if (GamePad.GetState(PlayerIndex.One).IsConnected)
                    {
                        // Vibration is set on every frame from the camera shake flag: both motors
                        // at full while shake is active, off otherwise. Pad One follows
                        // Players[0]'s camera.
                        if (myPlayerInfo.Players[0].Camera.ShakeActive == true)
                            GamePad.SetVibration(PlayerIndex.One, 1, 1);
                        else
                            GamePad.SetVibration(PlayerIndex.One, 0, 0);
                    }
                    // Pad Two, following Players[1]'s camera, is touched only when GameType is 3.
                    if (GameType == 3)
                    {
                        if (GamePad.GetState(PlayerIndex.Two).IsConnected)
                        {
                            if (myPlayerInfo.Players[1].Camera.ShakeActive == true)
                                GamePad.SetVibration(PlayerIndex.Two, 1, 1);
                            else
                                GamePad.SetVibration(PlayerIndex.Two, 0, 0);
                        }
                    }
                }
                else
                {
                    // First frame of play: the intro is marked drawn and its sprite hidden, and
                    // for GameType 0 the single-player events are added. AddSinglePlayerEvents
                    // runs only on a frame where IntroDrawn was false.
                    Screen_Mission.IntroDrawn = true;
                    Screen_Mission.DrawSprite = false;
                    if (GameType == 0)
                        AddSinglePlayerEvents();
                }
            }
            else if (CurrentMenu == eCURRENTSTATE.GAMEOVER)
            {
                    // After game over, only pad One or the keyboard can answer, and only 2000 ms
                    // after LastAButton. A during play also stamps LastAButton, so holding fire
                    // keeps this screen from reacting until two seconds after A was last seen
                    // held.
                    StopAllShake();
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastAButton + 2000)
                    {
                        // Y means NO - back to the title screen
                        if (GamePad.GetState(PlayerIndex.One).Buttons.Y == ButtonState.Pressed
                            || newState.IsKeyDown(Keys.X))
                        {
                            // Y or X is checked first and wins if both are pressed. It resets the
                            // game-over screen and goes back to the title.
                            Screen_GameOver.Reset();
                            GameOver = false;
                            myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;
                            LaunchTitleScreen();
                            CurrentMenu = eCURRENTSTATE.TITLE1;
                        }
                        // A means YES - restart the mission
                        else
                        {
                            if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed
                                || newState.IsKeyDown(Keys.Space))
                            {
                                // A or Space restarts at the current mission: both end flags are
                                // cleared, the mission screen is reset, lives are set to 3 and a
                                // new single-player round is built. Play resumes through TITLE2,
                                // not straight in IN_GAME.
                                Screen_GameOver.Reset();
                                GameOver = false;
                                MissionComplete = false;
                                myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;
                                // Reset uses player 0's mission number unchanged and runs before
                                // NewSinglePlayerRound.
                                Screen_Mission.Reset(myPlayerInfo.Players[0].MissionNumber, GameType);
                                // TEST2
                                myPlayerInfo.Players[0].Lives = 3;
                                NewSinglePlayerRound(gameTime);
                                // TITLE2 waits 500 ms after this A stamp before play can start.
                                CurrentMenu = eCURRENTSTATE.TITLE2;
                            }
                        }
                    }
            }
            else if (CurrentMenu == eCURRENTSTATE.MISSIONCOMPLETE)
            {
                    // Mission complete uses the same 2000 ms hold on LastAButton, and only pad
                    // One's A or Space continues.
                    StopAllShake();
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastAButton + 2000)
                        if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed
                            || newState.IsKeyDown(Keys.Space))
                        {
                            Screen_MissionComplete.Reset();
                            MissionComplete = false;
                            myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;
                            // TEST2
                            if (GameType != 3)
                            {
                                // TEST - Advance Progress
                                myPlayerInfo.GetCurrentPlayer().GetNextMissionNumber();
                                // For every GameType except 3, the current player's mission number
                                // advances before a new single-player round is built. GameType 3
                                // builds a multiplayer round with no advance here.
                                NewSinglePlayerRound(gameTime);
                            }
                            // Next Level
                            else
                            {
                                NewMultiPlayerRound(gameTime);
                            }
                            // The mission screen is reset after the round is built, using player
                            // 0's mission number, which is the advanced one when player 0 is the
                            // current player.
                            Screen_Mission.Reset(myPlayerInfo.Players[0].MissionNumber, GameType);
                            // Continues through TITLE2, whose 500 ms gap counts from the A stamp
                            // above.
                            CurrentMenu = eCURRENTSTATE.TITLE2;
                        }
            }
            else if (CurrentMenu == eCURRENTSTATE.HELP)
            {
                // Help pages: A or Space moves forward and B or Enter moves back, on any of the
                // four pads, each at most once per 250 ms.
                StopAllShake();
                if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed
                    || newState.IsKeyDown(Keys.Space)
                    )
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastAButton + 250)
                    {
                       // Past the last page the index is held at 4 and the title screen opens.
                       // From page 4, A makes 5, which is set back to 4.
                       Screen_Help.helpscreen++;
                       if (Screen_Help.helpscreen >= 5)
                        {
                            Screen_Help.helpscreen = 4;
                            LaunchTitleScreen();
                            CurrentMenu = eCURRENTSTATE.TITLE1;
                        }
                        myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;
                    }
                if (GamePad.GetState(PlayerIndex.One).Buttons.B == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Two).Buttons.B == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Three).Buttons.B == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Four).Buttons.B == ButtonState.Pressed
                    || newState.IsKeyDown(Keys.Enter)
                    )
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastBButton + 250)
                    {
                        // Before the first page the index is held at 0 and the title opens.
                        // LastBButton is stamped in both paths, which also holds off the title
                        // screen's Back exit for 250 ms.
                        Screen_Help.helpscreen--;
                        if (Screen_Help.helpscreen < 0)
                        {
                            Screen_Help.helpscreen = 0;
                            myInputTimers.LastBButton = gameTime.TotalGameTime.TotalMilliseconds;
                            LaunchTitleScreen();
                            CurrentMenu = eCURRENTSTATE.TITLE1;
                        }
                        myInputTimers.LastBButton = gameTime.TotalGameTime.TotalMilliseconds;
                    }
            }

            else if (CurrentMenu == eCURRENTSTATE.GAMETYPE)
            {
                // Game-type menu: A or Space confirms the selection, B or Escape returns to the
                // title, and up and down move the bar.
                StopAllShake();

                if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed
                    || newState.IsKeyDown(Keys.Space)
                    )
                {
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastAButton + 250)
                    {
                        // GameType starts at 0, and only a selection of 1, 2 or 3 outside trial
                        // mode changes it. In trial mode every selection confirms as GameType 0.
                        GameType = 0;
                        if (Screen_GameType.ActiveSelection == 0)
                            GameType = 0;
                        else if (Screen_GameType.ActiveSelection == 1 && !Guide.IsTrialMode)
                            GameType = 1;
                        else if (Screen_GameType.ActiveSelection == 2 && !Guide.IsTrialMode)
                            GameType = 2;
                        else if (Screen_GameType.ActiveSelection == 3 && !Guide.IsTrialMode)
                            GameType = 3;

                        myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;

                        // Only allow start if it is Single Player Game or Trial Mode and Single Player was selected.
                        if ((GameType == 0 && Guide.IsTrialMode) || (!Guide.IsTrialMode))
                        {
                            soundBank.PlayCue("menu_select");
                            Screen_GameType.TransitionOut = true;
                        }
                        else
                            soundBank.PlayCue("GainBonus");
                    }

                }
                if (GamePad.GetState(PlayerIndex.One).Buttons.B == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Two).Buttons.B == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Three).Buttons.B == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Four).Buttons.B == ButtonState.Pressed
                    || newState.IsKeyDown(Keys.Escape)
                    )
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastBButton + 250)
                    {
                        // Stamping LastBButton before going back keeps the title screen's Back or
                        // Escape exit from firing for the next 250 ms while the key is still down.
                        myInputTimers.LastBButton = gameTime.TotalGameTime.TotalMilliseconds;
                        LaunchTitleScreen();
                        CurrentMenu = eCURRENTSTATE.TITLE1;
                    }
                // if DPAD UP pressed
                if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastDPAD + 250)
                {
                    // Up is D-pad up, W, or any upward left stick on any pad.
                    if (GamePad.GetState(PlayerIndex.One).DPad.Up == ButtonState.Pressed
                        || GamePad.GetState(PlayerIndex.Two).DPad.Up == ButtonState.Pressed
                        || GamePad.GetState(PlayerIndex.Three).DPad.Up == ButtonState.Pressed
                        || GamePad.GetState(PlayerIndex.Four).DPad.Up == ButtonState.Pressed
                        || newState.IsKeyDown(Keys.W)
                        || GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y > 0
                        || GamePad.GetState(PlayerIndex.Two).ThumbSticks.Left.Y > 0
                        || GamePad.GetState(PlayerIndex.Three).ThumbSticks.Left.Y > 0
                        || GamePad.GetState(PlayerIndex.Four).ThumbSticks.Left.Y > 0
                        )
                    {
                        soundBank.PlayCue("menu_select");

                        bool endpass = false;
                        // Entry 2 is skipped here, so 0, 1 and 3 can be selected. Up from 3 lands
                        // on 2 and is pushed to 1; up from 0 wraps to 3.
                        Screen_GameType.ActiveSelection--;
                        if (Screen_GameType.ActiveSelection == 2)
                            Screen_GameType.ActiveSelection = 1;
                        if (Screen_GameType.ActiveSelection < 0)
                        {
                            Screen_GameType.ActiveSelection = 3;
                            endpass = true;
                        }
                        // Same bar targets as on the title menu.
                        if (Screen_GameType.ActiveSelection == 0)
                            Screen_GameType.SelectionBarTarget = new Vector3(0, 7, 0);
                        else if (Screen_GameType.ActiveSelection == 1)
                            Screen_GameType.SelectionBarTarget = new Vector3(0, -4, 0);
                        else if (Screen_GameType.ActiveSelection == 2)
                            Screen_GameType.SelectionBarTarget = new Vector3(0, -18, 0);
                        else if (Screen_GameType.ActiveSelection == 3)
                            Screen_GameType.SelectionBarTarget = new Vector3(0, -30, 0);
                        // A wrap snaps the bar to its target and resets it to the translucent
                        // colour.
                        if (endpass)
                        {
                            Screen_GameType.SelectionBar = new Color(255, 255, 255, 50);
                            Screen_GameType.SelectionBarPosition = Screen_GameType.SelectionBarTarget;
                        }
                        // The shared LastDPAD stamp keeps the down step from running in the same
                        // frame.
                        myInputTimers.LastDPAD = gameTime.TotalGameTime.TotalMilliseconds;
                    }
                }
                // if DPAD DOWN pressed
                if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastDPAD + 250)
                {
                    if (GamePad.GetState(PlayerIndex.One).DPad.Down == ButtonState.Pressed
                        || GamePad.GetState(PlayerIndex.Two).DPad.Down == ButtonState.Pressed
                        || GamePad.GetState(PlayerIndex.Three).DPad.Down == ButtonState.Pressed
                        || GamePad.GetState(PlayerIndex.Four).DPad.Down == ButtonState.Pressed
                        || newState.IsKeyDown(Keys.S)
                        || GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y < 0
                        || GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y < 0
                        || GamePad.GetState(PlayerIndex.Two).ThumbSticks.Left.Y < 0
                        || GamePad.GetState(PlayerIndex.Three).ThumbSticks.Left.Y < 0
                        || GamePad.GetState(PlayerIndex.Four).ThumbSticks.Left.Y < 0
                        )
                    {
                        soundBank.PlayCue("menu_select");

                        bool endpass = false;
                        // Down from 1 lands on 2 and is pushed to 3; down from 3 wraps to 0 and
                        // snaps the bar.
                        Screen_GameType.ActiveSelection++;
                        if (Screen_GameType.ActiveSelection == 2)
                            Screen_GameType.ActiveSelection = 3;
                        if (Screen_GameType.ActiveSelection > 3)
                        {
                            Screen_GameType.ActiveSelection = 0;
                            endpass = true;
                        }
                        if (Screen_GameType.ActiveSelection == 0)
                            Screen_GameType.SelectionBarTarget = new Vector3(0, 7, 0);
                        else if (Screen_GameType.ActiveSelection == 1)
                            Screen_GameType.SelectionBarTarget = new Vector3(0, -4, 0);
                        else if (Screen_GameType.ActiveSelection == 2)
                            Screen_GameType.SelectionBarTarget = new Vector3(0, -18, 0);
                        else if (Screen_GameType.ActiveSelection == 3)
                            Screen_GameType.SelectionBarTarget = new Vector3(0, -30, 0);
                        if (endpass)
                        {
                            Screen_GameType.SelectionBar = new Color(255, 255, 255, 50);
                            Screen_GameType.SelectionBarPosition = Screen_GameType.SelectionBarTarget;
                        }
                        myInputTimers.LastDPAD = gameTime.TotalGameTime.TotalMilliseconds;
                    }
                }

            }

            else if (CurrentMenu == eCURRENTSTATE.MISSIONSELECT)
            {
                // Mission select reads only pad One and the keyboard.
                StopAllShake();

                // Start Level
                if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed
                    || newState.IsKeyDown(Keys.Space))
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastAButton + 250)
                    {
                        // A or Space starts the mission-select screen's exit transition after a
                        // 250 ms gap; CurrentMenu is not changed here.
                        myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;
                        soundBank.PlayCue("menu_select");
                        Screen_MissionSelect.TransitionOut = true;
                    }
                    // Go Back to Main Menu
                    if (GamePad.GetState(PlayerIndex.One).Buttons.B == ButtonState.Pressed
                        || newState.IsKeyDown(Keys.Escape))
                        if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastBButton + 250)
                        {
                            // B or Escape goes back to the title and stamps LastBButton, which
                            // also delays the title's exit check.
                            myInputTimers.LastBButton = gameTime.TotalGameTime.TotalMilliseconds;
                            LaunchTitleScreen();
                            CurrentMenu = eCURRENTSTATE.TITLE1;
                        }
                    // Both directions share the 250 ms LastDPAD gap, and because of the else-if,
                    // left wins when both are held. Any nonzero stick X counts as a step.
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastDPAD + 250)
                    {
                        // if DPAD LEFT pressed
                        if (GamePad.GetState(PlayerIndex.One).DPad.Left == ButtonState.Pressed
                            || newState.IsKeyDown(Keys.A)
                            || GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.X < 0)
                        {
                            soundBank.PlayCue("menu_select");
                            // The spinner has eight slots, 0 to 7, each 45 degrees apart, so eight
                            // steps make a full 360. SpinnerSelected wraps from below 0 to 7, but
                            // SpinnerTargetAngle is not wrapped here. For example, three left
                            // steps from slot 0 at angle 0 give slot 5 and angle -135.
                            Screen_MissionSelect.SpinnerSelected--;
                            Screen_MissionSelect.SpinnerTargetAngle -= 45;
                            // SpinnerFrameAdjust is -2 for a left step and 2 for a right step.
                            Screen_MissionSelect.SpinnerFrameAdjust = -2;
                            if (Screen_MissionSelect.SpinnerSelected < 0)
                                Screen_MissionSelect.SpinnerSelected = 7;

                            myInputTimers.LastDPAD = gameTime.TotalGameTime.TotalMilliseconds;
                        }
                        // if DPAD RIGHT pressed
                        else if (GamePad.GetState(PlayerIndex.One).DPad.Right == ButtonState.Pressed
                            || newState.IsKeyDown(Keys.D)
                            || GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.X > 0)
                        {
                            soundBank.PlayCue("menu_select");
                            // Right step: 7 wraps to 0 and the target angle grows by 45.
                            Screen_MissionSelect.SpinnerSelected++;
                            Screen_MissionSelect.SpinnerTargetAngle += 45;
                            Screen_MissionSelect.SpinnerFrameAdjust = 2;
                            if (Screen_MissionSelect.SpinnerSelected > 7)
                                Screen_MissionSelect.SpinnerSelected = 0;

                            myInputTimers.LastDPAD = gameTime.TotalGameTime.TotalMilliseconds;
                        }
                    }
            }

            // newState is read throughout this method but assigned outside it. This copy leaves
            // oldState holding this frame's keys when the next frame runs.
            oldState = newState;
        }
    }
}
