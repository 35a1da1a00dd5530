/*
 * Advances one frame of the running game inside the partial GameMain class. First it updates every
 * active unit and lets units not driven by a human pick targets, then resolves landing-pad
 * repairs, bullet hits and power-up pickups, then detonates bombs and removes spent power-ups.
 * Next it deactivates sunk units, spawning crates and bonus drops, decides mission end from the
 * surviving HQs, runs mission events and production, respawns a player's craft at their helipad
 * when theirs sinks, and positions the cameras. Finally it switches menus on game over or mission
 * complete, drives the help timers, animates the weapon-purchase buttons and checks achievements.
 * All state lives in GameMain fields shared with the rest of the class, so the order of these
 * steps matters.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using CraftNamespace;
using PowerupNamespace;


namespace Tormevo
{
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
        #region Gameplay Logic

        /// <summary>
        /// Called once per frame while the main game runs. GameType 3 is the two-player mode
        /// throughout; every other value takes the single-player paths.
        /// </summary>
        private void UpdateMainGame(GameTime gameTime)
        {
            if (GameType != 3 && cueIntroMusic != null && !cueIntroMusic.IsDisposed) 
                cueIntroMusic.IsPlaying.ToString();

            // Timer2Result is the time in milliseconds since the previous call; e.g. totals of
            // 1000 then 1016.7 give 16.7. Timer2 must be stored after the subtraction so the next
            // frame measures from this one.
            Timer2Result = gameTime.TotalGameTime.TotalMilliseconds - Timer2;
            Timer2 = gameTime.TotalGameTime.TotalMilliseconds;

            // Mission 7 adds smoke at two fixed map points on every frame.
            if (myPlayerInfo.Players[0].MissionNumber == 7)
            {
                AddSmoke(new Vector3(617, 36, 543));
                AddSmoke(new Vector3(855, 36, 543));
            }

            // bulletcount is rebuilt from zero each frame as the sum of active bullets over all
            // active units.
            bulletcount = 0;

            // Targeting and Update run for all units before the collision pass below, so hits are
            // tested against this frame's positions.
            for (int i = 0; i < PlayerShips.Count; i++) //UPDATE ALL SHIPS
			{
				if (PlayerShips[i].IsActive())
				{
					if (PlayerShips[i].myBullets != null)
					{
						bulletcount += PlayerShips[i].myBullets.iNumActiveBullets;
					}

					// In two-player mode each unit receives both players' views; otherwise player
					// 0's view is passed twice.
					if (GameType == 3) //**TWO PLAYER
						PlayerShips[i].SetViewport(myPlayerInfo.Players[0].PlayerView, myPlayerInfo.Players[1].PlayerView);
					else
						PlayerShips[i].SetViewport(myPlayerInfo.Players[0].PlayerView, myPlayerInfo.Players[0].PlayerView);
					PlayerShips[i].IsLandingPad();

					// In single player, setting Cheat means that no unit calls FindClosestTarget
					// at all.
					if (GameType != 3)
					{
						if (PlayerShips[i] != myPlayerInfo.GetCurrentPlayer().GetCurrentUnit() && !Cheat)
							PlayerShips[i].FindClosestTarget(PlayerShips, gameTime);
					}
					else
					{
						// Two-player mode skips both humans' current units, and Cheat has no
						// effect here.
						if (PlayerShips[i] != myPlayerInfo.Players[0].GetCurrentUnit() &&
							PlayerShips[i] != myPlayerInfo.Players[1].GetCurrentUnit())
							PlayerShips[i].FindClosestTarget(PlayerShips, gameTime);
					}

					PlayerShips[i].Update(gameTime);
				}
			}

            for (int i = 0; i < PlayerShips.Count; i++) //CHECK COLLISIONS
			{
                if (PlayerShips[i].IsActive())
				{
					// A helicopter is healed and rearmed on every frame it stays within 50 units
					// of an active landing pad with the same owner name.
					if (PlayerShips[i].IsHelicopter()) //PLACE HELICOPTER ON LANDING PADS
					{
						for (int j = 0; j < PlayerShips.Count; j++)
						{
							if (i != j && PlayerShips[j].IsActive() && PlayerShips[j].IsLandingPad() &&
								PlayerShips[i].Owner.Name == PlayerShips[j].Owner.Name)
							{
								// Y is zeroed on both points, so altitude is ignored; e.g.
								// (10,80,0) and (40,0,40) are exactly 50 apart and fail the < 50
								// test.
								fDistance = Vector3.Distance(new Vector3(PlayerShips[i].BodyPosition.X, 0, PlayerShips[i].BodyPosition.Z),
									new Vector3(PlayerShips[j].BodyPosition.X, 0, PlayerShips[j].BodyPosition.Z));
								if (fDistance < 50)
								{
									PlayerShips[i].HealWithResources();
									// bRet holds whether Rearm reported a change; for player 0's
									// current unit it is replaced by the health check below.
									bRet = PlayerShips[i].Rearm();

									// For player 0's own unit, a repair counts while health X is
									// below the maximum Y; once health is full, the repair help
									// timeout stops.
									if (PlayerShips[i] == myPlayerInfo.Players[0].GetCurrentUnit())
									{
										if (PlayerShips[i].Health.X < PlayerShips[i].Health.Y)
											bRet = true;
										else
											myHelp.StopRepairTimeout();
									}

									// A repair or rearm sets the repair icon counter to 60 and
									// resets the Y-button help state to 0, which the help block
									// near the end then reads.
									if (bRet)
									{
										iShowRepairIcon = 60;
										myHelp.Y_Button = 0;
									}
								}
							}
						}
					}

					if (PlayerShips[i].myBullets != null)
					{
						// Bullets are scanned only up to iLastActiveBullet, and inactive slots are
						// skipped, so the array may hold gaps.
						for (bullets = 0; bullets < PlayerShips[i].myBullets.iLastActiveBullet; bullets++)
						{
							if (PlayerShips[i].myBullets.bActive[bullets])
							{
								for (int j = 0; j < PlayerShips.Count; j++)
								{
									// Targets of Type 68 can only be hit by a shooter of Type 4;
									// every other target accepts any shooter.
									if (PlayerShips[j].Type != 68 || PlayerShips[i].Type == 4)
									{
										// A hit needs a different, active unit whose owner name
										// differs from the shooter's, so units sharing an owner
										// name never hit each other.
										if (PlayerShips[j].IsActive() && j != i &&
											PlayerShips[j].Owner.Name != PlayerShips[i].Owner.Name &&
											PlayerShips[j].CheckCollision(PlayerShips[i].myBullets.SpriteArray[bullets].Position, PlayerShips[i],
											PlayerShips[i].PlayerWeapons.SelectedWeapon))
										{
											PlayerShips[j].SetTarget(PlayerShips[i]);
											int iScoreToDisplay = 0, iScore = 0;
											// Calls GetScoreValue repeatedly until it returns 0
											// and sums the results; e.g. returns of 500, 250 and 0
											// give an iScore of 750.
											do
											{
												iScoreToDisplay = PlayerShips[j].GetScoreValue();
												iScore += iScoreToDisplay;
											}
											while (iScoreToDisplay != 0);

											if (iScore != 0)
											{
												BonusText.AddBonusText(2, PlayerShips[j].BodyPosition, iScore, iScore.ToString(), PlayerShips[i].Owner.Name);
												PlayerShips[i].Owner.GiveScore(iScore);
											}

											// Kill tallies go to player 0 whoever fired, and only
											// the first matching category counts, tested in the
											// order aircraft, boat, vehicle, immovable.
											if (PlayerShips[j].CurrentHealth() <= 0)
											{
												if (PlayerShips[j].IsAircraft())
													myPlayerInfo.Players[0].AircraftKilled += 1;
												else if (PlayerShips[j].IsBoat())
													myPlayerInfo.Players[0].BoatsKilled += 1;
												else if (PlayerShips[j].IsVehicle())
													myPlayerInfo.Players[0].VehiclesKilled += 1;
												else if (!PlayerShips[j].IsMovable())
													myPlayerInfo.Players[0].BuildingsKilled += 1;
											}

											// Each hit consumes the bullet.
											PlayerShips[i].myBullets.Deactivate(bullets);

											// The camera shakes for 500 only when the unit hit is
											// that human's current unit. Player 1's shake is
											// checked only in two-player mode.
											if (PlayerShips[j].Owner.Name == "Player0" &&
												myPlayerInfo.Players[0].GetCurrentUnit() == PlayerShips[j])
											{
												myPlayerInfo.Players[0].Camera.StartShake(gameTime, 500);
											}

											if (GameType == 3 && PlayerShips[j].Owner.Name == "Player1" &&
												myPlayerInfo.Players[1].GetCurrentUnit() == PlayerShips[j])
											{
												myPlayerInfo.Players[1].Camera.StartShake(gameTime, 500);
											}

											// Every hit gets the small hit effect. A Shield
											// Generator also gets the big effect, while hitting an
											// HQ starts the objective help timeout.
											CreateHitFX(PlayerShips[j].BodyPosition);
											if (PlayerShips[j].TypeName == "Shield Generator")
												CreateBigHitFX(PlayerShips[j].BodyPosition);
											else if (PlayerShips[j].TypeName == "HQ")
											{
												myHelp.StartObjectiveTimeout(gameTime);
											}
										}
									}
								}
							}
						}
					}

					// Power-ups below type 32 are cargo: they are picked up only if the unit has
					// room, and they award random points. Higher types apply an effect chosen by
					// TypeName.
					for (int j = 0; j < PowerUps.Count; j++)
					{
						if (PowerUps[j].CanBePickedUp())
						{
							if (PowerUps[j].Type < 32)
							{
								if (PlayerShips[i].RoomInCargo() && PowerUps[j].CheckCollision(PlayerShips[i]))
								{
									// random.Next(100, 1000) % 100 is 0 to 99, times 50 gives 0 to
									// 4950, and Max raises anything under 100 to 100. For example,
									// 437 % 100 is 37, and 37 * 50 gives 1850.
									int iPoints = System.Math.Max(100, (int)((random.Next(100, 1000) % 100) * 50));
									BonusText.AddBonusText(2, PlayerShips[i].BodyPosition, iPoints, iPoints.ToString(), PlayerShips[i].Owner.Name);
									PlayerShips[i].Owner.GiveScore(iPoints);
								}
							}
							else
							{
								if (PowerUps[j].CheckCollision(PlayerShips[i]))
								{
									// A ShieldBonus picked up by a unit that already has shields
									// awards 25000 points instead of refreshing them.
									if (PowerUps[j].TypeName == "ShieldBonus")
									{
										if (!PlayerShips[i].HasShields())
										{
											PlayerShips[i].SetShieldRegenRate(0.15f);
											PlayerShips[i].SetShieldInitialAmount();
											PlayerShips[i].ActivateShields();
											BonusText.AddBonusText(1, PlayerShips[i].BodyPosition, 0, "SHIELDS", PlayerShips[i].Owner.Name);
										}
										else
										{
											BonusText.AddBonusText(2, PlayerShips[i].BodyPosition, 25000, "25000", PlayerShips[i].Owner.Name);
											PlayerShips[i].Owner.GiveScore(25000);
										}
										soundBank.PlayCue("GainLife");
									}
									else if (PowerUps[j].TypeName == "TripleFire" ||
											PowerUps[j].TypeName == "QuadFire" ||
											PowerUps[j].TypeName == "SideFire")
									{
										// Each pickup raises firepower, but the selected weapon's
										// stats are rewritten only when the new level equals 3, 9,
										// 16, 24, 32, 48 or 64. Levels between these keep the
										// previous tier's stats.
										PlayerShips[i].vIncreaseFirepower();
										BonusText.AddBonusText(1, PlayerShips[i].BodyPosition, 0, "POWER UP", PlayerShips[i].Owner.Name);
										soundBank.PlayCue("GainLife");

										// Tiers 3, 9 and 16 use the Bullet sound, bulletParticles
										// and a weapon delay max of 2, and set iPowerBarMax to 6,
										// 9 and 12. iPowerBarMax is a single GameMain field, not a
										// per-unit value.
										if (PlayerShips[i].iGetFirepower() == 3)
										{
											PlayerShips[i].PlayerWeapons.WeaponSound[PlayerShips[i].PlayerWeapons.SelectedWeapon] = "Bullet";
											PlayerShips[i].PlayerWeapons.WeaponDamageVersusAir[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 4;
											PlayerShips[i].PlayerWeapons.WeaponDamageVersusGround[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 4;
											PlayerShips[i].PlayerWeapons.FireDelay[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 75;
											PlayerShips[i].PlayerWeapons.BulletSize[PlayerShips[i].PlayerWeapons.SelectedWeapon] = new Vector2(6, 6);
											PlayerShips[i].SetParticleSystem(bulletParticles);
											PlayerShips[i].iWeaponDelayMax = 2;
											iPowerBarMax = 6;
										}

										if (PlayerShips[i].iGetFirepower() == 9)
										{
											PlayerShips[i].PlayerWeapons.WeaponSound[PlayerShips[i].PlayerWeapons.SelectedWeapon] = "Bullet";
											PlayerShips[i].PlayerWeapons.WeaponDamageVersusAir[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 6;
											PlayerShips[i].PlayerWeapons.WeaponDamageVersusGround[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 6;
											PlayerShips[i].PlayerWeapons.FireDelay[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 50;
											PlayerShips[i].PlayerWeapons.BulletSize[PlayerShips[i].PlayerWeapons.SelectedWeapon] = new Vector2(6, 6);
											PlayerShips[i].SetParticleSystem(bulletParticles);
											PlayerShips[i].iWeaponDelayMax = 2;
											iPowerBarMax = 9;
										}

										if (PlayerShips[i].iGetFirepower() == 16)
										{
											PlayerShips[i].PlayerWeapons.WeaponSound[PlayerShips[i].PlayerWeapons.SelectedWeapon] = "Bullet";
											PlayerShips[i].PlayerWeapons.WeaponDamageVersusAir[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 12;
											PlayerShips[i].PlayerWeapons.WeaponDamageVersusGround[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 12;
											PlayerShips[i].PlayerWeapons.FireDelay[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 75;
											PlayerShips[i].PlayerWeapons.BulletSize[PlayerShips[i].PlayerWeapons.SelectedWeapon] = new Vector2(12, 12);
											PlayerShips[i].SetParticleSystem(bulletParticles);
											PlayerShips[i].iWeaponDelayMax = 2;
											iPowerBarMax = 12;
										}

										// From tier 24 up the sound is pulse, the weapon delay max
										// is 4 and the fire delay is 50, and iPowerBarMax is left
										// unchanged. Damage rises 24, 32, 36, 48 and bullet size
										// 16, 16, 24, 32, with pulseParticles replacing
										// bulletadvParticles from 48.
										if (PlayerShips[i].iGetFirepower() == 24)
										{
											PlayerShips[i].PlayerWeapons.WeaponSound[PlayerShips[i].PlayerWeapons.SelectedWeapon] = "pulse";
											PlayerShips[i].PlayerWeapons.WeaponDamageVersusAir[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 24;
											PlayerShips[i].PlayerWeapons.WeaponDamageVersusGround[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 24;
											PlayerShips[i].PlayerWeapons.FireDelay[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 50;
											PlayerShips[i].PlayerWeapons.BulletSize[PlayerShips[i].PlayerWeapons.SelectedWeapon] = new Vector2(16, 16);
											PlayerShips[i].SetParticleSystem(bulletadvParticles);
											PlayerShips[i].iWeaponDelayMax = 4;
										}

										if (PlayerShips[i].iGetFirepower() == 32)
										{
											PlayerShips[i].PlayerWeapons.WeaponSound[PlayerShips[i].PlayerWeapons.SelectedWeapon] = "pulse";
											PlayerShips[i].PlayerWeapons.WeaponDamageVersusAir[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 32;
											PlayerShips[i].PlayerWeapons.WeaponDamageVersusGround[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 32;
											PlayerShips[i].PlayerWeapons.FireDelay[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 50;
											PlayerShips[i].PlayerWeapons.BulletSize[PlayerShips[i].PlayerWeapons.SelectedWeapon] = new Vector2(16, 16);
											PlayerShips[i].SetParticleSystem(bulletadvParticles);
											PlayerShips[i].iWeaponDelayMax = 4;
										}

										if (PlayerShips[i].iGetFirepower() == 48)
										{
											PlayerShips[i].PlayerWeapons.WeaponSound[PlayerShips[i].PlayerWeapons.SelectedWeapon] = "pulse";
											PlayerShips[i].PlayerWeapons.WeaponDamageVersusAir[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 36;
											PlayerShips[i].PlayerWeapons.WeaponDamageVersusGround[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 36;
											PlayerShips[i].PlayerWeapons.FireDelay[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 50;
											PlayerShips[i].PlayerWeapons.BulletSize[PlayerShips[i].PlayerWeapons.SelectedWeapon] = new Vector2(24, 24);
											PlayerShips[i].SetParticleSystem(pulseParticles);
											PlayerShips[i].iWeaponDelayMax = 4;
										}

										if (PlayerShips[i].iGetFirepower() == 64)
										{
											PlayerShips[i].PlayerWeapons.WeaponSound[PlayerShips[i].PlayerWeapons.SelectedWeapon] = "pulse";
											PlayerShips[i].PlayerWeapons.WeaponDamageVersusAir[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 48;
											PlayerShips[i].PlayerWeapons.WeaponDamageVersusGround[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 48;
											PlayerShips[i].PlayerWeapons.FireDelay[PlayerShips[i].PlayerWeapons.SelectedWeapon] = 50;
											PlayerShips[i].PlayerWeapons.BulletSize[PlayerShips[i].PlayerWeapons.SelectedWeapon] = new Vector2(32, 32);
											PlayerShips[i].SetParticleSystem(pulseParticles);
											PlayerShips[i].iWeaponDelayMax = 4;
										}
									}
									else if(PowerUps[j].TypeName == "RapidFire")
									{
										// RapidFire follows the shield pattern: a second pickup
										// while it is active awards 20000 points instead.
										if (!PlayerShips[i].HasRapidFire())
										{
											PlayerShips[i].ActivateRapidFire();
											BonusText.AddBonusText(1, PlayerShips[i].BodyPosition, 0, "RAPID FIRE", PlayerShips[i].Owner.Name);
										}
										else
										{
											BonusText.AddBonusText(2, PlayerShips[i].BodyPosition, 20000, "20000", PlayerShips[i].Owner.Name);
											PlayerShips[i].Owner.GiveScore(20000);
										}
										soundBank.PlayCue("GainLife");
									}
								}
							}
						}
					}
				}
			}

            // Power-ups are updated with the current player's camera before the removal pass, so
            // that pass sees this frame's state.
            for (int i = 0; i < PowerUps.Count; i++)
            {
                PowerUps[i].Update(gameTime, myPlayerInfo.GetCurrentPlayer().Camera);
            }

			// The list is iterated backwards so that RemoveAt(i) does not shift indices still to
			// be visited.
			for (int i = PowerUps.Count - 1; i >= 0; i--)
			{
				if (PowerUps[i] != null)
				{
					// Sunk power-ups are dropped without effect. Detonated or splashed ones
					// explode, deal area damage unless they are EMP, and are removed.
					if (PowerUps[i].IsSunk())
					{
						PowerUps.RemoveAt(i);
					}
					else if (PowerUps[i].Detonated() || PowerUps[i].Splashed())
					{
						CreateBigExplosion(PowerUps[i].BodyPosition);
						// Sound plays only when the power-up is visible. A detonation uses
						// ExplosionChorus; a splash uses BombWater and adds a second big
						// explosion.
						if (PowerUps[i].Detonated())
						{
							if (PowerUps[i].IsVisible())
								soundBank.PlayCue("ExplosionChorus");
						}
						else
						{
							CreateBigExplosion(PowerUps[i].BodyPosition);
							if (PowerUps[i].IsVisible())
								soundBank.PlayCue("BombWater");
						}

						// EMP power-ups still explode and are removed, but deal no area damage
						// here.
						if (PowerUps[i].TypeName != "EMP")
						{
							for (int j = 0; j < PlayerShips.Count; j++)
							{
								// Aircraft, sunk units, units with no health left and units whose
								// Owner is the bomb's own Owner object are excluded.
								if (PlayerShips[j].IsActive() && PlayerShips[j].Owner != PowerUps[i].Owner && !PlayerShips[j].IsAircraft()
									&& !PlayerShips[j].IsSunk() && PlayerShips[j].CurrentHealth() > 0)
								{
									// Damage falls off linearly with flat X/Z distance. With
									// BombDamageAmount 100 and a unit 30 away inside BombRadius,
									// TakeDamage receives (int)(100 - 30), which is 70.
									float fBombDistance = Vector3.Distance(new Vector3(PlayerShips[j].BodyPosition.X, 0, PlayerShips[j].BodyPosition.Z),
										new Vector3(PowerUps[i].BodyPosition.X, 0, PowerUps[i].BodyPosition.Z));
									if (fBombDistance < PowerUps[i].BombRadius)
									{
										PlayerShips[j].TakeDamage((int)(PowerUps[i].BombDamageAmount - fBombDistance));
										CreateBigExplosion(PlayerShips[j].BodyPosition);

										// Score goes to the bomb's owner, using the same
										// GetScoreValue summing loop as bullet hits.
										if (PlayerShips[j].Owner.Name != PowerUps[i].Owner.Name)
										{
											int iScoreToDisplay = 0, iScore = 0;
											do
											{
												iScoreToDisplay = PlayerShips[j].GetScoreValue();
												iScore += iScoreToDisplay;
											}
											while (iScoreToDisplay != 0);
											if (iScore != 0)
											{
												PowerUps[i].Owner.GiveScore(iScore);
												BonusText.AddBonusText(2, PlayerShips[j].BodyPosition, iScore, iScore.ToString(),
													PowerUps[i].Owner.Name);
											}
										}

										// Bomb kills also count toward player 0's tallies.
										if (PlayerShips[j].CurrentHealth() <= 0)
										{
											if (PlayerShips[j].IsAircraft())
												myPlayerInfo.Players[0].AircraftKilled += 1;
											else if (PlayerShips[j].IsBoat())
												myPlayerInfo.Players[0].BoatsKilled += 1;
											else if (PlayerShips[j].IsVehicle())
												myPlayerInfo.Players[0].VehiclesKilled += 1;
											else if (!PlayerShips[j].IsMovable())
												myPlayerInfo.Players[0].BuildingsKilled += 1;
										}

										if (PlayerShips[j].TypeName == "Shield Generator")
											CreateBigHitFX(PlayerShips[j].BodyPosition);
										else if (PlayerShips[j].TypeName == "HQ")
										{
											myHelp.StartObjectiveTimeout(gameTime);
										}
									}
								}
							}
						}
						// Removal comes last so that PowerUps[i] stays valid for all the checks
						// above.
						PowerUps.RemoveAt(i);
					}
				}
			}

			// numAICrafts counts living AI HQs in single player. Both Alive flags are recomputed
			// from living HQs each frame and may be cleared again later by the lives check.
			int numAICrafts = 0;
            PlayerOneAlive = false;
            PlayerTwoAlive = false;
            for (int i = PlayerShips.Count - 1; i >= 0; i--) //LOOP THROUGH UNITS TO SEE IF ANY AI HQ ALIVE
			{
				if (PlayerShips[i] != null && PlayerShips[i].IsActive())
				{
					// A sunk unit may drop crates and a bonus power-up, and is then deactivated.
					if (PlayerShips[i].IsSunk()) //DESTROYED
					{
						if (PlayerShips[i].MaxCrateDrop > 0)
						{
							// random.Next(MaxCrateDrop + 1) gives 0 to MaxCrateDrop crates; e.g.
							// MaxCrateDrop 2 gives 0, 1 or 2. Each crate has a random type from 0
							// to 4, lands up to 9 units off the wreck on X and Z, and sits at
							// height -1 or -2.
							int Drops = random.Next(PlayerShips[i].MaxCrateDrop + 1);
							for (int k = 0; k < Drops; k++)
							{
								PowerUpClass Add = new PowerUpClass(random.Next(5), ModelMan, graphics, content, TextureMan, soundBank, myPlayerInfo.Players[1],
									new Vector3((float)(PlayerShips[i].BodyPosition.X + random.Next(10) - random.Next(10)), -1.0f - (float)(random.Next(2)),
									(float)(PlayerShips[i].BodyPosition.Z + random.Next(10) - random.Next(10))), myTerrain, gameTime);
								PowerUps.Add(Add);
							}
						}

						if (PlayerShips[i].IsAircraft())
						{
							CreateBigExplosion(PlayerShips[i].BodyPosition);
						}

                        // The first roll of 0–999 must fall under 500, 250 or 100 for difficulty
                        // 0, 1 or 2, a chance of 50%, 25% or 10%. A second roll then picks the
                        // type. For example, at difficulty 1, type 32 needs the second roll under
                        // 50, so its chance per kill is 25% * 5% = 1.25%.
                        special = random.Next(1000);
                        powerup = -1;
						if (iDifficulty == 0)
						{
							if (special < 500)
							{
								special = random.Next(1000);
							    // In trial mode the bonus is always type 33.
							    if (!Guide.IsTrialMode)
							    {
                                    if (special < 100)
                                        powerup = 32;
								    else if (special < 250)
								        powerup = 36;
								    else
								        powerup = 33;
							    }
							    else
							        powerup = 33;
							}
						}
						else if (iDifficulty == 1)
						{
							if (special < 250)
							{
								special = random.Next(1000);
                                if (!Guide.IsTrialMode)
                                {
                                    if (special < 50)
                                        powerup = 32;
                                    else if (special < 100)
                                        powerup = 36;
                                    else
                                        powerup = 33;
                                }
                                else
                                    powerup = 33;
                            }
						}
						else if (iDifficulty == 2)
						{
							if (special < 100)
							{
								special = random.Next(1000);
                                if (!Guide.IsTrialMode)
                                {
                                    if (special < 25)
                                        powerup = 32;
                                    else if (special < 75)
                                        powerup = 36;
                                    else
                                        powerup = 33;
                                }
                                else
                                    powerup = 33;
                            }
						}
						// Any iDifficulty other than 0, 1 or 2 leaves powerup at -1, so no bonus
						// spawns. Otherwise the bonus appears over the wreck at height 30, owned
						// by Players[1] like the crates.
						if (powerup != -1)
						{
							PowerUpClass Add = new PowerUpClass(powerup, ModelMan, graphics, content, TextureMan, soundBank, myPlayerInfo.Players[1],
								new Vector3(PlayerShips[i].BodyPosition.X, 30f, PlayerShips[i].BodyPosition.Z), myTerrain, gameTime);
							PowerUps.Add(Add);
						}

						PlayerShips[i].Deactivate();
					}
					else if (PlayerShips[i].TypeName == "HQ" && PlayerShips[i].Owner.Type == "AI" && GameType != 3)
						numAICrafts++;
					else if (GameType == 3) //**TWO PLAYER
					{
                        if (PlayerShips[i].TypeName == "HQ" && PlayerShips[i].Owner.Name == "Player0")
						   PlayerOneAlive = true;
						else if (PlayerShips[i].TypeName == "HQ" && PlayerShips[i].Owner.Name == "Player1")
							PlayerTwoAlive = true;
					}
				}
			}
			// Sunk units are not counted, so a single-player mission ends on the same frame the
			// last AI HQ sinks. In two-player mode, losing either HQ ends the match.
			if (numAICrafts == 0 && GameType != 3) //MISSION COMPLETE - ONLY SINGLE PLAYER
			{
                MissionComplete = true;
			    ExitGamePending = false;
			}
			else if (GameType == 3) //**TWO PLAYER 
			{
				if (!PlayerOneAlive || !PlayerTwoAlive)
				{
					MissionComplete = true;
					ExitGamePending = false;
				}
			}
            
			Mission.UpdateEvents(gameTime);

            ProcessSinglePlayerProduction(gameTime);

			//**LOOP TO ALLOW EACH PLAYER TO RETAIN CONTROL WHEN A CRAFT IS DESTROYED
			for (iloop = 0; iloop < myPlayerInfo.NumHumanPlayers(); iloop++)
			{
				// ShowBuyWeapons is true only while the current unit is landed and that player's
				// purchase screen is not already open.
				if (myPlayerInfo.Players[iloop].GetCurrentUnit() != null)
				{
					if (myPlayerInfo.Players[iloop].GetCurrentUnit().Landed)
					{
						if (iloop == 0 && !DrawWeaponPurchase)
							ShowBuyWeapons[iloop] = true;
						if (iloop == 1 && !DrawWeaponPurchase2)
							ShowBuyWeapons[iloop] = true;
					}
					else
						ShowBuyWeapons[iloop] = false;

					// When a player's unit sinks, control passes to GetNextUnit. If the
					// replacement is also sunk, a life is spent and a new CraftClass is added 35
					// above that player's first active Helipad. Mission number 100 skips this
					// respawn.
					if (myPlayerInfo.Players[iloop].GetCurrentUnit().IsSunk())
					{
						myPlayerInfo.Players[iloop].GetCurrentUnit().StopEngineSound(true);
						GetNextUnit(iloop);
						myPlayerInfo.Players[iloop].GetCurrentUnit().SetParticleSystem(bulletParticles);
						if (myPlayerInfo.Players[iloop].GetCurrentUnit().IsSunk())
						{
							myPlayerInfo.Players[iloop].GetCurrentUnit().StopEngineSound(true);
							for (int i = 0; i < PlayerShips.Count; i++) //**LOOP TO FIND PLAYERS HELIPAD
							{
								if (PlayerShips[i].IsActive() && PlayerShips[i].Owner.Name == myPlayerInfo.Players[iloop].Name &&
									myPlayerInfo.Players[iloop].MissionNumber != 100 && PlayerShips[i].TypeName == "Helipad")
								{
									myPlayerInfo.Players[iloop].Lives--;
									// Losing the last life sets GameOver in single player, or
									// MissionComplete in two-player mode. The break leaves the
									// helipad search before any craft is added.
									if (myPlayerInfo.Players[iloop].Lives == 0)
									{
										if (iloop == 0)
											PlayerOneAlive = false;
										else
											PlayerTwoAlive = false;
										if (GameType != 3) //NOT TWO PLAYER
										{
											GameOver = true;
											break; //GAME OVER
										}
										else
										{
											MissionComplete = true;
											ExitGamePending = false;
											break;
										}
									}

									CraftClass Add = new CraftClass(5, ModelMan, graphics, content, TextureMan, soundBank,
											new Vector3((float)PlayerShips[i].BodyPosition.X, 35, (float)PlayerShips[i].BodyPosition.Z),
											myPlayerInfo.Players[iloop], myTerrain, gameTime);
									PlayerShips.Add(Add);
									soundBank.PlayCue("SmartBomb");

									// A respawn resets the camera zoom and pan to 25 and 15 and
									// iPowerBarMax to 3. The single-player camera then eases back
									// out over the following frames.
									fCameraZoomOnStart = 25;
									fCameraPanOnStart = 15;
									iPowerBarMax = 3;

									break;
								}
							}
						}
					}
				}
			}

			//CAMERA / CLOSEUP VIEW SETUP
			if (!Closeup)
			{
				if (GameType != 3) //**SINGLE PLAYER
				{
					if (myPlayerInfo.Players[0].GetCurrentUnit() != null)
					{
						// Zoom grows by 1 per frame from 25 to 250, and pan by 0.2666 per frame
						// from 15 toward 75. Both reach their limits after about 225 frames, since
						// 225 * 0.2666 is about 60.
						if (fCameraZoomOnStart < 250)
							fCameraZoomOnStart += 1;
						if (fCameraPanOnStart < 75)
							fCameraPanOnStart += 0.2666f;
						myPlayerInfo.Players[0].Camera.position = new Vector3(myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.X,
													fCameraZoomOnStart,
													myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Z + fCameraPanOnStart);
						myPlayerInfo.Players[0].Camera.target = new Vector3(myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.X,
							myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Y,
							myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Z - 1);
						myPlayerInfo.Players[0].Camera.UpdateCamera(gameTime);
						myPlayerInfo.Players[0].LastKnownPosition = myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition;
					}
				}
				else //**MULTIPLAYER
				{
					if (myPlayerInfo.Players[0].GetCurrentUnit() != null)
					{
						// Two-player cameras use a fixed height of 275, with Z offsets of 75 and
						// 100 instead of the easing values. Both cameras update every frame, even
						// when a player has no unit.
						myPlayerInfo.Players[0].Camera.position = new Vector3(myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.X, 275,
							myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Z + 75);
						myPlayerInfo.Players[0].Camera.target = new Vector3(myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.X,
							myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Y,
							myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Z - 1);
						myPlayerInfo.Players[0].LastKnownPosition = myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition;
					}
					if (myPlayerInfo.Players[1].GetCurrentUnit() != null)
					{
						myPlayerInfo.Players[1].Camera.position = new Vector3(myPlayerInfo.Players[1].GetCurrentUnit().BodyPosition.X, 275,
							myPlayerInfo.Players[1].GetCurrentUnit().BodyPosition.Z + 100);
						myPlayerInfo.Players[1].Camera.target = new Vector3(myPlayerInfo.Players[1].GetCurrentUnit().BodyPosition.X,
							myPlayerInfo.Players[1].GetCurrentUnit().BodyPosition.Y,
							myPlayerInfo.Players[1].GetCurrentUnit().BodyPosition.Z - 1);
						myPlayerInfo.Players[1].LastKnownPosition = myPlayerInfo.Players[1].GetCurrentUnit().BodyPosition;
					}

					myPlayerInfo.Players[0].Camera.UpdateCamera(gameTime);
					myPlayerInfo.Players[1].Camera.UpdateCamera(gameTime);
				}
			}
			else
			{
				// In closeup the camera sits 25 above the unit and 55 behind it on +Z.
				if (myPlayerInfo.Players[0].GetCurrentUnit() != null)
				{
					myPlayerInfo.GetCurrentPlayer().Camera.position = new Vector3(myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.X,
						myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Y + 25,
						myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Z + 55);
					myPlayerInfo.Players[0].Camera.UpdateCamera(gameTime);
					myPlayerInfo.GetCurrentPlayer().Camera.target = new Vector3(
						myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.X,
						myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Y,
						myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition.Z - 1);
					myPlayerInfo.Players[0].LastKnownPosition = myPlayerInfo.Players[0].GetCurrentUnit().BodyPosition;
				}
			}


            // Both flags are read only after ProcessGameOverLogic has run. If both are set,
            // MissionComplete is handled second, so its menu 4 replaces menu 3.
            ProcessGameOverLogic();

            if (GameOver)
            {
                if (cueIntroMusic != null && cueIntroMusic.IsPlaying)
					cueIntroMusic.Stop(AudioStopOptions.Immediate);

                Screen_GameOver.Reset();
                CurrentMenu = 3;
            }
            if (MissionComplete)
            {
                if (cueIntroMusic != null && cueIntroMusic.IsPlaying)
					cueIntroMusic.Stop(AudioStopOptions.Immediate);

                Screen_MissionComplete.Reset();
				if (GameType != 3)
				{
					CurrentMenu = 4;
				}
				else
				{
					CurrentMenu = 4;
				}
            }

            // Help prompts run only outside two-player mode, and only for player 0's unit.
            if (GameType != 3)
            {
                myHelp.UpdateTimers(gameTime);
				if (myPlayerInfo.Players[0].GetCurrentUnit() != null)
				{
					// Repair help starts when health is more than 100 below the maximum while the
					// unit is neither landed nor landing. For example, with a maximum of 500, a
					// current health of 399 qualifies but 400 does not.
					if (myHelp.Repair == 0 || myHelp.Repair == 3)
					{
						if (myPlayerInfo.Players[0].GetCurrentUnit().CurrentHealth() < myPlayerInfo.Players[0].GetCurrentUnit().MaxHealth() - 100 &&
							!myPlayerInfo.Players[0].GetCurrentUnit().Landed && !myPlayerInfo.Players[0].GetCurrentUnit().Landing)
						{
							myHelp.StartRepairTimeout(gameTime);
						}
					}

					// Ammo in weapon slot 4 drives the Y prompt. In state 0 any shortfall starts
					// it; in state 3 only an empty slot while airborne does. An empty slot also
					// stops the X timeout.
					if (myHelp.Y_Button == 0)
					{
						if (myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.WeaponAmmo[4] <
							myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.WeaponAmmoMax[4])
						{
							myHelp.StartYTimeout(gameTime);
						}
					}
					else if (myHelp.Y_Button == 3 && myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.WeaponAmmo[4] == 0 &&
						!myPlayerInfo.Players[0].GetCurrentUnit().Landed && !myPlayerInfo.Players[0].GetCurrentUnit().Landing)
					{
						myHelp.StartYTimeout(gameTime);
					}

					if (myPlayerInfo.Players[0].GetCurrentUnit().PlayerWeapons.WeaponAmmo[4] == 0)
					{
						myHelp.StopXTimeout();
					}
				}
			}

			// While the mod is negative the scale shrinks until it is below -3, then the mod
			// becomes 0.5 and the scale climbs until it reaches 0 and stops. For example, with a
			// mod of -1 starting from 0, the scale goes -1, -2, -3, -4, then -3.5 and up to 0.
			if (DrawWeaponPurchase)
			{
				BuyWeaponLeftScale += BuyWeaponLeftButtonScaleMod;
				if (BuyWeaponLeftButtonScaleMod < 0)
				{
					if (BuyWeaponLeftScale < -3)
						BuyWeaponLeftButtonScaleMod = .5f;
				}
				else if (BuyWeaponLeftScale >= 0)
					BuyWeaponLeftButtonScaleMod = 0;

				BuyWeaponRightScale += BuyWeaponRightButtonScaleMod;
				if (BuyWeaponRightButtonScaleMod < 0)
				{
					if (BuyWeaponRightScale < -3)
						BuyWeaponRightButtonScaleMod = .5f;
				}
				else if (BuyWeaponRightScale >= 0)
					BuyWeaponRightButtonScaleMod = 0;
			}

			// The same button animation runs for player two's purchase screen, using its own
			// fields.
			if (DrawWeaponPurchase2)
			{
				BuyWeaponLeftScale2 += BuyWeaponLeftButtonScaleMod2;
				if (BuyWeaponLeftButtonScaleMod2 < 0)
				{
					if (BuyWeaponLeftScale2 < -3)
						BuyWeaponLeftButtonScaleMod2 = .5f;
				}
				else if (BuyWeaponLeftScale2 >= 0)
					BuyWeaponLeftButtonScaleMod2 = 0;

				BuyWeaponRightScale2 += BuyWeaponRightButtonScaleMod2;
				if (BuyWeaponRightButtonScaleMod2 < 0)
				{
					if (BuyWeaponRightScale2 < -3)
						BuyWeaponRightButtonScaleMod2 = .5f;
				}
				else if (BuyWeaponRightScale2 >= 0)
					BuyWeaponRightButtonScaleMod2 = 0;
			}

			// Achievements are checked only for GameType 0. AchievementDrawCounter counts down by
			// one per frame and is clamped at 0.
			if (GameType == 0) //**CHECK FOR UNLOCKED ACHIEVEMENTS
			{
				CheckAchievements();
				AchievementDrawCounter--;
				if (AchievementDrawCounter < 0)
					AchievementDrawCounter = 0;
			}
        }

        #endregion

    }
}
