/*
 * Turns gamepad and keyboard state into actions once per call, with CurrentMenu choosing the
 * behaviour. Menu screens get navigation and confirm/back handling. The play screen gets steering,
 * aiming, shooting, bomb drops, weapon purchase and a two-step quit for player one and, when
 * GameType is 3, for player two. Screens change by writing CurrentMenu or raising a screen's
 * TransitionOut flag, so the next call runs another branch. Debouncing compares
 * gameTime.TotalGameTime.TotalMilliseconds with timestamps in myInputTimers, which all screens
 * share, so a press that changes screen still counts against the next screen's delay. newState
 * must already hold this frame's keyboard state, and it is copied to oldState at the end unless an
 * early return skips that.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;
using PowerupNamespace;
namespace Tormevo
{
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Pad states are queried again with GamePad.GetState at almost every check rather than
        /// cached, so two checks in the same call can see different states if the hardware changes
        /// between them. Only the play branch takes snapshots of the player pads, into
        /// currentState1 and currentState2.
        /// </summary>
        protected void UpdateInput(GameTime gameTime)
        {
            // The flag is cleared first and then set by any of the four pads that reports
            // connected, so it reflects this frame only. A pad unplugged since the last frame
            // clears it unless another pad is still connected.
            GamePadConnected = false;
            {
                var pad = GamePad.GetState(PlayerIndex.One);
                if ((pad.IsConnected))
                    GamePadConnected = true;
            }
            {
                var pad = GamePad.GetState(PlayerIndex.Two);
                if ((pad.IsConnected))
                    GamePadConnected = true;
            }
            {
                var pad = GamePad.GetState(PlayerIndex.Three);
                if ((pad.IsConnected))
                    GamePadConnected = true;
            }
            {
                var pad = GamePad.GetState(PlayerIndex.Four);
                if ((pad.IsConnected))
                    GamePadConnected = true;
            }
            // CurrentMenu selects the screen: 0 uses Screen_Title, 1 is the mission title screen,
            // 2 is play through Screen_Mission, 3 is the death screen, 4 is mission complete, 5 is
            // instructions, 6 is game selection, 7 uses Screen_MissionSelect and 8 is difficulty
            // selection. A value matching no branch leaves only the oldState copy at the end to
            // run.
            if (CurrentMenu == 0)
            {
                // Each menu branch calls StopAllShake first, every frame it is active. The play
                // branch instead sets controller vibration from each player's camera shake near
                // its end.
                StopAllShake();

                // Pads are checked in order One to Four, and each A press overwrites primplayer.
                // If pads Two and Four both hold A, primplayer ends as Four. With no A pressed it
                // keeps its previous value. The mission complete screen later opens the
                // Marketplace for primplayer.
                var padOne = GamePad.GetState(PlayerIndex.One);
                {
                    var buttons = padOne.Buttons;
                    if (buttons.A == ButtonState.Pressed)
                        primplayer = PlayerIndex.One;
                }

                var padTwo = GamePad.GetState(PlayerIndex.Two);
                {
                    var buttons = padTwo.Buttons;
                    if (buttons.A == ButtonState.Pressed)
                        primplayer = PlayerIndex.Two;
                }

                var padThree = GamePad.GetState(PlayerIndex.Three);
                {
                    var buttons = padThree.Buttons;
                    if (buttons.A == ButtonState.Pressed)
                        primplayer = PlayerIndex.Three;
                }

                var padFour = GamePad.GetState(PlayerIndex.Four);
                {
                    var buttons = padFour.Buttons;
                    if (buttons.A == ButtonState.Pressed)
                        primplayer = PlayerIndex.Four;
                }
                // With no signed-in gamer the sign-in guide is requested with one pane and online
                // profiles only, and the method returns before any title input is handled. Nothing
                // on this screen reacts until someone signs in. The IsVisible test stops the guide
                // being requested again while it is open. The return also skips the oldState copy
                // at the end.
                if (Gamer.SignedInGamers.Count == 0)
                {
                    if (!Guide.IsVisible)
                    {
                        Guide.ShowSignIn(1, true);
                    }
                    return;
                }

                //setup rich presence
                for (iloop = 0; iloop <= Gamer.SignedInGamers.Count - 1; iloop++)
                {
                    // Runs every frame on this screen and gives every signed-in gamer the same
                    // fixed presence mode. iloop is not declared in this method, so the loop
                    // counter lives outside it.
                    Gamer.SignedInGamers[iloop].Presence.PresenceMode = (GamerPresenceMode)47;
                }
                // Only in trial mode does X open the Marketplace. The outer test only decides
                // whether any pad holds X. The inner block queries the pads again and opens the
                // Marketplace for each pad holding X, so two pads holding X in the same frame both
                // request it.
                if (Guide.IsTrialMode)
                {
                    if (GamePad.GetState(PlayerIndex.One).Buttons.X == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Two).Buttons.X == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Three).Buttons.X == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Four).Buttons.X == ButtonState.Pressed)
                    {
                        // Debounce example: if X was last accepted at 10,000 ms, it is ignored
                        // until the clock passes 10,250 ms. The timestamp is written first, so a
                        // held button triggers once per 250 ms rather than every frame.
                        if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastXButton + 250.0)
                        {
                            myInputTimers.LastXButton = gameTime.TotalGameTime.TotalMilliseconds;
                            soundBank.PlayCue("menu_select");
                            {
                                var marketPadOne = GamePad.GetState(PlayerIndex.One);
                                {
                                    var buttons = marketPadOne.Buttons;
                                    if (buttons.X == ButtonState.Pressed)
                                    {
                                        Guide.ShowMarketplace(PlayerIndex.One);
                                    }
                                }

                                var marketPadTwo = GamePad.GetState(PlayerIndex.Two);
                                {
                                    var buttons = marketPadTwo.Buttons;
                                    if (buttons.X == ButtonState.Pressed)
                                    {
                                        Guide.ShowMarketplace(PlayerIndex.Two);
                                    }
                                }

                                var marketPadThree = GamePad.GetState(PlayerIndex.Three);
                                {
                                    var buttons = marketPadThree.Buttons;
                                    if (buttons.X == ButtonState.Pressed)
                                    {
                                        Guide.ShowMarketplace(PlayerIndex.Three);
                                    }
                                }

                                var marketPadFour = GamePad.GetState(PlayerIndex.Four);
                                {
                                    var buttons = marketPadFour.Buttons;
                                    if (buttons.X == ButtonState.Pressed)
                                    {
                                        Guide.ShowMarketplace(PlayerIndex.Four);
                                    }
                                }
                            }
                        }
                    }
                }

                // A on any pad or Space starts the title screen's exit transition after the usual
                // 250 ms. This branch does not change CurrentMenu itself; it only raises
                // Screen_Title.TransitionOut and plays the select cue.
                if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed || newState.IsKeyDown(Keys.Space))
                {
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastAButton + 250.0)
                    {
                        myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;
                        soundBank.PlayCue("menu_select");
                        Screen_Title.TransitionOut = true;
                    }
                }

                // Back or Escape quits only when both LastBackButton and LastBButton are more than
                // 250 ms old, and neither is written here. Several screens write LastBButton when
                // B takes the player back to the title: game selection, instructions and mission
                // selection. The play screen writes LastBackButton when Back raises its quit
                // prompt. Either way, a press that has just led back to the title does not also
                // quit.
                if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Two).Buttons.Back == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Three).Buttons.Back == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Four).Buttons.Back == ButtonState.Pressed || newState.IsKeyDown(Keys.Escape))
                {
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastBackButton + 250.0)
                    {
                        if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastBButton + 250.0)
                        {
                            Exit();
                        }
                    }
                }

                // This checks for WinDPad up down set
                if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastDPAD + 250.0 && (GamePad.GetState(PlayerIndex.One).DPad.Up == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Two).DPad.Up == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Three).DPad.Up == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Four).DPad.Up == ButtonState.Pressed || newState.IsKeyDown(Keys.W) || (GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y > 0) || (GamePad.GetState(PlayerIndex.Two).ThumbSticks.Left.Y > 0) || (GamePad.GetState(PlayerIndex.Three).ThumbSticks.Left.Y > 0) || (GamePad.GetState(PlayerIndex.Four).ThumbSticks.Left.Y > 0)))
                {
                    // Moves the highlight up when any pad's D-pad Up, the W key, or any pad's left
                    // stick Y above zero is seen, and 250 ms have passed since the last vertical
                    // move. The code adds no dead zone of its own, and a held stick repeats the
                    // move every 250 ms.
                    soundBank.PlayCue("menu_select");
                    bool invert = false;
                    // Entry 1 is skipped in both directions. Going up, 0 becomes -1 and wraps to
                    // 3, 3 becomes 2, and 2 becomes 1, which is pushed to 0. The upward cycle is
                    // therefore 0, 3, 2, 0.
                    Screen_Title.ActiveSelection -= 1;
                    if (Screen_Title.ActiveSelection == 1)
                        Screen_Title.ActiveSelection = 0;
                    if (Screen_Title.ActiveSelection < 0)
                    {
                        Screen_Title.ActiveSelection = 3;
                        invert = true;
                    }

                    // Each entry has a fixed vertical target for the selection bar: 7 for entry 0,
                    // -4 for 1, -18 for 2 and -30 for 3. The same four values are used by all
                    // three vertical menus in this method.
                    if (Screen_Title.ActiveSelection == 0)
                    {
                        Screen_Title.SelectionBarTarget = new Vector3(0, 7, 0);
                    }
                    else if (Screen_Title.ActiveSelection == 1)
                    {
                        Screen_Title.SelectionBarTarget = new Vector3(0, -4, 0);
                    }
                    else if (Screen_Title.ActiveSelection == 2)
                    {
                        Screen_Title.SelectionBarTarget = new Vector3(0, -18, 0);
                    }
                    else if (Screen_Title.ActiveSelection == 3)
                    {
                        Screen_Title.SelectionBarTarget = new Vector3(0, -30, 0);
                    }

                    // Only a wrap sets invert. The bar colour becomes white at alpha 50 and its
                    // position is copied from the target, so after a wrap the bar sits on the new
                    // entry at once instead of keeping its old position.
                    if (invert)
                    {
                        Screen_Title.SelectionBar = new Color(255, 255, 255, 50);
                        Screen_Title.SelectionBarPosition = Screen_Title.SelectionBarTarget;
                    }
                    // LastDPAD is shared with the down test below. An up move blocks a down move
                    // for 250 ms, and if both directions are held, up wins because the down test
                    // then fails its time check in the same frame.
                    myInputTimers.LastDPAD = gameTime.TotalGameTime.TotalMilliseconds;
                }

                // This checks for WinDPad up down clear
                if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastDPAD + 250.0 && (GamePad.GetState(PlayerIndex.One).DPad.Down == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Two).DPad.Down == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Three).DPad.Down == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Four).DPad.Down == ButtonState.Pressed || newState.IsKeyDown(Keys.S) || (GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y < 0) || (GamePad.GetState(PlayerIndex.Two).ThumbSticks.Left.Y < 0) || (GamePad.GetState(PlayerIndex.Three).ThumbSticks.Left.Y < 0) || (GamePad.GetState(PlayerIndex.Four).ThumbSticks.Left.Y < 0)))
                {
                    soundBank.PlayCue("menu_select");
                    bool invert = false;
                    // Going down, 0 becomes 1, which is pushed to 2, then 2 becomes 3, and 3
                    // becomes 4, which wraps to 0 with invert set. The downward cycle is 0, 2, 3,
                    // 0, the reverse of the upward one.
                    Screen_Title.ActiveSelection += 1;
                    if (Screen_Title.ActiveSelection == 1)
                        Screen_Title.ActiveSelection = 2;
                    if (Screen_Title.ActiveSelection > 3)
                    {
                        Screen_Title.ActiveSelection = 0;
                        invert = true;
                    }

                    if (Screen_Title.ActiveSelection == 0)
                    {
                        Screen_Title.SelectionBarTarget = new Vector3(0, 7, 0);
                    }
                    else if (Screen_Title.ActiveSelection == 1)
                    {
                        Screen_Title.SelectionBarTarget = new Vector3(0, -4, 0);
                    }
                    else if (Screen_Title.ActiveSelection == 2)
                    {
                        Screen_Title.SelectionBarTarget = new Vector3(0, -18, 0);
                    }
                    else if (Screen_Title.ActiveSelection == 3)
                    {
                        Screen_Title.SelectionBarTarget = new Vector3(0, -30, 0);
                    }

                    if (invert)
                    {
                        Screen_Title.SelectionBar = new Color(255, 255, 255, 50);
                        Screen_Title.SelectionBarPosition = Screen_Title.SelectionBarTarget;
                    }
                    myInputTimers.LastDPAD = gameTime.TotalGameTime.TotalMilliseconds;
                }
            }
            else if (CurrentMenu == 1) // mission title screen
            {
                StopAllShake();

                // A or Space leaves the mission title screen for play. It needs 500 ms since the
                // last accepted A rather than the usual 250. The death and mission complete
                // screens both write LastAButton when they lead here, so the press that opened
                // this screen only starts play if A is still held after 500 ms.
                if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed || newState.IsKeyDown(Keys.Space))
                {
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastAButton + 500.0)
                    {
                        // The intro music cue is stopped immediately if it is playing, both before
                        // and after the screen change. A null cue skips the stop.
                        if ((cueIntroMusic != null))
                        {
                            if (cueIntroMusic.IsPlaying)
                            {
                                cueIntroMusic.Stop(AudioStopOptions.Immediate);
                            }
                        }
                        soundBank.PlayCue("menu_select");
                        CurrentMenu = 2;
                        myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;
                        if ((cueIntroMusic != null))
                        {
                            if (cueIntroMusic.IsPlaying)
                            {
                                cueIntroMusic.Stop(AudioStopOptions.Immediate);
                            }
                            // Presence is only updated inside this null check, so with no intro
                            // cue no presence is set here. The mode is assigned twice and the
                            // second value is the one that remains. PresenceValue takes player
                            // one's mission number.
                            for (iloop = 0; iloop <= Gamer.SignedInGamers.Count - 1; iloop++)
                            {
                                Gamer.SignedInGamers[iloop].Presence.PresenceMode = (GamerPresenceMode)1;
                                Gamer.SignedInGamers[iloop].Presence.PresenceMode = (GamerPresenceMode)9;
                                Gamer.SignedInGamers[iloop].Presence.PresenceValue = myPlayerInfo.Players[0].MissionNumber;
                            }
                        }
                    }
                }
                else if (GamePad.GetState(PlayerIndex.One).Buttons.B == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Two).Buttons.B == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Three).Buttons.B == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Four).Buttons.B == ButtonState.Pressed || newState.IsKeyDown(Keys.Escape))
                {
                    // B or Escape is only tested when A is not held. After the usual 250 ms, it
                    // resets Screen_Difficulty and returns to difficulty selection, CurrentMenu 8.
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastBButton + 250.0)
                    {
                        myInputTimers.LastBButton = gameTime.TotalGameTime.TotalMilliseconds;
                        Screen_Difficulty.Reset();
                        CurrentMenu = 8;
                    }
                }
            }
            else if (CurrentMenu == 2)
            {
                // The first frame of play only sets up the mission, in the else branch at the end,
                // and reads no input. Input is handled from the next frame on, once IntroDrawn is
                // true.
                if (Screen_Mission.IntroDrawn)
                {
                    // ReconnectController is recomputed every frame. It starts false and becomes
                    // true if player one's pad, or in GameType 3 player two's pad, is
                    // disconnected. It is only a flag here; the input below still runs with
                    // whatever state the disconnected pad reports.
                    ReconnectController = false;
                    {
                        var pad = GamePad.GetState(myPlayerInfo.Players[0].myIndex);
                        if (!(pad.IsConnected))
                        {
                            ReconnectController = true;
                        }
                    }
                    if (GameType == 3)
                    {
                        {
                            var pad = GamePad.GetState(myPlayerInfo.Players[1].myIndex);
                            if (!(pad.IsConnected))
                            {
                                ReconnectController = true;
                            }
                        }
                    }
                    // The player pads are read once here, and the button and stick checks below
                    // use these copies. currentState2 is only refreshed when GameType is 3, and
                    // every read of it below sits under the same GameType 3 test.
                    currentState1 = GamePad.GetState(myPlayerInfo.Players[0].myIndex);
                    if (GameType == 3)
                    {
                        currentState2 = GamePad.GetState(myPlayerInfo.Players[1].myIndex);
                    }

                    // F1 sets MissionComplete straight from the keyboard, with no delay and
                    // regardless of pad state.
                    if (newState.IsKeyDown(Keys.F1))
                    {
                        MissionComplete = true;
                    }
                    {
                        var playerOneButtons = currentState1.Buttons;
                        // Y on player one's pad, or the X key, confirms a pending quit. It clears
                        // ExitGamePending, relaunches the title screen and returns at once, so
                        // nothing else this frame runs and oldState is not updated. Without a
                        // pending quit the press only records LastYButton. The prompt is raised by
                        // Back, Start or Escape further down, so a quit needs at least two frames.
                        if (playerOneButtons.Y == ButtonState.Pressed || newState.IsKeyDown(Keys.X))
                        {
                            if (ExitGamePending)
                            {
                                ExitGamePending = false;
                                LaunchTitleScreen();
                                CurrentMenu = 0;
                                myInputTimers.LastYButton = gameTime.TotalGameTime.TotalMilliseconds;
                                return;
                            }
                            else
                            {
                                myInputTimers.LastYButton = gameTime.TotalGameTime.TotalMilliseconds;
                            }
                        }
                    }
                    {
                        var playerOneButtons = currentState1.Buttons;
                        // This B test has no time check, so it acts on every frame the button is
                        // held. The first held frame with the purchase panel open closes it. Later
                        // frames, with the panel closed, go to the else branch.
                        if (playerOneButtons.B == ButtonState.Pressed || newState.IsKeyDown(Keys.LeftControl) & !ExitGamePending)
                        {
                            // With the panel open, B closes it and plays the select cue. Otherwise
                            // it stops the B help timeout and, for an aircraft, calls
                            // ActivateAfterburner. Holding B through the close therefore reaches
                            // the afterburner on the next frame.
                            if (DrawWeaponPurchase)
                            {
                                DrawWeaponPurchase = false;
                                soundBank.PlayCue("menu_select");
                            }
                            else
                            {
                                myHelp.StopBTimeout();
                                if (myPlayerInfo.Players[0].GetCurrentUnit().IsAircraft())
                                {
                                    myPlayerInfo.Players[0].GetCurrentUnit().ActivateAfterburner(gameTime);
                                }
                            }
                            myInputTimers.LastBButton = gameTime.TotalGameTime.TotalMilliseconds;
                        }

                        if (GameType == 3)
                        {
                            {
                                var playerTwoButtons = currentState2.Buttons;
                                // Player two's B uses only the pad, not the keyboard, and is
                                // ignored while a quit is pending. It records its own
                                // LastBButton2, so the two players do not delay each other.
                                if (playerTwoButtons.B == ButtonState.Pressed && !ExitGamePending)
                                {
                                    if (DrawWeaponPurchase2)
                                    {
                                        DrawWeaponPurchase2 = false;
                                        soundBank.PlayCue("menu_select");
                                    }
                                    else
                                    {
                                        myHelp.StopBTimeout();
                                        if (myPlayerInfo.Players[1].GetCurrentUnit().IsAircraft())
                                        {
                                            myPlayerInfo.Players[1].GetCurrentUnit().ActivateAfterburner(gameTime);
                                        }
                                    }
                                    myInputTimers.LastBButton2 = gameTime.TotalGameTime.TotalMilliseconds;
                                }
                            }
                        }
                    }

                    {
                        var playerOneButtons = currentState1.Buttons;
                        // A on player one's pad or Space is read every frame it is held. A clears
                        // a pending quit, so pressing Back and then A backs out of the quit
                        // prompt.
                        if (playerOneButtons.A == ButtonState.Pressed || newState.IsKeyDown(Keys.Space))
                        {
                            if (ExitGamePending)
                            {
                                ExitGamePending = false;
                            }
                            // note that newstate is keyboard state, cannot do it myInput as that inputs the last frame even if button not pressed

                            // in the event of sub help screen, this will stop fire
                            if (DrawWeaponPurchase)
                            {
                                // Buying needs 125 ms since LastAButton, and LastAButton is
                                // written on every frame A is held. Holding A therefore tries to
                                // buy at most once. With frames about 17 ms apart, the second held
                                // frame is 17 ms after the first and fails the test. Another
                                // purchase needs A released for more than 125 ms.
                                if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastAButton + 125.0)
                                {
                                    // The panel closes only when BuyWeapon returns true. On false
                                    // it stays open so another choice can be made.
                                    if (BuyWeapon(0))
                                    {
                                        DrawWeaponPurchase = false;
                                    }
                                }
                            }
                            else
                            {
                                // Outside the panel, A stops the A help timeout and fires only for
                                // an aircraft, and only when CanShootNow allows it. The rate of
                                // fire is set by CanShootNow, not by a delay in this method.
                                myHelp.StopATimeout();
                                if (myPlayerInfo.Players[0].GetCurrentUnit().IsAircraft())
                                {
                                    if (myPlayerInfo.Players[0].GetCurrentUnit().CanShootNow(gameTime, true))
                                    {
                                        // Random.Next(-5, 5) returns an integer from -5 to 4, so
                                        // player one's shots get a small random Y component.
                                        // Player two's shots below pass zero.
                                        myPlayerInfo.Players[0].GetCurrentUnit().Shoot(new Vector3(0, random.Next(-5, 5), 0));
                                    }
                                }
                            }
                            // Written on every frame A is held, whether or not anything fired or
                            // was bought. This is what makes the 125 ms purchase rule above need a
                            // release.
                            myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;
                        }

                        if (GameType == 3)
                        {
                            {
                                var playerTwoButtons = currentState2.Buttons;
                                // Player two also answers the Space key, so in two-player mode
                                // Space acts for both players in the same frame. Unlike player
                                // one's A, this one does not clear a pending quit.
                                if (playerTwoButtons.A == ButtonState.Pressed || newState.IsKeyDown(Keys.Space))
                                {
                                    // note that newstate is keyboard state, cannot do it myInput as that inputs the last frame even if button not pressed

                                    // in the event of sub help screen, this will stop fire
                                    if (DrawWeaponPurchase2)
                                    {
                                        if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastAButton2 + 125.0)
                                        {
                                            if (BuyWeapon(1))
                                            {
                                                DrawWeaponPurchase2 = false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        myHelp.StopATimeout();
                                        if (myPlayerInfo.Players[1].GetCurrentUnit().IsAircraft())
                                        {
                                            if (myPlayerInfo.Players[1].GetCurrentUnit().CanShootNow(gameTime, true))
                                            {
                                                myPlayerInfo.Players[1].GetCurrentUnit().Shoot(new Vector3(0, 0, 0));
                                            }
                                        }
                                    }
                                    // Player two uses the separate LastAButton2, so its 125 ms
                                    // purchase rule works like player one's but independently.
                                    myInputTimers.LastAButton2 = gameTime.TotalGameTime.TotalMilliseconds;
                                }
                            }
                        }
                    }

                    {
                        var playerOneButtons = currentState1.Buttons;
                        // X on player one's pad, or P, drops the selected secondary weapon.
                        // Accepted presses are at least 50 ms apart, so holding X retries every 50
                        // ms and CanShootNow sets the real rate.
                        if (playerOneButtons.X == ButtonState.Pressed || newState.IsKeyDown(Keys.P) & !ExitGamePending)
                        {
                            if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastXButton + 50.0)
                            {
                                // The X help prompt advances unless X_Button is 3, and the
                                // objective timeout also starts when Objective is 6. This happens
                                // whether or not anything is dropped.
                                if (myHelp.X_Button != 3)
                                {
                                    if (myHelp.Objective == 6)
                                        myHelp.StartObjectiveTimeout(gameTime);
                                    myHelp.StartXTimeout(gameTime);
                                }
                                // A drop needs an aircraft that has not landed and a CanShootNow
                                // check with false as its second argument, where the main gun
                                // passes true.
                                if (myPlayerInfo.Players[0].GetCurrentUnit().IsAircraft() && !myPlayerInfo.Players[0].GetCurrentUnit().Landed)
                                {
                                    if (myPlayerInfo.Players[0].GetCurrentUnit().CanShootNow(gameTime, false))
                                    {
                                        // When DropBomb returns false, only the select cue plays
                                        // and nothing is spawned.
                                        if (myPlayerInfo.Players[0].GetCurrentUnit().DropBomb())
                                        {
                                            // The spawned id is the secondary weapon number plus 4
                                            // for selections 4 to 8, so 4 gives 8 and 8 gives 12;
                                            // any other selection leaves id at 0. Selection 5
                                            // plays RocketsLo, and 4, 6, 7 and 8 play hatch.
                                            var id = 0;
                                            if (myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 4)
                                            {
                                                id = 8;
                                                soundBank.PlayCue("hatch");
                                            }
                                            else if (myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 5)
                                            {
                                                id = 9;
                                                soundBank.PlayCue("RocketsLo");
                                            }
                                            else if (myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 6)
                                            {
                                                id = 10;
                                                soundBank.PlayCue("hatch");
                                            }
                                            else if (myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 7)
                                            {
                                                id = 11;
                                                soundBank.PlayCue("hatch");
                                            }
                                            else if (myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 8)
                                            {
                                                id = 12;
                                                soundBank.PlayCue("hatch");
                                            }
                                            // The dropped weapon is a PowerUpClass built at the
                                            // unit's body position with the player as owner. It is
                                            // added to PowerUps and then takes the unit's body
                                            // rotation.
                                            var newBomb = new PowerUpClass(id, ModelMan, graphics, content, TextureMan, soundBank, myPlayerInfo.Players[0], myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition, myTerrain, gameTime);
                                            PowerUps.Add(newBomb);
                                            newBomb.BodyRotation = myPlayerInfo.Players[0].GetCurrentUnit().BodyRotation;
                                            // Selection 5 adds the unit's speed to whatever speed
                                            // the constructor gave it, putting it ahead of the
                                            // aircraft. Every other selection is set to half the
                                            // unit's speed; a unit at speed 8 releases it at 4.
                                            if (myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary != 5)
                                            {
                                                newBomb.Speed = myPlayerInfo.Players[0].GetCurrentUnit().Speed / 2;
                                            }
                                            else
                                            {
                                                // this will put rockets ahead of plane
                                                newBomb.Speed += myPlayerInfo.Players[0].GetCurrentUnit().Speed;
                                            }
                                        }
                                        else
                                        {
                                            soundBank.PlayCue("menu_select");
                                        }
                                    }
                                }
                                myInputTimers.LastXButton = gameTime.TotalGameTime.TotalMilliseconds;
                            }
                        }
                    }

                    // Player two's X uses only the pad, records LastXButton2 and skips the help
                    // updates. Its cues differ from player one's: RocketsLo plays for selection 5
                    // and no cue plays for the other drops.
                    if (GameType == 3)
                    {
                        {
                            var playerTwoButtons = currentState2.Buttons;
                            if (playerTwoButtons.X == ButtonState.Pressed)
                            {
                                if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastXButton2 + 50.0)
                                {
                                    if (myPlayerInfo.Players[1].GetCurrentUnit().IsAircraft() && !myPlayerInfo.Players[1].GetCurrentUnit().Landed)
                                    {
                                        if (myPlayerInfo.Players[1].GetCurrentUnit().CanShootNow(gameTime, false))
                                        {
                                            if (myPlayerInfo.Players[1].GetCurrentUnit().DropBomb())
                                            {
                                                var id = 0;
                                                if (myPlayerInfo.Players[1].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 4)
                                                {
                                                    id = 8;
                                                }
                                                else if (myPlayerInfo.Players[1].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 5)
                                                {
                                                    id = 9;
                                                    soundBank.PlayCue("RocketsLo");
                                                }
                                                else if (myPlayerInfo.Players[1].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 6)
                                                {
                                                    id = 10;
                                                }
                                                else if (myPlayerInfo.Players[1].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 7)
                                                {
                                                    id = 11;
                                                }
                                                else if (myPlayerInfo.Players[1].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary == 8)
                                                {
                                                    id = 12;
                                                }

                                                var newBomb = new PowerUpClass(id, ModelMan, graphics, content, TextureMan, soundBank, myPlayerInfo.Players[1], myPlayerInfo.Players[1].GetCurrentUnit().BodyPosition, myTerrain, gameTime);
                                                PowerUps.Add(newBomb);
                                                newBomb.BodyRotation = myPlayerInfo.Players[1].GetCurrentUnit().BodyRotation;
                                                if (myPlayerInfo.Players[1].GetCurrentUnit().PlayerWeapons.SelectedWeaponSecondary != 5)
                                                {
                                                    newBomb.Speed = myPlayerInfo.Players[1].GetCurrentUnit().Speed / 2;
                                                }
                                                else
                                                {
                                                    // this will put rockets ahead of plane
                                                    newBomb.Speed += myPlayerInfo.Players[1].GetCurrentUnit().Speed;
                                                }
                                            }
                                            else
                                            {
                                                soundBank.PlayCue("menu_select");
                                            }
                                        }
                                    }
                                    else if (myPlayerInfo.Players[1].GetCurrentUnit().Landed && !DrawWeaponPurchase2)
                                    {
                                        bool exists = false;
                                        int selection;
                                        // Finds the lowest index from 0 up to WeaponChoices - 1
                                        // for which CheckIfWeaponExists returns false, and the
                                        // break leaves selection on it. With WeaponChoices 4 and
                                        // true for 0 and 1, the panel opens at 2. If no index
                                        // qualifies, exists stays false and the panel stays
                                        // closed.
                                        for (selection = 0; selection <= WeaponChoices - 1; selection++)
                                        {
                                            if (!CheckIfWeaponExists(1, selection))
                                            {
                                                exists = true;
                                                break;
                                            }
                                        }
                                        if (exists)
                                        {
                                            DrawWeaponPurchase2 = true;
                                            BuyWeapon_CurChoice2 = selection;
                                            soundBank.PlayCue("RocketsLo");
                                        }
                                    }
                                    // Written whenever the 50 ms delay has passed, whether or not
                                    // a drop or panel opening happened.
                                    myInputTimers.LastXButton2 = gameTime.TotalGameTime.TotalMilliseconds;
                                }
                            }
                        }
                    }

                    // Keyboard steering is off when GameType is 8. Otherwise it drives the unit of
                    // myPlayerInfo.CurrentPlayer(), not a fixed player. There is no delay, so each
                    // held key calls its method once per frame.
                    if (GameType != 8)
                    {
                        if (newState.IsKeyDown(Keys.A) || newState.IsKeyDown(Keys.Left))
                        {
                            // Each call is guarded by a null check on GetCurrentUnit and by
                            // IsMovable, so a missing or immovable unit ignores the key.
                            if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit() != null && myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().IsMovable())
                            {
                                myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().TurnLeft();
                            }
                        }

                        if (newState.IsKeyDown(Keys.D) || newState.IsKeyDown(Keys.Right))
                        {
                            if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit() != null && myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().IsMovable())
                            {
                                myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().TurnRight();
                            }
                        }

                        if (newState.IsKeyDown(Keys.S) || newState.IsKeyDown(Keys.Down))
                        {
                            if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit() != null && myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().IsMovable())
                            {
                                myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().SlowDown();
                            }
                        }

                        if (newState.IsKeyDown(Keys.W) || newState.IsKeyDown(Keys.Up))
                        {
                            if (myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit() != null && myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().IsMovable())
                            {
                                myPlayerInfo.Players[myPlayerInfo.CurrentPlayer()].GetCurrentUnit().SpeedUp();
                            }
                        }
                    }

                    // The right stick aims and fires the turret of player one's ground unit;
                    // aircraft ignore it. Any nonzero axis enters this block, but firing needs a
                    // larger deflection, tested below.
                    if ((currentState1.ThumbSticks.Right.X != 0) || (currentState1.ThumbSticks.Right.Y != 0))
                    {
                        Vector2 Location1, Location2;

                        Location1 = new Vector2(0, 0);
                        Location2 = new Vector2(0, 0);
                        if (myPlayerInfo.Players[0].GetCurrentUnit() != null && !myPlayerInfo.Players[0].GetCurrentUnit().IsAircraft())
                        {
                            Location2.X += currentState1.ThumbSticks.Right.X;
                            Location2.Y += currentState1.ThumbSticks.Right.Y;
                            // TargetAngle is atan2 of the origin minus the stick position,
                            // converted to degrees in the range (0, 360]. Stick right (1, 0) gives
                            // atan2(0, -1) = pi, so 360, which becomes 0. Up gives 90, left 180
                            // and down 270.
                            TargetAngle = (float)(180 + 180 * (Math.Atan2(Location1.Y - Location2.Y, Location1.X - Location2.X) / Math.PI));
                            if ((TargetAngle == 360))
                                TargetAngle = 0;
                            if ((TargetAngle > 360))
                                TargetAngle -= 360;
                            // The turret takes the angle in the Y component of a Vector3.
                            myPlayerInfo.Players[0].GetCurrentUnit().SetTurretRot1(new Vector3(0, TargetAngle, 0));

                            Location1 = new Vector2(0, 0);
                            Location2 = new Vector2(0, 0);
                            Location2.X += currentState1.ThumbSticks.Right.X;
                            // The second angle flips the stick's Y before applying the same
                            // formula. Up now gives 270 and down gives 90, while right and left
                            // stay 0 and 180. This flipped angle, not the turret angle, is passed
                            // to Shoot.
                            Location2.Y -= currentState1.ThumbSticks.Right.Y;
                            TargetAngle = (float)(180 + 180 * (Math.Atan2(Location1.Y - Location2.Y, Location1.X - Location2.X) / Math.PI));
                            if ((TargetAngle == 360))
                                TargetAngle = 0;
                            if ((TargetAngle > 360))
                                TargetAngle -= 360;
                            // Firing needs more than 0.1 on either axis, so a small deflection
                            // turns the turret without shooting. The single | evaluates both
                            // sides, which changes nothing here.
                            if ((Math.Abs(currentState1.ThumbSticks.Right.X) > 0.1f) | (Math.Abs(currentState1.ThumbSticks.Right.Y) > 0.1f))
                            {
                                if (myPlayerInfo.Players[0].GetCurrentUnit().CanShootNow(gameTime, true))
                                {
                                    myPlayerInfo.Players[0].GetCurrentUnit().Shoot(new Vector3(0, TargetAngle, 0));
                                }
                            }

                            // Written only for a ground unit, after the turret has been set.
                            myInputTimers.LastRightThumb = gameTime.TotalGameTime.TotalMilliseconds;
                        }
                    }

                    // Player two repeats the aiming with its own pad. TargetAngle is a field, so
                    // player two's result replaces player one's value for the rest of the frame.
                    if (GameType == 3)
                    {
                        if ((currentState2.ThumbSticks.Right.X != 0) || (currentState2.ThumbSticks.Right.Y != 0))
                        {
                            Vector2 Location1_2, Location2_2;

                            Location1_2 = new Vector2(0, 0);
                            Location2_2 = new Vector2(0, 0);
                            if (myPlayerInfo.Players[1].GetCurrentUnit() != null && !myPlayerInfo.Players[1].GetCurrentUnit().IsAircraft())
                            {
                                Location2_2.X += currentState2.ThumbSticks.Right.X;
                                Location2_2.Y += currentState2.ThumbSticks.Right.Y;
                                TargetAngle = (float)(180 + 180 * (Math.Atan2(Location1_2.Y - Location2_2.Y, Location1_2.X - Location2_2.X) / Math.PI));
                                if ((TargetAngle == 360))
                                    TargetAngle = 0;
                                if ((TargetAngle > 360))
                                    TargetAngle -= 360;
                                myPlayerInfo.Players[1].GetCurrentUnit().SetTurretRot1(new Vector3(0, TargetAngle, 0));

                                Location1_2 = new Vector2(0, 0);
                                Location2_2 = new Vector2(0, 0);
                                Location2_2.X += currentState2.ThumbSticks.Right.X;
                                Location2_2.Y -= currentState2.ThumbSticks.Right.Y;
                                TargetAngle = (float)(180 + 180 * (Math.Atan2(Location1_2.Y - Location2_2.Y, Location1_2.X - Location2_2.X) / Math.PI));
                                if ((TargetAngle == 360))
                                    TargetAngle = 0;
                                if ((TargetAngle > 360))
                                    TargetAngle -= 360;
                                if ((Math.Abs(currentState2.ThumbSticks.Right.X) > 0.1f) | (Math.Abs(currentState2.ThumbSticks.Right.Y) > 0.1f))
                                {
                                    if (myPlayerInfo.Players[1].GetCurrentUnit().CanShootNow(gameTime, true))
                                    {
                                        myPlayerInfo.Players[1].GetCurrentUnit().Shoot(new Vector3(0, TargetAngle, 0));
                                    }
                                }

                                myInputTimers.LastRightThumb = gameTime.TotalGameTime.TotalMilliseconds;
                            }
                        }
                    }

                    // The left stick steers through AdjustDirectionAndSpeed with the raw X and Y,
                    // on every frame the stick is off centre. For player one this is blocked while
                    // a quit is pending.
                    if (currentState1.ThumbSticks.Left.X != 0 || currentState1.ThumbSticks.Left.Y != 0)
                    {
                        if (!ExitGamePending && myPlayerInfo.Players[0].GetCurrentUnit() != null && myPlayerInfo.Players[0].GetCurrentUnit().IsMovable())
                        {
                            myPlayerInfo.Players[0].GetCurrentUnit().AdjustDirectionAndSpeed(currentState1.ThumbSticks.Left.X, currentState1.ThumbSticks.Left.Y);
                            myInputTimers.LastLeftThumb = gameTime.TotalGameTime.TotalMilliseconds;
                        }
                    }

                    if (GameType == 3)
                    {
                        if ((currentState2.ThumbSticks.Left.X != 0 || currentState2.ThumbSticks.Left.Y != 0))
                        {
                            // Player two's steering has no ExitGamePending test, so it keeps
                            // working while the quit prompt is up.
                            if (myPlayerInfo.Players[1].GetCurrentUnit() != null && myPlayerInfo.Players[1].GetCurrentUnit().IsMovable())
                            {
                                myPlayerInfo.Players[1].GetCurrentUnit().AdjustDirectionAndSpeed(currentState2.ThumbSticks.Left.X, currentState2.ThumbSticks.Left.Y);
                                // Both players write the same LastLeftThumb field.
                                myInputTimers.LastLeftThumb = gameTime.TotalGameTime.TotalMilliseconds;
                            }
                        }
                    }

                    // need to take into account all four controllers
                    if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Two).Buttons.Back == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Three).Buttons.Back == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Four).Buttons.Back == ButtonState.Pressed || GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Pressed || newState.IsKeyDown(Keys.Escape))
                    {
                        if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastBackButton + 250.0)
                        {
                            myInputTimers.LastBackButton = gameTime.TotalGameTime.TotalMilliseconds;
                            ExitGamePending = true;
                        }
                    }

                    // While player one's purchase panel is open, D-pad Left/Right or the A/D keys
                    // move its cursor, at most once per 125 ms. A and D also steer in the keyboard
                    // block above, so one key press both steers and moves the cursor.
                    if (DrawWeaponPurchase)
                    {
                        // This checks for WinDPad left right
                        if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastDPAD + 125.0)
                        {
                            if (currentState1.DPad.Left == ButtonState.Pressed || newState.IsKeyDown(Keys.A))
                            {
                                // Left steps the cursor down, wrapping from 0 to WeaponChoices -
                                // 1. If CheckIfWeaponExists is true for the new index, the cursor
                                // moves to an index for which it returns false. The search goes
                                // down from the new index first, then down from the top.
                                BuyWeapon_CurChoice--;
                                if (BuyWeapon_CurChoice < 0)
                                    BuyWeapon_CurChoice = WeaponChoices - 1;
                                if (CheckIfWeaponExists(0, BuyWeapon_CurChoice))
                                {
                                    // need to check how many weapons are available to the player
                                    bool exists = false;
                                    int selection;
                                    // Both downward searches stop before index 0, covering
                                    // WeaponChoices - 1 down to 1. With WeaponChoices 4, the
                                    // cursor moves from 2 to 1, and index 1 returns true. The
                                    // first loop finds nothing and ends. The second tries 3, and
                                    // if 3 returns false the cursor lands there. If every index
                                    // from 1 up returns true, the panel closes.
                                    for (selection = BuyWeapon_CurChoice; selection > 0; selection--)
                                    {
                                        if (!CheckIfWeaponExists(0, selection))
                                        {
                                            exists = true;
                                            break;
                                        }
                                    }
                                    if (!exists)
                                    {
                                        for (selection = WeaponChoices - 1; selection > 0; selection--)
                                        {
                                            if (!CheckIfWeaponExists(0, selection))
                                            {
                                                exists = true;
                                                break;
                                            }
                                        }
                                    }

                                    if (exists)
                                    {
                                        BuyWeapon_CurChoice = selection;
                                    }
                                    else
                                    {
                                        // this stops weapons purchase but it shouldn't see as the player should have blaster by default
                                        DrawWeaponPurchase = false;
                                    }
                                }
                                soundBank.PlayCue("menu_select");
                                myInputTimers.LastDPAD = gameTime.TotalGameTime.TotalMilliseconds;
                                // The pressed left arrow gets a -0.5 scale change and the right
                                // arrow's scale is zeroed. The right press below does the mirror
                                // image.
                                BuyWeaponLeftButtonScaleMod = -0.5f;
                                BuyWeaponRightScale = 0;
                            }

                            if (currentState1.DPad.Right == ButtonState.Pressed || newState.IsKeyDown(Keys.D))
                            {
                                // Right steps the cursor up, wrapping from WeaponChoices - 1 to 0.
                                // It then searches upward from the new index to the end, and
                                // failing that from 0 upward, for an index where
                                // CheckIfWeaponExists is false. These upward loops include index
                                // 0.
                                BuyWeapon_CurChoice++;
                                if (BuyWeapon_CurChoice > WeaponChoices - 1)
                                    BuyWeapon_CurChoice = 0;
                                if (CheckIfWeaponExists(0, BuyWeapon_CurChoice))
                                {
                                    // need to check how many weapons are available to the player
                                    bool exists = false;
                                    int selection;
                                    // With WeaponChoices 4, the cursor wraps from 3 to 0. If
                                    // indexes 0 and 1 return true and 2 returns false, the first
                                    // loop stops at 2 and the cursor lands there.
                                    for (selection = BuyWeapon_CurChoice; selection < WeaponChoices; selection++)
                                    {
                                        if (!CheckIfWeaponExists(0, selection))
                                        {
                                            exists = true;
                                            break;
                                        }
                                    }
                                    if (!exists)
                                    {
                                        for (selection = 0; selection < WeaponChoices; selection++)
                                        {
                                            if (!CheckIfWeaponExists(0, selection))
                                            {
                                                exists = true;
                                                break;
                                            }
                                        }
                                    }

                                    if (exists)
                                    {
                                        BuyWeapon_CurChoice = selection;
                                    }
                                    else
                                    {
                                        // this stops weapons purchase but it shouldn't see as the player should have blaster by default
                                        DrawWeaponPurchase = false;
                                    }
                                }
                                soundBank.PlayCue("menu_select");
                                myInputTimers.LastDPAD = gameTime.TotalGameTime.TotalMilliseconds;
                                BuyWeaponRightButtonScaleMod = -0.5f;
                                BuyWeaponLeftScale = 0;
                            }
                        }
                    }

                    // Player two's panel works the same way, with its own cursor, LastDPAD2
                    // timestamp and scale fields. It also answers the A and D keys, so those keys
                    // move both panels when both are open.
                    if (GameType == 3)
                    {
                        if (DrawWeaponPurchase2)
                        {
                            // This checks for WinDPad left right
                            if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastDPAD2 + 125.0)
                            {
                                if (currentState2.DPad.Left == ButtonState.Pressed || newState.IsKeyDown(Keys.A))
                                {
                                    BuyWeapon_CurChoice2--;
                                    if (BuyWeapon_CurChoice2 < 0)
                                        BuyWeapon_CurChoice2 = WeaponChoices - 1;
                                    if (CheckIfWeaponExists(1, BuyWeapon_CurChoice2))
                                    {
                                        // need to check how many weapons are available to the player
                                        bool exists = false;
                                        int selection;
                                        for (selection = BuyWeapon_CurChoice2; selection > 0; selection--)
                                        {
                                            if (!CheckIfWeaponExists(1, selection))
                                            {
                                                exists = true;
                                                break;
                                            }
                                        }
                                        if (!exists)
                                        {
                                            for (selection = WeaponChoices - 1; selection > 0; selection--)
                                            {
                                                if (!CheckIfWeaponExists(1, selection))
                                                {
                                                    exists = true;
                                                    break;
                                                }
                                            }
                                        }

                                        if (exists)
                                        {
                                            BuyWeapon_CurChoice2 = selection;
                                        }
                                        else
                                        {
                                            // this stops weapons purchase but it shouldn't see as the player should have blaster by default
                                            DrawWeaponPurchase2 = false;
                                        }
                                    }
                                    soundBank.PlayCue("menu_select");
                                    myInputTimers.LastDPAD2 = gameTime.TotalGameTime.TotalMilliseconds;
                                    BuyWeaponLeftButtonScaleMod2 = -0.5f;
                                    BuyWeaponRightScale2 = 0;
                                }

                                if (currentState2.DPad.Right == ButtonState.Pressed || newState.IsKeyDown(Keys.D))
                                {
                                    BuyWeapon_CurChoice2++;
                                    if (BuyWeapon_CurChoice2 > WeaponChoices - 1)
                                        BuyWeapon_CurChoice2 = 0;
                                    if (CheckIfWeaponExists(1, BuyWeapon_CurChoice2))
                                    {
                                        // need to check how many weapons are available to the player
                                        bool exists = false;
                                        int selection;
                                        for (selection = BuyWeapon_CurChoice2; selection < WeaponChoices; selection++)
                                        {
                                            if (!CheckIfWeaponExists(1, selection))
                                            {
                                                exists = true;
                                                break;
                                            }
                                        }
                                        if (!exists)
                                        {
                                            for (selection = 0; selection < WeaponChoices; selection++)
                                            {
                                                if (!CheckIfWeaponExists(1, selection))
                                                {
                                                    exists = true;
                                                    break;
                                                }
                                            }
                                        }

                                        if (exists)
                                        {
                                            BuyWeapon_CurChoice2 = selection;
                                        }
                                        else
                                        {
                                            // this stops weapons purchase but it shouldn't see as the player should have blaster by default
                                            DrawWeaponPurchase2 = false;
                                        }
                                    }
                                    soundBank.PlayCue("menu_select");
                                    myInputTimers.LastDPAD2 = gameTime.TotalGameTime.TotalMilliseconds;
                                    BuyWeaponRightButtonScaleMod2 = -0.5f;
                                    BuyWeaponLeftScale2 = 0;
                                }
                            }
                        }
                    }

                    // Rumble follows the camera: both motors run at full while player one's camera
                    // shake is active and are off otherwise. This is set every frame, but only
                    // when the pad is connected.
                    if (GamePad.GetState(myPlayerInfo.Players[0].myIndex).IsConnected)
                    {
                        if (myPlayerInfo.Players[0].Camera.ShakeActive)
                        {
                            GamePad.SetVibration(myPlayerInfo.Players[0].myIndex, 1, 1);
                        }
                        else
                        {
                            GamePad.SetVibration(myPlayerInfo.Players[0].myIndex, 0, 0);
                        }
                    }

                    if (GameType == 3)
                    {
                        // Player two's connection test and rumble both use PlayerIndex.Two rather
                        // than Players[1].myIndex.
                        if (GamePad.GetState(PlayerIndex.Two).IsConnected)
                        {
                            if (myPlayerInfo.Players[1].Camera.ShakeActive)
                            {
                                GamePad.SetVibration(PlayerIndex.Two, 1, 1);
                            }
                            else
                            {
                                GamePad.SetVibration(PlayerIndex.Two, 0, 0);
                            }
                        }
                    }
                }
                else
                {
                    // initialise it to true so other routines don't try to initialise this loop
                    Screen_Mission.IntroDrawn = true;
                    // Reached on the first frame of play. IntroDrawn is set first so that later
                    // frames take the input branch, and DrawSprite is turned off.
                    Screen_Mission.DrawSprite = false;

                    // events for mission 1
                    if (GameType == 0)
                    {
                        // Single-player events are added only when GameType is 0. No input is read
                        // on this frame.
                        AddSinglePlayerEvents();
                    }
                }
            }
            else if (CurrentMenu == 3) // death screen
            {
                StopAllShake();

                // Death screen input waits 2000 ms after the last accepted A. If A was last
                // accepted at 30,000 ms, the choices open once the clock passes 32,000 ms. Only
                // player one's pad and the keyboard are read.
                if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastAButton + 2000.0)
                {
                    var pad = GamePad.GetState(myPlayerInfo.Players[0].myIndex);
                    {
                        var buttons = pad.Buttons;
                        // Y or the X key gives up. The game-over screen is reset, GameOver is
                        // cleared and the title screen is relaunched.
                        if (buttons.Y == ButtonState.Pressed || newState.IsKeyDown(Keys.X))
                        {
                            Screen_GameOver.Reset();
                            GameOver = false;
                            myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;
                            LaunchTitleScreen();
                            CurrentMenu = 0;
                        }
                        else if (pad.Buttons.A == ButtonState.Pressed || newState.IsKeyDown(Keys.Space))
                        {
                            // A or Space retries the same mission. The flags are cleared,
                            // Screen_Mission is reset with player one's current mission number and
                            // lives are set to 3. A new single-player round then starts on the
                            // mission title screen. Writing LastAButton here starts that screen's
                            // 500 ms delay from this press.
                            Screen_GameOver.Reset();
                            GameOver = false;
                            MissionComplete = false;
                            myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;
                            Screen_Mission.Reset(myPlayerInfo.Players[0].MissionNumber, GameType);
                            myPlayerInfo.Players[0].Lives = 3;
                            NewSinglePlayerRound(gameTime);
                            CurrentMenu = 1;
                        }
                    }
                }
            }
            else if (CurrentMenu == 4) // mission complete screen
            {
                StopAllShake();

                // Mission complete input also waits 2000 ms after the last accepted A, and reads
                // only player one's pad and the keyboard.
                if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastAButton + 2000.0)
                {
                    var pad = GamePad.GetState(myPlayerInfo.Players[0].myIndex);
                    {
                        var buttons = pad.Buttons;
                        if (buttons.A == ButtonState.Pressed || newState.IsKeyDown(Keys.Space))
                        {
                            // if buy screen isnt shown, and not full version, show it
                            if (!bShowBuyScreen && Guide.IsTrialMode)
                            {
                                myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;
                                bShowBuyScreen = true;
                                return;
                            }

                            // Cleared here so that the next mission complete screen in trial mode
                            // shows the buy screen again.
                            bShowBuyScreen = false;

                            Screen_MissionComplete.Reset();
                            MissionComplete = false;
                            myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;
                            // Outside GameType 3, the current player advances to the next mission
                            // and a single-player round starts. GameType 3 starts a multiplayer
                            // round without advancing. Screen_Mission is reset afterwards, so it
                            // reads player one's mission number as it stands after the round
                            // setup.
                            if (GameType != 3)
                            {
                                myPlayerInfo.GetCurrentPlayer().GetNextMissionNumber();
                                NewSinglePlayerRound(gameTime);
                            }
                            else
                            {
                                NewMultiPlayerRound(gameTime);
                            }
                            Screen_Mission.Reset(myPlayerInfo.Players[0].MissionNumber, GameType);
                            CurrentMenu = 1;
                        }
                    }
                }

                // X opens the Marketplace for primplayer, the last pad to press A on the title
                // screen. This works only while the buy screen is showing in trial mode. It has
                // its own 2000 ms delay on LastXButton, which is written only when the Marketplace
                // opens.
                if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastXButton + 2000.0)
                {
                    var pad = GamePad.GetState(myPlayerInfo.Players[0].myIndex);
                    if (pad.Buttons.X == ButtonState.Pressed && bShowBuyScreen && Guide.IsTrialMode)
                    {
                        Guide.ShowMarketplace(primplayer);
                        myInputTimers.LastXButton = gameTime.TotalGameTime.TotalMilliseconds;
                    }
                }
            }
            else if (CurrentMenu == 5) //instructions
            {
                StopAllShake();

                if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed || newState.IsKeyDown(Keys.Space))
                {
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastAButton + 250.0)
                    {
                        // A advances the help page through pages 0 to 3. From page 3, A gives 4,
                        // which is set back to 3 before the title screen is relaunched, so
                        // helpscreen is left at 3.
                        Screen_Help.helpscreen += 1;
                        if (Screen_Help.helpscreen >= 4)
                        {
                            Screen_Help.helpscreen = 3;
                            LaunchTitleScreen();
                            CurrentMenu = 0;
                        }
                        myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;
                    }
                }

                if (GamePad.GetState(PlayerIndex.One).Buttons.B == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Two).Buttons.B == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Three).Buttons.B == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Four).Buttons.B == ButtonState.Pressed || newState.IsKeyDown(Keys.Enter))
                {
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastBButton + 250.0)
                    {
                        // B on any pad, or Enter, goes back a page. Going back from page 0 gives
                        // -1, which is set to 0 before returning to the title screen.
                        Screen_Help.helpscreen -= 1;
                        if (Screen_Help.helpscreen < 0)
                        {
                            Screen_Help.helpscreen = 0;
                            // LastBButton is written both here and after the check, with the same
                            // time, so the title screen's Back test waits 250 ms from this press.
                            myInputTimers.LastBButton = gameTime.TotalGameTime.TotalMilliseconds;
                            LaunchTitleScreen();
                            CurrentMenu = 0;
                        }
                        myInputTimers.LastBButton = gameTime.TotalGameTime.TotalMilliseconds;
                    }
                }
            }
            else if (CurrentMenu == 6) // game_selection
            {
                StopAllShake();

                if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed || newState.IsKeyDown(Keys.Space))
                {
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastAButton + 250.0)
                    {
                        // GameType starts as 10 and is replaced only by an allowed choice. Entry 0
                        // is allowed in any mode; entries 1, 2 and 3 only in the full version. A
                        // trial player choosing entry 1 leaves GameType at 10.
                        GameType = 10;
                        if (Screen_GameType.ActiveSelection == 0)
                            GameType = 0;
                        else if (Screen_GameType.ActiveSelection == 2 && !Guide.IsTrialMode)
                            GameType = 2;
                        else if (Screen_GameType.ActiveSelection == 1 && !Guide.IsTrialMode)
                            GameType = 1;
                        else if (Screen_GameType.ActiveSelection == 3 && !Guide.IsTrialMode)
                            GameType = 3;
                        myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;
                        // The screen transitions out when the choice was allowed: any choice in
                        // the full version, or entry 0 in trial mode. Otherwise GainBonus plays
                        // and the screen stays, with GameType at 10 until the next choice.
                        if (GameType == 0 && Guide.IsTrialMode || !Guide.IsTrialMode)
                        {
                            soundBank.PlayCue("menu_select");
                            Screen_GameType.TransitionOut = true;
                        }
                        else
                        {
                            soundBank.PlayCue("GainBonus");
                        }
                    }
                }

                if (GamePad.GetState(PlayerIndex.One).Buttons.B == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Two).Buttons.B == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Three).Buttons.B == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Four).Buttons.B == ButtonState.Pressed || newState.IsKeyDown(Keys.Escape))
                {
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastBButton + 250.0)
                    {
                        myInputTimers.LastBButton = gameTime.TotalGameTime.TotalMilliseconds;
                        LaunchTitleScreen();
                        CurrentMenu = 0;
                    }
                }

                // This checks for WinDPad up down set
                if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastDPAD + 250.0 && (GamePad.GetState(PlayerIndex.One).DPad.Up == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Two).DPad.Up == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Three).DPad.Up == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Four).DPad.Up == ButtonState.Pressed || newState.IsKeyDown(Keys.W) || (GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y > 0) || (GamePad.GetState(PlayerIndex.Two).ThumbSticks.Left.Y > 0) || (GamePad.GetState(PlayerIndex.Three).ThumbSticks.Left.Y > 0) || (GamePad.GetState(PlayerIndex.Four).ThumbSticks.Left.Y > 0)))
                {
                    soundBank.PlayCue("menu_select");
                    bool invert = false;
                    // Up goes from 1 to 0, and from 0 to -1, which wraps to 1 with invert set.
                    // From 3 it goes to 2, which is pushed to 1. Once the highlight has moved, it
                    // stays on entries 0 and 1.
                    Screen_GameType.ActiveSelection -= 1;
                    if (Screen_GameType.ActiveSelection == 2)
                        Screen_GameType.ActiveSelection = 1;
                    if (Screen_GameType.ActiveSelection < 0)
                    {
                        Screen_GameType.ActiveSelection = 1;
                        invert = true;
                    }

                    if (Screen_GameType.ActiveSelection == 0)
                    {
                        Screen_GameType.SelectionBarTarget = new Vector3(0, 7, 0);
                    }
                    else if (Screen_GameType.ActiveSelection == 1)
                    {
                        Screen_GameType.SelectionBarTarget = new Vector3(0, -4, 0);
                    }
                    else if (Screen_GameType.ActiveSelection == 2)
                    {
                        Screen_GameType.SelectionBarTarget = new Vector3(0, -18, 0);
                    }
                    else if (Screen_GameType.ActiveSelection == 3)
                    {
                        Screen_GameType.SelectionBarTarget = new Vector3(0, -30, 0);
                    }

                    if (invert)
                    {
                        Screen_GameType.SelectionBar = new Color(255, 255, 255, 50);
                        Screen_GameType.SelectionBarPosition = Screen_GameType.SelectionBarTarget;
                    }
                    myInputTimers.LastDPAD = gameTime.TotalGameTime.TotalMilliseconds;
                }

                // This checks for WinDPad up down clear
                if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastDPAD + 250.0 && (GamePad.GetState(PlayerIndex.One).DPad.Down == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Two).DPad.Down == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Three).DPad.Down == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Four).DPad.Down == ButtonState.Pressed || newState.IsKeyDown(Keys.S) || (GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y < 0) || (GamePad.GetState(PlayerIndex.Two).ThumbSticks.Left.Y < 0) || (GamePad.GetState(PlayerIndex.Three).ThumbSticks.Left.Y < 0) || (GamePad.GetState(PlayerIndex.Four).ThumbSticks.Left.Y < 0)))
                {
                    soundBank.PlayCue("menu_select");
                    bool invert = false;
                    // Down goes from 0 to 1. From 1 it goes to 2, which is pushed to 0 without
                    // invert, so the bar is not snapped. From 3 it goes to 4, which wraps to 0
                    // with invert set. No move starting at 0 or 1 ends on entry 2 or 3.
                    Screen_GameType.ActiveSelection += 1;
                    if (Screen_GameType.ActiveSelection == 2)
                        Screen_GameType.ActiveSelection = 0;
                    if (Screen_GameType.ActiveSelection > 3)
                    {
                        Screen_GameType.ActiveSelection = 0;
                        invert = true;
                    }

                    if (Screen_GameType.ActiveSelection == 0)
                    {
                        Screen_GameType.SelectionBarTarget = new Vector3(0, 7, 0);
                    }
                    else if (Screen_GameType.ActiveSelection == 1)
                    {
                        Screen_GameType.SelectionBarTarget = new Vector3(0, -4, 0);
                    }
                    else if (Screen_GameType.ActiveSelection == 2)
                    {
                        Screen_GameType.SelectionBarTarget = new Vector3(0, -18, 0);
                    }
                    else if (Screen_GameType.ActiveSelection == 3)
                    {
                        Screen_GameType.SelectionBarTarget = new Vector3(0, -30, 0);
                    }

                    if (invert)
                    {
                        Screen_GameType.SelectionBar = new Color(255, 255, 255, 50);
                        Screen_GameType.SelectionBarPosition = Screen_GameType.SelectionBarTarget;
                    }
                    myInputTimers.LastDPAD = gameTime.TotalGameTime.TotalMilliseconds;
                }
            }
            else if (CurrentMenu == 8) // difficulty selection
            {
                StopAllShake();

                if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed || newState.IsKeyDown(Keys.Space))
                {
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastAButton + 250.0)
                    {
                        // Entries 0 to 2 map to iDifficulty 0 to 2; any other selection leaves
                        // iDifficulty unchanged. The difficulty screen then starts its exit
                        // transition.
                        if (Screen_Difficulty.ActiveSelection == 0)
                            iDifficulty = 0;
                        if (Screen_Difficulty.ActiveSelection == 1)
                            iDifficulty = 1;
                        if (Screen_Difficulty.ActiveSelection == 2)
                            iDifficulty = 2;
                        myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;
                        soundBank.PlayCue("menu_select");
                        Screen_Difficulty.TransitionOut = true;
                    }
                }

                if (GamePad.GetState(PlayerIndex.One).Buttons.B == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Two).Buttons.B == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Three).Buttons.B == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Four).Buttons.B == ButtonState.Pressed || newState.IsKeyDown(Keys.Escape))
                {
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastBButton + 250.0)
                    {
                        myInputTimers.LastBButton = gameTime.TotalGameTime.TotalMilliseconds;
                        // B or Escape goes back to game selection, resetting Screen_GameType
                        // first.
                        Screen_GameType.Reset();
                        CurrentMenu = 6;
                    }
                }

                // This checks for WinDPad up down set
                if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastDPAD + 250.0 && (GamePad.GetState(PlayerIndex.One).DPad.Up == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Two).DPad.Up == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Three).DPad.Up == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Four).DPad.Up == ButtonState.Pressed || newState.IsKeyDown(Keys.W) || (GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y > 0) || (GamePad.GetState(PlayerIndex.Two).ThumbSticks.Left.Y > 0) || (GamePad.GetState(PlayerIndex.Three).ThumbSticks.Left.Y > 0) || (GamePad.GetState(PlayerIndex.Four).ThumbSticks.Left.Y > 0)))
                {
                    soundBank.PlayCue("menu_select");
                    bool invert = false;
                    // Difficulty uses three entries with plain wrapping. Up from 0 goes to 2 and
                    // down from 2 goes to 0, both with invert set so the bar snaps.
                    Screen_Difficulty.ActiveSelection -= 1;
                    if (Screen_Difficulty.ActiveSelection < 0)
                    {
                        Screen_Difficulty.ActiveSelection = 2;
                        invert = true;
                    }

                    if (Screen_Difficulty.ActiveSelection == 0)
                    {
                        Screen_Difficulty.SelectionBarTarget = new Vector3(0, 7, 0);
                    }
                    else if (Screen_Difficulty.ActiveSelection == 1)
                    {
                        Screen_Difficulty.SelectionBarTarget = new Vector3(0, -4, 0);
                    }
                    else if (Screen_Difficulty.ActiveSelection == 2)
                    {
                        Screen_Difficulty.SelectionBarTarget = new Vector3(0, -18, 0);
                    }
                    else if (Screen_Difficulty.ActiveSelection == 3)
                    {
                        Screen_Difficulty.SelectionBarTarget = new Vector3(0, -30, 0);
                    }

                    if (invert)
                    {
                        Screen_Difficulty.SelectionBar = new Color(255, 255, 255, 50);
                        Screen_Difficulty.SelectionBarPosition = Screen_Difficulty.SelectionBarTarget;
                    }
                    myInputTimers.LastDPAD = gameTime.TotalGameTime.TotalMilliseconds;
                }

                // This checks for WinDPad up down clear
                if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastDPAD + 250.0 && (GamePad.GetState(PlayerIndex.One).DPad.Down == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Two).DPad.Down == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Three).DPad.Down == ButtonState.Pressed || GamePad.GetState(PlayerIndex.Four).DPad.Down == ButtonState.Pressed || newState.IsKeyDown(Keys.S) || (GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y < 0) || (GamePad.GetState(PlayerIndex.Two).ThumbSticks.Left.Y < 0) || (GamePad.GetState(PlayerIndex.Three).ThumbSticks.Left.Y < 0) || (GamePad.GetState(PlayerIndex.Four).ThumbSticks.Left.Y < 0)))
                {
                    soundBank.PlayCue("menu_select");
                    bool invert = false;
                    Screen_Difficulty.ActiveSelection += 1;
                    if (Screen_Difficulty.ActiveSelection > 2)
                    {
                        Screen_Difficulty.ActiveSelection = 0;
                        invert = true;
                    }

                    if (Screen_Difficulty.ActiveSelection == 0)
                    {
                        Screen_Difficulty.SelectionBarTarget = new Vector3(0, 7, 0);
                    }
                    else if (Screen_Difficulty.ActiveSelection == 1)
                    {
                        Screen_Difficulty.SelectionBarTarget = new Vector3(0, -4, 0);
                    }
                    else if (Screen_Difficulty.ActiveSelection == 2)
                    {
                        Screen_Difficulty.SelectionBarTarget = new Vector3(0, -18, 0);
                    }
                    else if (Screen_Difficulty.ActiveSelection == 3)
                    {
                        Screen_Difficulty.SelectionBarTarget = new Vector3(0, -30, 0);
                    }

                    if (invert)
                    {
                        Screen_Difficulty.SelectionBar = new Color(255, 255, 255, 50);
                        Screen_Difficulty.SelectionBarPosition = Screen_Difficulty.SelectionBarTarget;
                    }
                    myInputTimers.LastDPAD = gameTime.TotalGameTime.TotalMilliseconds;
                }
            }
            else if (CurrentMenu == 7)
            {
                StopAllShake();

                {
                    // Mission selection reads only player one's pad plus the keyboard. The pad
                    // state is read again for each test rather than reused.
                    var selectPad = GamePad.GetState(myPlayerInfo.Players[0].myIndex);
                    {
                        var buttons = selectPad.Buttons;
                        // A or Space starts the screen's exit transition after the usual 250 ms;
                        // CurrentMenu is not changed here.
                        if (buttons.A == ButtonState.Pressed || newState.IsKeyDown(Keys.Space))
                        {
                            if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastAButton + 250.0)
                            {
                                myInputTimers.LastAButton = gameTime.TotalGameTime.TotalMilliseconds;
                                soundBank.PlayCue("menu_select");
                                Screen_MissionSelect.TransitionOut = true;
                            }
                        }
                    }

                    var backPad = GamePad.GetState(myPlayerInfo.Players[0].myIndex);
                    {
                        var buttons = backPad.Buttons;
                        // B or Escape returns to the title screen after 250 ms, recording
                        // LastBButton so the title's Back test does not quit on the same press.
                        if (buttons.B == ButtonState.Pressed || newState.IsKeyDown(Keys.Escape))
                        {
                            if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastBButton + 250.0)
                            {
                                myInputTimers.LastBButton = gameTime.TotalGameTime.TotalMilliseconds;
                                LaunchTitleScreen();
                                CurrentMenu = 0;
                            }
                        }
                    }

                    // This checks for WinDPad left right
                    if (gameTime.TotalGameTime.TotalMilliseconds > myInputTimers.LastDPAD + 250.0)
                    {
                        // Left (D-pad, A key or left stick X below zero) is tested first. Right is
                        // tested only when Left is not held, so holding both moves left. At most
                        // one step is taken per 250 ms.
                        if (GamePad.GetState(myPlayerInfo.Players[0].myIndex).DPad.Left == ButtonState.Pressed || newState.IsKeyDown(Keys.A) || GamePad.GetState(myPlayerInfo.Players[0].myIndex).ThumbSticks.Left.X < 0)
                        {
                            soundBank.PlayCue("menu_select");

                            // The spinner has 8 slots, 0 to 7, and turns 45 degrees per step, with
                            // 8 × 45 = 360. SpinnerSelected wraps but SpinnerTargetAngle does not:
                            // nine right steps from 0 give slot 1 and angle 405.
                            // SpinnerFrameAdjust records the direction, -2 for left and 2 for
                            // right.
                            Screen_MissionSelect.SpinnerSelected -= 1;
                            Screen_MissionSelect.SpinnerTargetAngle -= 45;
                            Screen_MissionSelect.SpinnerFrameAdjust = -2;
                            if (Screen_MissionSelect.SpinnerSelected < 0)
                                Screen_MissionSelect.SpinnerSelected = 7;
                            myInputTimers.LastDPAD = gameTime.TotalGameTime.TotalMilliseconds;
                        }
                        else if (GamePad.GetState(myPlayerInfo.Players[0].myIndex).DPad.Right == ButtonState.Pressed || newState.IsKeyDown(Keys.D) || GamePad.GetState(myPlayerInfo.Players[0].myIndex).ThumbSticks.Left.X > 0)
                        {
                            soundBank.PlayCue("menu_select");

                            Screen_MissionSelect.SpinnerSelected += 1;
                            Screen_MissionSelect.SpinnerTargetAngle += 45;
                            Screen_MissionSelect.SpinnerFrameAdjust = 2;
                            if (Screen_MissionSelect.SpinnerSelected > 7)
                                Screen_MissionSelect.SpinnerSelected = 0;
                            myInputTimers.LastDPAD = gameTime.TotalGameTime.TotalMilliseconds;
                        }
                    }
                }
            }
            // Stores this frame's keyboard state as the previous state for the next call. The
            // three early returns (sign-in on the title screen, a confirmed quit during play and
            // the trial buy screen) skip this line, so oldState is then one call older.
            oldState = newState;
        }
    }
}
