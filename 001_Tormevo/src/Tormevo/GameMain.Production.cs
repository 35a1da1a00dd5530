/*
 * Runs one step of enemy production for single-player play, using the current GameTime. First it
 * counts the active AI-owned craft in PlayerShips by kind. It then resets and reapplies the radar
 * and shield bonuses that Radar Dome and Shield Generator buildings give. Last, it spawns new
 * craft for the mission chosen by Players[0].MissionNumber. The counters, the loop indices and
 * iNextAvailShip are class members that the passes share, so the order count and reset, then
 * bonus, then spawn must hold. Each Mission.Last*Gen value throttles a spawn kind as the earliest
 * time of its next spawn, and a per-mission cap on this call's counts limits it too, while a
 * campaign Command Cruiser launch depends on mission event 0 and trigger 0.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using CraftNamespace;

namespace Tormevo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
        ////////////////////////
        //Single Player Functions
        ////////////////////////
        private void ProcessSinglePlayerProduction(GameTime gameTime)
        {
            // These counters are fields, so they are cleared every tick before the scan rebuilds
            // them. The mission blocks below read only the values counted on this tick.
            NumCreateAir = 0;
            // In this method NumCreateVehicle is raised only in the mission blocks for numbers 0
            // to 3. Those are also the only blocks with a vehicle spawn loop, so in missions 5 to
            // 9 it stays 0 after this reset.
            NumCreateVehicle = 0;
            // NumCreate is the number of boats to build on this tick. The NumCreate loop of
            // whichever mission block matches MissionNumber consumes it. Every mission block from
            // 0 to 8 raises it behind its own LastShipGen check.
            NumCreate = 0;

            // Only active craft owned by "AI" are counted, or every craft in map edit mode.
            // Spawned units are given to Players[1], so these counts act as the limits on enemy
            // production.
            AircraftCount = 0;
            // BoatCount counts only craft that report IsBoat but not IsVehicle. Each mission
            // compares it with its boat cap and uses it to pick a longer or shorter wait. Mission
            // 8 also uses its parity to choose a boat's route.
            BoatCount = 0;
            // CommandCarrierCount is read only by the campaign cruiser launch blocks. Once trigger
            // 0 has fired, a value of 1 or more stops any relaunch, and 0 allows one on this tick.
            CommandCarrierCount = 0;
            // VehicleCount is compared with the vehicle caps of missions 1 to 4, which are 4, 6,
            // 16 and 12. In missions 3 and 4 it also decides between the 15s and the 25s wait.
            VehicleCount = 0;

            //Get Buildings
            ships = 0;
            // The first pass does two jobs on every craft: it counts units and strips the building
            // bonuses. Stripping runs before the bonus pass so that a unit which has left a
            // building's range loses its bonus on this same tick.
            while (ships < PlayerShips.Count)
            {
                // An inactive craft is skipped entirely in this pass. It is neither counted nor
                // reset, so this method leaves its radar and shield values as they were when it
                // last counted as active.
                if (PlayerShips[ships].IsActive())
                {
                    //count factory equipment
                    if (PlayerShips[ships].Owner.Type == "AI" || GameType == (int)GameMGRI.GameType.MapEditMode)
                    {
                        // Aircraft are checked separately from the vehicle/boat chain, so one
                        // craft can count as both an aircraft and a boat or vehicle.
                        if (PlayerShips[ships].IsAircraft())
                        {
                            // Example: an active AI craft for which both IsAircraft and IsBoat are
                            // true adds 1 here and 1 to BoatCount below. It then counts against
                            // both the aircraft cap and the boat cap of the current mission.
                            AircraftCount += 1;
                        }
                        // Vehicle and boat are exclusive here because of the else-if, so a craft
                        // reporting both is counted only as a vehicle.
                        if (PlayerShips[ships].IsVehicle())
                        {
                            // Example: a craft for which IsVehicle is true adds 1 here and never
                            // reaches the IsBoat test, even if IsBoat would also return true. It
                            // takes a place only under the vehicle cap.
                            VehicleCount += 1;
                        }
                        else if (PlayerShips[ships].IsBoat())
                        {
                            BoatCount += 1;
                        }
                        // The match is on the exact type name string. A renamed cruiser type would
                        // keep the count at zero, and the launch check below would then relaunch a
                        // cruiser every tick while its event is active.
                        if (PlayerShips[ships].TypeName == "Command Cruiser")
                        {
                            CommandCarrierCount += 1;
                        }

                    }

                    //Turn off current radar bonus
                    if (PlayerShips[ships].Owner.Type == "AI" || GameType == (int)GameMGRI.GameType.MapEditMode)
                    {
                        // The units currently being controlled by either player keep their radar
                        // and shield state. Only the other craft are reset.
                        if (PlayerShips[ships] != myPlayerInfo.Players[0].GetCurrentUnit() && PlayerShips[ships] != myPlayerInfo.Players[1].GetCurrentUnit())
                        {
                            // Radar is reset to 0 and shield regeneration to 0, and shields are
                            // switched off. The bonus pass turns them back on only for craft still
                            // in range of a working building.
                            PlayerShips[ships].SetRadarBonus(0);
                            // The radar bonus, the regen rate and the shield switch are reset
                            // together, so none of the three outlives the building that granted
                            // it. The bonus pass restores the regen rate and the shield switch
                            // together for the same reason.
                            PlayerShips[ships].SetShieldRegenRate(0);
                            PlayerShips[ships].DeactivateShields();
                        }
                    }


                }
                // ships is a class member, not a local variable, and it is the index of every loop
                // in this method. That is why each loop sets it back to 0 before it starts.
                ships += 1;
            }



            //Activate Bonues
            ships = 0;
            // The bonus pass must run after the reset pass. If the two were swapped, every bonus
            // granted this tick would be wiped straight away.
            while (ships < PlayerShips.Count)
            {
                // Only AI-owned buildings, or any in map edit mode, hand out bonuses, and only to
                // craft with the same Owner.
                if (PlayerShips[ships].IsActive() && (PlayerShips[ships].Owner.Type == "AI" || GameType == (int)GameMGRI.GameType.MapEditMode))
                {
                    //Activate Radar Bonus
                    if (PlayerShips[ships].TypeName == "Radar Dome" && !PlayerShips[ships].IsRebuilding())
                    {
                        // Every craft in the list is checked as a target, including the building
                        // itself. A dome within range 100 of itself also receives the radar bonus.
                        targets = 0;
                        // The whole list is scanned once for each working building, so the cost is
                        // buildings times craft. Example: 5 domes among 200 craft make 1000
                        // CraftInRange calls on one tick, before the Shield Generator scans.
                        // targets is another shared index, and it is reset before each building's
                        // scan.
                        while (targets < PlayerShips.Count)
                        {
                            // A target must have an Owner equal to the building's Owner. In map
                            // edit mode, where buildings of every owner are processed, each side's
                            // buildings therefore serve only craft of that same side.
                            if (PlayerShips[targets].IsActive() && PlayerShips[targets].Owner == PlayerShips[ships].Owner)
                            {
                                // The range is a fixed 100 units for both building types.
                                if (PlayerShips[ships].CraftInRange(PlayerShips[targets], 100))
                                {
                                    // The bonus is set, not added. Two overlapping Radar Domes
                                    // still give 50, not 100.
                                    PlayerShips[targets].SetRadarBonus(50f);
                                }
                            }
                            targets += 1;
                        }
                    }
                    //Activate Shield Bonus
                    if (PlayerShips[ships].TypeName == "Shield Generator" && !PlayerShips[ships].IsRebuilding())
                    {
                        // A building that is rebuilding gives no shield bonus, and its earlier
                        // bonus was already cleared by the reset pass.
                        targets = 0;
                        // The Shield Generator scan uses the same target and owner tests as the
                        // radar scan. A craft inside the range of both a dome and a generator on
                        // the same tick ends up holding both bonuses.
                        while (targets < PlayerShips.Count)
                        {
                            // Unlike the reset pass, this pass does not skip the units currently
                            // controlled by Players[0] or Players[1]. Such a unit can gain these
                            // bonuses here, and the reset pass above will not take them away
                            // again.
                            if (PlayerShips[targets].IsActive() && PlayerShips[targets].Owner == PlayerShips[ships].Owner)
                            {
                                if (PlayerShips[ships].CraftInRange(PlayerShips[targets], 100))
                                {
                                    // The rate is set to .25 and shields are switched on.
                                    // Overlapping generators do not stack, for the same reason as
                                    // the radar bonus.
                                    PlayerShips[targets].SetShieldRegenRate(.25f);
                                    // The reset pass switched shields off for every AI craft that
                                    // no player controls, so this call is the only thing that
                                    // turns them back on. A craft outside the range of every
                                    // working generator keeps its shields off until it comes back
                                    // into range on some later tick.
                                    PlayerShips[targets].ActivateShields();
                                }
                            }
                            targets += 1;
                        }
                    }


                }
                ships += 1;
            }








            //Beginning of Mission 1
            if (myPlayerInfo.Players[0].MissionNumber == 0)
            {
                //Create naval units
                if (AircraftCount < 3)
                {
                    // Mission.LastAirGen holds the next time a spawn is allowed, not the last one.
                    // At 100s with a 30s interval, the next spawn is allowed only after 130s.
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastAirGen)
                    {
                        // Moving the timer forward before spawning means each unit type spawns at
                        // most once per interval. The NumCreate counters are therefore 0 or 1 on
                        // any tick.
                        Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 30;
                        // The LastAirGen timer keeps moving forward every 30s while fewer than 3
                        // aircraft are counted, even though no aircraft is built from NumCreateAir
                        // in this block.
                        NumCreateAir += 1;
                    }
                }

                // The count cap is checked against this tick's count, before this tick's spawn. In
                // mission 1, up to 20 boats can exist at once.
                if (BoatCount < 20)
                {
                    // The test uses a strict >. A spawn due at exactly 130.0s therefore waits for
                    // the first tick after 130.0s. If LastShipGen is still 0, the first boat comes
                    // on the first tick with any elapsed time.
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastShipGen)
                    {
                        // Example: a boat spawned at 42.5s sets the next allowed time to 52.5s.
                        // Starting from no boats and losing none, the 20th boat comes at least
                        // 190s after the first, and after that the cap stops further spawns.
                        Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 10;
                        NumCreate += 1;
                    }
                }
                // Mission 1 vehicles use the longest fixed wait, 25s, and a cap of 4. A full set
                // of 4 therefore takes at least 75s after the first vehicle, provided none is lost
                // in between.
                if (VehicleCount < 4)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastVehicleGen)
                    {

                        Mission.LastVehicleGen = gameTime.TotalGameTime.TotalSeconds + 25;
                        NumCreateVehicle += 1;
                    }
                }
                // Only NumCreate and NumCreateVehicle have spawn loops in mission 1.
                ships = 0;
                // The loop runs NumCreate times. Each pass rolls its own route and looks up its
                // own slot, so the loop would also handle a count larger than one.
                while (ships < NumCreate)
                {
                    // random.Next(0, 100) returns 0 to 99. Below 25 uses WaterPatrol1 (25%), 25 to
                    // 79 uses WaterPatrol2 (55%), and 80 to 99 uses WaterPatrol3 (20%).
                    int Ranval = random.Next(0, 100);
                    // -1 means no craft slot can be reused, so a new craft is appended. Otherwise
                    // the slot at that index is reinitialised in place.
                    iNextAvailShip = GetAvailableCraftID();
                    // The three branches differ only in the waypoint collection name. That name
                    // sets both the start position and the route, so a renamed or new route must
                    // be changed in both calls to keep a craft starting on its own path.
                    if (Ranval < 25)
                    {

                        // iNextAvailShip is a class member that is overwritten on each pass. Its
                        // value holds only for the craft being built on this pass, and it is not
                        // carried over to the vehicle loop below, which looks up a slot again.
                        if (iNextAvailShip == -1)
                        {
                            // random.Next(0, 2) gives index 0 or 1, so only the first two CreateID
                            // entries appear in mission 1. The craft starts at the first waypoint
                            // of the route it is then told to follow.
                            PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 2)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));
                            // The difficulty is 10 minus the mission number. Mission number 0
                            // gives 10, and mission number 8 gives 2.
                            PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                            PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                        }
                        else
                        {
                            // The reused slot gets the same set-up as a new craft: initialise,
                            // then difficulty, then route. Initialize runs first so its values
                            // cannot overwrite the later two calls.
                            PlayerShips[iNextAvailShip].Initialize(CreateID[random.Next(0, 2)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                            PlayerShips[iNextAvailShip].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                            PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));

                        }
                    }
                    else if (Ranval < 80)
                    {

                        if (iNextAvailShip == -1)
                        {
                            PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 2)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));
                            PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                            PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));
                        }
                        else
                        {
                            PlayerShips[iNextAvailShip].Initialize(CreateID[random.Next(0, 2)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                            PlayerShips[iNextAvailShip].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                            PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));
                        }
                    }
                    else if (Ranval < 100)
                    {

                        // Ranval < 100 always holds for a result of Next(0, 100). This branch
                        // therefore takes every roll of 80 or more, and every roll in mission 1
                        // builds a boat.
                        if (iNextAvailShip == -1)
                        {
                            PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 2)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol3").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));
                            PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                            PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol3"));
                        }
                        else
                        {
                            PlayerShips[iNextAvailShip].Initialize(CreateID[random.Next(0, 2)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol3").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                            PlayerShips[iNextAvailShip].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                            PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol3"));
                        }
                    }
                    ships += 1;
                }
                ships = 0;
                // The vehicle loop runs after the boat loop. When both are due on the same tick,
                // the boat takes the first reusable slot, and the vehicle gets either the next one
                // or a new list entry.
                while (ships < NumCreateVehicle)
                {
                    // Every mission 1 vehicle is type 32, starting at a fixed position on
                    // VehiclePatrol1.
                    iNextAvailShip = GetAvailableCraftID();

                    // Vehicles start at the fixed point (92,16,290) rather than at waypoint 0 of
                    // VehiclePatrol1. Moving that route does not move where mission 1 vehicles
                    // appear.
                    if (iNextAvailShip == -1)
                    {
                        PlayerShips.Add(new CraftClass(32, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(92, 16f, 290), myPlayerInfo.Players[1], myTerrain, gameTime));
                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol1"));
                    }
                    else
                    {
                        // A reused slot gets the same type 32, the same start, a difficulty of 10
                        // and VehiclePatrol1, in the same order as an appended vehicle. Craft
                        // built through either path behave alike.
                        PlayerShips[iNextAvailShip].Initialize(32, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(92, 16f, 290), myPlayerInfo.Players[1], myTerrain, gameTime);
                        PlayerShips[iNextAvailShip].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol1"));
                    }

                    ships += 1;
                }
                //Launch Command Cruiser
                if (GameType == (int)GameMGRI.GameType.CampaignMode && Mission.GetEventStatus(0) == true)
                {
                    // The launch needs the mission's event 0 to be active. It then launches when
                    // trigger 0 has not fired yet, or when no Command Cruiser was counted this
                    // tick, so a lost cruiser is relaunched.
                    if (Mission.GetTriggerStatus(0) == false || CommandCarrierCount == 0)
                    {
                        // The slot lookup and TriggerEvent both run before any cruiser is built.
                        // Trigger 0 is therefore already marked when the new cruiser exists, and
                        // the next tick's count decides any further launch.
                        iNextAvailShip = GetAvailableCraftID();
                        // The trigger is marked before spawning. On later ticks only a zero
                        // cruiser count can cause another launch.
                        Mission.TriggerEvent(0);
                        if (iNextAvailShip == -1)
                        {
                            // In this path the appended cruiser gets no difficulty adjustment,
                            // while the reused-slot path below does.
                            PlayerShips.Add(new CraftClass(4, ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("AttackHelipadWater").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));
                            PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AttackHelipadWater"));
                        }
                        else
                        {
                            PlayerShips[iNextAvailShip].Initialize(4, ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("AttackHelipadWater").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                            PlayerShips[iNextAvailShip].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                            PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("AttackHelipadWater"));
                        }
                    }
                }
            }


            //Beginning of Mission 2
            if (myPlayerInfo.Players[0].MissionNumber == 1)
            {
                //Create naval units
                if (AircraftCount < 10)
                {
                    // Example: with 6 aircraft counted, a spawn at 200s sets the next allowed time
                    // to 230s. With 5 aircraft counted it would be 215s, so a small air group
                    // refills twice as fast.
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastAirGen)
                    {
                        // Mission 2 uses two speeds. With more than 5 aircraft the next spawn
                        // waits 30s, otherwise 15s. Up to 10 aircraft are kept.
                        if (AircraftCount > 5)
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 30;
                        }
                        else
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 15;
                        }
                        NumCreateAir += 1;
                    }
                }

                // Example: 16 boats counted gives the 15s wait and 15 gives the 10s wait. At 30 no
                // boat is made until one stops counting as active.
                if (BoatCount < 30)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastShipGen)
                    {
                        // With more than 15 boats the next boat waits 15s, otherwise 10s. The cap
                        // is 30.
                        if (BoatCount > 15)
                        {
                            Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 15;
                        }
                        else
                        {
                            Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 10;
                        }

                        NumCreate += 1;
                    }
                }
                // Mission 2 vehicles keep the fixed 25s wait of mission 1 but allow up to 6 at
                // once.
                if (VehicleCount < 6)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastVehicleGen)
                    {

                        Mission.LastVehicleGen = gameTime.TotalGameTime.TotalSeconds + 25;
                        NumCreateVehicle += 1;
                    }
                }
                // From mission 2 on, the spawn loops always append new craft and do not look for a
                // reusable slot.
                ships = 0;
                while (ships < NumCreate)
                {

                    // Above 60 (61 to 99, 39%) uses WaterPatrol1. 31 to 60 (30%) uses
                    // WaterPatrol2. 0 to 30 (31%) uses WaterPatrol3.
                    Ranval = random.Next(0, 100);
                    // These tests are > checks taken from the top, so each roll lands in exactly
                    // one branch. The final else catches 0 to 30, so every roll builds a boat.
                    if (Ranval > 60)
                    {
                        // random.Next(0, 3) gives CreateID index 0 to 2, one more type than
                        // mission 1.
                        PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));

                        // AdjustAIDifficulty receives 10 - 1 = 9 for every craft in this block,
                        // one step below mission 1.
                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                    }
                    else if (Ranval > 30)
                    {

                        PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));

                    }
                    else
                    {

                        PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol3").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol3"));


                    }
                    ships += 1;
                }


                ships = 0;
                // This is the first mission block with an aircraft loop. Each elapsed LastAirGen
                // interval here produces one aircraft on the tick it falls due.
                while (ships < NumCreateAir)
                {

                    // All mission 2 aircraft are type 6. Above 60 they start at (195,21,304) on
                    // AirPatrol1. Otherwise they start at (600,21,304), split between AirPatrol2
                    // and AirPatrol3.
                    Ranval = random.Next(0, 100);
                    if (Ranval > 60)
                    {

                        // The start point depends on the branch, not on the route: AirPatrol1
                        // starts at (195,21,304), while AirPatrol2 and AirPatrol3 share
                        // (600,21,304). The aircraft does not start at waypoint 0 of its route.
                        PlayerShips.Add(new CraftClass(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(195, 21f, 304), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                        // Landed is set before TryToTakeOff, so the new aircraft starts on the
                        // ground and then begins a takeoff.
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    else if (Ranval > 30)
                    {
                        PlayerShips.Add(new CraftClass(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(600, 21f, 304), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol2"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    else
                    {
                        PlayerShips.Add(new CraftClass(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(600, 21f, 304), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol3"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();

                    }
                    ships += 1;

                }


                ships = 0;
                // Every mission 2 vehicle is built through the single always-true branch below.
                // The roll taken first does not change the result.
                while (ships < NumCreateVehicle)
                {

                    // Ranval > -1 is true for every result of Next(0, 100), so every vehicle takes
                    // this branch.
                    Ranval = random.Next(0, 100);
                    if (Ranval > -1)
                    {
                        // random.Next(32, 34) gives type 32 or 33.
                        PlayerShips.Add(new CraftClass(random.Next(32, 34), ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(312, 30f, 165), myPlayerInfo.Players[1], myTerrain, gameTime));

                        // Each mission 2 vehicle starts at (312,30,165) and follows VehiclePatrol1
                        // with difficulty 9. It differs from a mission 1 vehicle in its start, its
                        // difficulty and its type, which is 32 or 33.
                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol1"));

                    }



                    ships += 1;

                }
                //Launch Command Cruiser
                if (GameType == (int)GameMGRI.GameType.CampaignMode && Mission.GetEventStatus(0) == true)
                {
                    // The same launch rule as mission 1 applies here. The cruiser is always
                    // appended.
                    if (Mission.GetTriggerStatus(0) == false || CommandCarrierCount == 0)
                    {
                        // Example: on the first tick with event 0 active and trigger 0 unset, a
                        // cruiser is built and the trigger is set. On later ticks with one active
                        // cruiser counted, no launch happens. If it stops counting as active,
                        // CommandCarrierCount drops to 0 and the next tick launches another.
                        Mission.TriggerEvent(0);
                        // The appended cruiser gets no AdjustAIDifficulty call. Missions 2 to 7
                        // build it the same way, and only mission 4 changes its start point.
                        PlayerShips.Add(new CraftClass(4, ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("AttackHelipadWater").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AttackHelipadWater"));

                    }
                }
            }


            //Beginning of Mission 3
            if (myPlayerInfo.Players[0].MissionNumber == 2)
            {
                //Create naval units
                if (AircraftCount < 20)
                {
                    // Example: with 11 aircraft counted the next aircraft waits 30s, and with 10
                    // it waits 15s. The cap of 20 allows twice mission 2's air group.
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastAirGen)
                    {

                        // Mission 3 waits 30s between aircraft above 10, otherwise 15s, with a cap
                        // of 20.
                        if (AircraftCount > 10)
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 30;
                        }
                        else
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 15;
                        }
                        NumCreateAir += 1;
                    }
                }

                if (BoatCount < 30)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastShipGen)
                    {
                        // Mission 3 waits 20s between boats above 20, otherwise 15s, with a cap of
                        // 30.
                        if (BoatCount > 20)
                        {
                            Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 20;
                        }
                        else
                        {
                            Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 15;
                        }
                        NumCreate += 1;
                    }
                }
                // The vehicle cap of 16 is the highest of any mission. VehicleCount above 5 moves
                // the wait from 15s to 25s.
                if (VehicleCount < 16)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastVehicleGen)
                    {
                        // Mission 3 waits 25s between vehicles above 5, otherwise 15s, with a cap
                        // of 16.
                        if (VehicleCount > 5)
                        {
                            Mission.LastVehicleGen = gameTime.TotalGameTime.TotalSeconds + 25;
                        }
                        else
                        {
                            Mission.LastVehicleGen = gameTime.TotalGameTime.TotalSeconds + 15;
                        }

                        NumCreateVehicle += 1;
                    }
                }
                ships = 0;
                while (ships < NumCreate)
                {

                    // Above 60 (39%) uses WaterPatrol1 and 1 to 60 (60%) uses WaterPatrol2. A roll
                    // of exactly 0 matches neither branch and adds no boat that tick.
                    Ranval = random.Next(0, 100);
                    if (Ranval > 60)
                    {
                        // random.Next(0, 4) uses CreateID index 0 to 3, so CreateID needs at least
                        // four entries.
                        PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 4)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));

                        // Every mission 3 craft built in this block gets difficulty 10 - 2 = 8.
                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                    }
                    else if (Ranval > 0)
                    {

                        PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 4)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));

                    }
                    ships += 1;
                }


                ships = 0;
                // Aircraft types now come from CreateAirID instead of the fixed type 6 used in
                // mission 2. The Next(0, 2) calls below limit the choice to that array's first two
                // entries.
                while (ships < NumCreateAir)
                {
                    // Above 70 is 29%, 51 to 70 is 20%, 31 to 50 is 20%, and 0 to 30 is 31%. The
                    // first two start at (1350,21,345) and the last two at (122,21,289).
                    Ranval = random.Next(0, 100);
                    if (Ranval > 70)
                    {
                        // random.Next(0, 2) picks CreateAirID index 0 or 1.
                        PlayerShips.Add(new CraftClass(CreateAirID[random.Next(0, 2)], ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(1350, 21f, 345), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    else if (Ranval > 50)
                    {
                        PlayerShips.Add(new CraftClass(CreateAirID[random.Next(0, 2)], ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(1350, 21f, 345), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol2"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    else if (Ranval > 30)
                    {
                        PlayerShips.Add(new CraftClass(CreateAirID[random.Next(0, 2)], ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(122, 21f, 289), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol3"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    else
                    {
                        PlayerShips.Add(new CraftClass(CreateAirID[random.Next(0, 2)], ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(122, 21f, 289), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol4"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    ships += 1;
                }
                ships = 0;


                // Each vehicle takes a type of 32 or 33 from Next(32, 34). Three routes are used,
                // chosen by the roll below.
                while (ships < NumCreateVehicle)
                {

                    // Above 66 is 33%, 34 to 66 is 33%, and 0 to 33 is 34%. The last branch starts
                    // at a different point, (804,18,114).
                    Ranval = random.Next(0, 100);
                    if (Ranval > 66)
                    {
                        // The two upper branches both start at (156,18,540) and differ only in
                        // route, VehiclePatrol1 or VehiclePatrol2.
                        PlayerShips.Add(new CraftClass(random.Next(32, 34), ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(156, 18f, 540), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol1"));

                    }
                    else if (Ranval > 33)
                    {

                        PlayerShips.Add(new CraftClass(random.Next(32, 34), ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(156, 18f, 540), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol2"));

                    }
                    else if (Ranval > -1)
                    {

                        // Ranval > -1 always holds for the rolls of 0 to 33 that reach this test.
                        // This branch is the catch-all, so every roll builds a vehicle in mission
                        // 3.
                        PlayerShips.Add(new CraftClass(random.Next(32, 34), ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(804, 18f, 114), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol3"));

                    }
                    ships += 1;

                }

                //Launch Command Cruiser
                if (GameType == (int)GameMGRI.GameType.CampaignMode && Mission.GetEventStatus(0) == true)
                {
                    if (Mission.GetTriggerStatus(0) == false || CommandCarrierCount == 0)
                    {
                        Mission.TriggerEvent(0);
                        // Mission 3's cruiser uses the first AttackHelipadWater waypoint as its
                        // start and the same route, exactly as in missions 2, 5, 6 and 7.
                        PlayerShips.Add(new CraftClass(4, ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("AttackHelipadWater").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AttackHelipadWater"));

                    }
                }
            }
            //Beginning of Mission 4
            if (myPlayerInfo.Players[0].MissionNumber == 3)
            {
                //Create naval units
                if (AircraftCount < 20)
                {
                    // Mission 4 waits 25s between aircraft above 10, otherwise 15s, with a cap of
                    // 20.
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastAirGen)
                    {
                        // Example: 11 aircraft counted gives 25s here, where mission 3 would give
                        // 30s. At 10 or fewer the wait is 15s in both missions.
                        if (AircraftCount > 10)
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 25;
                        }
                        else
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 15;
                        }

                        NumCreateAir += 1;
                    }
                }

                if (BoatCount < 30)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastShipGen)
                    {
                        // Mission 4 waits 25s between boats above 20, otherwise 15s, with a cap of
                        // 30.
                        if (BoatCount > 20)
                        {
                            Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 25;
                        }
                        else
                        {
                            Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 15;
                        }
                        NumCreate += 1;
                    }
                }
                // The vehicle cap is 12. Example: with 6 vehicles counted the next vehicle waits
                // 25s, and with 5 it waits 15s.
                if (VehicleCount < 12)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastVehicleGen)
                    {
                        if (VehicleCount > 5)
                        {
                            Mission.LastVehicleGen = gameTime.TotalGameTime.TotalSeconds + 25;
                        }
                        else
                        {
                            Mission.LastVehicleGen = gameTime.TotalGameTime.TotalSeconds + 15;
                        }

                        NumCreateVehicle += 1;
                    }
                }
                ships = 0;
                while (ships < NumCreate)
                {

                    // Each quarter is near 25%: 76 to 99, 51 to 75, 26 to 50, and 0 to 25.
                    Ranval = random.Next(0, 100);
                    if (Ranval > 75)
                    {
                        // random.Next(0, 5) uses CreateID index 0 to 4, so CreateID needs at least
                        // five entries.
                        PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 5)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));

                        // Each mission 4 craft gets difficulty 10 - 3 = 7, and boats draw from
                        // CreateID index 0 to 4.
                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                    }
                    else if (Ranval > 50)
                    {

                        PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 5)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));

                    }
                    else if (Ranval > 25)
                    {

                        // WaterPatrol3 and WaterPatrol4 craft start at fixed points rather than at
                        // the first waypoint of their route.
                        PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 5)], ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(-270.0f, 5.0f, 1900.0f), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol3"));

                    }
                    else
                    {

                        // (2000,5,2000) is the start for WaterPatrol4. Among these mission blocks,
                        // that route is used only by mission 4's boat loop.
                        PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 5)], ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(2000.0f, 5.0f, 2000.0f), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol4"));


                    }
                    ships += 1;
                }


                ships = 0;
                // The start points pair up: AirPatrol1 and AirPatrol2 start at (475,21,1253), and
                // AirPatrol3 and AirPatrol4 at (1081,21,230). The roll thresholds 70, 50 and 30
                // are the same as in mission 3, and the types come from CreateAirID index 0 to 2.
                while (ships < NumCreateAir)
                {

                    Ranval = random.Next(0, 100);
                    if (Ranval > 70)
                    {
                        // random.Next(0, 3) picks CreateAirID index 0 to 2.
                        PlayerShips.Add(new CraftClass(CreateAirID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(475, 21.0f, 1253), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    else if (Ranval > 50)
                    {
                        PlayerShips.Add(new CraftClass(CreateAirID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(475, 21.0f, 1253), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol2"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    else if (Ranval > 30)
                    {
                        PlayerShips.Add(new CraftClass(CreateAirID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(1081, 21.0f, 230), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol3"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    else
                    {
                        PlayerShips.Add(new CraftClass(CreateAirID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(1081, 21.0f, 230), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol4"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    ships += 1;
                }

                ships = 0;
                while (ships < NumCreateVehicle)
                {

                    Ranval = random.Next(0, 100);
                    if (Ranval > 75)
                    {
                        // random.Next(32, 35) gives type 32, 33 or 34, and each quarter of the
                        // roll has its own start point and route.
                        PlayerShips.Add(new CraftClass(random.Next(32, 35), ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(148, 18f, 1290), myPlayerInfo.Players[1], myTerrain, gameTime));

                        // Example: a roll of 51 picks VehiclePatrol2, starting at (1366,18,1339).
                        // A roll of 50 falls to VehiclePatrol3, starting at (1117,18,185), and 25
                        // or below goes to VehiclePatrol4 at (136,18,248).
                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol1"));

                    }
                    else if (Ranval > 50)
                    {

                        PlayerShips.Add(new CraftClass(random.Next(32, 35), ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(1366, 18f, 1339), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol2"));

                    }
                    else if (Ranval > 25)
                    {

                        PlayerShips.Add(new CraftClass(random.Next(32, 35), ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(1117, 18f, 185), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol3"));

                    }
                    else
                    {

                        PlayerShips.Add(new CraftClass(random.Next(32, 35), ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(136, 18f, 248), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol4"));

                    }
                    ships += 1;

                }

                //Launch Command Cruiser
                if (GameType == (int)GameMGRI.GameType.CampaignMode && Mission.GetEventStatus(0) == true)
                {
                    if (Mission.GetTriggerStatus(0) == false || CommandCarrierCount == 0)
                    {
                        Mission.TriggerEvent(0);
                        // In mission 4 the cruiser starts at a fixed point, (1996,5,730), not at
                        // the first AttackHelipadWater waypoint.
                        PlayerShips.Add(new CraftClass(4, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(1996, 5f, 730), myPlayerInfo.Players[1], myTerrain, gameTime));
                        // Only the start point differs from the other missions. The assigned route
                        // is still AttackHelipadWater, so the cruiser's first target waypoint may
                        // be far from where it appears.
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AttackHelipadWater"));

                    }
                }


            }
            //Beginning of Mission 5
            if (myPlayerInfo.Players[0].MissionNumber == 4)
            {

                // Mission 5 has no vehicle spawning. It waits 30s between aircraft above 10,
                // otherwise 15s, with a cap of 20.
                if (AircraftCount < 20)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastAirGen)
                    {
                        if (AircraftCount > 10)
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 30;
                        }
                        else
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 15;
                        }

                        NumCreateAir += 1;
                    }
                }

                // Mission 5 waits 20s between boats above 20, otherwise 15s, with a cap of 40.
                if (BoatCount < 40)
                {
                    // Example: 21 boats counted gives a 20s wait and 20 gives 15s. The cap of 40
                    // is the largest boat fleet of any mission.
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastShipGen)
                    {
                        if (BoatCount > 20)
                        {
                            Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 20;
                        }
                        else
                        {
                            Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 15;
                        }
                        NumCreate += 1;
                    }
                }

                ships = 0;
                while (ships < NumCreate)
                {

                    Ranval = random.Next(0, 100);
                    // Above 60 (39%) uses WaterPatrol1 and 1 to 60 uses WaterPatrol2. A roll of 0
                    // adds no boat.
                    if (Ranval > 60)
                    {
                        // Each mission 5 boat gets difficulty 10 - 4 = 6, and its type comes from
                        // CreateID index 0 to 2, as in mission 2.
                        PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                    }
                    else if (Ranval > 0)
                    {

                        PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));

                    }
                    ships += 1;
                }


                ships = 0;
                while (ships < NumCreateAir)
                {

                    // The start points match mission 3: (1350,21,345) for AirPatrol1 and
                    // AirPatrol2, and (122,21,289) for AirPatrol3 and AirPatrol4. Here the type is
                    // fixed by branch instead of drawn from CreateAirID.
                    Ranval = random.Next(0, 100);
                    // Mission 5 alternates aircraft types by branch: type 6 on AirPatrol1 and
                    // AirPatrol3, type 11 on AirPatrol2 and AirPatrol4.
                    if (Ranval > 70)
                    {
                        PlayerShips.Add(new CraftClass(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(1350, 21f, 345), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    else if (Ranval > 50)
                    {
                        PlayerShips.Add(new CraftClass(11, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(1350, 21f, 345), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol2"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    else if (Ranval > 30)
                    {
                        PlayerShips.Add(new CraftClass(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(122, 21f, 289), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol3"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    else
                    {
                        PlayerShips.Add(new CraftClass(11, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(122, 21f, 289), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol4"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    ships += 1;
                }

                //Launch Command Cruiser
                if (GameType == (int)GameMGRI.GameType.CampaignMode && Mission.GetEventStatus(0) == true)
                {
                    if (Mission.GetTriggerStatus(0) == false || CommandCarrierCount == 0)
                    {
                        Mission.TriggerEvent(0);
                        PlayerShips.Add(new CraftClass(4, ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("AttackHelipadWater").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AttackHelipadWater"));

                    }
                }
            }
            //Beginning of Mission 6
            if (myPlayerInfo.Players[0].MissionNumber == 5)
            {

                // Missions 6 and 7 spawn aircraft quickly, every 5s up to 5 aircraft, then every
                // 15s up to the cap of 10.
                if (AircraftCount < 10)
                {
                    // Example: with 3 aircraft counted at 60s, the next allowed time is 65s. The
                    // wait stays 5s while 5 or fewer are counted, then rises to 15s.
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastAirGen)
                    {
                        if (AircraftCount > 5)
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 15;
                        }
                        else
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 5;
                        }
                        NumCreateAir += 1;
                    }
                }

                // Missions 6 and 7 wait 15s between boats above 15, otherwise 10s, with a cap of
                // 30.
                if (BoatCount < 30)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastShipGen)
                    {
                        if (BoatCount > 15)
                        {
                            Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 15;
                        }
                        else
                        {
                            Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 10;
                        }

                        NumCreate += 1;
                    }
                }
                ships = 0;
                // Boats use the same three routes and roll thresholds as mission 2, with
                // difficulty 10 - 5 = 5.
                while (ships < NumCreate)
                {

                    Ranval = random.Next(0, 100);
                    if (Ranval > 60)
                    {
                        PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                    }
                    else if (Ranval > 30)
                    {

                        PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));

                    }
                    else
                    {
                        PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol3").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol3"));

                    }
                    ships += 1;
                }


                ships = 0;
                while (ships < NumCreateAir)
                {

                    Ranval = random.Next(0, 100);
                    // The aircraft use the same type 6, start points and routes as mission 2. Only
                    // the difficulty of 5 and the faster timer above differ.
                    if (Ranval > 60)
                    {
                        PlayerShips.Add(new CraftClass(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(195, 21f, 304), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    else if (Ranval > 30)
                    {
                        PlayerShips.Add(new CraftClass(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(600, 21f, 304), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol2"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    else
                    {
                        PlayerShips.Add(new CraftClass(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(600, 21f, 304), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol3"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    ships += 1;
                }

                //Launch Command Cruiser
                if (GameType == (int)GameMGRI.GameType.CampaignMode && Mission.GetEventStatus(0) == true)
                {
                    if (Mission.GetTriggerStatus(0) == false || CommandCarrierCount == 0)
                    {
                        Mission.TriggerEvent(0);
                        PlayerShips.Add(new CraftClass(4, ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("AttackHelipadWater").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AttackHelipadWater"));
                    }
                }
            }
            //Beginning of Mission 7
            if (myPlayerInfo.Players[0].MissionNumber == 6)
            {

                // Mission 7 uses the same limits and intervals as mission 6.
                if (AircraftCount < 10)
                {
                    // The only change from mission 6 in the craft built below is the difficulty,
                    // 10 - 6 = 4.
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastAirGen)
                    {
                        if (AircraftCount > 5)
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 15;
                        }
                        else
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 5;
                        }
                        NumCreateAir += 1;
                    }
                }

                if (BoatCount < 30)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastShipGen)
                    {
                        if (BoatCount > 15)
                        {
                            Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 15;
                        }
                        else
                        {
                            Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 10;
                        }

                        NumCreate += 1;
                    }
                }
                ships = 0;
                // The boat loop repeats mission 6's routes, thresholds and CreateID index range of
                // 0 to 2.
                while (ships < NumCreate)
                {

                    Ranval = random.Next(0, 100);
                    if (Ranval > 60)
                    {
                        PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                    }
                    else if (Ranval > 30)
                    {

                        PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));

                    }
                    else
                    {
                        PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol3").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol3"));

                    }
                    ships += 1;
                }


                ships = 0;
                while (ships < NumCreateAir)
                {

                    Ranval = random.Next(0, 100);
                    if (Ranval > 60)
                    {
                        PlayerShips.Add(new CraftClass(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(195, 21f, 304), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    else if (Ranval > 30)
                    {
                        PlayerShips.Add(new CraftClass(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(600, 21f, 304), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol2"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    else
                    {
                        PlayerShips.Add(new CraftClass(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(600, 21f, 304), myPlayerInfo.Players[1], myTerrain, gameTime));

                        PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol3"));
                        PlayerShips[PlayerShips.Count - 1].Landed = true;
                        PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                    }
                    ships += 1;
                }
                //Launch Command Cruiser
                if (GameType == (int)GameMGRI.GameType.CampaignMode && Mission.GetEventStatus(0) == true)
                {
                    if (Mission.GetTriggerStatus(0) == false || CommandCarrierCount == 0)
                    {
                        Mission.TriggerEvent(0);
                        PlayerShips.Add(new CraftClass(4, ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("AttackHelipadWater").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));
                        PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AttackHelipadWater"));

                    }
                }
            }

            //Beginning of Mission 8
            if (myPlayerInfo.Players[0].MissionNumber == 7)
            {

                // Mission 8 waits 30s between aircraft above 10, otherwise 20s, with a cap of 20.
                if (AircraftCount < 20)
                {
                    // Example: 10 aircraft counted at 300s sets the next allowed time to 320s, and
                    // 11 sets it to 330s.
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastAirGen)
                    {
                        if (AircraftCount > 10)
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 30;
                        }
                        else
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 20;
                        }


                        NumCreateAir += 1;
                    }
                }

                // Mission 8 has a cap of 20 boats, and the next boat waits 20s.
                if (BoatCount < 20)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastShipGen)
                    {
                        if (BoatCount > 20)
                        {
                            Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 30;
                        }
                        else
                        {
                            Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 20;
                        }
                        NumCreate += 1;
                    }
                }


                ships = 0;
                while (ships < NumCreate)
                {

                    // Mission 8 goes back to slot reuse. The slot is looked up once per boat,
                    // before the route is chosen by parity.
                    iNextAvailShip = GetAvailableCraftID();
                    // The route follows whether this tick's boat count is even or odd, not a
                    // random roll. WaterPatrol1 is used on even counts and WaterPatrol2 on odd
                    // counts.
                    if (BoatCount % 2 == 0)
                    {
                        if (iNextAvailShip == -1)
                        {
                            // Mission 8 craft get no difficulty adjustment, in both the append and
                            // the reuse paths.
                            PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));
                            PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));

                        }
                        else
                        {
                            PlayerShips[iNextAvailShip].Initialize(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                            PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));

                        }
                    }
                    else
                    {
                        if (iNextAvailShip == -1)
                        {
                            // The owner passed here is Players[1], the same as in the even-count
                            // branch.
                            PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));
                            PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));

                        }
                        else
                        {
                            PlayerShips[iNextAvailShip].Initialize(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                            PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));

                        }
                    }
                    ships += 1;
                }


                ships = 0;
                while (ships < NumCreateAir)
                {

                    // The slot is looked up before the roll, once per aircraft. Both the append
                    // and the reuse paths in every branch end with Landed set and TryToTakeOff
                    // called.
                    iNextAvailShip = GetAvailableCraftID();
                    Ranval = random.Next(0, 100);
                    // An even aircraft count with a roll below 50 uses AirPatrol1, and an even
                    // count with 50 or above uses AirPatrol2. Both start at (193,21,1204). On an
                    // odd count, 50 or above uses AirPatrol3 and below 50 uses AirPatrol4, both
                    // starting at (1347,21,345). Every aircraft is owned by Players[1].
                    if (AircraftCount % 2 == 0 && Ranval < 50)
                    {
                        if (iNextAvailShip == -1)
                        {
                            PlayerShips.Add(new CraftClass(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(193, 21f, 1204), myPlayerInfo.Players[1], myTerrain, gameTime));
                            PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                            PlayerShips[PlayerShips.Count - 1].Landed = true;
                            PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                        }
                        else
                        {
                            PlayerShips[iNextAvailShip].Initialize(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(193, 21f, 1204), myPlayerInfo.Players[1], myTerrain, gameTime);
                            PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                            PlayerShips[iNextAvailShip].Landed = true;
                            PlayerShips[iNextAvailShip].TryToTakeOff();
                        }
                    }
                    else if (AircraftCount % 2 == 0 && Ranval > 49)
                    {
                        // Example: with 4 aircraft counted and a roll of 73, the first test fails
                        // on the roll and this even-count branch takes the aircraft onto
                        // AirPatrol2 from (193,21,1204).
                        if (iNextAvailShip == -1)
                        {
                            PlayerShips.Add(new CraftClass(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(193, 21f, 1204), myPlayerInfo.Players[1], myTerrain, gameTime));
                            PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol2"));
                            PlayerShips[PlayerShips.Count - 1].Landed = true;
                            PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                        }
                        else
                        {
                            PlayerShips[iNextAvailShip].Initialize(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(193, 21f, 1204), myPlayerInfo.Players[1], myTerrain, gameTime);
                            PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol2"));
                            PlayerShips[iNextAvailShip].Landed = true;
                            PlayerShips[iNextAvailShip].TryToTakeOff();
                        }
                    }
                    else if (Ranval > 49)
                    {
                        if (iNextAvailShip == -1)
                        {
                            PlayerShips.Add(new CraftClass(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(1347, 21f, 345), myPlayerInfo.Players[1], myTerrain, gameTime));
                            PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol3"));
                            PlayerShips[PlayerShips.Count - 1].Landed = true;
                            PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                        }
                        else
                        {
                            PlayerShips[iNextAvailShip].Initialize(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(1347, 21f, 345), myPlayerInfo.Players[1], myTerrain, gameTime);
                            PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol3"));
                            PlayerShips[iNextAvailShip].Landed = true;
                            PlayerShips[iNextAvailShip].TryToTakeOff();
                        }
                    }
                    else
                    {
                        // Example: with 3 aircraft counted and a roll of 20, both even-count tests
                        // and the Ranval > 49 test fail, so the aircraft lands here on AirPatrol4
                        // from (1347,21,345).
                        if (iNextAvailShip == -1)
                        {
                            PlayerShips.Add(new CraftClass(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(1347, 21f, 345), myPlayerInfo.Players[1], myTerrain, gameTime));
                            PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol4"));
                            PlayerShips[PlayerShips.Count - 1].Landed = true;
                            PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                        }
                        else
                        {
                            PlayerShips[iNextAvailShip].Initialize(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(1347, 21f, 345), myPlayerInfo.Players[1], myTerrain, gameTime);
                            PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol4"));
                            PlayerShips[iNextAvailShip].Landed = true;
                            PlayerShips[iNextAvailShip].TryToTakeOff();
                        }
                    }
                    ships += 1;
                }
            }
            //Beginning of Mission 9
            if (myPlayerInfo.Players[0].MissionNumber == 8)
            {

                // Mission 9 keeps at most 5 aircraft. Because the count is below 5 inside this
                // branch, it always waits 5s.
                if (AircraftCount < 5)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastAirGen)
                    {

                        if (AircraftCount > 5)
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 15;
                        }
                        else
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 5;
                        }
                        NumCreateAir += 1;
                    }
                }

                // Mission 9 keeps at most 10 boats. Because the count is below 10 inside this
                // branch, it always waits 10s.
                if (BoatCount < 10)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastShipGen)
                    {
                        if (BoatCount > 15)
                        {
                            Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 15;
                        }
                        else
                        {
                            Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 10;
                        }
                        NumCreate += 1;
                    }
                }

                // Boats here reuse free slots in the same way as aircraft. With at most 10 boats,
                // this mission keeps the smallest boat fleet of any.
                ships = 0;
                while (ships < NumCreate)
                {
                    // Mission 9 reuses free craft slots again, like mission 1, and applies
                    // difficulty 10 - 8 = 2.
                    iNextAvailShip = GetAvailableCraftID();
                    Ranval = random.Next(0, 100);
                    // Above 60 is 39%, 31 to 60 is 30%, and 0 to 30 is 31%.
                    if (Ranval > 60)
                    {
                        if (iNextAvailShip == -1)
                        {
                            // The boat routes and roll thresholds match mission 2, with types from
                            // CreateID index 0 to 2.
                            PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));
                            PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                            PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                        }
                        else
                        {
                            PlayerShips[iNextAvailShip].Initialize(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                            PlayerShips[iNextAvailShip].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                            PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                        }
                    }
                    else if (Ranval > 30)
                    {
                        if (iNextAvailShip == -1)
                        {
                            PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));
                            PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                            PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));
                        }
                        else
                        {
                            PlayerShips[iNextAvailShip].Initialize(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                            PlayerShips[iNextAvailShip].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                            PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));
                        }
                    }
                    else
                    {
                        if (iNextAvailShip == -1)
                        {
                            PlayerShips.Add(new CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol3").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime));
                            PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                            PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol3"));
                        }
                        else
                        {
                            PlayerShips[iNextAvailShip].Initialize(CreateID[random.Next(0, 3)], ModelMan, graphics, content, this.TextureMan, this.soundBank, WaypointManager.GetCollection("WaterPatrol3").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                            PlayerShips[iNextAvailShip].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                            PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol3"));
                        }
                    }
                    ships += 1;
                }


                ships = 0;
                while (ships < NumCreateAir)
                {
                    // Aircraft also reuse slots. Initialize sets type 6 and the start point, and
                    // then the difficulty, the route, Landed and TryToTakeOff follow in the same
                    // order as for an appended aircraft.
                    iNextAvailShip = GetAvailableCraftID();
                    Ranval = random.Next(0, 100);
                    // All mission 9 aircraft are type 6, starting at the same points as in mission
                    // 6, and are placed landed before takeoff.
                    if (Ranval > 60)
                    {
                        if (iNextAvailShip == -1)
                        {
                            // Roll above 60 starts at (195,21,304) on AirPatrol1. The other two
                            // branches share (600,21,304), and each craft gets difficulty 10 - 8 =
                            // 2.
                            PlayerShips.Add(new CraftClass(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(195, 21f, 304), myPlayerInfo.Players[1], myTerrain, gameTime));
                            PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                            PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                            PlayerShips[PlayerShips.Count - 1].Landed = true;
                            PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                        }
                        else
                        {
                            PlayerShips[iNextAvailShip].Initialize(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(195, 21f, 304), myPlayerInfo.Players[1], myTerrain, gameTime);
                            PlayerShips[iNextAvailShip].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                            PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                            PlayerShips[iNextAvailShip].Landed = true;
                            PlayerShips[iNextAvailShip].TryToTakeOff();
                        }
                    }
                    else if (Ranval > 30)
                    {
                        if (iNextAvailShip == -1)
                        {
                            PlayerShips.Add(new CraftClass(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(600, 21f, 304), myPlayerInfo.Players[1], myTerrain, gameTime));
                            PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                            PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol2"));
                            PlayerShips[PlayerShips.Count - 1].Landed = true;
                            PlayerShips[PlayerShips.Count - 1].TryToTakeOff();
                        }
                        else
                        {
                            PlayerShips[iNextAvailShip].Initialize(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(600, 21f, 304), myPlayerInfo.Players[1], myTerrain, gameTime);
                            PlayerShips[iNextAvailShip].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                            PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol2"));
                            PlayerShips[iNextAvailShip].Landed = true;
                            PlayerShips[iNextAvailShip].TryToTakeOff();
                        }
                    }
                    else
                    {
                        if (iNextAvailShip == -1)
                        {
                            PlayerShips.Add(new CraftClass(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(600, 21f, 304), myPlayerInfo.Players[1], myTerrain, gameTime));
                            PlayerShips[PlayerShips.Count - 1].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                            PlayerShips[PlayerShips.Count - 1].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol3"));
                            PlayerShips[PlayerShips.Count - 1].Landed = true;
                            PlayerShips[PlayerShips.Count - 1].TryToTakeOff();

                        }
                        else
                        {
                            PlayerShips[iNextAvailShip].Initialize(6, ModelMan, graphics, content, this.TextureMan, this.soundBank, new Vector3(600, 21f, 304), myPlayerInfo.Players[1], myTerrain, gameTime);
                            PlayerShips[iNextAvailShip].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber);
                            PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol3"));
                            PlayerShips[iNextAvailShip].Landed = true;
                            PlayerShips[iNextAvailShip].TryToTakeOff();
                        }
                    }
                    ships += 1;
                }
            }
        }
    }
}
