/*
 * Holds helper logic for GameMain: timed button-help prompts with a pulsing value, the game-over
 * check, an ownership check and purchase for items bought with round score, one-at-a-time
 * achievement unlocking, rumble shutdown, a free craft slot lookup and particle bursts. It also
 * holds plain state classes for the title, spinner, game type and difficulty screens. The effect
 * methods and several loops write into shared GameMain fields such as radius, angle, x, y, iY,
 * iRing, iloop and ships instead of locals, so each call overwrites what the previous one left
 * there. CheckIfWeaponExists and BuyWeapon use the same 0 to 8 item numbering, with the same
 * weapon indices and limits for each item. HelpClass is driven by its Start and Stop methods plus
 * one UpdateTimers call per update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Particle3DSample;
using CraftNamespace;
using MissionBuilderClassNamespace;
using GameUtility;

namespace Tormevo
{
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
        #region Local variables

        // Message Help
        public class HelpClass
        {
            // 0 = Off, 1 = On, 2 = Transition out
            public int X_Button;
            /// <summary>
            /// Each of these six prompt states follows the codes above, plus 3, which only the Stop
            /// methods write; UpdateTimers moves a state from 1 to 2 once its deadline passes and
            /// leaves 0, 2 and 3 unchanged, so an expired or stopped prompt stays that way until a
            /// Start method or Reset sets it again.
            /// </summary>
            public int Y_Button;
            public int A_Button;
            public int B_Button;
            public int Objective;
            public int Repair;

            /// <summary>
            /// Absolute deadlines in TotalGameTime milliseconds, each written by the matching Start
            /// method and compared only while that prompt's state is 1.
            /// </summary>
            private double XTimeOut;
            private double BTimeOut;
            private double YTimeOut;
            private double ATimeOut;
            private double ObjectiveTimeOut;
            private double RepairTimeOut;
            /// <summary>
            /// Pulse bounces between 100 and 255 under UpdatePulse; PulseDirection false means
            /// rising and true means falling.
            /// </summary>
            private float Pulse;
            private bool PulseDirection;


            public HelpClass()
            {
                 // Sharing Reset with the constructor means a new instance and a reset one start
                 // identically: all prompts at 0, deadlines at 0, and the pulse at 100 and rising.
                 Reset();
            }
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

                // Pulse starts at the bottom of its range with PulseDirection false, so the first
                // UpdatePulse call raises it to 102.
                Pulse = 100;
                PulseDirection = false;
            }

            /// <summary>
            /// Each Start method stores an absolute deadline of the current time plus a fixed span
            /// and marks the prompt as shown. For example, called at 2000 ms this sets
            /// RepairTimeOut to 17000, and the first UpdateTimers call after 17000 ms moves Repair
            /// to 2. Calling it again while the prompt is shown only pushes the deadline later.
            /// </summary>
            public void StartRepairTimeout(GameTime gameTime)
            {
                RepairTimeOut = gameTime.TotalGameTime.TotalMilliseconds + 15000;
                Repair = 1;
            }
            public void StartXTimeout(GameTime gameTime)
            {
                // The X prompt uses a 10000 ms span, shorter than the 15000 ms used by the other
                // five prompts.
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
            /// Returns the value last left by UpdatePulse, which stays within 100 to 255 because it
            /// starts at 100 and is clamped at both ends.
            /// </summary>
            public float GetPulse()
            {
                return Pulse;
            }
            /// <summary>
            /// Moves Pulse by 2 per call, so its speed depends on how often UpdateTimers runs
            /// rather than on elapsed time. Trace: rising from 100, the 78th call gives 256, which
            /// clamps to 255 and flips direction; falling from 255, the 78th call gives 99, which
            /// clamps to 100 and flips back, so one full cycle takes 156 calls.
            /// </summary>
            public void UpdatePulse()
            {
                if (PulseDirection == false)
                {
                    Pulse += 2;

                    // Clamping to the bound before flipping is needed because 100 is even and 255
                    // is odd, so steps of 2 can never land exactly on both ends.
                    if (Pulse >= 255)
                    {
                        Pulse = 255;
                        PulseDirection = true;
                    }
                }
                else if (PulseDirection == true)
                {
                    Pulse -= 2;

                    if (Pulse <= 100)
                    {
                        Pulse = 100;
                        PulseDirection = false;
                    }
                }
            }

            /// <summary>
            /// Each Stop method writes 3 directly and leaves the deadline alone; because
            /// UpdateTimers only acts on state 1, the prompt then stays at 3 until a Start call or
            /// Reset.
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
            /// Call once per update. Each shown prompt is compared with its deadline using a strict
            /// greater-than, so a prompt whose deadline equals the current time stays at 1 for one
            /// more call.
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
                // The pulse advances on every call, whether or not any prompt is shown.
                UpdatePulse();
            }
        }

        /// <summary>
        /// Sets GameOver when the game type is 0, player 0 is on mission 0 to 7, and no active ship
        /// owned by player 0 is a Helipad with health above 0. One surviving Helipad is enough to
        /// keep the game running. For other mission numbers or game types nothing changes.
        /// </summary>
        void ProcessGameOverLogic() 
        {
            bool KillGame = true;
            if (GameType == 0)
            {
                // The chain of equality tests accepts exactly the mission numbers 0 through 7.
                if (myPlayerInfo.Players[0].MissionNumber == 0 || myPlayerInfo.Players[0].MissionNumber == 1 || myPlayerInfo.Players[0].MissionNumber == 2 || myPlayerInfo.Players[0].MissionNumber == 3 || myPlayerInfo.Players[0].MissionNumber == 4 || myPlayerInfo.Players[0].MissionNumber == 5 || myPlayerInfo.Players[0].MissionNumber == 6 || myPlayerInfo.Players[0].MissionNumber == 7)
                {
                    // The loop counts with the shared ships field, so that field holds
                    // PlayerShips.Count after this method runs.
                    for (ships = 0; ships < PlayerShips.Count; ships++)
                    {
                        if (PlayerShips[ships].IsActive())
                        {
                            // Ownership is matched by comparing the owner's Name string with
                            // player 0's name, not by object identity.
                            if (PlayerShips[ships].Owner.Name == myPlayerInfo.Players[0].Name)
                            {
                                if (PlayerShips[ships].TypeName == "Helipad" && PlayerShips[ships].CurrentHealth() > 0)
                                {
                                    KillGame = false;
                                }
                            }
                        }
                    }
                    if (KillGame == true)
                    {
                        // Game over
                        GameOver = true;
                        // The game-over screen state is reset together with setting the flag; no
                        // path in this method clears GameOver.
                        Screen_GameOver.Reset(); 
                    }
                }
            }
            else
            {
                KillGame = false;
            }
        }


        /// <summary>
        /// Reports whether item weaponnumb is already full or not offered for player playerid.
        /// Items 0 to 3 are weapons that count as owned once their WeaponActive entry is set. Items
        /// 4 to 6 are ammo items that count as full once ammo reaches its maximum. Item 7 is full
        /// at 6 lives, and item 8 is unavailable outside GameType 0. Any other number returns
        /// false.
        /// </summary>
        bool CheckIfWeaponExists(int playerid, int weaponnumb)
        {
            // The weapon indices checked are 1, 2, 3 and 5 for items 0 to 3, and 8, 6 and 7 for
            // items 4 to 6; BuyWeapon grants through the same indices.
            if (weaponnumb == 0 && myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponActive[1] == true)
            {
                // Running score
                return true;
            }
            if (weaponnumb == 1 && myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponActive[2] == true)
            {
                // Missiles
                return true;
            }
            if (weaponnumb == 2 && myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponActive[3] == true)
            {
                // Flak 
                return true;
            }
            if (weaponnumb == 3 && myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponActive[5] == true)
            {
                // Cluster bomb
                return true;
            }
            // Example: with WeaponAmmo[8] at 2 and WeaponAmmoMax[8] at 3 this returns false; after
            // one purchase BuyWeapon brings the ammo to 3 and this returns true.
            if (weaponnumb == 4 && myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponAmmo[8] >= myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[8])
            {
                // Extra Striker
                return true;
            }
            if (weaponnumb == 5 && myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponAmmo[6] >= myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[6])
            {
                // Napalm
                return true;
            }
            if (weaponnumb == 6 && myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponAmmo[7] >= myPlayerInfo.Players[playerid].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[7])
            {
                // Cluster
                return true;
            }
            // Six lives is the cap; BuyWeapon applies the matching test Lives < 6.
            if (weaponnumb == 7 && myPlayerInfo.Players[playerid].Lives >= 6)
            {
                // Extra Life
                return true;
            }
            // Item 8 depends on the game type rather than on player state, so it returns true for
            // every player whenever GameType is not 0.
            if (weaponnumb == 8 && GameType != 0)
            {
                // Mission time
                
                return true;
            }

            // All OK!
            return false;

        }
        /// <summary>
        /// Charges the selected item's price from the player's round score and grants the item. The
        /// selection comes from BuyWeapon_CurChoice for player 0 and from BuyWeapon_CurChoice2 for
        /// any other player number. It must lie in 0 to 8, or the WeaponCosts lookup throws
        /// IndexOutOfRangeException.
        /// </summary>
        bool BuyWeapon(int Player)
        {
            // Prices indexed by choice: for example, choice 2 costs 200000 and choice 6 costs
            // 75000.
            int[] WeaponCosts = new int[9] { 50000, 100000, 200000, 125000, 175000, 195000, 75000, 100000, 150000};

            int Choice;
            // Any Player value other than 0 reads the second selection, so the two selections
            // cover players 0 and 1.
            if (Player == 0)
            {
                Choice = BuyWeapon_CurChoice;
            }
            else
            {
                Choice = BuyWeapon_CurChoice2;
            }

            // Player can afford?
            if (myPlayerInfo.Players[Player].GetRoundScore() < WeaponCosts[Choice])
            {
                // Example: with a round score of 90000, choice 1 at 100000 fails here; the
                // SmartBomb cue plays and nothing is granted or charged.
                soundBank.PlayCue("SmartBomb");
                return false;
            }
            else
            {
                // A true result only means the score covered the price. Choices 4 to 8 each add
                // their own condition, and when that condition fails no branch matches, so nothing
                // is granted or charged and no cue plays.
                if (Choice == 0)
                {
                    // Running Score
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponActive[1] = true;
                    
                    // A weapon choice from 0 to 3 both activates the weapon and refills its ammo
                    // to the maximum, even if it was already active, and the full price is taken
                    // each time.
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[1] = myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[1];
                    myPlayerInfo.Players[Player].TakeScore(WeaponCosts[Choice]);
                    soundBank.PlayCue("pickupcrate2");
                }
                else if (Choice == 1)
                {
                    // Missiles
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponActive[2] = true;
                    
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[2] = myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[2];
                    myPlayerInfo.Players[Player].TakeScore(WeaponCosts[Choice]);
                    soundBank.PlayCue("pickupcrate2");
                }
                    
                else if (Choice == 2)
                {
                    // Flak Gun
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponActive[3] = true;
                    
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[3] = myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[3];
                    myPlayerInfo.Players[Player].TakeScore(WeaponCosts[Choice]);
                    soundBank.PlayCue("pickupcrate2");
                }
                else if (Choice == 3)
                {
                    // Cluster Bomb
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponActive[5] = true;
                    
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[5] = myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[5];
                    myPlayerInfo.Players[Player].TakeScore(WeaponCosts[Choice]);
                    soundBank.PlayCue("pickupcrate2");
                }
                else if (Choice == 4 && myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[8] < myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[8])
                {
                    // Extra Striker
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponActive[8] = true;

                    
                    // Choices 4 to 6 add one unit of ammo per purchase instead of refilling. Their
                    // branch condition stops the count from going past WeaponAmmoMax.
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[8]++;

                    myPlayerInfo.Players[Player].TakeScore(WeaponCosts[Choice]);
                    soundBank.PlayCue("pickupcrate2");
                }
                else if (Choice == 5 && myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[6] < myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[6])
                {
                    // Napalm
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponActive[6] = true;
                    
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[6]++;

                    myPlayerInfo.Players[Player].TakeScore(WeaponCosts[Choice]);
                    soundBank.PlayCue("pickupcrate2");
                }
                else if (Choice == 6 && myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[7] < myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[7])
                {
                    // Cluster Bombs
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponActive[7] = true;
                    
                    myPlayerInfo.Players[Player].GetCurrentUnit().PlayerWeapons.WeaponAmmo[7]++;

                    myPlayerInfo.Players[Player].TakeScore(WeaponCosts[Choice]);
                    soundBank.PlayCue("pickupcrate2");
                }
                else if (Choice == 7 && myPlayerInfo.Players[Player].Lives < 6)
                {
                    // Extra Life
                    myPlayerInfo.Players[Player].Lives++;

                    // Lives rises by one per purchase, so from 5 lives one purchase reaches the
                    // cap of 6, and later choice 7 purchases match no branch.
                    myPlayerInfo.Players[Player].TakeScore(WeaponCosts[Choice]);
                    soundBank.PlayCue("pickupcrate2");
                }
                else if (Choice == 8 && GameType == 0)
                {
                    // Mission time
                    Mission.AddTimeToCurrent(0,60);
                    Mission.AddTimeToCurrent(1,60);

                    // Choice 8 only applies in GameType 0, which matches CheckIfWeaponExists
                    // reporting item 8 as unavailable for every other game type.
                    myPlayerInfo.Players[Player].TakeScore(WeaponCosts[Choice]);
                    soundBank.PlayCue("pickupcrate2");

                }
            }

            return true;

        }
        /// <summary>
        /// Unlocks at most one of player 0's achievements per call, and only while
        /// AchievementDrawCounter is 0 and GameType is not 3. Achievements already set are skipped.
        /// The first newly met one sets its flag, sets AchievementDrawCounter to 500, picks an
        /// AchivementID and plays a cue, then returns. Because the counter is then non-zero,
        /// further unlocks wait until it is back at 0.
        /// </summary>
        void CheckAchievements()
        {
            if (AchievementDrawCounter == 0 && GameType != 3)
            {

                // Achievement 1: Arcade - Finished Killzone 
                if (myPlayerInfo.Players[0].Achievements[0] == false)
                {
                    // The mission achievements use equality on MissionNumber, so each one fires
                    // only while the player is on that exact mission number (1, 3 or 5).
                    if (myPlayerInfo.Players[0].MissionNumber == 1)
                    {
                        myPlayerInfo.Players[0].Achievements[0] = true;
                        AchievementDrawCounter = 500;
                        // AchivementID does not follow the flag index: here flag 0 selects ID 2,
                        // and the three mission achievements use IDs 2, 1 and 0 in that order.
                        AchivementID = 2;
                        soundBank.PlayCue("pickupcrate2");
                        return;
                    }
                }

                // Achievement 2: Arcade - Finished Scuttle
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

                // Achievement 3: Arcade - Finished Air Onslaught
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

                // Achievement 4: Arcade - Destroyed more than 15 Ground Structures
                if (myPlayerInfo.Players[0].Achievements[3] == false)
                {
                    // The three building tiers share one counter with rising thresholds. Example:
                    // if BuildingsKilled reaches 40 at once, this call sets only flag 3. Each
                    // later call made with the counter at 0 then unlocks flag 4 and then flag 5,
                    // one per call.
                    if (myPlayerInfo.Players[0].BuildingsKilled >= 15)
                    {
                        myPlayerInfo.Players[0].Achievements[3] = true;
                        AchievementDrawCounter = 500;
                        AchivementID = 5;
                        soundBank.PlayCue("pickupcrate2");
                        return;
                    }
                }

                // Achievement 5: Arcade - Destroyed more than 25 Ground Structures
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

                // Achievement 6: Arcade - Destroyed more than 40 Ground Structures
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

                // Achievement 7: Arcade - Destroyed more than 20 Air Structures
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

                // Achievement 8: Arcade - Destroyed more than 50 Air Structures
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

                // Achievement 9: Arcade - Destroyed more than 85 Air Structures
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

                // Achievement 10: Arcade - Destroyed more than 25 Water Structures
                if (myPlayerInfo.Players[0].Achievements[12] == false)
                {
                    // The water tiers use flags 12 to 14 with IDs 14, 13 and 12, reversed against
                    // the flag order in the same way as the other tiered groups.
                    if (myPlayerInfo.Players[0].BoatsKilled >= 25)
                    {
                        myPlayerInfo.Players[0].Achievements[12] = true;
                        AchievementDrawCounter = 500;
                        AchivementID = 14;
                        soundBank.PlayCue("pickupcrate2");
                        return;
                    }
                }

                // Achievement 11: Arcade - Destroyed more than 60 Water Structures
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

                // Achievement 12: Arcade - Destroyed more than 80 Water Structures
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

                // Achievement 13: Arcade - Rescued at least 20 Supply Crates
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

                // Achievement 14: Arcade - Rescued at least 50 Supply Crates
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

                // Achievement 15: Arcade - Rescued at least 100 Supply Crates
                if (myPlayerInfo.Players[0].Achievements[17] == false)
                {
                    // This last check has no return because no further check follows it.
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


        /// <summary>
        /// Sets both motor speeds to zero on each of the four gamepad indices.
        /// </summary>
        void StopAllShake()
        {
            GamePad.SetVibration(PlayerIndex.One, 0, 0);
            GamePad.SetVibration(PlayerIndex.Two, 0, 0);
            GamePad.SetVibration(PlayerIndex.Three, 0, 0);
            GamePad.SetVibration(PlayerIndex.Four, 0, 0);
        }
        /// <summary>
        /// Returns the index of the first entry in PlayerShips whose IsActive() is false, or -1
        /// when every entry is active or the list is empty. It counts with the shared iloop field.
        /// </summary>
        int GetAvailableCraftID()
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
        /// Spawns 250 explosion particles in five rings of 50 around pos. Each ring's radius
        /// shrinks by 2 (10, 8, 6, 4, 2) while its upward speed, (ring + 1) * 5, falls from 30 to
        /// 10, so the widest ring also rises fastest. Each particle sits at a random angle on its
        /// ring at pos's height, with a horizontal velocity equal to its offset from pos, pointing
        /// outward.
        /// </summary>
        void CreateBigExplosion(Vector3 pos)
        {
            radius = 10;

            // Create an expanding sphere of explosions.
            for (int ring = 5; ring > 0; ring--)
            {
                angle = 0;
                // Work in a circle and create explosions around that circle
                for (int i = 0; i < 50; i++)
                {
                    // Calculate explosion position and velocity
                    angle = random.NextDouble() * Math.PI * 2;

                    float x = (float)Math.Cos(angle);
                    float z = (float)Math.Sin(angle);

                    // iYPos is 0, so every particle starts at pos.Y.
                    float iYPos = 0;

                    explosionParticles.AddParticle(new Vector3(x * radius + pos.X, pos.Y - iYPos, (pos.Z + z * radius)), new Vector3(x * radius * 1, (ring + 1) * 5, z * radius * 1));
                }
                // radius is a shared GameMain field, so this method leaves it at 0 after the fifth
                // ring.
                radius -= 2;
            }
        }
        /// <summary>
        /// Adds a single smoke particle, since both loops run exactly once with radius 10 and ring
        /// 1. The particle sits 10 units from pos at a random angle, moves outward by the same
        /// offset and rises at 10. The shared radius field is left at 8.
        /// </summary>
        void AddSmoke(Vector3 pos)
        {
            radius = 10;
             
            // Create an expanding sphere of explosions.
            for (int ring = 1; ring > 0; ring--)
            {
                angle = 0;
                // Work in a circle and create explosions around that circle
                for (int i = 0; i < 1; i++)
                {
                    // Calculate explosion position and velocity
                    angle = random.NextDouble() * Math.PI * 2;

                    float x = (float)Math.Cos(angle);
                    float z = (float)Math.Sin(angle);

                    float iYPos = 0;

                    smokeParticles.AddParticle(new Vector3(x * radius + pos.X, pos.Y - iYPos, (pos.Z + z * radius)), new Vector3(x * radius * 1, (ring + 1) * 5, z * radius * 1));
                }
                radius -= 2;
            }
        }
        /// <summary>
        /// Spawns 25 hit particles on one ring of radius 5 around pos. The shared y field holds the
        /// sine and is used as the Z offset. The upward speed is (iVelocity + 1) * 5, taken from
        /// whatever the shared iVelocity field holds when this runs. x, y, iY, iRing and angle are
        /// all shared fields overwritten here.
        /// </summary>
        void CreateHitFX(Vector3 pos)
        {
            radius = 5;
            angle = 0;

            // Work in a circle and create explosions around that circle
            for (iRing = 0; iRing < 25; iRing++)
            {
                // Calculate explosion position and velocity
                angle = random.NextDouble() * Math.PI * 2;

                x = (float)Math.Cos(angle);
                y = (float)Math.Sin(angle);

                 iY = 0;

                HitFXParticles.AddParticle(new Vector3(x * radius + pos.X, pos.Y - iY, (pos.Z + y * radius)), new Vector3(x * radius * 1, (iVelocity + 1) * 5, y * radius * 1));
            }
            
        }

        /// <summary>
        /// Spawns 125 hit particles in five rings of 25. The radius falls from 25 to 5 in steps of
        /// 5, and the upward speed (ring + 1) * 25 falls from 150 to 50. Like CreateHitFX, it
        /// writes the shared x, y, iY, iRing and angle fields, and it leaves radius at 0.
        /// </summary>
        void CreateBigHitFX(Vector3 pos)
        {
            radius = 25;
            angle = 0;

            // Create an expanding sphere of explosions.
            for (int ring = 5; ring > 0; ring--)
            {
                // Work in a circle and create explosions around that circle
                for (iRing = 0; iRing < 25; iRing++)
                {
                    // Calculate explosion position and velocity
                    angle = random.NextDouble() * Math.PI * 2;

                    x = (float)Math.Cos(angle);
                    y = (float)Math.Sin(angle);

                    iY = 0;

                    HitFXParticles.AddParticle(new Vector3(x * radius + pos.X, pos.Y - iY, (pos.Z + y * radius)), new Vector3(x * radius * 1, (ring + 1) * 25, y * radius * 1));
                }
                radius -= 5;
            }

        }

        #endregion

        #region Screens

        // ***************************************************************************************
        // TITLE SCREEN
        // ***************************************************************************************
        class Screen_TitleScreen
        {
            /// <summary>
            /// Holds the title menu state as public fields with no behaviour; unlike the other
            /// screen classes it has no Reset, so only a new instance restores the starting values.
            /// </summary>
            public bool TransitionOut;
            public int TransitionOutCount;

            // ***************************************
            // Draw stuff
            public bool Animated;
            /// <summary>
            /// One animation flag per menu entry; the constructor sets them all to false.
            /// </summary>
            public bool Play_Animated;
            public bool Achievements_Animated;
            public bool HelpAndOptions_Animated;
            public bool ReturnToArcade_Animated;

            public Vector3 SelectionBarTarget;      // Where the selector needs to be going
            public Vector3 SelectionBarPosition;    // Where the selector is at at the moment
            /// <summary>
            /// ActiveSelection starts at 0, and the bar's target and current position both start at
            /// (0, 7, 0), so there is no gap between them at first.
            /// </summary>
            public int ActiveSelection;

            // Colors
            public Color SelectionBar = new Color(255, 255, 255, 0);

            // Active Menu (Play, Achievements, Help & Options)
            public Color Color_Play = new Color(255, 255, 255, 255);
            /// <summary>
            /// The four entry colours start fully opaque white, while SelectionBar and the two
            /// description colours start with alpha 0, fully transparent.
            /// </summary>
            public Color Color_Achievements = new Color(255, 255, 255, 255);
            public Color Color_HelpAndOptions = new Color(255, 255, 255, 255);
            public Color Color_ReturnToArcade = new Color(255, 255, 255, 255);
            /// <summary>
            /// Position starts at 100 on Z. The entry positions start 100 units off on X with
            /// alternating sign: Play and HelpAndOptions at -100, the other two at +100.
            /// </summary>
            public Vector3 Position = new Vector3(0f, 0.0f, 100.0f);
            public Vector3 Position_Play = new Vector3(-100.0f, 0f, 0.0f);
            public Vector3 Position_Achievements = new Vector3(100f, 0f, 0f);
            public Vector3 Position_HelpAndOptions = new Vector3(-100f, 0f, 0f);
            public Vector3 Position_ReturnToArcade = new Vector3(100, 0, 0);

            // Description...
            public Color Color_DescBox = new Color(255, 255, 255, 0);
            public Color Color_DescText = new Color(255, 255, 255, 0);
            
            // *****************************************

            public Screen_TitleScreen()
            {
                // The constructor assigns the same values as the field initializers and runs after
                // them, so its values are the ones that take effect if the two ever differ.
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
                Position = new Vector3(0f, 0.0f, 100.0f);
                Position_Play = new Vector3(-100.0f, 0f, 0.0f);
                Position_Achievements = new Vector3(100f, 0f, 0f);
                Position_HelpAndOptions = new Vector3(-100f, 0f, 0f);
                Position_ReturnToArcade = new Vector3(100, 0, 0);

                ActiveSelection = 0;
                SelectionBarTarget = new Vector3(0, 7, 0f);
                SelectionBarPosition = new Vector3(0, 7, 0f);

                ActiveSelection = 0;

                TransitionOut = false;
                TransitionOutCount = 0;
            }
        }

        // ***************************************************************************************
        // CONTINUE SCREEN PART 2
        // ***************************************************************************************
        class Screen_SpinnerScreen
        {
            /// <summary>
            /// Spinner state. Reset restores every field except SpinnerModel, which keeps whatever
            /// SetSpinnerModel last stored (0 before any call).
            /// </summary>
            public bool TransitionOut;

            public float SpinnerAngle;
            public float SpinnerTargetAngle;
            public float SpinnerFrameAdjust;
            public int SpinnerSelected;
            public int SpinnerModel;
            /// <summary>
            /// After Reset, SpinnerSize is a uniform 0.75 scale on each axis.
            /// </summary>
            public Vector3 SpinnerSize;
            public int PhaseOutCounter;
            public int PhaseInCounter;

            public Screen_SpinnerScreen()
            {
                Reset();
            }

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
            /// Stores the model id without checking it; Reset never clears it, so it survives
            /// repeated resets.
            /// </summary>
            public void SetSpinnerModel(int modid)
            {
                SpinnerModel = modid;
            }
        }

        // ***************************************************************************************
        // GAME TYPE SCREEN
        // ***************************************************************************************
        class Screen_GameTypeClass
        {
            /// <summary>
            /// Same fields and starting values as the title screen state, but set through Reset so
            /// one instance can be returned to its start state; the constructor only calls Reset.
            /// </summary>
            public bool TransitionOut;
            public int TransitionOutCount;

            // ***************************************
            // Draw stuff
            public bool Animated;
            public bool Play_Animated;
            public bool Achievements_Animated;
            public bool HelpAndOptions_Animated;
            public bool ReturnToArcade_Animated;

            public Vector3 SelectionBarTarget;      // Where the selector needs to be going
            public Vector3 SelectionBarPosition;    // Where the selector is at at the moment
            public int ActiveSelection;

            // Colors
            public Color SelectionBar = new Color(255, 255, 255, 0);

            // Active Menu (Play, Achievements, Help & Options)
            public Color Color_Play = new Color(255, 255, 255, 255);
            public Color Color_Achievements = new Color(255, 255, 255, 255);
            public Color Color_HelpAndOptions = new Color(255, 255, 255, 255);
            public Color Color_ReturnToArcade = new Color(255, 255, 255, 255);
            public Vector3 Position = new Vector3(0f, 0.0f, 100.0f);
            public Vector3 Position_Play = new Vector3(-100.0f, 0f, 0.0f);
            public Vector3 Position_Achievements = new Vector3(100f, 0f, 0f);
            public Vector3 Position_HelpAndOptions = new Vector3(-100f, 0f, 0f);
            public Vector3 Position_ReturnToArcade = new Vector3(100, 0, 0);

            // Description...
            public Color Color_DescBox = new Color(255, 255, 255, 0);
            public Color Color_DescText = new Color(255, 255, 255, 0);

            // *****************************************

            public Screen_GameTypeClass()
            {
                Reset();                
            }

            public void Reset()
            {
                // Reset runs after the field initializers when called from the constructor, so its
                // values are the ones that take effect.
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
                Position = new Vector3(0f, 0.0f, 100.0f);
                Position_Play = new Vector3(-100.0f, 0f, 0.0f);
                Position_Achievements = new Vector3(100f, 0f, 0f);
                Position_HelpAndOptions = new Vector3(-100f, 0f, 0f);
                Position_ReturnToArcade = new Vector3(100, 0, 0);

                ActiveSelection = 0;
                // Selection bar target and position both start at (0, 7, 0), with ActiveSelection
                // at 0.
                SelectionBarTarget = new Vector3(0, 7, 0f);
                SelectionBarPosition = new Vector3(0, 7, 0f);

                ActiveSelection = 0;

                TransitionOut = false;
                TransitionOutCount = 0;
            }
        }

        // ***************************************************************************************
        // DIFFICULTY SCREEN
        // ***************************************************************************************
        partial class Screen_DifficultyClass
        {
            /// <summary>
            /// Only fields are declared here, with no initializers, so until assigned they hold the
            /// C# defaults: false, 0 and zero vectors.
            /// </summary>
            public bool TransitionOut;
            public int TransitionOutCount;

            // ***************************************
            // Draw stuff
            public bool Animated;
            public bool Play_Animated;
            public bool Achievements_Animated;
            public bool HelpAndOptions_Animated;
            public bool ReturnToArcade_Animated;

            public Vector3 SelectionBarTarget;      // Where the selector needs to be going
            public Vector3 SelectionBarPosition;    // Where the selector is at at the moment
            /// <summary>
            /// ActiveSelection defaults to 0, the same first entry index the other menu classes
            /// start at.
            /// </summary>
            public int ActiveSelection;
        }
        #endregion
    }
}
