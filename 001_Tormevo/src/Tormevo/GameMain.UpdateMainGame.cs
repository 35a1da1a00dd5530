/*
 * Runs one frame of the main game. It updates every active craft, then checks each active craft
 * for helipad repair, bullet hits and powerup pickups. It then updates, detonates and removes
 * powerups, deactivates sunk craft with random drops, and decides mission complete or game over.
 * All of this reads and writes state shared across GameMain: the PlayerShips and PowerUps lists,
 * myPlayerInfo's players and cameras, the myHelp timers, and flags such as GameOver,
 * MissionComplete, PlayerOneAlive and PlayerTwoAlive. The order matters: craft are updated before
 * hits are tested, and sunk craft are handled only after every bullet and bomb of the frame.
 * GameType 3 is the branch where Players[0] and Players[1] each have their own current unit,
 * camera and HQ.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;

using GUINamespace;
using PlayerNamespace;
using CollisionNamespace;
using PowerupNamespace;
using CraftNamespace;
using MissionNamespace;
using TerrainNamespace;
using TextureNamespace;
using ModelNamespace;
using BulletsNamespace;
using CreditsNamespace;
using OptionsScreenNamespace;
using BonusTextNamespace;
using TileNamespace;
using LineNamespace;
using HelpTextNamespace;


namespace Tormevo
{
    /// <summary>
    /// The main game class that derives from the XNA Game class.
    /// </summary>
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
        // 
        // Update
        //

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        private void UpdateMainGame(GameTime gameTime)
        {
            //
            // Update the frame timer
            //
            Timer2Result = gameTime.TotalGameTime.TotalMilliseconds - Timer2;
            // Timer2Result holds the milliseconds since the previous call, and Timer2 then keeps
            // the current total for the next one. The difference must be taken before Timer2 is
            // overwritten. For example, totals of 1000 and then 1016.7 give 16.7.
            Timer2 = gameTime.TotalGameTime.TotalMilliseconds;

            //
            //  Update each of the craft
            // 
            bulletcount = 0;
            // bulletcount is rebuilt from zero every frame as the sum of iNumActiveBullets over
            // active craft. Only the myBullets pool is counted here, not myBullets2 or myBullets3.
            for (int i = 0; i < PlayerShips.Count; i++)
            {
                if (PlayerShips[i].IsActive())
                {
                    // Craft without a first bullet pool add nothing to the count but are still
                    // updated below.
                    if (PlayerShips[i].myBullets != null)
                    {
                        bulletcount += PlayerShips[i].myBullets.iNumActiveBullets;                            
                    }
                                           
                    // Update the Normal camera viewports - SplitScreen not done here

                    if (GameType == 3)
                    {
                        // In GameType 3 each craft receives both players' views. Otherwise
                        // Players[0]'s view fills both parameters of SetViewport.
                        PlayerShips[i].SetViewport(myPlayerInfo.Players[0].PlayerView, myPlayerInfo.Players[1].PlayerView);
                    }
                    else
                    {
                        PlayerShips[i].SetViewport(myPlayerInfo.Players[0].PlayerView, myPlayerInfo.Players[0].PlayerView);
                    }

                    PlayerShips[i].IsLandingPad();

                    // if unit is not the player's current unit, attempt to find the closest target
                    if (GameType != 3)
                    {
                        // Outside GameType 3 only the unit flown by the current player is left out
                        // of automatic targeting. Every other active craft picks a target from the
                        // whole PlayerShips list. While Cheat is set, that targeting is skipped
                        // for every craft.
                        if (PlayerShips[i] != myPlayerInfo.GetCurrentPlayer().GetCurrentUnit())
                        {
                            if (!Cheat)
                                PlayerShips[i].FindClosestTarget(PlayerShips, gameTime);
                        }
                    }
                    else
                    {
                        // In GameType 3 the current units of both players are excluded. Cheat is
                        // not consulted in this branch, so targeting runs for every other craft
                        // whatever its value.
                        if (PlayerShips[i] != myPlayerInfo.Players[0].GetCurrentUnit() &&
                            PlayerShips[i] != myPlayerInfo.Players[1].GetCurrentUnit())
                        {
                            PlayerShips[i].FindClosestTarget(PlayerShips, gameTime);
                        }
                    }


                    // Update runs after the viewport and target are set, so the craft's own update
                    // this frame sees them.
                    PlayerShips[i].Update(gameTime);
                }
            }// for all ships
    
            
            //first find the closest helipad
            for (int t = 0; t < PlayerShips.Count; t++)
            {
                // This second pass over the same list checks each active craft in turn for repair
                // at pads, for its bullets hitting other craft, and for powerup pickups. It uses
                // the positions and bullets produced by the update pass just above.
                if (PlayerShips[t].IsActive())
                {

                    // Handle repair and REARM

                    if (PlayerShips[t].IsHelicopter())
                    {
                        // Every other active landing pad with the same Owner.Name is a candidate,
                        // and the loop has no early exit. A helicopter within range of two
                        // friendly pads is therefore healed and rearmed twice in one frame.
                        for (int i = 0; i < PlayerShips.Count; i++)
                        {
                            if (t != i &&
                                PlayerShips[i].IsActive() &&
                                PlayerShips[i].IsLandingPad() &&
                                PlayerShips[t].Owner.Name == PlayerShips[i].Owner.Name)
                            {
                                // Distance is measured on the X/Z plane with Y zeroed, so height
                                // above the pad does not count. A helicopter at (10, 80, 0) over a
                                // pad at (40, 0, 40) is exactly 50 away and fails the < 50 test.
                                fDistance = Vector3.Distance(new Vector3(PlayerShips[t].BodyPosition.X, 0, PlayerShips[t].BodyPosition.Z), new Vector3(PlayerShips[i].BodyPosition.X, 0, PlayerShips[i].BodyPosition.Z));

                                //
                                // Handle Repair and Rearm at helipads
                                //
                                if (fDistance < 50)
                                {
                                    // Healing is applied before Rearm on every frame the
                                    // helicopter stays in range.
                                    PlayerShips[t].HealWithResources();

                                    // bRet and fDistance are not declared in this method and are
                                    // overwritten on each check. bRet starts as Rearm's result.
                                    bRet = PlayerShips[t].Rearm();
                                    {
                                        // Only Players[0]'s current unit gets this extra test.
                                        // There, bRet is forced true whenever Health.X is below
                                        // Health.Y, whatever Rearm returned. Other helicopters
                                        // rely on Rearm alone.
                                        if (PlayerShips[t] == myPlayerInfo.Players[0].GetCurrentUnit())
                                        {
                                            if (PlayerShips[t].Health.X < PlayerShips[t].Health.Y)
                                            {
                                                bRet = true;
                                            }
                                            else
                                            {
                                                // Once Health.X has reached Health.Y for
                                                // Players[0]'s unit on a pad, the help system's
                                                // repair timeout is stopped.
                                                myHelp.StopRepairTimeout();
                                            }
                                        }
                                    }
                                    if (bRet)
                                    {
                                        // The icon counter is assigned 60 rather than incremented,
                                        // so it stays at 60 for as long as repairs or rearms keep
                                        // happening.
                                        iShowRepairIcon = 60;
                                    }
                                }
                            }
                        }
                    }
                    // Handle bullet collision check

                    if (PlayerShips[t].myBullets != null)  // this means more than 0
                    {
                        // bullets is a member field and serves as the slot index for all three
                        // pools. Every slot up to iGetNumBullets is scanned.
                        for (bullets = 0; bullets < PlayerShips[t].myBullets.iGetNumBullets(); bullets++)
                        {
                            // bActive is read only here, before the target loop. After Deactivate,
                            // the remaining craft in the same loop are still tested against that
                            // slot's position.
                            if (PlayerShips[t].myBullets.bActive[bullets])
                            {
                                // A craft whose Type is 68 is skipped as a target unless the
                                // shooter's Type is 4. In the hit test, CheckCollision comes last,
                                // so && only calls it after the active, not-self and
                                // different-owner tests pass. The shooter's currently selected
                                // weapon is passed, whichever pool the bullet came from.
                                for (int i = 0; i < PlayerShips.Count; i++)
                                {
                                    // Exclude powerup collisions 
                                    if (PlayerShips[i].Type != 68 || PlayerShips[t].Type == 4)
                                    {
                                        // Check bullet collision
                                        if (PlayerShips[i].IsActive() &&
                                            i != t &&
                                            PlayerShips[i].Owner.Name != PlayerShips[t].Owner.Name && // I moved this up as an optimization
                                             (PlayerShips[i].CheckCollision(PlayerShips[t].myBullets.SpriteArray[bullets].Position, PlayerShips[t], PlayerShips[t].PlayerWeapons.SelectedWeapon)))
                                        {
                                            // The struck craft is given its shooter as target on
                                            // every hit, before scoring and whether or not the hit
                                            // destroys it.
                                            PlayerShips[i].SetTarget(PlayerShips[t]);

                                            

                                            int iPartialPoints = 0;
                                            int iTotalPoints = 0; // if hit and dead at same time

                                            // GetScoreValue is called until it returns 0, and
                                            // every return is summed. Points from a hit and a kill
                                            // in the same frame therefore arrive together. For
                                            // example, returns of 50, then 500, then 0 give 550.
                                            do
                                            {
                                                iPartialPoints = PlayerShips[i].GetScoreValue();
                                                iTotalPoints += iPartialPoints;
                                            } while (iPartialPoints != 0);

                                            // When the first return is already 0, no bonus text is
                                            // shown and no score is given.
                                            if (iTotalPoints != 0)
                                            {
                                                // The bonus text shows the summed points at the
                                                // target's position, tagged with the shooter's owner
                                                // name. The same amount is added to that owner's
                                                // score.
                                                BonusText.AddBonusText(2, PlayerShips[i].BodyPosition, iTotalPoints, iTotalPoints.ToString(), PlayerShips[t].Owner.Name);
                                                PlayerShips[t].Owner.GiveScore(iTotalPoints);
                                            }

                                            // Kill counters are always credited to Players[0],
                                            // whoever fired. The chain is ordered aircraft, then
                                            // boat, then vehicle, then anything not movable, so a
                                            // movable craft matching none of the first three is
                                            // not counted.
                                            if (PlayerShips[i].CurrentHealth() <= 0)
                                            {
                                                if (PlayerShips[i].IsAircraft())
                                                    myPlayerInfo.Players[0].AircraftKilled += 1;
                                                else if (PlayerShips[i].IsBoat())
                                                    myPlayerInfo.Players[0].BoatsKilled += 1;
                                                else if (PlayerShips[i].IsVehicle())
                                                    myPlayerInfo.Players[0].VehiclesKilled += 1;
                                                else if (!PlayerShips[i].IsMovable())
                                                    myPlayerInfo.Players[0].BuildingsKilled += 1;
                                            }

                                            // Deactivate bullet
                                            PlayerShips[t].myBullets.Deactivate(bullets);

                                            // Shake the camera when you're hit!
                                            // Player one
                                            if (PlayerShips[i].Owner.Name == "Player0")
                                            {
                                                // Only the unit Players[0] is currently flying
                                                // shakes the camera. Hits on other craft named for
                                                // Player0 do not.
                                                if (myPlayerInfo.Players[0].GetCurrentUnit() == PlayerShips[i])
                                                    myPlayerInfo.Players[0].Camera.StartShake(gameTime, 500, 0);
                                            }

                                            // Player two
                                            if (GameType == 3)
                                            {
                                                // The Player1 check is made only in GameType 3, the
                                                // one mode where Players[1]'s camera is used.
                                                if (PlayerShips[i].Owner.Name == "Player1")
                                                {
                                                    if (myPlayerInfo.Players[1].GetCurrentUnit() == PlayerShips[i])
                                                        myPlayerInfo.Players[1].Camera.StartShake(gameTime, 500, 0);
                                                }
                                            }

                                            // Create a hit effect on FX layer?
                                            CreateHitFX(PlayerShips[i].BodyPosition);

                                            //FOR THE HELP SYSTEM
                                            if (PlayerShips[i].TypeName == "Shield Generator")
                                            {
                                                // A craft whose TypeName is "Shield Generator" gets
                                                // a larger effect on top of CreateHitFX.
                                                CreateBigHitFX(PlayerShips[i].BodyPosition);
                                            }
                                            else if (PlayerShips[i].TypeName == "HQ")
                                            {
                                                // A hit on an HQ starts the help system's objective
                                                // timeout instead.
                                                myHelp.StartObjectiveTimeout(gameTime);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }// if there are bullets and the Craft is active

                    // The second pool goes through the same target tests, scoring, kill counting,
                    // deactivation, shake, effects and help triggers as the first. Only its own
                    // slot is deactivated.
                    if (PlayerShips[t].myBullets2 != null)  // this means more than 0
                    {
                        for (bullets = 0; bullets < PlayerShips[t].myBullets2.iGetNumBullets(); bullets++)
                        {
                            // Inactive slots of myBullets2 are skipped, just as for myBullets.
                            if (PlayerShips[t].myBullets2.bActive[bullets])
                            {
                                for (int i = 0; i < PlayerShips.Count; i++)
                                {
                                    // Exclude powerup collisions 
                                    if (PlayerShips[i].Type != 68 || PlayerShips[t].Type == 4)
                                    {
                                        // Check bullet collision
                                        if (PlayerShips[i].IsActive() &&
                                            i != t &&
                                            PlayerShips[i].Owner.Name != PlayerShips[t].Owner.Name && // I moved this up as an optimization
                                             (PlayerShips[i].CheckCollision(PlayerShips[t].myBullets2.SpriteArray[bullets].Position, PlayerShips[t], PlayerShips[t].PlayerWeapons.SelectedWeapon)))
                                        {
                                            PlayerShips[i].SetTarget(PlayerShips[t]);

                                            

                                            int iPartialPoints = 0;
                                            int iTotalPoints = 0; // if hit and dead at same time

                                            // Same summing loop as for the first pool: returns of
                                            // 200 and then 0 give 200 points.
                                            do
                                            {
                                                iPartialPoints = PlayerShips[i].GetScoreValue();
                                                iTotalPoints += iPartialPoints;
                                            } while (iPartialPoints != 0);

                                            if (iTotalPoints != 0)
                                            {
                                                BonusText.AddBonusText(2, PlayerShips[i].BodyPosition, iTotalPoints, iTotalPoints.ToString(), PlayerShips[t].Owner.Name);
                                                PlayerShips[t].Owner.GiveScore(iTotalPoints);
                                            }

                                            // Kill counting here also goes to Players[0] only.
                                            if (PlayerShips[i].CurrentHealth() <= 0)
                                            {
                                                if (PlayerShips[i].IsAircraft())
                                                    myPlayerInfo.Players[0].AircraftKilled += 1;
                                                else if (PlayerShips[i].IsBoat())
                                                    myPlayerInfo.Players[0].BoatsKilled += 1;
                                                else if (PlayerShips[i].IsVehicle())
                                                    myPlayerInfo.Players[0].VehiclesKilled += 1;
                                                else if (!PlayerShips[i].IsMovable())
                                                    myPlayerInfo.Players[0].BuildingsKilled += 1;
                                            }

                                            // Deactivate bullet
                                            PlayerShips[t].myBullets2.Deactivate(bullets);

                                            // Shake the camera when you're hit!
                                            // Player one
                                            if (PlayerShips[i].Owner.Name == "Player0")
                                            {
                                                if (myPlayerInfo.Players[0].GetCurrentUnit() == PlayerShips[i])
                                                    myPlayerInfo.Players[0].Camera.StartShake(gameTime, 500, 0);
                                            }

                                            // Player two
                                            if (GameType == 3)
                                            {
                                                if (PlayerShips[i].Owner.Name == "Player1")
                                                {
                                                    if (myPlayerInfo.Players[1].GetCurrentUnit() == PlayerShips[i])
                                                        myPlayerInfo.Players[1].Camera.StartShake(gameTime, 500, 0);
                                                }
                                            }

                                            // Create a hit effect on FX layer?
                                            CreateHitFX(PlayerShips[i].BodyPosition);

                                            //FOR THE HELP SYSTEM
                                            if (PlayerShips[i].TypeName == "Shield Generator")
                                            {
                                                CreateBigHitFX(PlayerShips[i].BodyPosition);
                                            }
                                            else if (PlayerShips[i].TypeName == "HQ")
                                            {
                                                myHelp.StartObjectiveTimeout(gameTime);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }// if there are bullets and the Craft is active

                    // The third pool is handled the same way. Each of the three pools is checked
                    // against null on its own, so a craft may carry any mix of them.
                    if (PlayerShips[t].myBullets3 != null)  // this means more than 0
                    {
                        for (bullets = 0; bullets < PlayerShips[t].myBullets3.iGetNumBullets(); bullets++)
                        {
                            if (PlayerShips[t].myBullets3.bActive[bullets])
                            {
                                for (int i = 0; i < PlayerShips.Count; i++)
                                {
                                    // Exclude powerup collisions 
                                    if (PlayerShips[i].Type != 68 || PlayerShips[t].Type == 4)
                                    {
                                        // Check bullet collision
                                        if (PlayerShips[i].IsActive() &&
                                            i != t &&
                                            PlayerShips[i].Owner.Name != PlayerShips[t].Owner.Name && // I moved this up as an optimization
                                             (PlayerShips[i].CheckCollision(PlayerShips[t].myBullets3.SpriteArray[bullets].Position, PlayerShips[t], PlayerShips[t].PlayerWeapons.SelectedWeapon)))
                                        {
                                            PlayerShips[i].SetTarget(PlayerShips[t]);

                                            

                                            int iPartialPoints = 0;
                                            int iTotalPoints = 0; // if hit and dead at same time

                                            do
                                            {
                                                // Points are summed until GetScoreValue returns 0,
                                                // exactly as for the other two pools.
                                                iPartialPoints = PlayerShips[i].GetScoreValue();
                                                iTotalPoints += iPartialPoints;
                                            } while (iPartialPoints != 0);

                                            if (iTotalPoints != 0)
                                            {
                                                BonusText.AddBonusText(2, PlayerShips[i].BodyPosition, iTotalPoints, iTotalPoints.ToString(), PlayerShips[t].Owner.Name);
                                                PlayerShips[t].Owner.GiveScore(iTotalPoints);
                                            }

                                            if (PlayerShips[i].CurrentHealth() <= 0)
                                            {
                                                if (PlayerShips[i].IsAircraft())
                                                    myPlayerInfo.Players[0].AircraftKilled += 1;
                                                else if (PlayerShips[i].IsBoat())
                                                    myPlayerInfo.Players[0].BoatsKilled += 1;
                                                else if (PlayerShips[i].IsVehicle())
                                                    myPlayerInfo.Players[0].VehiclesKilled += 1;
                                                else if (!PlayerShips[i].IsMovable())
                                                    myPlayerInfo.Players[0].BuildingsKilled += 1;
                                            }

                                            // Deactivate bullet
                                            PlayerShips[t].myBullets3.Deactivate(bullets);

                                            // Shake the camera when you're hit!
                                            // Player one
                                            if (PlayerShips[i].Owner.Name == "Player0")
                                            {
                                                if (myPlayerInfo.Players[0].GetCurrentUnit() == PlayerShips[i])
                                                    myPlayerInfo.Players[0].Camera.StartShake(gameTime, 500, 0);
                                            }

                                            // Player two
                                            if (GameType == 3)
                                            {
                                                if (PlayerShips[i].Owner.Name == "Player1")
                                                {
                                                    if (myPlayerInfo.Players[1].GetCurrentUnit() == PlayerShips[i])
                                                        myPlayerInfo.Players[1].Camera.StartShake(gameTime, 500, 0);
                                                }
                                            }

                                            // Create a hit effect on FX layer?
                                            CreateHitFX(PlayerShips[i].BodyPosition);

                                            //FOR THE HELP SYSTEM
                                            if (PlayerShips[i].TypeName == "Shield Generator")
                                            {
                                                CreateBigHitFX(PlayerShips[i].BodyPosition);
                                            }
                                            else if (PlayerShips[i].TypeName == "HQ")
                                            {
                                                myHelp.StartObjectiveTimeout(gameTime);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }// if there are bullets and the Craft is active

                    //
                    // Handle Powerup collision
                    //
                    for (int i = 0; i < PowerUps.Count; i++)
                    {
                        // Every powerup is tested against the current craft. Types below 32 take
                        // the cargo path, and 32 and above are matched by TypeName.
                        if (PowerUps[i].CanBePickedUp())
                        {
                            if (PowerUps[i].Type < 32)
                            {
                                // && stops early, so CheckCollision is only called when
                                // RoomInCargo is true. A craft with no room never calls it here
                                // and earns nothing.
                                if ((PlayerShips[t].RoomInCargo() && PowerUps[i].CheckCollision(PlayerShips[t])))
                                {
                                    // random.Next(100, 1000) gives 100 to 999, and % 100 keeps its
                                    // last two digits. Multiplying by 50 gives 0 to 4950 in steps
                                    // of 50, and Math.Max lifts 0 to 100. So 437 gives 37 * 50 =
                                    // 1850, and 500 gives 0, which is raised to 100.
                                    int temp = Math.Max(100, random.Next(100, 1000) % 100 * 50);
                                    BonusText.AddBonusText(2, PlayerShips[t].BodyPosition, temp, temp.ToString(), PlayerShips[t].Owner.Name);
                                    PlayerShips[t].Owner.GiveScore(temp);
                                }
                            }
                            else
                            {
                                // Powerups of Type 32 and above need no cargo room. A TypeName not
                                // listed below is still tested but changes nothing here.
                                if (PowerUps[i].CheckCollision(PlayerShips[t]))
                                {
                                    if (PowerUps[i].TypeName == "ShieldBonus")
                                    {
                                        // A craft without shields gets a regeneration rate of
                                        // 0.15, then its initial amount, then activation, in that
                                        // order. A craft that already has shields gets a flat
                                        // 25000 points instead.
                                        if (!PlayerShips[t].HasShields())
                                        {
                                            PlayerShips[t].SetShieldRegenRate(.15f);
                                            PlayerShips[t].SetShieldInitialAmount();
                                            PlayerShips[t].ActivateShields();
                                            BonusText.AddBonusText(1, PlayerShips[t].BodyPosition, 0, "SHIELDS", PlayerShips[t].Owner.Name);
                                        }
                                        else
                                        {
                                            BonusText.AddBonusText(2, PlayerShips[t].BodyPosition, 25000, "25000", PlayerShips[t].Owner.Name);
                                            PlayerShips[t].Owner.GiveScore(25000);
                                        }

                                        // The same cue plays whether shields were granted or
                                        // points were given.
                                        soundBank.PlayCue("GainLife");
                                    }
                                    else if (PowerUps[i].TypeName == "TripleFire")
                                    {
                                        // Each fire upgrade follows one pattern: it activates if
                                        // the craft lacks it, or else awards flat points.
                                        // TripleFire gives 10000, QuadFire 20000, SideFire 15000
                                        // and RapidFire 20000.
                                        if (!PlayerShips[t].HasTripleFire())
                                        {
                                            PlayerShips[t].ActivateTripleFire();
                                            BonusText.AddBonusText(1, PlayerShips[t].BodyPosition, 0, "TRIPLE FIRE", PlayerShips[t].Owner.Name);
                                        }
                                        else
                                        {
                                            BonusText.AddBonusText(2, PlayerShips[t].BodyPosition, 10000, "10000", PlayerShips[t].Owner.Name);
                                            PlayerShips[t].Owner.GiveScore(10000);
                                        }

                                        //  Play SOUND
                                        soundBank.PlayCue("GainLife");
                                    }
                                    else if (PowerUps[i].TypeName == "QuadFire")
                                    {
                                        if (!PlayerShips[t].HasQuadFire())
                                        {
                                            PlayerShips[t].ActivateQuadFire();
                                            // QuadFire is announced on screen with the text "WIDE
                                            // FIRE".
                                            BonusText.AddBonusText(1, PlayerShips[t].BodyPosition, 0, "WIDE FIRE", PlayerShips[t].Owner.Name);
                                        }
                                        else
                                        {
                                            BonusText.AddBonusText(2, PlayerShips[t].BodyPosition, 20000, "20000", PlayerShips[t].Owner.Name);
                                            PlayerShips[t].Owner.GiveScore(20000);
                                        }

                                        //  Play SOUND
                                        soundBank.PlayCue("GainLife");
                                    }
                                    else if (PowerUps[i].TypeName == "SideFire")
                                    {
                                        if (!PlayerShips[t].HasSideFire())
                                        {
                                            PlayerShips[t].ActivateSideFire();
                                            BonusText.AddBonusText(1, PlayerShips[t].BodyPosition, 0, "SIDE FIRE", PlayerShips[t].Owner.Name);
                                        }
                                        else
                                        {
                                            BonusText.AddBonusText(2, PlayerShips[t].BodyPosition, 15000, "15000", PlayerShips[t].Owner.Name);
                                            PlayerShips[t].Owner.GiveScore(15000);
                                        }

                                        //  Play SOUND
                                        soundBank.PlayCue("GainLife");
                                    }
                                    else if (PowerUps[i].TypeName == "RapidFire")
                                    {
                                        // RapidFire is the last name matched, so any other
                                        // TypeName of 32 or above passes through with no text,
                                        // score or sound.
                                        if (!PlayerShips[t].HasRapidFire())
                                        {
                                            PlayerShips[t].ActivateRapidFire();
                                            BonusText.AddBonusText(1, PlayerShips[t].BodyPosition, 0, "RAPID FIRE", PlayerShips[t].Owner.Name);
                                        }
                                        else
                                        {
                                            BonusText.AddBonusText(2, PlayerShips[t].BodyPosition, 20000, "20000", PlayerShips[t].Owner.Name);
                                            PlayerShips[t].Owner.GiveScore(20000);
                                        }

                                        //  Play SOUND
                                        soundBank.PlayCue("GainLife");
                                    }
                                }
                            }
                        }
                        else // Powerup can't be picked up yet
                        {
                            // CheckCollision is still called while a powerup cannot be picked up,
                            // but its result is ignored, so this branch grants no score or effect.
                            PowerUps[i].CheckCollision(PlayerShips[t]);
                        }
                    } // for all powerups

                }// if ship is active
            }// for all ships


            // 
            // Powerups

            for (int i = 0; i < PowerUps.Count; i++)
            {
                // Every powerup is updated with the current player's camera before the removal
                // pass reads IsSunk, Detonated and Splashed.
                PowerUps[i].Update(gameTime, myPlayerInfo.GetCurrentPlayer().Camera);
            }

            // Walking backwards means RemoveAt(i) shifts only entries that were already visited,
            // so none is skipped. Each detonated or splashed powerup applies its effects first and
            // is removed at the end of its own iteration, so i still indexes it throughout.
            for (int i = PowerUps.Count - 1; i >= 0; i--)
            {
                // Null entries are passed over and left in the list.
                if (PowerUps[i] != null)
                {
                    // A sunk powerup is removed with no explosion, sound or area effect.
                    if (PowerUps[i].IsSunk())
                    {
                        PowerUps.RemoveAt(i);
                    }
                    else if (PowerUps[i].Detonated() || PowerUps[i].Splashed())
                    {
                        //BOOM
                        CreateBigExplosion(PowerUps[i].BodyPosition);
                        // Detonated is tested first, so a powerup that is both detonated and
                        // splashed takes the detonation sounds. Sounds play only when IsVisible is
                        // true, but the explosion is created either way.
                        if (PowerUps[i].Detonated())
                        {
                            if (PowerUps[i].IsVisible())
                            {
                                // EMP plays "SmartBomb", while "NUKE" and every other detonated
                                // type play "ExplosionChorus".
                                if (PowerUps[i].TypeName == "EMP")
                                    soundBank.PlayCue("SmartBomb");
                                else if (PowerUps[i].TypeName == "NUKE")
                                    soundBank.PlayCue("ExplosionChorus");
                                else
                                    soundBank.PlayCue("ExplosionChorus");
                            }
                        }
                        else
                        {
                            // A splash adds a second big explosion at the same position. EMP still
                            // plays "SmartBomb" and other types play "BombWater".
                            CreateBigExplosion(PowerUps[i].BodyPosition);
                            if (PowerUps[i].IsVisible())
                            {
                                if (PowerUps[i].TypeName == "EMP")
                                    soundBank.PlayCue("SmartBomb");
                                else
                                    soundBank.PlayCue("BombWater");
                            }
                        }

                        // NUKE EMP and other one
                        if (PowerUps[i].TypeName != "EMP")
                        {
                            // Every type except EMP deals damage. Targets must be active, owned by
                            // a different Owner object, not aircraft, not sunk and above 0 health,
                            // so aircraft are never damaged by these blasts.
                            for (int ii = 0; ii < PlayerShips.Count; ii++)
                            {
                                if (PlayerShips[ii].IsActive() &&
                                    PlayerShips[ii].Owner != PowerUps[i].Owner &&
                                    PlayerShips[ii].IsAircraft() == false &&
                                    PlayerShips[ii].IsSunk() == false &&
                                    PlayerShips[ii].CurrentHealth() > 0)
                                {
                                    // Only X and Z are used, so the blast ignores any height
                                    // difference between bomb and craft.
                                    float fBombDistance = Vector3.Distance(new Vector3(PlayerShips[ii].BodyPosition.X, 0, PlayerShips[ii].BodyPosition.Z), new Vector3(PowerUps[i].BodyPosition.X, 0, PowerUps[i].BodyPosition.Z));

                                    if (fBombDistance < PowerUps[i].BombRadius)
                                    {
                                        // Damage falls off linearly as BombDamageAmount minus the
                                        // distance, truncated to int. For example, with
                                        // BombDamageAmount 200 a craft 30 away takes 170, and one
                                        // 99.5 away takes (int)100.5 = 100.
                                        PlayerShips[ii].TakeDamage((int)(PowerUps[i].BombDamageAmount - fBombDistance));
                                        // Every craft caught in the blast gets its own big
                                        // explosion, in addition to the one at the bomb.
                                        CreateBigExplosion(PlayerShips[ii].BodyPosition);

                                        // Points require different owner names. The damage test
                                        // above compared Owner references, so a craft whose owner
                                        // is another object with the same name is damaged but
                                        // earns the bomber nothing.
                                        if (PlayerShips[ii].Owner.Name != PowerUps[i].Owner.Name) // friendlies don't count
                                        {
                                            int iPartialPoints = 0;
                                            int iTotalPoints = 0; // if hit and dead at same time

                                            do
                                            {
                                                // Summing until GetScoreValue returns 0 catches hit
                                                // and kill points from the same blast together.
                                                iPartialPoints = PlayerShips[ii].GetScoreValue();
                                                iTotalPoints += iPartialPoints;
                                            } while (iPartialPoints != 0);

                                            if (iTotalPoints != 0)
                                            {
                                                // The bomb's owner receives the points, and the
                                                // bonus text carries that owner's name.
                                                PowerUps[i].Owner.GiveScore(iTotalPoints);
                                                BonusText.AddBonusText(2, PlayerShips[ii].BodyPosition, iTotalPoints, iTotalPoints.ToString(), PowerUps[i].Owner.Name);
                                            }
                                        }

                                        // Kill counters go to Players[0], with the same type
                                        // ordering as for bullet hits.
                                        if (PlayerShips[ii].CurrentHealth() <= 0)
                                        {
                                            if (PlayerShips[ii].IsAircraft())
                                                myPlayerInfo.Players[0].AircraftKilled += 1;
                                            else if (PlayerShips[ii].IsBoat())
                                                myPlayerInfo.Players[0].BoatsKilled += 1;
                                            else if (PlayerShips[ii].IsVehicle())
                                                myPlayerInfo.Players[0].VehiclesKilled += 1;
                                            else if (!PlayerShips[ii].IsMovable())
                                                myPlayerInfo.Players[0].BuildingsKilled += 1;
                                        }

                                        //FOR THE ----HELP SYSTEM----
                                        if (PlayerShips[ii].TypeName == "Shield Generator")
                                        {
                                            // Blast hits on a Shield Generator get the larger hit
                                            // effect, and an HQ hit starts the objective timeout,
                                            // as with bullets.
                                            CreateBigHitFX(PlayerShips[ii].BodyPosition);
                                        }
                                        else if (PlayerShips[ii].TypeName == "HQ")
                                        {
                                            myHelp.StartObjectiveTimeout(gameTime);
                                        }
                                    }
                                }
                            }
                        }
                        else if (PowerUps[i].TypeName == "EMP")
                        {
                            // EMP deals no damage. IsAircraft is not tested here, so aircraft
                            // within range are affected too.
                            for (int ii = 0; ii < PlayerShips.Count; ii++)
                            {
                                if (PlayerShips[ii].IsActive() &&
                                        PlayerShips[ii].Owner != PowerUps[i].Owner &&
                                        PlayerShips[ii].IsSunk() == false &&
                                        PlayerShips[ii].CurrentHealth() > 0)
                                {

                                    float fEmpDistance = Vector3.Distance(new Vector3(PlayerShips[ii].BodyPosition.X, 0, PlayerShips[ii].BodyPosition.Z), new Vector3(PowerUps[i].BodyPosition.X, 0, PowerUps[i].BodyPosition.Z));

                                    // Within BombRadius on the X/Z plane, LastFired is set to
                                    // 10000 ms after the current total game time.
                                    if (fEmpDistance < PowerUps[i].BombRadius)
                                    {
                                        // EMP CODE
                                        PlayerShips[ii].LastFired = gameTime.TotalGameTime.TotalMilliseconds + 10000.0f;
                                    }
                                }
                            }
                        }


                        // REMOVE IT
                        PowerUps.RemoveAt(i);
                    }
                }
            }


            // iXMasTrees counts active HQs whose owner's Type is "AI", outside GameType 3. It
            // restarts at 0 every frame.
            int iXMasTrees = 0;
            // Both alive flags are cleared every frame and set again only if that player's HQ is
            // found below. A missing HQ leaves its flag false.
            PlayerOneAlive = false;
            PlayerTwoAlive = false;
            // This loop only deactivates craft and appends to PowerUps, so PlayerShips keeps its
            // length while it runs.
            for (int i = PlayerShips.Count - 1; i >= 0; i--)
            {
                if (PlayerShips[i] != null &&
                    PlayerShips[i].IsActive())
                {
                    // A sunk craft takes this first branch, so a sunk HQ is never counted in the
                    // tally below. After Deactivate it also fails IsActive on later frames.
                    if (PlayerShips[i].IsSunk())
                    {
                        // drop crates
                        if (PlayerShips[i].MaxCrateDrop > 0)
                        {
                            // random.Next(MaxCrateDrop + 1) gives 0 to MaxCrateDrop crates. For
                            // example, with MaxCrateDrop 3 a wreck drops between 0 and 3.
                            int iCratesToDrop = random.Next(PlayerShips[i].MaxCrateDrop + 1);
                            for (int j = 0; j < iCratesToDrop; j++)
                            {
                                // Crates use random.Next(5), so their Types are 0 to 4, all below
                                // 32, and they are collected through the cargo path. Each lands
                                // within -9 to +9 of the wreck on X and Z, at Y -1 or -2, and is
                                // owned by Players[1].
                                PowerUpClass x = new PowerUpClass(random.Next(5), ModelMan, graphics, content, TextureMan, soundBank, myPlayerInfo.Players[1], new Vector3(PlayerShips[i].BodyPosition.X + random.Next(10) - random.Next(10), -1 - random.Next(2), PlayerShips[i].BodyPosition.Z + random.Next(10) - random.Next(10)), myTerrain, gameTime);
                                PowerUps.Add(x);
                            }
                        }
                        if (PlayerShips[i].IsAircraft())
                        {
                            // Only aircraft get an extra big explosion when deactivated here.
                            CreateBigExplosion(PlayerShips[i].BodyPosition);
                        }

                        // iTemp in 0..999 picks at most one bonus drop. 0-9 gives Type 32 when
                        // MissionNumber > 1. 201-249 gives 33 unless MissionNumber is 0. 391-399
                        // gives 34 and 801-849 gives 35 when MissionNumber > 1. 901-949 gives 36
                        // when MissionNumber > 2. The bounds are exclusive, so 200, 250, 390 and
                        // 400 drop nothing. For example, iTemp 225 on mission 1 yields Type 33.
                        int iTemp = random.Next(1000);
                        // -1 means no drop. It stays -1 when iTemp falls outside every range or
                        // the mission test fails.
                        int iTemp2 = -1;

                        if (iTemp < 10)
                        {
                            if (myPlayerInfo.Players[0].MissionNumber > 1)
                                iTemp2 = 32;
                        }
                        else if (iTemp < 250 && iTemp > 200)
                        {
                            if (myPlayerInfo.Players[0].MissionNumber != 0)
                                iTemp2 = 33;
                        }
                        else if (iTemp < 400 && iTemp > 390)
                        {
                            if (myPlayerInfo.Players[0].MissionNumber > 1)
                                iTemp2 = 34;
                        }
                        else if (iTemp < 850 && iTemp > 800)
                        {
                            if (myPlayerInfo.Players[0].MissionNumber > 1)
                                iTemp2 = 35;
                        }
                        else if (iTemp < 950 && iTemp > 900)
                        {
                            if (myPlayerInfo.Players[0].MissionNumber > 2)
                                iTemp2 = 36;
                        }

                        if (iTemp2 != -1)
                        {
                            // The bonus powerup spawns directly over the wreck at Y 10 and is also
                            // owned by Players[1].
                            PowerUpClass x = new PowerUpClass(iTemp2, ModelMan, graphics, content, TextureMan, soundBank, myPlayerInfo.Players[1], new Vector3(PlayerShips[i].BodyPosition.X, 10, PlayerShips[i].BodyPosition.Z), myTerrain, gameTime);
                            PowerUps.Add(x);
                        }

                        // Deactivate ship
                        PlayerShips[i].Deactivate();
                    }// if playership is sunk
                    else if (PlayerShips[i].TypeName == "HQ"
                        && PlayerShips[i].Owner.Type == "AI"
                        && GameType != 3
                        )
                    {
                        iXMasTrees++;
                    }
                    else if (GameType == 3)
                    {
                        // In GameType 3 each player's HQ that is still active sets that player's
                        // alive flag. AI-owned HQs are not counted in this mode.
                        if (PlayerShips[i].TypeName == "HQ" &&
                            PlayerShips[i].Owner.Name == "Player0")
                        {
                            PlayerOneAlive = true;
                        }
                        else if (PlayerShips[i].TypeName == "HQ" &&
                            PlayerShips[i].Owner.Name == "Player1")
                        {
                            PlayerTwoAlive = true;
                        }
                    }
                }// if playership is active
            }// for all ships

            // Outside GameType 3, the mission is won on the first frame that no active AI-owned HQ
            // remains. In GameType 3 the match ends as soon as either player's HQ is gone.
            // ExitGamePending is cleared in both cases.
            if (iXMasTrees == 0 && GameType != 3)
            {
                MissionComplete = true;
                ExitGamePending = false;
            }
            else if (GameType == 3)
            {
                if (!PlayerOneAlive || !PlayerTwoAlive)
                {
                    MissionComplete = true;
                    ExitGamePending = false;
                }
            }

            //
            // MISSION EVENTS check win conditions 
            //
            Mission.UpdateEvents(gameTime);

            //
            // produce stuff

            ProcessSinglePlayerProduction(gameTime);

            // buy weapons prompt and reset unit is sunk (per player)
            for (iloop = 0; iloop < myPlayerInfo.NumHumanPlayers(); iloop++)
            {
                // For each human player, the buy-weapons prompt follows the landed state of their
                // current unit, and a sunk current unit is replaced.
                if (myPlayerInfo.Players[iloop].GetCurrentUnit() != null)
                {
                    if (myPlayerInfo.Players[iloop].GetCurrentUnit().Landed)
                    {
                        // While landed, the prompt is raised only if that player's purchase screen
                        // is not already drawn. DrawWeaponPurchase belongs to player 0 and
                        // DrawWeaponPurchase2 to player 1. When the screen is drawn,
                        // ShowBuyWeapons keeps its previous value.
                        if (iloop == 0 && !DrawWeaponPurchase)
                            ShowBuyWeapons[iloop] = true;
                        if (iloop == 1 && !DrawWeaponPurchase2)
                            ShowBuyWeapons[iloop] = true;
                    }
                    else
                    {
                        // Leaving the ground always clears the prompt for that player.
                        ShowBuyWeapons[iloop] = false;
                    }

                    if (myPlayerInfo.Players[iloop].GetCurrentUnit().IsSunk())
                    {
                        // StopEngineSound(true) is called on the sunk unit before GetNextUnit
                        // replaces it.
                        myPlayerInfo.Players[iloop].GetCurrentUnit().StopEngineSound(true);

                        // Switch to next craft
                        GetNextUnit(iloop);

                        // If the unit chosen by GetNextUnit is sunk as well, the player loses a
                        // life at the first active Helipad they own, unless MissionNumber is 100.
                        // With no such pad, nothing more happens this frame.
                        if (myPlayerInfo.Players[iloop].GetCurrentUnit().IsSunk())
                        {
                            myPlayerInfo.Players[iloop].GetCurrentUnit().StopEngineSound(true);

                            // Player death and land on helicopter
                            for (int i = 0; i < PlayerShips.Count; i++)
                            {
                                if (PlayerShips[i].IsActive() && PlayerShips[i].Owner.Name == myPlayerInfo.Players[iloop].Name && myPlayerInfo.Players[iloop].MissionNumber != 100 && PlayerShips[i].TypeName == "Helipad")
                                {
                                    // Lives is decremented before the test, so a player on 1 life
                                    // ends at 0 here.
                                    myPlayerInfo.Players[iloop].Lives--;
                                    // At 0 lives the player's alive flag is cleared. Outside
                                    // GameType 3 this is a game over; in GameType 3 it ends the
                                    // match as mission complete. The break leaves the pad search
                                    // without spawning a replacement.
                                    if (myPlayerInfo.Players[iloop].Lives == 0)
                                    {
                                        if (iloop == 0) PlayerOneAlive = false;
                                        else PlayerTwoAlive = false;

                                        if (GameType != 3)
                                        {
                                            GameOver = true;
                                        }
                                        else
                                        {
                                            MissionComplete = true;
                                            ExitGamePending = false;
                                        }
                                        break;

                                    }// Game Over

                                    // Continue game
                                    CraftClass temp = new CraftClass(5, ModelMan, graphics, content, TextureMan, soundBank, new Vector3(PlayerShips[i].BodyPosition.X, 35, PlayerShips[i].BodyPosition.Z), myPlayerInfo.Players[iloop], myTerrain, gameTime);
                                    // Otherwise a new craft of type 5 is built for that player 35
                                    // units above the pad and added to PlayerShips. The break
                                    // ensures only one is spawned even when the player owns
                                    // several pads.
                                    PlayerShips.Add(temp);
                                    soundBank.PlayCue("SmartBomb");

                                    break;
                                }
                            }
                        }
                    }
                }
            }


            //
            // CLOSEUP CAMERA STUFF
            //
            if (!Closeup)
            {
                // Unless Closeup is set, each camera hovers high above its unit and aims at a
                // point 1 unit toward -Z from it.
                if (GameType != 3)
                {
                    if (myPlayerInfo.Players[0].GetCurrentUnit() != null)
                    {
                        // Outside GameType 3 the camera sits at height 250, 75 units toward +Z
                        // from the unit's X/Z, which gives a steep downward view.
                        myPlayerInfo.Players[0].Camera.position = new Vector3(myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.X, 250.0f, myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Z + 75.0f);
                        myPlayerInfo.Players[0].Camera.target = new Vector3(myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.X, myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Y, myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Z - 1.0f);
                        // UpdateCamera is called only inside the null check, so with no current
                        // unit the camera is not updated this frame.
                        myPlayerInfo.Players[0].Camera.UpdateCamera(gameTime);

                        // LastKnownPosition is written only while a current unit exists, so it
                        // keeps its last value once the unit is gone.
                        myPlayerInfo.Players[0].LastKnownPosition = myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition;
                    }
                }
                else
                {
                    if (myPlayerInfo.Players[0].GetCurrentUnit() != null)
                    {
                        // In GameType 3 both cameras sit at height 275. Player 0's camera is
                        // offset 75 along Z and player 1's is offset 100.
                        myPlayerInfo.Players[0].Camera.position = new Vector3(myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.X, 275.0f, myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Z + 75.0f);
                        myPlayerInfo.Players[0].Camera.target = new Vector3(myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.X, myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Y, myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Z - 1.0f);

                        myPlayerInfo.Players[0].LastKnownPosition = myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition;
                    }

                    if (myPlayerInfo.Players[1].GetCurrentUnit() != null)
                    {
                        myPlayerInfo.Players[1].Camera.position = new Vector3(myPlayerInfo.Players[1].GetCurrentUnit().BodyPosition.X, 275.0f, myPlayerInfo.Players[1].GetCurrentUnit().BodyPosition.Z + 100.0f);
                        myPlayerInfo.Players[1].Camera.target = new Vector3(myPlayerInfo.Players[1].GetCurrentUnit().BodyPosition.X, myPlayerInfo.Players[1].GetCurrentUnit().BodyPosition.Y, myPlayerInfo.Players[1].GetCurrentUnit().BodyPosition.Z - 1.0f);

                        myPlayerInfo.Players[1].LastKnownPosition = myPlayerInfo.Players[1].GetCurrentUnit().BodyPosition;
                    }
                    // Both UpdateCamera calls run whether or not the units exist, unlike the
                    // single-player branch, where the call sits inside the null check.
                    myPlayerInfo.Players[0].Camera.UpdateCamera(gameTime);
                    myPlayerInfo.Players[1].Camera.UpdateCamera(gameTime);
                }
            }


            // CLOSEUP CAMERA STUFF
            else if (myPlayerInfo.Players[0].GetCurrentUnit() != null)
            {
                // In closeup the camera moved is the current player's, but the unit followed is
                // Players[0]'s. The camera sits 25 above and 55 along +Z, and UpdateCamera runs
                // between setting position and target.
                myPlayerInfo.GetCurrentPlayer().Camera.position = new Vector3(myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.X, myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Y + 25.0f, myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Z + 55.0f);
                myPlayerInfo.Players[0].Camera.UpdateCamera(gameTime);

                myPlayerInfo.GetCurrentPlayer().Camera.target = new Vector3(myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.X, myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Y, myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Z - 1.0f);

                myPlayerInfo.Players[0].LastKnownPosition = myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition;
            }

            // ProcessGameOverLogic runs after every flag of this frame is set and before the
            // GameOver and MissionComplete checks below.
            ProcessGameOverLogic();

            // If both GameOver and MissionComplete are set, both blocks run and CurrentMenu ends
            // at 4, because the mission-complete block comes second.
            if (GameOver)
            {
                // The intro cue is stopped immediately, but only when it exists and is playing.
                if (cueIntroMusic != null)
                {
                    if (cueIntroMusic.IsPlaying)
                    {
                        cueIntroMusic.Stop(AudioStopOptions.Immediate);
                    }
                }

                // The game-over screen is reset before CurrentMenu is switched to it.
                Screen_GameOver.Reset();

                CurrentMenu = 3;
            }

            if (MissionComplete)
            {
                if (cueIntroMusic != null)
                {
                    if (cueIntroMusic.IsPlaying)
                    {
                        cueIntroMusic.Stop(AudioStopOptions.Immediate);
                    }
                }

                // The mission-complete screen is likewise reset before CurrentMenu is switched to
                // 4.
                Screen_MissionComplete.Reset();

                CurrentMenu = 4;
            }

            // Help timers are driven only outside GameType 3, and only for Players[0].
            if (GameType != 3)
            {
                myHelp.UpdateTimers(gameTime);

                // Start repair timeout
                if (myPlayerInfo.Players[0].GetCurrentUnit() != null)
                {
                    // The repair timeout starts when the Repair state is 0 or 3, the unit is more
                    // than 100 below MaxHealth, and it is neither landed nor landing. For example,
                    // 350 of 500 qualifies, but 420 of 500 does not.
                    if (myHelp.Repair == 0 || myHelp.Repair == 3)
                    {
                        if (myPlayerInfo.Players[0].GetCurrentUnit().CurrentHealth() < myPlayerInfo.Players[0].GetCurrentUnit().MaxHealth() - 100) //repair timeout only resets when selected craft is landed
                        {
                            if (myPlayerInfo.Players[0].GetCurrentUnit().Landed == false &&
                                myPlayerInfo.Players[0].GetCurrentUnit().Landing == false)
                            {
                                myHelp.StartRepairTimeout(gameTime);
                            }
                        }
                    }

                    // In Y_Button state 0 the Y timeout starts whenever weapon slot 4 is below its
                    // maximum. In state 3 it restarts only when slot 4 is empty and the unit is in
                    // the air.
                    if (myHelp.Y_Button == 0) // reset timer
                    {
                        if (myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.WeaponAmmo[4] < myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[4])
                        {
                            myHelp.StartYTimeout(gameTime);
                        }
                    }
                    else if (myHelp.Y_Button == 3)
                    {
                        if (myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.WeaponAmmo[4] == 0 && myPlayerInfo.Players[0].GetCurrentUnit().Landed == false && myPlayerInfo.Players[0].GetCurrentUnit().Landing == false)
                        {
                            myHelp.StartYTimeout(gameTime);
                        }
                    }
                    // An empty slot 4 stops the X timeout whatever the Y state is.
                    if (myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.WeaponAmmo[4] == 0)
                    {
                        myHelp.StopXTimeout();
                    }
                }
            }

            // Each button scale is stepped by its modifier every frame. A negative step runs until
            // the scale drops below -3, then flips to +0.5. A non-negative step runs until the
            // scale reaches 0, then stops. For example, from 0 with a step of -1: -1, -2, -3, -4,
            // flip, then -3.5, -3 and so on up to 0, where it stops.
            if (DrawWeaponPurchase)
            {
                BuyWeaponLeftScale += BuyWeaponLeftButtonScaleMod;

                if (BuyWeaponLeftButtonScaleMod < 0)
                {
                    if (BuyWeaponLeftScale < -3.0f)
                    {
                        BuyWeaponLeftButtonScaleMod = 0.5f;
                    }
                }
                else if (BuyWeaponLeftScale >= 0.0f)
                    BuyWeaponLeftButtonScaleMod = 0.0f;

                // The right button follows the same rule with its own scale and step.
                BuyWeaponRightScale += BuyWeaponRightButtonScaleMod;

                if (BuyWeaponRightButtonScaleMod < 0)
                {
                    if (BuyWeaponRightScale < -3.0f)
                    {
                        BuyWeaponRightButtonScaleMod = 0.5f;
                    }
                }
                else if (BuyWeaponRightScale >= 0.0f)
                    BuyWeaponRightButtonScaleMod = 0.0f;
            }

            // Player two's buttons run the same animation on their own fields while
            // DrawWeaponPurchase2 is set.
            if (DrawWeaponPurchase2)
            {
                BuyWeaponLeftScale2 += BuyWeaponLeftButtonScaleMod2;

                if (BuyWeaponLeftButtonScaleMod2 < 0)
                {
                    if (BuyWeaponLeftScale2 < -3.0f)
                    {
                        BuyWeaponLeftButtonScaleMod2 = 0.5f;
                    }
                }
                else if (BuyWeaponLeftScale2 >= 0.0f)
                    BuyWeaponLeftButtonScaleMod2 = 0.0f;

                BuyWeaponRightScale2 += BuyWeaponRightButtonScaleMod2;

                if (BuyWeaponRightButtonScaleMod2 < 0)
                {
                    if (BuyWeaponRightScale2 < -3.0f)
                    {
                        BuyWeaponRightButtonScaleMod2 = 0.5f;
                    }
                }
                else if (BuyWeaponRightScale2 >= 0.0f)
                    BuyWeaponRightButtonScaleMod2 = 0.0f;
            }

            // check for achievements
            if (GameType == 0)
            {
                // Achievements are checked only when GameType is 0.
                CheckAchievements();

                // The draw counter drops by one each frame and is clamped at 0, so it stays at 0
                // once it runs out.
                AchievementDrawCounter--;
                if (AchievementDrawCounter < 0)
                    AchievementDrawCounter = 0;
            }
        }
    }
}
