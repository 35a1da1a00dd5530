/*
 * Builds a mission's starting units from a level model and keeps round and event timers.
 * ExtractMissionDataFromModel walks each mesh of a model and picks a craft type and an owning
 * player from the mesh name. It places the craft at the mesh's bounding-sphere center, reusing
 * inactive entries in PlayerShips before appending new ones, and some HQ meshes also add a
 * power-up. Event state lives in four parallel lists that AddEvent appends to together, so one
 * event ID indexes all of them. UpdateRoundTimer should run before AddEvent or TimeElapsed, since
 * both measure from RoundTimer.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameUtility;
using CraftNamespace;
using ModelManagerClass;
using PlayerManager;
using PowerupNamespace;
using TextureManagerClass;
using EnvironmentClassNamespace;

namespace MissionBuilderClassNamespace
{
   public class MissionBuilderClass
    {
        GraphicsDeviceManager graphics;
        ModelManager ModelMan;
        TextureManager TextureMan;
        ContentManager ContentMan;
        SoundBank soundBank;

        /// <summary>
        /// Pool of crafts; entries whose IsActive returns false are refilled through Initialize
        /// rather than removed, so the list only grows.
        /// </summary>
        public List<CraftClass> PlayerShips;
        public List<PowerUpClass> PowerUps;

        public double RoundTimer;
        public double LastShipGen;
        public double LastAirGen;
        public double LastVehicleGen;
        /// <summary>
        /// EventTimers holds absolute game-time deadlines in seconds. Events marks deadlines that
        /// UpdateEvents has seen pass. EventTriggered is set only by TriggerEvent. EventSeconds
        /// keeps the requested duration plus any time added later.
        /// </summary>
        public List<double> EventTimers;
        public List<bool> Events;
        public List<bool> EventTriggered;
        public List<int> EventSeconds;

        public MissionBuilderClass(ref GraphicsDeviceManager graphics, ref ModelManager modelman, ref ContentManager contentman, ref TextureManager texman, ref SoundBank sound)
        {
            this.graphics = graphics;
            ModelMan = modelman;
            TextureMan = texman;
            ContentMan = contentman;
            soundBank = sound;

            PlayerShips = new List<CraftClass>();
            PowerUps = new List<PowerUpClass>();

            RoundTimer = 0.0f;
            LastShipGen = 0.0f;
            LastVehicleGen = 0.0f;
            LastAirGen = 0.0f;

            EventTimers = new List<double>();
            Events = new List<bool>();
            EventTriggered = new List<bool>();
            EventSeconds = new List<int>();
        }

        /// <summary>
        /// Linear scan returning the first inactive craft's index, or -1 when the list is empty or
        /// every craft is active, which tells callers to append instead.
        /// </summary>
        int GetAvailableCraftID()
        {
            for (int i = 0; i < PlayerShips.Count; ++i)
                if (!PlayerShips[i].IsActive())
                    return i;

            return -1;
        }

        /// <summary>
        /// Returns false only when the model slot is null; otherwise it spawns for every recognised
        /// mesh and returns true.
        /// </summary>
        public bool ExtractMissionDataFromModel(int model_id, ref PlayerManagerClass myPlayerInfo, ref TerrainClass terref, ref GameTime gtime)
        {
            Matrix shipWorld = Matrix.Identity;
            Vector3 rotation = new Vector3(0, 0, 0);
            int player_id = 0, old_player_id = 0;

            if (ModelMan.myModel[model_id] == null)
                return false;

            Matrix[] transformssss = new Matrix[ModelMan.myModel[model_id].Bones.Count];

            ModelMan.myModel[model_id].CopyAbsoluteBoneTransformsTo(transformssss);


            foreach (ModelMesh mesh in ModelMan.myModel[model_id].Meshes)
            {
                old_player_id++;
                Matrix boneTransform = transformssss[mesh.ParentBone.Index];
                // Position comes from the mesh bounding-sphere center, so the placement depends on
                // where the mesh sits inside the model.
                Vector3 base_pos = mesh.BoundingSphere.Center;

         //base of map is at 0, 0.  when we use map as world, offset our center by 384, translating it to model space
          base_pos.X += 384.0f;
          base_pos.Z += 384.0f;

                int item_to_load = -1, powerup = -1;

                // Owner comes from the name suffix: only names ending in "00" give player 0, and
                // every other name gives player 1, e.g. "Tower01" and a bare "Tower" both map to
                // player 1.
                if (mesh.Name.EndsWith("00"))
                    player_id = 0;
                else if (mesh.Name.EndsWith("01"))
                    player_id = 1;
                else player_id = 1;

                // A name is matched by the first prefix it begins with, so "ScoutShip" is tested
                // before "Scout". Other Scout names then fall into the empty branch and leave
                // item_to_load at -1, so nothing spawns for them. Buoy names and unmatched names
                // also spawn nothing.
                if (mesh.Name.StartsWith("Emplacement_Light"))
                    item_to_load = 64;
                else if (mesh.Name.StartsWith("RadarDome"))
                    item_to_load = 67;
                else if (mesh.Name.StartsWith("Refinery"))
                    item_to_load = 71;
                else if (mesh.Name.StartsWith("AirPad"))
                    item_to_load = 72;
                else if (mesh.Name.StartsWith("WeaponsFactory"))
                    item_to_load = 73;
                else if (mesh.Name.StartsWith("Tower"))
                    item_to_load = 74;
                else if (mesh.Name.StartsWith("RepairPad"))
                    item_to_load = 75;
                else if (mesh.Name.StartsWith("ScoutShip"))
                    item_to_load = 0;
                else if (mesh.Name.StartsWith("Helicopter"))
                    item_to_load = 5;
                else if (mesh.Name.StartsWith("Helipad"))
                    item_to_load = 68;
                else if (mesh.Name.StartsWith("SolarPanel"))
                    item_to_load = 65;
                else if (mesh.Name.StartsWith("ShieldGenerator"))
                    item_to_load = 70;
                else if (mesh.Name.StartsWith("Fighter"))
                    item_to_load = 6;
                else if (mesh.Name.StartsWith("Scout"))
                { }
                else if (mesh.Name.StartsWith("AdvancedAssault"))
                    item_to_load = 1;
                else if (mesh.Name.StartsWith("HeavyCruiser"))
                    item_to_load = 2;
                else if (mesh.Name.StartsWith("CommandCruiser"))
                    item_to_load = 4;
                else if (mesh.Name.StartsWith("StorageTanks"))
                    item_to_load = 66;
                else if (mesh.Name.StartsWith("HQ"))
                {
                    // HQ spawns craft type 69 directly instead of going through item_to_load. It
                    // reuses an inactive slot when one exists.
                    int id = GetAvailableCraftID();

                    if (id == -1)
                    {
                        CraftClass newship = new CraftClass(69, ModelMan, graphics, ContentMan,
                            TextureMan, soundBank, base_pos, myPlayerInfo.Players[player_id], terref, gtime);
                        PlayerShips.Add(newship);
                    }
                    else 
                        PlayerShips[id].Initialize(69, ModelMan, graphics, ContentMan,
                            TextureMan, soundBank, base_pos, myPlayerInfo.Players[player_id], terref, gtime);


                    // The power-up is added only for player indices at or beyond NumHumanPlayers.
                    // It is placed 75 units above the HQ center and 5 units along X. base_pos is
                    // changed in place, but it is not read again for this mesh.
                    if (player_id >= myPlayerInfo.NumHumanPlayers())
                    {
                        base_pos.Y += 75.0f;
                        PowerUpClass powerup2 = new PowerUpClass(7, ModelMan, graphics, ContentMan,
                              TextureMan, soundBank, myPlayerInfo.Players[player_id],
                              new Vector3(base_pos.X + 5.0f, base_pos.Y, base_pos.Z), terref, gtime);
                        PowerUps.Add(powerup2);
                    }

                }
                else if (mesh.Name.StartsWith("Buoy"))
                { }

                if (item_to_load != -1)
                {
                    int id = GetAvailableCraftID();
                    if (id == -1)
                    {

                        CraftClass newship = new CraftClass(item_to_load, ModelMan, graphics, ContentMan,
                            TextureMan, soundBank, base_pos, myPlayerInfo.Players[player_id], terref, gtime);
                        // A craft for which IsFighter is true starts with Landed set and then
                        // calls TryToTakeOff; the reused-slot path below does the same.
                        if (newship.IsFighter())
                        {
                            newship.Landed = true;
                            newship.TryToTakeOff();
                        }
                        PlayerShips.Add(newship);

                    }
                    else
                    {
                        PlayerShips[id].Initialize(item_to_load, ModelMan, graphics, ContentMan,
                            TextureMan, soundBank, base_pos, myPlayerInfo.Players[player_id], terref, gtime);

                        if (PlayerShips[id].IsFighter())
                        {
                            PlayerShips[id].Landed = true;
                            PlayerShips[id].TryToTakeOff();
                        }

                    }

                }

                if (powerup != -1)
                {
                    PowerUpClass powerup1 = new PowerUpClass(powerup, ModelMan, graphics, ContentMan,
                                    TextureMan, soundBank, myPlayerInfo.Players[player_id],
                                    base_pos, terref, gtime);
               
                    PowerUps.Add(powerup1);

                }
            }

            // Returns true after a full extraction; only a missing model returns false.
            return true;
        }


        /// <summary>
        /// Stores the current total game time as the round start; TimeElapsed and the deadlines of
        /// newly added events count from it.
        /// </summary>
        public void UpdateRoundTimer(GameTime gtime)
        {
            RoundTimer = gtime.TotalGameTime.TotalSeconds;
        }

        /// <summary>
        /// Appends to all four lists, so the new event's ID equals the previous count. For example,
        /// with RoundTimer 30 and seconds 10, the deadline is 40.
        /// </summary>
        public void AddEvent(int seconds)
        {
            EventTimers.Add(RoundTimer + seconds);
            EventSeconds.Add(seconds);
            Events.Add(false);
            EventTriggered.Add(false);

        }

        /// <summary>
        /// IDs are not range-checked here; an out-of-range ID makes the List indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void TriggerEvent(int ID)
        {
            EventTriggered[ID] = true;
        }

        /// <summary>
        /// Shifts the deadline and the recorded duration by the same amount; a negative amount
        /// moves the deadline earlier.
        /// </summary>
        public void AddTimeToCurrent(int ID, int amount)
        {
            EventTimers[ID] += amount;
            EventSeconds[ID] += amount;
        }

        public bool GetTriggerStatus(int ID)
        {
            return EventTriggered[ID];
        }



        public bool EventTimePassed(GameTime gtime, int id)
        {
            if (gtime.TotalGameTime.TotalSeconds >= EventTimers[id])
                return true;
            else return false;
        }

        /// <summary>
        /// Negative before the deadline and positive after; e.g. a deadline of 40 read at time 35
        /// gives -5.
        /// </summary>
        public double GetEventTimePassed(GameTime gtime, int id)
        {
            return gtime.TotalGameTime.TotalSeconds - EventTimers[id];
        }

        /// <summary>
        /// Clamped at zero and truncated toward zero, so 4.7 seconds left returns 4.
        /// </summary>
        public int GetEventTimeLeft(GameTime gtime, int id)
        {
            double left = EventTimers[id] - gtime.TotalGameTime.TotalSeconds;
            if (left < 0.0)
                left = 0.0;
            return (int)left;

        }

        /// <summary>
        /// An ID at or beyond Count gives false instead of throwing.
        /// </summary>
        public bool GetEventStatus(int id)
        {
            if (Events.Count > id)
            {
                return Events[id];
            }
            return false;
        }

        /// <summary>
        /// Only sets flags, never clears them, so an event stays true even if AddTimeToCurrent
        /// later moves its deadline out.
        /// </summary>
        public void UpdateEvents(GameTime gtime)
        {
            for (int i = 0; i < EventTimers.Count; i++)
            {
                if (EventTimePassed(gtime, i))
                    Events[i] = true;
            }
        }

        /// <summary>
        /// Measures from RoundTimer, not from any event; e.g. RoundTimer 30, current time 45 and
        /// seconds 15 give true.
        /// </summary>
        public bool TimeElapsed(GameTime gtime, int seconds)
        {
            if ((gtime.TotalGameTime.TotalSeconds - RoundTimer) >= seconds)
                return true;
            else return false;
        }

    }
}
