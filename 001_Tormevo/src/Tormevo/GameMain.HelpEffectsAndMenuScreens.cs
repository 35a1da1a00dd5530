/*
 * Holds the nested state classes and gameplay helpers of the main game class. HelpClass steps each
 * on-screen prompt through numbered states driven by game-time deadlines, and it also keeps a
 * pulsing value that bounces between 100 and 255. The Screen_* classes keep per-screen menu
 * animation state that is restored by a constructor or a Reset call. The helper methods read and
 * change the shared player, ship and particle state: they check for game over, run the weapon
 * shop, award achievements one at a time, stop controller vibration, find a free craft slot and
 * spawn ring-shaped particle bursts.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Storage;
using GameUtility;
using ManagerClass;
using CraftNamespace;
using HelpNamespace;
using AchievementNamespace;
using SpriteManagerClassNamespace;
using MissionBuilderClassNamespace;

namespace Tormevo
{
    public partial class GameMain : Game
    {
        /// <summary>
        /// Tracks six help prompts. Each prompt has a public state and a private deadline in total
        /// game milliseconds. A Start call sets the state to 1, UpdateTimers moves it from 1 to 2
        /// once the deadline has passed, and a Stop call sets it to 3. Nothing in this class
        /// returns a prompt to 0 except Reset, and a Start call can restart a prompt from any
        /// state, including 3.
        /// </summary>
        public class HelpClass
        {
            public int X_Button = 0;
            public int Y_Button = 0;
            public int A_Button = 0;
            public int B_Button = 0;
            public int Objective = 0;
            public int Repair = 0;
            /// <summary>
            /// Deadlines are absolute values of gameTime.TotalGameTime.TotalMilliseconds, not
            /// remaining durations. They are only compared while the matching prompt state is 1.
            /// </summary>
            private double XTimeOut = 0;
            private double BTimeOut = 0;
            private double YTimeOut = 0;
            private double ATimeOut = 0;
            private double ObjectiveTimeOut = 0;
            private double RepairTimeOut = 0;
            /// <summary>
            /// Starts at the bottom of its 100 to 255 range. PulseDirection false means the value
            /// is rising.
            /// </summary>
            private float Pulse = 100;
            private bool PulseDirection = false;

            /// <summary>
            /// The field initializers already hold these values, so the Reset call only restates
            /// them. Reset stays the single place that defines the starting state.
            /// </summary>
            public HelpClass()
            {
                Reset();
            }

            /// <summary>
            /// Puts every prompt back to state 0 and clears its deadline. It also restarts the
            /// pulse at 100, rising, so an old pulse phase does not carry over.
            /// </summary>
            public void Reset()
            {
                X_Button = 0;
                Y_Button = 0;
                A_Button = 0;
                B_Button = 0;
                Objective = 0;
                Repair = 0;
                XTimeOut = 0;
                YTimeOut = 0;
                ATimeOut = 0;
                BTimeOut = 0;
                ObjectiveTimeOut = 0;
                RepairTimeOut = 0;
                Pulse = 100;
                PulseDirection = false;
            }

            /// <summary>
            /// Sets the repair deadline 15000 ms after the current total game time. For example, a
            /// call at 42000 ms sets 57000, and UpdateTimers turns Repair from 1 to 2 on the first
            /// update after 57000.
            /// </summary>
            public void StartRepairTimeout(GameTime gameTime)
            {
                RepairTimeOut = gameTime.TotalGameTime.TotalMilliseconds + 15000;
                Repair = 1;
            }

            /// <summary>
            /// X is the only prompt with a 10000 ms window. The others all use 15000 ms.
            /// </summary>
            public void StartXTimeout(GameTime gameTime)
            {
                XTimeOut = gameTime.TotalGameTime.TotalMilliseconds + 10000;
                X_Button = 1;
            }

            public void StartYTimeout(GameTime gameTime)
            {
                YTimeOut = gameTime.TotalGameTime.TotalMilliseconds + 15000;
                Y_Button = 1;
            }

            public void StartATimeout(GameTime gameTime)
            {
                ATimeOut = gameTime.TotalGameTime.TotalMilliseconds + 15000;
                A_Button = 1;
            }

            public void StartBTimeout(GameTime gameTime)
            {
                BTimeOut = gameTime.TotalGameTime.TotalMilliseconds + 15000;
                B_Button = 1;
            }

            public void StartObjectiveTimeout(GameTime gameTime)
            {
                ObjectiveTimeOut = gameTime.TotalGameTime.TotalMilliseconds + 15000;
                Objective = 1;
            }

            /// <summary>
            /// Returns the current pulse value. It always lies between 100 and 255 inclusive,
            /// because UpdatePulse clamps at both ends.
            /// </summary>
            public float GetPulse()
            {
                return Pulse;
            }

            /// <summary>
            /// Moves the pulse 2 units per call, so its speed depends on how often it is called,
            /// not on elapsed time. Rising from 100 gives 100 + 2n, which first reaches 255 or more
            /// after 78 calls and is clamped to 255. Falling takes another 78 calls back to 100, so
            /// one full cycle takes 156 calls.
            /// </summary>
            public void UpdatePulse()
            {
                if (PulseDirection == false)
                {
                    Pulse += 2.0f;
                    // The step of 2 from an even start never lands exactly on 255. Without the
                    // clamp the value would reach 256 before it turned around.
                    if (Pulse >= 255)
                    {
                        Pulse = 255;
                        PulseDirection = true;
                    }
                }
                else if (PulseDirection == true)
                {
                    Pulse -= 2.0f;
                    if (Pulse <= 100)
                    {
                        Pulse = 100;
                        PulseDirection = false;
                    }
                }
            }

            /// <summary>
            /// State 3 is outside the 1-to-2 check in UpdateTimers, so a stopped prompt stays at 3
            /// even after its deadline passes. Only a Start call or Reset changes it again.
            /// </summary>
            public void StopRepairTimeout()
            {
                Repair = 3;
            }

            public void StopXTimeout()
            {
                X_Button = 3;
            }

            public void StopYTimeout()
            {
                Y_Button = 3;
            }

            public void StopATimeout()
            {
                A_Button = 3;
            }

            public void StopBTimeout()
            {
                B_Button = 3;
            }

            public void StopObjectiveTimeout()
            {
                Objective = 3;
            }

            /// <summary>
            /// Expects a call every update with the same game clock the Start methods used. It only
            /// changes prompts in state 1, and only when the current time is strictly greater than
            /// the deadline, so a frame that lands exactly on the deadline leaves the prompt at 1.
            /// </summary>
            public void UpdateTimers(GameTime gameTime)
            {
                if (X_Button == 1)
                {
                    if (gameTime.TotalGameTime.TotalMilliseconds > XTimeOut)
                    {
                        X_Button = 2;
                    }
                }
                if (Y_Button == 1)
                {
                    if (gameTime.TotalGameTime.TotalMilliseconds > YTimeOut)
                    {
                        Y_Button = 2;
                    }
                }
                if (A_Button == 1)
                {
                    if (gameTime.TotalGameTime.TotalMilliseconds > ATimeOut)
                    {
                        A_Button = 2;
                    }
                }
                if (B_Button == 1)
                {
                    if (gameTime.TotalGameTime.TotalMilliseconds > BTimeOut)
                    {
                        B_Button = 2;
                    }
                }
                if (Objective == 1)
                {
                    if (gameTime.TotalGameTime.TotalMilliseconds > ObjectiveTimeOut)
                    {
                        Objective = 2;
                    }
                }
                if (Repair == 1)
                {
                    if (gameTime.TotalGameTime.TotalMilliseconds > RepairTimeOut)
                    {
                        Repair = 2;
                    }
                }

                // Each call to UpdateTimers also moves the pulse by one step, so the pulse only
                // animates while the timers are being updated.
                UpdatePulse();
            }
        }

        #region "TitleScreen Globals"
        /// <summary>
        /// Keeps title-menu animation state: four menu items with colour and offset, a selection
        /// bar that moves toward a target position, a description box and transition-out flags.
        /// This class has no Reset method, so the constructor is the only way to restore it.
        /// </summary>
        private class Screen_TitleScreen
        {
            public bool TransitionOut = false;
            public int TransitionOutCount = 0;

            public bool Animated = false;

            public bool Play_Animated = false;
            public bool Achievements_Animated = false;
            public bool HelpAndOptions_Animated = false;
            public bool ReturnToArcade_Animated = false;

            /// <summary>
            /// SelectionBarPosition starts equal to its target, so the bar begins at rest.
            /// </summary>
            public Vector3 SelectionBarTarget = new Vector3(0, 7, 0);
            public Vector3 SelectionBarPosition = new Vector3(0, 7, 0);

            /// <summary>
            /// Alpha 0 makes the selection bar start fully transparent, while the item colours
            /// below start fully opaque with alpha 255.
            /// </summary>
            public Color SelectionBar = new Color(255, 255, 255, 0);       

            public Color Color_Play = new Color(255, 255, 255, 255);
            public Color Color_Achievements = new Color(255, 255, 255, 255);
            public Color Color_HelpAndOptions = new Color(255, 255, 255, 255);
            public Color Color_ReturnToArcade = new Color(255, 255, 255, 255);

            public Vector3 Position = new Vector3(0, 0, 100);
            /// <summary>
            /// The items start offset by -100 or +100 on X, alternating from one item to the next,
            /// with the whole menu offset by 100 on Z.
            /// </summary>
            public Vector3 Position_Play = new Vector3(-100, 0, 0);
            public Vector3 Position_Achievements = new Vector3(100, 0, 0);
            public Vector3 Position_HelpAndOptions = new Vector3(-100, 0, 0);
            public Vector3 Position_ReturnToArcade = new Vector3(100, 0, 0);


            public int ActiveSelection = 0;

            public Color Color_DescBox = new Color(255,255,255,0);
            public Color Color_DescText = new Color(255,255,255,0);


            /// <summary>
            /// Assigns the same values as the field initializers. Some fields, such as
            /// ActiveSelection and TransitionOut, are assigned twice, with no effect beyond the
            /// first assignment.
            /// </summary>
            public Screen_TitleScreen()
            {
                Color_DescBox = new Color(255, 255, 255, 0);
                Color_DescText = new Color(255, 255, 255, 0);

                TransitionOut = false;
                TransitionOutCount = 0;

                Animated = false;

                Play_Animated = false;
                Achievements_Animated = false;
                HelpAndOptions_Animated = false;
                ReturnToArcade_Animated = false;

                SelectionBar = new Color(255, 255, 255, 0);

                Color_Play = new Color(255, 255, 255, 255);
                Color_Achievements = new Color(255, 255, 255, 255);
                Color_HelpAndOptions = new Color(255, 255, 255, 255);
                Color_ReturnToArcade = new Color(255, 255, 255, 255);

                Position = new Vector3(0, 0, 100);
                Position_Play = new Vector3(-100, 0, 0);
                Position_Achievements = new Vector3(100, 0, 0);
                Position_HelpAndOptions = new Vector3(-100, 0, 0);
                Position_ReturnToArcade = new Vector3(100, 0, 0);

                ActiveSelection = 0;
                SelectionBarTarget = new Vector3(0, 7, 0);
                SelectionBarPosition = new Vector3(0, 7, 0);
                ActiveSelection = 0;
                TransitionOut = false;
                TransitionOutCount = 0;
            }
        }
        #endregion

        #region "SpinnerScreen Globals"
        /// <summary>
        /// Keeps the state of the rotating model picker: the current and target angles, a per-frame
        /// adjustment, the selected index, the model id, the model scale, and counters for phasing
        /// in and out.
        /// </summary>
        private class Screen_SpinnerScreen
        {
            public bool TransitionOut;

            public float SpinnerAngle;
            public float SpinnerTargetAngle;
            public float SpinnerFrameAdjust;

            public int SpinnerSelected;
            public int SpinnerModel;
            public Vector3 SpinnerSize;
            public Screen_SpinnerScreen()
            {
                Reset();
            }

            /// <summary>
            /// Clears the angles, the selection, the transition flag and both phase counters, and
            /// sets the scale back to 0.75 on every axis. SpinnerModel is not touched, so a model
            /// chosen with SetSpinnerModel survives a Reset.
            /// </summary>
            public void Reset()
            {
                TransitionOut = false;
                SpinnerAngle = 0;
                SpinnerTargetAngle = 0;
                SpinnerFrameAdjust = 0;
                SpinnerSelected = 0;
                SpinnerSize = new Vector3(0.75f, 0.75f, 0.75f);
                PhaseOutCounter = 0;
                PhaseInCounter = 0;
            }

            /// <summary>
            /// These counters are declared after Reset, but field initializers run before the
            /// constructor, so Reset still gives the final values of 0.
            /// </summary>
            public int PhaseOutCounter = 0;

            public int PhaseInCounter = 0;

            /// <summary>
            /// Only stores the id. Reset leaves it unchanged, so it has to be set explicitly
            /// whenever a different model is wanted.
            /// </summary>
            public void SetSpinnerModel(int modid)
            {
                SpinnerModel = modid;
            }
        }
        #endregion

        #region "GameType Globals"
        /// <summary>
        /// Has the same layout and starting values as Screen_TitleScreen. This class adds a Reset
        /// method, so one instance can be restored between visits instead of being recreated.
        /// </summary>
        private class Screen_GameTypeClass
        {
            public bool TransitionOut = false;
            public int TransitionOutCount = 0;

            public bool Animated = false; 

            public bool Play_Animated = false;
            public bool Achievements_Animated = false;
            public bool HelpAndOptions_Animated = false;
            public bool ReturnToArcade_Animated = false;

            public Vector3 SelectionBarTarget = new Vector3(0, 7, 0);
            public Vector3 SelectionBarPosition = new Vector3(0, 7, 0);

            public Color SelectionBar = new Color(255, 255, 255, 0);       

            public Color Color_Play = new Color(255, 255, 255, 255);
            public Color Color_Achievements = new Color(255, 255, 255, 255);
            public Color Color_HelpAndOptions = new Color(255, 255, 255, 255);
            public Color Color_ReturnToArcade = new Color(255, 255, 255, 255);

            public Vector3 Position = new Vector3(0, 0, 100);
            public Vector3 Position_Play = new Vector3(-100, 0, 0);
            public Vector3 Position_Achievements = new Vector3(100, 0, 0);
            public Vector3 Position_HelpAndOptions = new Vector3(-100, 0, 0);
            public Vector3 Position_ReturnToArcade = new Vector3(100, 0, 0);


            public int ActiveSelection = 0;

            public Color Color_DescBox = new Color(255,255,255,0);
            public Color Color_DescText = new Color(255,255,255,0);


            public Screen_GameTypeClass()
            {
                Reset();
            }

            /// <summary>
            /// Restores every field to its initializer value. The description box and text go back
            /// to transparent, the items to opaque with alternating ±100 X offsets, and the
            /// selection to 0.
            /// </summary>
            public void Reset()
            {
                Color_DescBox = new Color(255, 255, 255, 0);
                Color_DescText = new Color(255, 255, 255, 0);

                TransitionOut = false;
                TransitionOutCount = 0;

                Animated = false;

                Play_Animated = false;
                Achievements_Animated = false;
                HelpAndOptions_Animated = false;
                ReturnToArcade_Animated = false;

                SelectionBar = new Color(255, 255, 255, 0);

                Color_Play = new Color(255, 255, 255, 255);
                Color_Achievements = new Color(255, 255, 255, 255);
                Color_HelpAndOptions = new Color(255, 255, 255, 255);
                Color_ReturnToArcade = new Color(255, 255, 255, 255);

                Position = new Vector3(0, 0, 100);
                Position_Play = new Vector3(-100, 0, 0);
                Position_Achievements = new Vector3(100, 0, 0);
                Position_HelpAndOptions = new Vector3(-100, 0, 0);
                Position_ReturnToArcade = new Vector3(100, 0, 0);

                ActiveSelection = 0;
                SelectionBarTarget = new Vector3(0, 7, 0);
                SelectionBarPosition = new Vector3(0, 7, 0);
                ActiveSelection = 0;
                TransitionOut = false;
                TransitionOutCount = 0;
            }
        }
        #endregion

        #region "MissionScreen"
        private partial class Screen_MissionScreen
        {
            #region "Mission Briefing Globals"
            /// <summary>
            /// Holds the progress of the mission briefing: whether the intro, starting point and
            /// objective have been shown, their timeouts and positions, sprite drawing data, and a
            /// box scale.
            /// </summary>
            public bool MissionBriefingAnimated = false;

            public float rotation = 0;

            public bool IntroDrawn = false;
            public bool StartingPointShown = false;
            public bool ObjectiveShown = false;

            public double StartingPointTimeout = 0;
            public double ObjectiveTimeout = 0;

            public Vector3 ObjectivePos;
            public Vector3 StartingPos;

            public bool DrawSprite = false;
            public int SpriteID = 0;
            public int Alpha = 0;

            public bool FirstPointDrawn = false;
            public double FirstDelay = 0;

            public float boxscale = 0;
            #endregion

            /// <summary>
            /// targetalpha and helpscreen sit outside the briefing region and keep their own
            /// per-screen values.
            /// </summary>
            public float targetalpha = 0;
            public int helpscreen = 0;
        }
        #endregion

        #region "MapClasses"
        /// <summary>
        /// Applies only when GameType is 0 and player 0 is on mission 0 through 8. In that case it
        /// ends the game unless player 0 owns an active ship named "Helipad" whose health is above
        /// 0.
        /// </summary>
        private void ProcessGameOverLogic()
        {
            // The flag starts true and is cleared when a living helipad is found, so true after
            // the loop means none was found. That true value is what triggers game over.
            bool bHelipadAlive = true;
            if (GameType == 0)
            {
                if (myPlayerInfo.Players[0].MissionNumber == 0 || myPlayerInfo.Players[0].MissionNumber == 1 || myPlayerInfo.Players[0].MissionNumber == 2 || myPlayerInfo.Players[0].MissionNumber == 3 || myPlayerInfo.Players[0].MissionNumber == 4 || myPlayerInfo.Players[0].MissionNumber == 5 || myPlayerInfo.Players[0].MissionNumber == 6 || myPlayerInfo.Players[0].MissionNumber == 7 || myPlayerInfo.Players[0].MissionNumber == 8)
                {
                    
                    // The loop uses the class field ships as its counter, so any other code using
                    // that field sees it left at PlayerShips.Count.
                    for (ships = 0; ships < PlayerShips.Count; ships++)
                    {
                        if (PlayerShips[ships].IsActive() == true)
                        {
                            // Ownership is decided by comparing names with player 0. Every ship
                            // whose owner has the same name counts as that player's.
                            if (PlayerShips[ships].Owner.Name == myPlayerInfo.Players[0].Name)
                            {
                                if (PlayerShips[ships].TypeName == "Helipad")
                                {
                                    if (PlayerShips[ships].CurrentHealth() > 0)
                                    {
                                        bHelipadAlive = false;
                                    }
                                }
                            }
                        }
                    }
                    // Sets GameOver and resets the game-over screen. Every later call that still
                    // finds no living helipad repeats that Reset.
                    if (bHelipadAlive == true)
                    {
                        GameOver = true;
                        Screen_GameOver.Reset();
                    }
                }
            }
            else
            {
                bHelipadAlive = false;
            }
        }

        /// <summary>
        /// Returns true when shop item weaponnumb should count as already owned or unavailable for
        /// a player. Items 0–3 check the active flags of weapon slots 1, 2, 3 and 5. Items 4–6
        /// check whether slots 8, 6 and 7 have full ammo. Item 7 checks for 6 or more lives, and
        /// item 8 checks for any GameType other than 0. Any other number returns false.
        /// </summary>
        private bool CheckIfWeaponExists(int playerid, int weaponnumb)
        {
            if (weaponnumb == 0)
            {
                if (myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponActive[1] == true)
                {
                    return true;
                }
            }
            if (weaponnumb == 1)
            {
                if (myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponActive[2] == true)
                {
                    return true;
                }
            }
            if (weaponnumb == 2)
            {
                if (myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponActive[3] == true)
                {
                    return true;
                }
            }
            if (weaponnumb == 3)
            {
                if (myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponActive[5] == true)
                {
                    return true;
                }
            }
            if (weaponnumb == 4)
            {
                // Counts as owned once ammo reaches the maximum. For example, ammo 3 with a
                // maximum of 3 returns true, and ammo 2 returns false.
                if (myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponAmmo[8] >= myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[8])
                {
                    return true;
                }
            }
            if (weaponnumb == 5)
            {
                if (myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponAmmo[6] >= myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[6])
                {
                    return true;
                }
            }
            if (weaponnumb == 6)
            {
                if (myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponAmmo[7] >= myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[7])
                {
                    return true;
                }
            }
            if (weaponnumb == 7)
            {
                if (myPlayerInfo.Players[playerid].Lives >= 6)
                {
                    return true;
                }
            }
            if (weaponnumb == 8)
            {
                if (GameType != 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Buys the item currently chosen by a player: player 0 uses BuyWeapon_CurChoice and any
        /// other player uses BuyWeapon_CurChoice2. It returns false only when the round score is
        /// below the cost. Otherwise it applies the item, takes the cost and returns true.
        /// </summary>
        private bool BuyWeapon(int Player)
        {
            // The costs are indexed by item number 0 to 8, using the same numbering as
            // CheckIfWeaponExists. An item number outside 0 to 8 would index past this array and
            // throw.
            int[] Costs = { 50000, 100000, 200000, 125000, 175000, 195000, 75000, 100000, 150000 };
            int weapnumb;
            if (Player == 0)
            {
                weapnumb = BuyWeapon_CurChoice;
            }
            else
            {
                weapnumb = BuyWeapon_CurChoice2;
            }

            // For example, with a round score of 120000, item 1 costs 100000 and goes ahead, while
            // item 2 costs 200000 and plays the "SmartBomb" cue and returns false without changing
            // anything.
            if (myPlayerInfo.Players[Player].GetRoundScore() < Costs[weapnumb])
            {
                soundBank.PlayCue("SmartBomb");
                return false;
            }
            else
            {
                if (weapnumb == 0)
                {
                    // Items 0–3 turn on a weapon slot and fill its ammo to the maximum. Buying one
                    // that is already active charges again and only refills the ammo.
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponActive[1] = true;
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[1] = myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[1];
                    myPlayerInfo.Players[Player].TakeScore(Costs[weapnumb]);
                    soundBank.PlayCue("pickupcrate2");
                }
                else if (weapnumb == 1)
                {
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponActive[2] = true;
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[2] = myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[2];
                    myPlayerInfo.Players[Player].TakeScore(Costs[weapnumb]);
                    soundBank.PlayCue("pickupcrate2");
                }
                else if (weapnumb == 2)
                {
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponActive[3] = true;
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[3] = myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[3];
                    myPlayerInfo.Players[Player].TakeScore(Costs[weapnumb]);
                    soundBank.PlayCue("pickupcrate2");
                }
                else if (weapnumb == 3)
                {
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponActive[5] = true;
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[5] = myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[5];
                    myPlayerInfo.Players[Player].TakeScore(Costs[weapnumb]);
                    soundBank.PlayCue("pickupcrate2");
                }
                else if (weapnumb == 4 && myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[8] < myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[8])
                {
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponActive[8] = true;
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[8]++;
                    myPlayerInfo.Players[Player].TakeScore(Costs[weapnumb]);
                    soundBank.PlayCue("pickupcrate2");
                }
                else if (weapnumb == 5 && myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[6] < myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[6])
                {
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponActive[6] = true;
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[6]++;
                    myPlayerInfo.Players[Player].TakeScore(Costs[weapnumb]);
                    soundBank.PlayCue("pickupcrate2");
                }
                else if (weapnumb == 6 && myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[7] < myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[7])
                {
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponActive[7] = true;
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[7]++;
                    myPlayerInfo.Players[Player].TakeScore(Costs[weapnumb]);
                    soundBank.PlayCue("pickupcrate2");
                }
                else if (weapnumb == 7 && myPlayerInfo.Players[Player].Lives < 6)
                {
                    myPlayerInfo.Players[Player].Lives++;
                    myPlayerInfo.Players[Player].TakeScore(Costs[weapnumb]);
                    soundBank.PlayCue("pickupcrate2");
                }
                else if (weapnumb == 8 && GameType == 0)
                {
                    Mission.AddTimeToCurrent(0, 60);
                    Mission.AddTimeToCurrent(1, 60);
                    myPlayerInfo.Players[Player].TakeScore(Costs[weapnumb]);
                    soundBank.PlayCue("pickupcrate2");
                }
            }

            return true;
        }

        /// <summary>
        /// Awards at most one achievement per call, and only while AchievementDrawCounter is 0 and
        /// GameType is not 3. It checks the entries in a fixed order and awards the first one not
        /// yet earned whose condition holds. It marks it earned, sets the draw counter to 500, sets
        /// AchivementID and plays a cue, then returns.
        /// </summary>
        private void CheckAchievements()
        {
            if (AchievementDrawCounter == 0 && GameType != 3)
            {
                // The Achievements index and AchivementID use different numberings. For example,
                // Achievements[0] sets ID 2, and within each group of three thresholds the IDs
                // count down.
                if (myPlayerInfo.Players[0].Achievements[0] == false)
                {
                    // Mission achievements test for an exact MissionNumber value, so they can only
                    // be earned while that number is current.
                    if (myPlayerInfo.Players[0].MissionNumber == 1)
                    {
                        myPlayerInfo.Players[0].Achievements[0] = true;
                        AchievementDrawCounter = 500;
                        AchivementID = 2;
                        soundBank.PlayCue("pickupcrate2");
                        return;
                    }
                }
                if (myPlayerInfo.Players[0].Achievements[1] == false)
                {
                    if (myPlayerInfo.Players[0].MissionNumber == 3)
                    {
                        myPlayerInfo.Players[0].Achievements[1] = true;
                        AchievementDrawCounter = 500;
                        AchivementID = 1;
                        soundBank.PlayCue("pickupcrate2");
                        return;
                    }
                }
                if (myPlayerInfo.Players[0].Achievements[2] == false)
                {
                    if (myPlayerInfo.Players[0].MissionNumber == 5)
                    {
                        myPlayerInfo.Players[0].Achievements[2] = true;
                        AchievementDrawCounter = 500;
                        AchivementID = 0;
                        soundBank.PlayCue("pickupcrate2");
                        return;
                    }
                }
                if (myPlayerInfo.Players[0].Achievements[3] == false)
                {
                    // The thresholds are checked in rising order. For example, if BuildingsKilled
                    // jumps from 10 to 30, this call awards Achievements[3] (ID 5).
                    // Achievements[4] (ID 4) then waits for a later call made after the counter is
                    // back to 0.
                    if (myPlayerInfo.Players[0].BuildingsKilled >= 15)
                    {
                        myPlayerInfo.Players[0].Achievements[3] = true;
                        AchievementDrawCounter = 500;
                        AchivementID = 5;
                        soundBank.PlayCue("pickupcrate2");
                        return;
                    }
                }
                if (myPlayerInfo.Players[0].Achievements[4] == false)
                {
                    if (myPlayerInfo.Players[0].BuildingsKilled >= 25)
                    {
                        myPlayerInfo.Players[0].Achievements[4] = true;
                        AchievementDrawCounter = 500;
                        AchivementID = 4;
                        soundBank.PlayCue("pickupcrate2");
                        return;
                    }
                }
                if (myPlayerInfo.Players[0].Achievements[5] == false)
                {
                    if (myPlayerInfo.Players[0].BuildingsKilled >= 40)
                    {
                        myPlayerInfo.Players[0].Achievements[5] = true;
                        AchievementDrawCounter = 500;
                        AchivementID = 3;
                        soundBank.PlayCue("pickupcrate2");
                        return;
                    }
                }
                if (myPlayerInfo.Players[0].Achievements[6] == false)
                {
                    if (myPlayerInfo.Players[0].AircraftKilled >= 20)
                    {
                        myPlayerInfo.Players[0].Achievements[6] = true;
                        AchievementDrawCounter = 500;
                        AchivementID = 8;
                        soundBank.PlayCue("pickupcrate2");
                        return;
                    }
                }
                if (myPlayerInfo.Players[0].Achievements[7] == false)
                {
                    if (myPlayerInfo.Players[0].AircraftKilled >= 50)
                    {
                        myPlayerInfo.Players[0].Achievements[7] = true;
                        AchievementDrawCounter = 500;
                        AchivementID = 7;
                        soundBank.PlayCue("pickupcrate2");
                        return;
                    }
                }
                if (myPlayerInfo.Players[0].Achievements[8] == false)
                {
                    if (myPlayerInfo.Players[0].AircraftKilled >= 85)
                    {
                        myPlayerInfo.Players[0].Achievements[8] = true;
                        AchievementDrawCounter = 500;
                        AchivementID = 6;
                        soundBank.PlayCue("pickupcrate2");
                        return;
                    }
                }
                if (myPlayerInfo.Players[0].Achievements[12] == false)
                {
                    if (myPlayerInfo.Players[0].BoatsKilled >= 25)
                    {
                        myPlayerInfo.Players[0].Achievements[12] = true;                        
                        AchievementDrawCounter = 500;
                        AchivementID = 14;
                        soundBank.PlayCue("pickupcrate2");
                        return;
                    }
                }
                if (myPlayerInfo.Players[0].Achievements[13] == false)
                {
                    if (myPlayerInfo.Players[0].BoatsKilled >= 60)
                    {
                        myPlayerInfo.Players[0].Achievements[13] = true;                        
                        AchievementDrawCounter = 500;
                        AchivementID = 13;
                        soundBank.PlayCue("pickupcrate2");
                        return;
                    }
                }
                if (myPlayerInfo.Players[0].Achievements[14] == false)
                {
                    if (myPlayerInfo.Players[0].BoatsKilled >= 80)
                    {
                        myPlayerInfo.Players[0].Achievements[14] = true;                        
                        AchievementDrawCounter = 500;
                        AchivementID = 12;
                        soundBank.PlayCue("pickupcrate2");
                        return;
                    }
                }
                if (myPlayerInfo.Players[0].Achievements[15] == false)
                {
                    if (myPlayerInfo.Players[0].CratesRecovered >= 20)
                    {
                        myPlayerInfo.Players[0].Achievements[15] = true;                        
                        AchievementDrawCounter = 500;
                        AchivementID = 17;
                        soundBank.PlayCue("pickupcrate2");
                        return;
                    }
                }
                if (myPlayerInfo.Players[0].Achievements[16] == false)
                {
                    if (myPlayerInfo.Players[0].CratesRecovered >= 50)
                    {
                        myPlayerInfo.Players[0].Achievements[16] = true;                        
                        AchievementDrawCounter = 500;
                        AchivementID = 16;
                        soundBank.PlayCue("pickupcrate2");
                        return;
                    }
                }
                if (myPlayerInfo.Players[0].Achievements[17] == false)
                {
                    // This is the last check, so it has no return. The method ends right after it
                    // in any case.
                    if (myPlayerInfo.Players[0].CratesRecovered >= 100)
                    {
                        myPlayerInfo.Players[0].Achievements[17] = true;                        
                        AchievementDrawCounter = 500;
                        AchivementID = 15;
                        soundBank.PlayCue("pickupcrate2");
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Sets both motors to 0 on all four controller indices, whether or not a controller is
        /// connected there.
        /// </summary>
        void StopAllShake()
        {
            GamePad.SetVibration(PlayerIndex.One, 0, 0);
            GamePad.SetVibration(PlayerIndex.Two, 0, 0);
            GamePad.SetVibration(PlayerIndex.Three, 0, 0);
            GamePad.SetVibration(PlayerIndex.Four, 0, 0);
        }

        /// <summary>
        /// Returns the index of the first inactive entry in PlayerShips, or -1 when every entry is
        /// active or the list is empty. It uses the class field iloop as its counter.
        /// </summary>
        private int GetAvailableCraftID()
        {
            for (iloop = 0; iloop < PlayerShips.Count; iloop++)
            {
                if (PlayerShips[iloop].IsActive() == false)
                {
                    return iloop;
                }
            }

            return -1;
        }

        /// <summary>
        /// Spawns 250 particles in 5 rings of 50, each at a random angle in the horizontal X-Z
        /// plane around pos. Each particle moves outward at the ring radius and upward at (j + 1) ×
        /// 5.
        /// </summary>
        private void CreateBigExplosion(Vector3 pos)
        {
            // Create a flaming explosion effect where the shots hit.
            int particleRadius = 10;
            // As j counts down from 5 to 1, the ring radius goes 10, 8, 6, 4, 2 and the upward
            // speed goes 30, 25, 20, 15, 10, so the wider rings also rise faster.
            for (int j = 5; j > 0; j--)
            {
                double angle = 0;
                for (int i = 0; i < 50; i++)
                {
                    angle = random.NextDouble() * Math.PI * 2.0;
                    float X = (float)Math.Cos(angle);
                    float Z = (float)Math.Sin(angle);

                    // Y is always 0, so every particle starts at the height of pos.
                    float Y = 0;
                    explosionParticles.AddParticle(
                        new Vector3(X * particleRadius + pos.X, pos.Y - Y, pos.Z + Z * particleRadius),
                        new Vector3(X * particleRadius * 1.0f, (j + 1) * 5, Z * particleRadius * 1.0f));
                }

                particleRadius -= 2;
            }
        }

        /// <summary>
        /// Spawns 25 particles on a ring of radius 5 around pos. It uses the class fields radius,
        /// angle, x, y, iRing and iY instead of locals, so those fields keep the values from the
        /// last particle after the call. The upward speed uses the field iVelocity, which this
        /// method does not set.
        /// </summary>
        private void CreateHitFX(Vector3 pos)
        {
            radius = 5;
            angle = 0;

            for (iRing = 0; iRing < 25; iRing++)
            {
                angle = random.NextDouble() * Math.PI * 2.0;
                x = (float)Math.Cos(angle);
                // The field y holds the sine of the angle, and that value is used for the Z
                // offset. Height comes from iY.
                y = (float)Math.Sin(angle);

                iY = 0;
                HitFXParticles.AddParticle(
                    new Vector3(x * radius + pos.X, pos.Y - iY, pos.Z + y * radius),
                    new Vector3(x * radius * 1.0f, (iVelocity + 1) * 5, y * radius * 1.0f));
            }
        }

        /// <summary>
        /// Spawns 125 particles in 5 rings of 25 with radius 25, 20, 15, 10, 5 and upward speed
        /// 150, 125, 100, 75, 50. It uses the same shared class fields as CreateHitFX, and it
        /// leaves radius at 0 when it finishes.
        /// </summary>
        private void CreateBigHitFX(Vector3 pos)
        {
            // Create a flaming explosion effect where the shots hit.
            radius = 25;
            angle = 0;
            for (int velocity = 5; velocity > 0; velocity--)
            {
                for (iRing = 0; iRing < 25; iRing++)
                {
                    angle = random.NextDouble() * Math.PI * 2.0;
                    x = (float)Math.Cos(angle);
                    y = (float)Math.Sin(angle);

                    iY = 0;
                    HitFXParticles.AddParticle(
                        new Vector3(x * radius + pos.X, pos.Y - iY, pos.Z + y * radius),
                        new Vector3(x * radius * 1.0f, (velocity + 1) * 25, y * radius * 1.0f));
                }

                // Shrinking after each ring means the last ring has radius 5. Five subtractions of
                // 5 leave the shared radius field at 0.
                radius -= 5;
            }
        }
    }
}
