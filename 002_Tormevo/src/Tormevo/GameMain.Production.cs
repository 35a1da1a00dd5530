/*
 * Runs one round of enemy production for single-player missions, using the mission number of the
 * first player. It first tallies the active aircraft, vehicles, boats and Command Cruisers of
 * AI-owned ships, or of all ships when GameType is 3. It then clears and reapplies the radar and
 * shield bonuses from Radar Domes and Shield Generators. Finally it uses timers stored on Mission
 * to decide whether to request one boat, aircraft or vehicle, and adds those craft for Players[1]
 * on patrol routes from WaypointManager. The counters, the loop indices ships and targets, and the
 * LastAirGen, LastShipGen and LastVehicleGen deadlines are shared state that persists between
 * calls. Mission numbers outside 0 to 6 still run the tallies and bonuses but produce nothing.
 */
#region File Description
#endregion

#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Tormevo;
using CraftNamespace;
#endregion

namespace Tormevo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
        //Generates AI Players For Each Mission
        private void ProcessSinglePlayerProduction(GameTime gameTime)
        {

            // The three request counters start at zero on each call. Each spawn check below
            // increments its counter at most once, so every creation loop in a mission branch
            // builds either zero craft or one craft of its kind per call.
            NumCreateAir = 0;
            NumCreateVehicle = 0;
            NumCreate = 0;

            // The tallies are rebuilt from the live contents of PlayerShips, so they describe the
            // list as it stood before this call added anything. A craft added further down is
            // first counted on the next call.
            AircraftCount=0;
            BoatCount = 0;
            CommandCarrierCount = 0;
            VehicleCount = 0;

            // ships is a field rather than a local, and every loop in this method reuses it as its
            // index. The nested bonus loops use the separate field targets, so they do not disturb
            // the outer index.
            for (ships = 0; ships < PlayerShips.Count; ships++)
            {
                if (PlayerShips[ships].IsActive())
                {
                    // A ship is tallied only when its owner's Type is exactly "AI". When GameType
                    // is 3, every active ship is tallied whatever its owner.
                    if (PlayerShips[ships].Owner.Type == "AI" || GameType == 3)
                    {
                        if (PlayerShips[ships].IsAircraft())
                        {
                            AircraftCount++;
                        }

                        // Because of the else-if, a ship that reports both IsVehicle and IsBoat
                        // counts only as a vehicle. The aircraft test is separate, so the same
                        // ship can also be added to AircraftCount.
                        if (PlayerShips[ships].IsVehicle())
                        {
                            VehicleCount++;
                        }
                        else if (PlayerShips[ships].IsBoat())
                        {
                            BoatCount++;
                        }

                        // The match is on the exact TypeName string. The resulting total feeds the
                        // carrier event test at the end of each mission branch, where a count of
                        // zero allows another carrier to be added.
                        if (PlayerShips[ships].TypeName == "Command Cruiser")
                        {
                            CommandCarrierCount++;
                        }
                    }

                    //Reboot AI/Nuetral Added In Case
                    if ((PlayerShips[ships].Owner.Type == "AI" || GameType == 3))
                    {
                        // The current units of both players are skipped here. They keep whatever
                        // radar bonus, shield regeneration and shield state they already hold
                        // instead of having them cleared.
                        if (PlayerShips[ships] != myPlayerInfo.Players[0].GetCurrentUnit() && PlayerShips[ships] != myPlayerInfo.Players[1].GetCurrentUnit())
                        {
                            // Zeroing all three values before the second loop is what makes
                            // building effects expire. A ship that has left the range of every
                            // dome or generator loses its bonus on this call, and a ship inside
                            // several of them ends with one fixed value rather than a stacked one.
                            PlayerShips[ships].SetRadarBonus(0);
                            PlayerShips[ships].SetShieldRegenRate(0);
                            PlayerShips[ships].DeactivateShields();
                        }
                    }
                }
            }

            // This loop starts only after the reset loop has covered the whole list. Folding the
            // two loops together would let a later reset wipe a bonus that an earlier building had
            // already applied in the same call.
            for (ships = 0; ships < PlayerShips.Count; ships++)
            {
                if (PlayerShips[ships].IsActive() && (PlayerShips[ships].Owner.Type == "AI" || GameType == 3))
                {
                    // A dome that IsRebuilding gives nothing, so ships near it keep the zero
                    // values set above until it finishes.
                    if (PlayerShips[ships].TypeName == "Radar Dome" && !PlayerShips[ships].IsRebuilding())
                    {
                        for (targets = 0; targets < PlayerShips.Count; targets++)
                        {
                            // The targets are matched on the same Owner object, so a dome only
                            // boosts its own side. The outer check limits the source building to
                            // Owner.Type "AI", or to any owner when GameType is 3.
                            if (PlayerShips[targets].IsActive() && PlayerShips[targets].Owner == PlayerShips[ships].Owner && PlayerShips[ships].CraftInRange(PlayerShips[targets], 100))
                            {
                                // The bonus is assigned, not added, so a ship in range of two
                                // domes still ends with 50.
                                PlayerShips[targets].SetRadarBonus(50);
                            }
                        }
                    }

                    // A generator follows the same rules as a dome: it must be active and not
                    // rebuilding, it only reaches ships with the same Owner object, and its range
                    // is 100.
                    if (PlayerShips[ships].TypeName == "Shield Generator" && !PlayerShips[ships].IsRebuilding())
                    {
                        for (targets = 0; targets < PlayerShips.Count; targets++)
                        {
                            if (PlayerShips[targets].IsActive() && PlayerShips[targets].Owner == PlayerShips[ships].Owner && PlayerShips[ships].CraftInRange(PlayerShips[targets], 100))
                            {
                                // The rate is set to 0.25 and the shields are turned on. On the
                                // next call the reset loop turns them off again, before this loop
                                // runs, for any ship that is no longer in range of a working
                                // generator, except the two players' current units.
                                PlayerShips[targets].SetShieldRegenRate(0.25f);
                                PlayerShips[targets].ActivateShields();
                            }
                        }
                    }
                }
            }

            //Adjust Production For Missions
            if (myPlayerInfo.Players[0].MissionNumber == 0)
            {
                // In mission 0 the aircraft cap is 3, with 30 seconds between requests.
                if (AircraftCount < 3)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastAirGen)
                    {
                        Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 30;
                        NumCreateAir++;
                    }
                }

                // The deadline moves forward from the current time only when a request is granted,
                // and it stays in the past while the cap is reached. For example, at BoatCount 20
                // nothing happens; when a boat is lost and the count falls to 19, the next call
                // requests a boat at once and sets the next allowed time 10 seconds later.
                if (BoatCount < 20)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastShipGen)
                    {
                        Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 10;
                        NumCreate++;
                    }
                }
                
                // In mission 0 the vehicle cap is 4, with 25 seconds between requests.
                if (VehicleCount < 4)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastVehicleGen)
                    {
                        Mission.LastVehicleGen = gameTime.TotalGameTime.TotalSeconds + 25;
                        NumCreateVehicle++;
                    }
                }

                // NumCreate is 0 or 1 here, so this loop builds at most one boat per call.
                for (ships = 0; ships < NumCreate; ships++)
                {
                    // Roll runs from 0 to 99. Values below 25 (25 values) choose WaterPatrol1, 25
                    // to 79 (55 values) choose WaterPatrol2, and 80 to 99 (20 values) choose
                    // WaterPatrol3. The last test always holds once the first two have failed.
                    int Roll = random.Next(0, 100);

                    // A result of -1 means no free slot, so a new craft is constructed and
                    // appended. Any other value is an index into PlayerShips, and that entry is
                    // re-initialised in place so the list does not grow.
                    iNextAvailShip = GetAvailableCraftID();

                    if (Roll < 25)
                    {
                        if (iNextAvailShip == -1)
                        {
                            // random.Next(0, 2) gives index 0 or 1, because the upper bound is
                            // exclusive, so only the first two CreateID entries are used in
                            // mission 0. The craft starts at the first waypoint of the same
                            // collection it is then told to patrol, and its owner is Players[1].
                            CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 2)], ModelMan, graphics, content, TextureMan, soundBank,
                            WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                            // The first argument is 10 minus the mission number: 10 in mission 0,
                            // falling to 4 in mission 6. It is passed together with the
                            // iDifficulty setting.
                            Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                            Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                            PlayerShips.Add(Temp6);
                        }
                        else
                        {
                            // In the reuse path, Initialize takes the same arguments as the
                            // constructor. The recycled slot is then given the same difficulty and
                            // patrol that a new craft would get.
                            PlayerShips[iNextAvailShip].Initialize(CreateID[random.Next(0, 2)], ModelMan, graphics, content, TextureMan, soundBank, WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position,
                            myPlayerInfo.Players[1], myTerrain, gameTime);
                            PlayerShips[iNextAvailShip].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                            PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                        }
                    }
                    else if (Roll < 80)
                    {
                        // This case matches the WaterPatrol1 case except that WaterPatrol2
                        // supplies both the start point and the route.
                        if (iNextAvailShip == -1)
                        {
                            CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 2)], ModelMan, graphics, content, TextureMan, soundBank,
                            WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                            Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                            Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));
                            PlayerShips.Add(Temp6);
                        }
                        else
                        {
                            PlayerShips[iNextAvailShip].Initialize(CreateID[random.Next(0, 2)], ModelMan, graphics, content, TextureMan, soundBank, WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position,
                            myPlayerInfo.Players[1], myTerrain, gameTime);
                            PlayerShips[iNextAvailShip].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                            PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));
                        }
                    }
                    else if(Roll<100)
                    {
                        // Roll is always below 100 here, so this case covers every value from 80
                        // upward.
                        if (iNextAvailShip == -1)
                        {
                            CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 2)], ModelMan, graphics, content, TextureMan, soundBank,
                            WaypointManager.GetCollection("WaterPatrol3").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                            Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                            Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol3"));
                            PlayerShips.Add(Temp6);
                        }
                        else
                        {
                            PlayerShips[iNextAvailShip].Initialize(CreateID[random.Next(0, 2)], ModelMan, graphics, content, TextureMan, soundBank, WaypointManager.GetCollection("WaterPatrol3").Waypoints[0].Position,
                            myPlayerInfo.Players[1], myTerrain, gameTime);
                            PlayerShips[iNextAvailShip].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                            PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol3"));
                        }
                    }
                }

                // Vehicles in mission 0 are always type 32. They start at the fixed point (92, 16,
                // 290), not at a waypoint, and then follow VehiclePatrol1, with the same
                // append-or-reuse choice as boats.
                for (ships = 0; ships < NumCreateVehicle; ships++)
                {
                    iNextAvailShip = GetAvailableCraftID();

                    if (iNextAvailShip == -1)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(32, ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(92, 16, 290), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol1"));
                        PlayerShips.Add(Temp6);
                    }
                    else
                    {
                        PlayerShips[iNextAvailShip].Initialize(32, ModelMan, graphics, content, TextureMan, soundBank, new Vector3(92, 16, 290),
                        myPlayerInfo.Players[1], myTerrain, gameTime);
                        PlayerShips[iNextAvailShip].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol1"));
                    }
                }

                // The carrier is added only in GameType 0 while mission event 0 is active, and
                // then only if its trigger has not yet fired or the tally above found no Command
                // Cruiser. Because that tally was taken before any spawn, it does not include a
                // craft added in this call.
                if (GameType == 0 && Mission.GetEventStatus(0) && (!Mission.GetTriggerStatus(0) || CommandCarrierCount == 0))
                {
                    // The free slot is looked up before TriggerEvent(0) is called. The type 4
                    // craft then follows the same append-or-reuse rule as the other spawns,
                    // starting at the first AttackHelipadWater waypoint and using that route.
                    iNextAvailShip = GetAvailableCraftID();

                    Mission.TriggerEvent(0);

                    if (iNextAvailShip == -1)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(4, ModelMan, graphics, content, TextureMan, soundBank,
                        WaypointManager.GetCollection("AttackHelipadWater").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AttackHelipadWater"));
                        PlayerShips.Add(Temp6);
                    }
                    else
                    {
                        PlayerShips[iNextAvailShip].Initialize(4, ModelMan, graphics, content, TextureMan, soundBank,
                        WaypointManager.GetCollection("AttackHelipadWater").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                        PlayerShips[iNextAvailShip].AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        PlayerShips[iNextAvailShip].SetWaypointCollection(WaypointManager.GetCollection("AttackHelipadWater"));
                    }
                }
            }

            else if (myPlayerInfo.Players[0].MissionNumber == 1)
            {
                // The interval has two rates, and the test is strictly greater than 5. At
                // AircraftCount 7 the next request is 30 seconds away; at 5 or fewer it is 15
                // seconds away. At 10 aircraft, requests stop until the count drops.
                if (AircraftCount < 10)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastAirGen)
                    {
                        if (AircraftCount > 5)
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 30;
                        }
                        else
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 15;
                        }
                        NumCreateAir++;
                    }
                }

                // Boats are capped at 30. A tally of 16 or more spaces requests 15 seconds apart;
                // 15 or fewer spaces them 10 seconds apart.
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
                        NumCreate++;
                    }
                }

                // Vehicles are capped at 6, with a single 25-second interval.
                if (VehicleCount < 6)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastVehicleGen)
                    {
                        Mission.LastVehicleGen = gameTime.TotalGameTime.TotalSeconds + 25;
                        NumCreateVehicle++;
                    }
                }

                // From this branch on, every spawn constructs a new CraftClass and appends it.
                // GetAvailableCraftID is not consulted, so PlayerShips grows by one for each craft
                // made.
                for (ships = 0; ships < NumCreate; ships++)
                {
                    // Values 61 to 99 (39 values) go to WaterPatrol1, 31 to 60 (30 values) to
                    // WaterPatrol2, and 0 to 30 (31 values) to WaterPatrol3. CreateID is indexed
                    // from 0 to 2 here, one entry more than in mission 0.
                    Ranval = random.Next(0, 100);
                    if (Ranval > 60)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, TextureMan, soundBank,
                        WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > 30)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, TextureMan, soundBank,
                        WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));
                        PlayerShips.Add(Temp6);
                    }
                    else
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, TextureMan, soundBank,
                        WaypointManager.GetCollection("WaterPatrol3").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol3"));
                        PlayerShips.Add(Temp6);
                    }
                }

                // NumCreateAir is 0 or 1, so this loop adds at most one aircraft per call.
                for (ships = 0; ships < NumCreateAir; ships++)
                {
                    // The split is the same as for boats: 61 to 99 choose AirPatrol1, 31 to 60
                    // choose AirPatrol2, and 0 to 30 choose AirPatrol3. Every aircraft is type 6.
                    Ranval = random.Next(0, 100);
                    if (Ranval > 60)
                    {
                        // Aircraft start at fixed coordinates rather than at a patrol waypoint.
                        // The start point and the route are chosen together by the same roll.
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(6, ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(195, 21, 304), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                        // Landed is set before TryToTakeOff, so the take-off call sees a grounded
                        // craft at the spawn point. The craft is appended only after that call.
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > 30)
                    {
                        // The second and third cases share the start point (600, 21, 304) and
                        // differ only in route.
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(6, ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(600, 21, 304), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol2"));
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                    else
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(6, ModelMan, graphics, content, TextureMan, soundBank,
                         new Vector3(600, 21, 304), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol3"));
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                }

                for (ships = 0; ships < NumCreateVehicle; ships++)
                {
                    Ranval = random.Next(0, 100);
                    // Ranval is 0 to 99, so this test always holds and every vehicle in mission 1
                    // takes this path.
                    if (Ranval > -1)
                    {
                        // random.Next(32, 34) yields type 32 or 33. Each vehicle starts at (312,
                        // 30, 165) and follows VehiclePatrol1.
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(random.Next(32, 34), ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(312, 30, 165), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol1"));
                        PlayerShips.Add(Temp6);
                    }
                }

                // The carrier test is the same as in mission 0, but the carrier is always
                // constructed new, starting at the first AttackHelipadWater waypoint.
                if (GameType == 0 && Mission.GetEventStatus(0) && (!Mission.GetTriggerStatus(0) || CommandCarrierCount == 0))
                {
                    Mission.TriggerEvent(0);
                    CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(4, ModelMan, graphics, content, TextureMan, soundBank,
                    WaypointManager.GetCollection("AttackHelipadWater").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                    Temp6.SetWaypointCollection(WaypointManager.GetCollection("AttackHelipadWater"));
                    PlayerShips.Add(Temp6);
                }
            }

            else if (myPlayerInfo.Players[0].MissionNumber == 2)
            {
                // Aircraft are capped at 20. At 11 or more, requests are 30 seconds apart; at 10
                // or fewer they are 15 seconds apart.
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
                        NumCreateAir++;
                    }
                }

                // Boats are capped at 30. At 21 or more, requests are 20 seconds apart; otherwise
                // they are 15 seconds apart.
                if (BoatCount < 30)
                {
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
                        NumCreate++;
                    }
                }

                // Vehicles are capped at 16. With VehicleCount at 5 the next request is 15 seconds
                // away; from 6 upward it is 25 seconds away.
                if (VehicleCount < 16)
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
                        NumCreateVehicle++;
                    }
                }

                for (ships = 0; ships < NumCreate; ships++)
                {
                    Ranval = random.Next(0, 100);
                    // CreateID is indexed from 0 to 3. Values 61 to 99 choose WaterPatrol1 and 1
                    // to 60 choose WaterPatrol2. A roll of exactly 0 matches neither test, so no
                    // boat is made for that request.
                    if (Ranval > 60)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 4)], ModelMan, graphics, content, TextureMan, soundBank,
                        WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > 0)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 4)], ModelMan, graphics, content, TextureMan, soundBank,
                        WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));
                        PlayerShips.Add(Temp6);
                    }
                }

                for (ships = 0; ships < NumCreateAir; ships++)
                {
                    Ranval = random.Next(0, 100);
                    // Values 71 to 99 (29 values) choose AirPatrol1, 51 to 70 (20) AirPatrol2, 31
                    // to 50 (20) AirPatrol3, and 0 to 30 (31) AirPatrol4.
                    if (Ranval > 70)
                    {
                        // The type comes from CreateAirID index 0 or 1. AirPatrol1 and AirPatrol2
                        // share the start point (1350, 21, 345); AirPatrol3 and AirPatrol4 share
                        // (122, 21, 289).
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateAirID[random.Next(0, 2)], ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(1350, 21, 345), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > 50)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateAirID[random.Next(0, 2)], ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(1350, 21, 345), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol2"));
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > 30)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateAirID[random.Next(0, 2)], ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(122, 21, 289), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol3"));
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                    else
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateAirID[random.Next(0, 2)], ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(122, 21, 289), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol4"));
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                }

                for (ships = 0; ships < NumCreateVehicle; ships++)
                {
                    Ranval = random.Next(0, 100);
                    // Values 67 to 99 (33 values) choose VehiclePatrol1, 34 to 66 (33)
                    // VehiclePatrol2, and 0 to 33 (34) VehiclePatrol3. The last test always holds
                    // once the first two have failed.
                    if (Ranval > 66)
                    {
                        // The type is 32 or 33. The first two routes both start at (156, 18, 540).
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(random.Next(32, 34), ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(156, 18, 540), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol1"));
                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > 33)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(random.Next(32, 34), ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(156, 18, 540), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol2"));
                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > -1)
                    {
                        // Only the VehiclePatrol3 case starts somewhere else, at (804, 18, 114).
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(random.Next(32, 34), ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(804, 18, 114), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol3"));
                        PlayerShips.Add(Temp6);
                    }
                }

                // This is the same carrier test and spawn as in mission 1.
                if (GameType == 0 && Mission.GetEventStatus(0) && (!Mission.GetTriggerStatus(0) || CommandCarrierCount == 0))
                {
                    Mission.TriggerEvent(0);
                    CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(4, ModelMan, graphics, content, TextureMan, soundBank,
                    WaypointManager.GetCollection("AttackHelipadWater").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                    Temp6.SetWaypointCollection(WaypointManager.GetCollection("AttackHelipadWater"));
                    PlayerShips.Add(Temp6);
                }
            }

            else if (myPlayerInfo.Players[0].MissionNumber == 3)
            {
                // Aircraft are capped at 20. The slower interval here is 25 seconds, used once
                // more than 10 aircraft exist.
                if (AircraftCount < 20)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastAirGen)
                    {
                        if (AircraftCount > 10)
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 25;
                        }
                        else
                        {
                            Mission.LastAirGen = gameTime.TotalGameTime.TotalSeconds + 15;
                        }
                        NumCreateAir++;
                    }
                }

                // Boats are capped at 30. At 21 or more, requests are 25 seconds apart; otherwise
                // they are 15 seconds apart.
                if (BoatCount < 30)
                {
                    if (gameTime.TotalGameTime.TotalSeconds > Mission.LastShipGen)
                    {
                        if (BoatCount > 20)
                        {
                            Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 25;
                        }
                        else
                        {
                            Mission.LastShipGen = gameTime.TotalGameTime.TotalSeconds + 15;
                        }
                        NumCreate++;
                    }
                }

                // Vehicles are capped at 12. At 6 or more, requests are 25 seconds apart;
                // otherwise they are 15 seconds apart.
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
                        NumCreateVehicle++;
                    }
                }

                for (ships = 0; ships < NumCreate; ships++)
                {
                    Ranval = random.Next(0, 100);
                    // The roll splits four ways: 76 to 99 (24 values), 51 to 75 (25), 26 to 50
                    // (25) and 0 to 25 (26). CreateID is indexed from 0 to 4, the widest range in
                    // this method.
                    if (Ranval > 75)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 5)], ModelMan, graphics, content, TextureMan, soundBank,
                        WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > 50)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 5)], ModelMan, graphics, content, TextureMan, soundBank,
                        WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));
                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > 25)
                    {
                        // The WaterPatrol3 and WaterPatrol4 cases start at fixed coordinates
                        // rather than at the first waypoint of their route, so a craft's start and
                        // its route's first point may differ.
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 5)], ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(-270, 5, 1900), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol3"));
                        PlayerShips.Add(Temp6);
                    }
                    else
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 5)], ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(2000, 5, 2000), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol4"));
                        PlayerShips.Add(Temp6);
                    }
                }

                for (ships = 0; ships < NumCreateAir; ships++)
                {
                    Ranval = random.Next(0, 100);
                    // CreateAirID is indexed from 0 to 2. The roll split is the same as in mission
                    // 2, with the routes paired onto two start points.
                    if (Ranval > 70)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateAirID[random.Next(0, 3)], ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(475, 21, 1253), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > 50)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateAirID[random.Next(0, 3)], ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(475, 21, 1253), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol2"));
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > 30)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateAirID[random.Next(0, 3)], ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(1081, 21, 230), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol3"));
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                    else
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateAirID[random.Next(0, 3)], ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(1081, 21, 230), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol4"));
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                }

                for (ships = 0; ships < NumCreateVehicle; ships++)
                {
                    Ranval = random.Next(0, 100);
                    // random.Next(32, 35) yields type 32, 33 or 34. Each of the four roll bands
                    // has its own start point and its own VehiclePatrol route.
                    if (Ranval > 75)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(random.Next(32, 35), ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(148, 18, 1290), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol1"));
                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > 50)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(random.Next(32, 35), ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(1366, 18, 1339), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol2"));
                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > 25)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(random.Next(32, 35), ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(1117, 18, 185), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol3"));
                        PlayerShips.Add(Temp6);
                    }
                    else
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(random.Next(32, 35), ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(136, 18, 248), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("VehiclePatrol4"));
                        PlayerShips.Add(Temp6);
                    }
                }

                // Unlike the other missions, the carrier starts at the fixed point (1996, 5, 730),
                // though it still follows AttackHelipadWater.
                if (GameType == 0 && Mission.GetEventStatus(0) && (!Mission.GetTriggerStatus(0) || CommandCarrierCount == 0))
                {
                    Mission.TriggerEvent(0);
                    CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(4, ModelMan, graphics, content, TextureMan, soundBank,
                    new Vector3(1996, 5, 730), myPlayerInfo.Players[1], myTerrain, gameTime);
                    Temp6.SetWaypointCollection(WaypointManager.GetCollection("AttackHelipadWater"));
                    PlayerShips.Add(Temp6);
                }
            }

            else if (myPlayerInfo.Players[0].MissionNumber == 4)
            {
                // Aircraft are capped at 20. At 11 or more, requests are 30 seconds apart;
                // otherwise they are 15 seconds apart.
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
                        NumCreateAir++;
                    }
                }

                // Boats are capped at 40, the highest boat cap in this method. At 21 or more,
                // requests are 20 seconds apart; otherwise they are 15 seconds apart. Mission 4
                // has no vehicle check, so NumCreateVehicle stays 0 and no vehicles are produced.
                if (BoatCount < 40)
                {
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
                        NumCreate++;
                    }
                }

                for (ships = 0; ships < NumCreate; ships++)
                {
                    Ranval = random.Next(0, 100);
                    // CreateID is indexed from 0 to 2. Values 61 to 99 choose WaterPatrol1 and 1
                    // to 60 choose WaterPatrol2; a roll of 0 makes no boat.
                    if (Ranval > 60)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, TextureMan, soundBank,
                        WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                        // Here the difficulty call receives 6, that is 10 minus mission 4.
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > 0)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, TextureMan, soundBank,
                        WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));
                        PlayerShips.Add(Temp6);
                    }
                }

                for (ships = 0; ships < NumCreateAir; ships++)
                {
                    Ranval = random.Next(0, 100);
                    // The aircraft type depends on the band. Type 6 covers 71 to 99 and 31 to 50
                    // (49 values), and type 11 covers 51 to 70 and 0 to 30 (51 values).
                    if (Ranval > 70)
                    {
                        // The AirPatrol1 and AirPatrol2 cases start at (1350, 21, 345), and the
                        // other two start at (122, 21, 289).
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(6, ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(1350, 21, 345), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > 50)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(11, ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(1350, 21, 345), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol2"));
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > 30)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(6, ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(122, 21, 289), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol3"));
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                    else
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(11, ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(122, 21, 289), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol4"));
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                }

                // The carrier test and spawn are the same as in missions 1 and 2.
                if (GameType == 0 && Mission.GetEventStatus(0) && (!Mission.GetTriggerStatus(0) || CommandCarrierCount == 0))
                {
                    Mission.TriggerEvent(0);
                    CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(4, ModelMan, graphics, content, TextureMan, soundBank,
                    WaypointManager.GetCollection("AttackHelipadWater").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                    Temp6.SetWaypointCollection(WaypointManager.GetCollection("AttackHelipadWater"));
                    PlayerShips.Add(Temp6);
                }

            }

            else if (myPlayerInfo.Players[0].MissionNumber == 5)
            {
                // Aircraft are capped at 10, with the shortest interval in this method. With
                // AircraftCount at 3 the next request is only 5 seconds away; from 6 upward it is
                // 15 seconds away.
                if (AircraftCount < 10)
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
                        NumCreateAir++;
                    }
                }

                // Boats are capped at 30. At 16 or more, requests are 15 seconds apart; otherwise
                // they are 10 seconds apart, the same as mission 1.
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
                        NumCreate++;
                    }
                }

                for (ships = 0; ships < NumCreate; ships++)
                {
                    Ranval = random.Next(0, 100);
                    // The boat roll and CreateID range 0 to 2 repeat mission 1: 39 values choose
                    // WaterPatrol1, 30 choose WaterPatrol2 and 31 choose WaterPatrol3.
                    if (Ranval > 60)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, TextureMan, soundBank,
                        WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > 30)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, TextureMan, soundBank,
                        WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));
                        PlayerShips.Add(Temp6);
                    }
                    else
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, TextureMan, soundBank,
                        WaypointManager.GetCollection("WaterPatrol3").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol3"));
                        PlayerShips.Add(Temp6);
                    }
                }

                for (ships = 0; ships < NumCreateAir; ships++)
                {
                    Ranval = random.Next(0, 100);
                    // The aircraft choice repeats mission 1: type 6, with AirPatrol1 starting at
                    // (195, 21, 304) and the other two routes starting at (600, 21, 304).
                    if (Ranval > 60)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(6, ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(195, 21, 304), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > 30)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(6, ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(600, 21, 304), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol2"));
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                    else
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(6, ModelMan, graphics, content, TextureMan, soundBank,
                         new Vector3(600, 21, 304), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol3"));
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                }

                // The carrier test and spawn are the same as in mission 1.
                if (GameType == 0 && Mission.GetEventStatus(0) && (!Mission.GetTriggerStatus(0) || CommandCarrierCount == 0))
                {
                    Mission.TriggerEvent(0);
                    CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(4, ModelMan, graphics, content, TextureMan, soundBank,
                    WaypointManager.GetCollection("AttackHelipadWater").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                    Temp6.SetWaypointCollection(WaypointManager.GetCollection("AttackHelipadWater"));
                    PlayerShips.Add(Temp6);
                }

            }

            else if (myPlayerInfo.Players[0].MissionNumber == 6)
            {
                // Mission 6 uses the same caps, intervals and spawn tables as mission 5. The only
                // difference is that the difficulty call receives 4.
                if (AircraftCount < 10)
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
                        NumCreateAir++;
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
                        NumCreate++;
                    }
                }

                for (ships = 0; ships < NumCreate; ships++)
                {
                    Ranval = random.Next(0, 100);
                    // The boat roll again splits 39, 30 and 31 values across WaterPatrol1, 2 and
                    // 3, with CreateID indexed from 0 to 2.
                    if (Ranval > 60)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, TextureMan, soundBank,
                        WaypointManager.GetCollection("WaterPatrol1").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > 30)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, TextureMan, soundBank,
                        WaypointManager.GetCollection("WaterPatrol2").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol2"));
                        PlayerShips.Add(Temp6);
                    }
                    else
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(CreateID[random.Next(0, 3)], ModelMan, graphics, content, TextureMan, soundBank,
                        WaypointManager.GetCollection("WaterPatrol3").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol3"));
                        PlayerShips.Add(Temp6);
                    }
                }

                for (ships = 0; ships < NumCreateAir; ships++)
                {
                    Ranval = random.Next(0, 100);
                    // Aircraft are type 6, placed at (195, 21, 304) for AirPatrol1 and at (600,
                    // 21, 304) for AirPatrol2 and AirPatrol3.
                    if (Ranval > 60)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(6, ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(195, 21, 304), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                        // As in every air spawn, Landed is set before TryToTakeOff and the craft
                        // is appended only after the take-off attempt.
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                    else if (Ranval > 30)
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(6, ModelMan, graphics, content, TextureMan, soundBank,
                        new Vector3(600, 21, 304), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol2"));
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                    else
                    {
                        CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(6, ModelMan, graphics, content, TextureMan, soundBank,
                         new Vector3(600, 21, 304), myPlayerInfo.Players[1], myTerrain, gameTime);
                        Temp6.AdjustAIDifficulty(10 - myPlayerInfo.Players[0].MissionNumber, iDifficulty);
                        Temp6.SetWaypointCollection(WaypointManager.GetCollection("AirPatrol3"));
                        Temp6.Landed = true;

                        Temp6.TryToTakeOff();

                        PlayerShips.Add(Temp6);
                    }
                }

                // The carrier is still subject to GameType 0, event 0 and the Command Cruiser
                // tally taken at the start of this call.
                if (GameType == 0 && Mission.GetEventStatus(0) && (!Mission.GetTriggerStatus(0) || CommandCarrierCount == 0))
                {
                    Mission.TriggerEvent(0);
                    CraftNamespace.CraftClass Temp6 = new CraftNamespace.CraftClass(4, ModelMan, graphics, content, TextureMan, soundBank,
                    WaypointManager.GetCollection("AttackHelipadWater").Waypoints[0].Position, myPlayerInfo.Players[1], myTerrain, gameTime);
                    Temp6.SetWaypointCollection(WaypointManager.GetCollection("AttackHelipadWater"));
                    PlayerShips.Add(Temp6);
                }

            }
        }
	}
}
