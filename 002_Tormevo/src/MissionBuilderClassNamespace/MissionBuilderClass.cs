/*
 * Builds a mission's starting units from a mission model and tracks timed mission events.
 * ExtractMissionDataFromModel walks every mesh of the model and reads an owner and a unit type
 * from the mesh name. It spawns crafts into PlayerShips, reusing inactive entries first, and
 * powerups into PowerUps, each placed at the mesh's bounding-sphere centre. The event methods keep
 * four parallel lists indexed by event ID, with deadlines measured from RoundTimer, so RoundTimer
 * must be current before AddEvent is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EnvironmentClassNamespace;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna;
using TextureManagerClass;
using ModelManagerClass;
using CraftNamespace;
using PowerupNamespace;
using GameUtility;

namespace MissionBuilderClassNamespace
{
	public class MissionBuilderClass
	{
		private GraphicsDeviceManager graphics;

		//managers and content
		private ModelManager ModelMan;
		private TextureManager TextureMan;
		private ContentManager ContentMan;
		//audio
		private SoundBank soundBank;

		/// <summary>
		/// Pool of spawned crafts; entries are reused through GetAvailableCraftID rather than
		/// removed, so indices into this list stay stable.
		/// </summary>
		public List<CraftClass> PlayerShips;
		public List<PowerUpClass> PowerUps;

		/// <summary>
		/// Snapshot of total game seconds taken by UpdateRoundTimer, and the base that AddEvent and
		/// TimeElapsed measure from.
		/// </summary>
		public double RoundTimer;
		public double LastShipGen;
		public double LastAirGen;
		public double LastVehicleGen;

		/// <summary>
		/// EventTimers, Events, EventTriggered and EventSeconds are parallel: AddEvent appends to
		/// all four together, so one ID indexes the same event in each.
		/// </summary>
		public List<double> EventTimers;
		public List<bool> Events;
		public List<bool> EventTriggered;
		public List<int> EventSeconds;

		public MissionBuilderClass(
			ref GraphicsDeviceManager graphics,
			ref ModelManager modelman,
			ref ContentManager contentman,
			ref TextureManager texman,
			ref SoundBank sound)
		{
			this.graphics = graphics;
			
			ModelMan = modelman;
			TextureMan = texman;
			ContentMan = contentman;
			soundBank = sound;

			PlayerShips = new List<CraftClass>();
			PowerUps = new List<PowerUpClass>();
			
			RoundTimer = 0;
			LastShipGen = 0;
			LastVehicleGen = 0;
			LastAirGen = 0;

			EventTimers = new List<double>();
			Events = new List<bool>();
			EventTriggered = new List<bool>();
			EventSeconds = new List<int>();
		}

		/// <summary>
		/// Returns the index of the first craft whose IsActive() is false, or -1 when every craft
		/// is active or the list is empty, in which case callers append a new craft.
		/// </summary>
		private int GetAvailableCraftID()
		{
			for (int i = 0; i < PlayerShips.Count; i++)
			{
				if (!PlayerShips[i].IsActive())
				{
					return i;
				}
			}

			return -1;
		}

		//extracts mission data from the mission model
		public bool ExtractMissionDataFromModel(
			int model_id, 
			ref PlayerManagerClass myPlayerInfo,
			ref TerrainClass terref,
			ref GameTime gtime)
		{
			Matrix WorldTransform = Matrix.Identity;
			Vector3 result;
			result.X = 0;
			result.Y = 0;
			result.Z = 0;
			Vector3 test;

			// A missing model is the only case that returns false; nothing is spawned then.
			if (ModelMan.myModel[model_id] == null)
			{
				return false;
			}

			Matrix[] BoneTransforms = new Matrix[ModelMan.myModel[model_id].Bones.Count];

			ushort i = 0;
			ushort temp_count = 0;

			ModelMan.myModel[model_id].CopyAbsoluteBoneTransformsTo(BoneTransforms);

			//Look through all meshes inside the model
			foreach (ModelMesh mesh in ModelMan.myModel[model_id].Meshes)
			{
				temp_count++;

				Matrix test1 = BoneTransforms[mesh.ParentBone.Index];

				test = mesh.BoundingSphere.Center;
				// Shifts the mesh centre by 384 on X and Z before it is used as the spawn
				// position.
				test.X += 384;
				test.Z += 384;

				int temp = -1;
				int apu = -1;

				// Owner index into myPlayerInfo.Players: a name ending in "00" gives player 0, and
				// any other name, including one ending in "01", gives player 1.
				if (mesh.Name.EndsWith("00"))
				{
					i = 0;
				}
				else if (mesh.Name.EndsWith("01"))
				{
					i = 1;
				}
				else
				{
					i = 1;
				}

				// The chain is checked in order and the first keyword found in the name wins, so a
				// name containing two keywords takes the earlier branch, e.g. "ScoutShip" is
				// matched before "Scout" is tested.
				if (mesh.Name.Contains("Emplacement_Light"))
				{
					temp = (int)DynamicObjectData.dynamicIndices.EMPLACEMENT_LIGHT;
				}
				else if (mesh.Name.Contains("RadarDome"))
				{
					temp = (int)DynamicObjectData.dynamicIndices.RADARDOME;
				}
				else if (mesh.Name.Contains("Refinery"))
				{
					temp = (int)DynamicObjectData.dynamicIndices.REFINERY;
				}
				else if (mesh.Name.Contains("AirPad"))
				{
					temp = (int)DynamicObjectData.dynamicIndices.AIRPAD;
				}
				else if (mesh.Name.Contains("WeaponsFactory"))
				{
					temp = (int)DynamicObjectData.dynamicIndices.WEAPONFACTORY;
				}
				else if (mesh.Name.Contains("Tower"))
				{
					temp = (int)DynamicObjectData.dynamicIndices.TOWER;
				}
				else if (mesh.Name.Contains("RepairPad"))
				{
					temp = (int)DynamicObjectData.dynamicIndices.REPAIR_PAD;
				}
				else if (mesh.Name.Contains("ScoutShip"))
				{
					temp = (int)CraftNamespace.CraftStats.ship_ids.SCOUT_SHIP;
				}
				else if (mesh.Name.Contains("Helicopter"))
				{
					temp = 5;
				}
				else if (mesh.Name.Contains("Helipad"))
				{
					temp = 68;
				}
				else if (mesh.Name.Contains("SolarPanel"))
				{
					temp = (int)DynamicObjectData.dynamicIndices.SOLAR_PANELS;
				}
				else if (mesh.Name.Contains("ShieldGenerator"))
				{
					temp = 70;
				}
				else if (mesh.Name.Contains("Fighter"))
				{
					temp = 6;
				}
				else if (mesh.Name.Contains("Scout"))
				{
				}
				else if (mesh.Name.Contains("AdvancedAssault"))
				{
					temp = (int)CraftNamespace.CraftStats.ship_ids.ADVANCED_ASSAULT_SHIP;
				}
				else if (mesh.Name.Contains("HeavyCruiser"))
				{
					temp = (int)CraftNamespace.CraftStats.ship_ids.HEAVY_CRUISER;
				}
				else if (mesh.Name.Contains("CommandCruiser"))
				{
					temp = 4;
				}
				else if (mesh.Name.Contains("StorageTanks"))
				{
					temp = (int)DynamicObjectData.dynamicIndices.STORAGE_TANKS;
				}
				else if (mesh.Name.Contains("HQ"))
				{
					// HQ meshes spawn their own craft here and leave temp at -1, so the general
					// spawn block below is skipped for them.
					int temp_id2 = GetAvailableCraftID();
					if (temp_id2 == -1)
					{
						CraftClass crafte = new CraftClass(
							69,
							ModelMan,
							graphics,
							ContentMan,
							TextureMan,
							soundBank,
							test,
							myPlayerInfo.Players[i],
							terref,
							gtime
							);

						PlayerShips.Add(crafte);
					}
					else
					{
						PlayerShips[temp_id2].Initialize(
							69,
							ModelMan,
							graphics,
							ContentMan,
							TextureMan,
							soundBank,
							test,
							myPlayerInfo.Players[i],
							terref,
							gtime
							);
					}

					// Only players at or beyond the human count get the extra powerup. It sits 75
					// units above the HQ and offset 5 on X.
					if (i >= myPlayerInfo.NumHumanPlayers())
					{
						test.Y += 75;
						PowerUpClass powerup = new PowerUpClass(
							7,
							ModelMan,
							graphics,
							ContentMan,
							TextureMan,
							soundBank,
							myPlayerInfo.Players[i],
							new Vector3(test.X + 5, test.Y, test.Z),
							terref,
							gtime
							);

						PowerUps.Add(powerup);
					}
				}
				else if (mesh.Name.Contains("Buoy"))
				{
				}

				// Any craft or building id found above is spawned here, reusing an inactive pool
				// entry when one exists and appending otherwise.
				if (temp != -1)
				{
					int temp_id = GetAvailableCraftID();
					if (temp_id == -1)
					{
						CraftClass craft = new CraftClass(
							temp,
							ModelMan,
							graphics,
							ContentMan,
							TextureMan,
							soundBank,
							test,
							myPlayerInfo.Players[i],
							terref,
							gtime
							);

						// Fighters are marked landed first so that TryToTakeOff starts them from
						// the ground state.
						if (craft.IsFighter())
						{
							craft.Landed = true;
							craft.TryToTakeOff();
						}

						PlayerShips.Add(craft);
					}
					else
					{
						PlayerShips[temp_id].Initialize(
							temp,
							ModelMan,
							graphics,
							ContentMan,
							TextureMan,
							soundBank,
							test,
							myPlayerInfo.Players[i],
							terref,
							gtime
							);

						if (PlayerShips[temp_id].IsFighter())
						{
							PlayerShips[temp_id].Landed = true;
							PlayerShips[temp_id].TryToTakeOff();
						}
					}
				}

				// apu is set to -1 at the start of each mesh and not changed afterwards, so this
				// block does not spawn anything.
				if (apu != -1)
				{
					PowerUpClass powerup = new PowerUpClass(
						apu,
						ModelMan,
						graphics,
						ContentMan,
						TextureMan,
						soundBank,
						myPlayerInfo.Players[i],
						test,
						terref,
						gtime
						);

					PowerUps.Add(powerup);
				}
			}

			// Returns true after a full extraction; only a missing model returns false.
			return true;
		}

		public void UpdateRoundTimer(GameTime gtime)
		{
			RoundTimer = gtime.TotalGameTime.TotalSeconds;
		}

		public void AddEvent(int seconds)
		{
			// The deadline is absolute game seconds: with RoundTimer 12.5, AddEvent(30) stores
			// 42.5.
			EventTimers.Add(RoundTimer + seconds);
			EventSeconds.Add(seconds);
			Events.Add(false);
			EventTriggered.Add(false);
		}

		public void TriggerEvent(int ID)
		{
			EventTriggered[ID] = true;
		}

		/// <summary>
		/// Extends both the absolute deadline and the recorded duration by the same amount, keeping
		/// them consistent.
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
			// Uses >=, so an event counts as passed from the exact deadline second onward.
			if (gtime.TotalGameTime.TotalSeconds >= EventTimers[id])
			{
				return true;
			}

			return false;
		}

		public double GetEventTimePassed(GameTime gtime, int id)
		{
			// Negative before the deadline, e.g. -2.3 when 2.3 seconds remain.
			return gtime.TotalGameTime.TotalSeconds - EventTimers[id];
		}

		public int GetEventTimeLeft(GameTime gtime, int id)
		{
			// Clamped at zero and truncated toward zero: a deadline of 42.5 at 40.2 seconds gives
			// 2.3, returned as 2.
			double result = EventTimers[id] - gtime.TotalGameTime.TotalSeconds;

			if (result < 0)
			{
				result = 0;
			}

			return (int)result;
		}

		public bool GetEventStatus(int id)
		{
			// An id at or past the list length returns false instead of indexing out of range.
			if (Events.Count > id)
			{
				return Events[id];
			}

			return false;
		}

		/// <summary>
		/// Flags every event whose deadline has passed; nothing here sets a flag back to false, so
		/// once set it stays set.
		/// </summary>
		public void UpdateEvents(GameTime gtime)
		{
			for (int i = 0; i < EventTimers.Count; i++)
			{
				if (EventTimePassed(gtime, i))
				{
					Events[i] = true;
				}
			}
		}

		public bool TimeElapsed(GameTime gtime, int seconds)
		{
			// Measures from the last UpdateRoundTimer snapshot; if both run in the same frame the
			// elapsed time is 0.
			if (gtime.TotalGameTime.TotalSeconds - RoundTimer >= seconds)
			{
				return true;
			}

			return false;
		}

	}
}
