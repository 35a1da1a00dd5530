/*
 * Keeps each player's lives, carbon, scores, kill tallies and per-mission records, and provides a
 * manager that builds the players and cycles through them. GiveScore and TakeScore change
 * RoundScore and rebuild the comma-grouped CurrentScore text. NewRound clears the round tallies,
 * and GetNextMissionNumber copies them into the mission arrays the first time a mission is
 * finished, then advances. The manager's Players list exists only after SetNumPlayers runs, with
 * humans taking the lowest indices. GameTimerClass only holds one time value per control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using CraftNamespace;
using CameraClass;

namespace GameUtility
{
    public class PlayerClass
    {
        // Properties:
        private int Carbon;
        public int Lives;
        //aircraft
        private CraftClass CurUnit;
        public Camera Camera;
        public string Name;
        public string Type; //Human or AI
        public int Score;
        public int MissionNumber;
        public int RoundScore;
        /// <summary>
        /// Display text for RoundScore with commas, kept in step by NewRound, GiveScore and
        /// TakeScore; assigning RoundScore directly leaves this text stale.
        /// </summary>
        public string CurrentScore;
        /// <summary>
        /// Total deducted by TakeScore, including any part absorbed by the zero floor on
        /// RoundScore.
        /// </summary>
        public int ScoreTaken;
        public int AircraftKilled;
        public int CratesRecovered;
        public int BoatsKilled;
        public int HQBombHits;
        public int BuildingsKilled;
        public int VehiclesKilled;

        /// <summary>
        /// Per-mission records indexed by MissionNumber, 64 slots each; only GetNextMissionNumber
        /// writes them here.
        /// </summary>
        public bool[] MissionCompleteStatus;
        public int[] MissionScore;
        public int[] MissionScoreTaken;
        public int[] MissionAircraftKilled;
        public int[] MissionBoatsKilled;
        public int[] MissionBuildingsKilled;
        public int[] MissionVehiclesKilled;

        public Viewport PlayerView;
        public PlayerIndex myIndex;

        public bool GamePadAssigned;

        public Vector3 LastKnownPosition;

        /// <summary>
        /// 32 flags, all false at construction.
        /// </summary>
        public bool[] Achievements;

        /// <summary>
        /// Starts with 3 lives, zero scores and tallies, and a new Camera. Every MissionScore slot
        /// starts at 9999999 rather than 0, and an unfinished mission keeps that value until
        /// GetNextMissionNumber records a round score.
        /// </summary>
        public PlayerClass(string Name, string Type)
        {
            Lives = 3;
            this.Achievements = new bool[32];
            for (int i = 0; i < 32; ++i)
            {
                this.Achievements[i] = false;
            }
            CurrentScore = "0";
            this.LastKnownPosition = new Vector3(0, 0, 0);
            this.GamePadAssigned = false;
            Camera = new Camera();
            this.Name = Name;
            this.Type = Type;
            this.Score = 0;
            this.MissionNumber = 0;
            this.RoundScore = 0;
            this.ScoreTaken = 0;
            this.AircraftKilled = 0;
            this.BoatsKilled = 0;
            this.BuildingsKilled = 0;
            this.VehiclesKilled = 0;
            this.HQBombHits = 0;
            this.CratesRecovered = 0;

            this.MissionCompleteStatus = new bool[64];
            this.MissionScore = new int[64];
            this.MissionScoreTaken = new int[64];
            this.MissionAircraftKilled = new int[64];
            this.MissionBoatsKilled = new int[64];
            this.MissionBuildingsKilled = new int[64];
            this.MissionVehiclesKilled = new int[64];

            for (int i = 0; i < 64; ++i)
            {
                this.MissionCompleteStatus[i] = false;
                this.MissionScore[i] = 9999999;
                this.MissionScoreTaken[i] = 0;
                this.MissionAircraftKilled[i] = 0;
                this.MissionBoatsKilled[i] = 0;
                this.MissionBuildingsKilled[i] = 0;
                this.MissionVehiclesKilled[i] = 0;
            }
        }

        /// <summary>
        /// Clears the kill tallies and ScoreTaken but keeps RoundScore, CratesRecovered and
        /// HQBombHits. CurrentScore is then rebuilt from RoundScore with the same comma grouping as
        /// AddCommas.
        /// </summary>
        public void NewRound()
        {
            this.AircraftKilled = 0;
            this.BoatsKilled = 0;
            this.BuildingsKilled = 0;
            this.VehiclesKilled = 0;
            this.ScoreTaken = 0;
            CurrentScore = RoundScore.ToString();
            if (CurrentScore.Length == 4)
            {
                CurrentScore = CurrentScore.Insert(1, ",");
            }
            else if (CurrentScore.Length == 5)
            {
                CurrentScore = CurrentScore.Insert(2, ",");
            }
            else if (CurrentScore.Length == 6)
            {
                CurrentScore = CurrentScore.Insert(3, ",");
            }
            else if (CurrentScore.Length == 7)
            {
                CurrentScore = CurrentScore.Insert(1, ",");
                CurrentScore = CurrentScore.Insert(5, ",");
            }
            else if (CurrentScore.Length == 8)
            {
                CurrentScore = CurrentScore.Insert(2, ",");
                CurrentScore = CurrentScore.Insert(6, ",");
            }
            else if (CurrentScore.Length == 9)
            {
                CurrentScore = CurrentScore.Insert(3, ",");
                CurrentScore = CurrentScore.Insert(7, ",");
            }

            CurrentScore = CurrentScore.Insert(0, "");
        }

        /// <summary>
        /// The round is recorded only while the current mission is not yet marked complete, so
        /// replaying a finished mission keeps its first record. Missions cycle 0, 1, 2, 3 and back
        /// to 0, and while the XNA Guide reports trial mode the result is always 0. MissionNumber
        /// must be 0 to 63 on entry, or the array index throws.
        /// </summary>
        public int GetNextMissionNumber()
        {
            if (!MissionCompleteStatus[MissionNumber])
            {
                this.MissionCompleteStatus[this.MissionNumber] = true;
                this.MissionScore[this.MissionNumber] = this.RoundScore;
                this.MissionScoreTaken[this.MissionNumber] = this.ScoreTaken;
                this.MissionAircraftKilled[this.MissionNumber] = this.AircraftKilled;
                this.MissionBoatsKilled[this.MissionNumber] = this.BoatsKilled;
                this.MissionBuildingsKilled[this.MissionNumber] = this.BuildingsKilled;
                this.MissionVehiclesKilled[this.MissionNumber] = this.VehiclesKilled;
            }

            MissionNumber++;
            if (MissionNumber > 3)
            {
                MissionNumber = 0;
            }
            if (Guide.IsTrialMode)
            {
                MissionNumber = 0;
            }
            return MissionNumber;
        }

        public int GetCarbon()
        {
            return Carbon;
        }

        public int GetScore()
        {
            return Score;
        }

        public int GetRoundScore()
        {
            return RoundScore;
        }

        /// <summary>
        /// Adds to both the lifetime Score and RoundScore; only RoundScore feeds the CurrentScore
        /// text.
        /// </summary>
        public void GiveScore(int amount)
        {
            Score += amount;
            RoundScore += amount;
            CurrentScore = RoundScore.ToString();
            if (CurrentScore.Length == 4)
            {
                CurrentScore = CurrentScore.Insert(1, ",");
            }
            else if (CurrentScore.Length == 5)
            {
                CurrentScore = CurrentScore.Insert(2, ",");
            }
            else if (CurrentScore.Length == 6)
            {
                CurrentScore = CurrentScore.Insert(3, ",");
            }
            else if (CurrentScore.Length == 7)
            {
                CurrentScore = CurrentScore.Insert(1, ",");
                CurrentScore = CurrentScore.Insert(5, ",");
            }
            else if (CurrentScore.Length == 8)
            {
                CurrentScore = CurrentScore.Insert(2, ",");
                CurrentScore = CurrentScore.Insert(6, ",");
            }
            else if (CurrentScore.Length == 9)
            {
                CurrentScore = CurrentScore.Insert(3, ",");
                CurrentScore = CurrentScore.Insert(7, ",");
            }

            CurrentScore = CurrentScore.Insert(0, "");
        }

        /// <summary>
        /// Deducts from RoundScore only, never from Score. RoundScore floors at 0 while ScoreTaken
        /// grows by the full amount: RoundScore 300 with amount 500 leaves RoundScore 0 and adds
        /// 500 to ScoreTaken.
        /// </summary>
        public void TakeScore(int amount)
        {
            RoundScore -= amount;
            ScoreTaken += amount;
            if (RoundScore < 0)
            {
                RoundScore = 0;
            }
            CurrentScore = RoundScore.ToString();
            if (CurrentScore.Length == 4)
            {
                CurrentScore = CurrentScore.Insert(1, ",");
            }
            else if (CurrentScore.Length == 5)
            {
                CurrentScore = CurrentScore.Insert(2, ",");
            }
            else if (CurrentScore.Length == 6)
            {
                CurrentScore = CurrentScore.Insert(3, ",");
            }
            else if (CurrentScore.Length == 7)
            {
                CurrentScore = CurrentScore.Insert(1, ",");
                CurrentScore = CurrentScore.Insert(5, ",");
            }
            else if (CurrentScore.Length == 8)
            {
                CurrentScore = CurrentScore.Insert(2, ",");
                CurrentScore = CurrentScore.Insert(6, ",");
            }
            else if (CurrentScore.Length == 9)
            {
                CurrentScore = CurrentScore.Insert(3, ",");
                CurrentScore = CurrentScore.Insert(7, ",");
            }

            CurrentScore = CurrentScore.Insert(0, "");
        }

        /// <summary>
        /// Subtracts at most the carbon held: 30 carbon minus 50 leaves 0, not -20.
        /// </summary>
        public void RemoveCarbon(int amount)
        {
            Carbon -= System.Math.Min(amount, Carbon);
        }

        /// <summary>
        /// Only cargo type 0 credits carbon; any other type is ignored.
        /// </summary>
        public void GiveCargoCredit(int type, int amount)
        {
            if (type == 0)
            {
                Carbon += amount;
            }
        }

        public String GetPlayerType()
        {
            return Type;
        }

        public void SetCameraAspectRatio(float aratio)
        {
            Camera.aspectRatio = aratio;
        }

        public void SetCurrentUnit(CraftClass unit)
        {
            this.CurUnit = unit;
        }

        public CraftClass GetCurrentUnit()
        {
            return this.CurUnit;
        }
    }

    public class PlayerManagerClass
    {
        int iNumPlayers;
        int iNumHumans;
        public int iCurPlayer;

        public List<PlayerClass> Players;


        /// <summary>
        /// Throws if Players is still null because SetNumPlayers has not run, or if iCurPlayer is
        /// out of range.
        /// </summary>
        public PlayerClass GetCurrentPlayer()
        {
            return Players[iCurPlayer];
        }

        public int CurrentPlayer()
        {
            return iCurPlayer;
        }

        /// <summary>
        /// Wraps to 0 after the last player: with 3 players, calls return 1, 2, 0, 1. With zero
        /// players, it stays at 0.
        /// </summary>
        public int NextPlayer()
        {
            iCurPlayer++;

            if (iCurPlayer >= iNumPlayers)
            {
                iCurPlayer = 0;
            }
            return iCurPlayer;
        }

        public int NumPlayers()
        {
            return iNumPlayers;
        }

        public int NumHumanPlayers()
        {
            return iNumHumans;
        }

        /// <summary>
        /// Replaces any existing list, so earlier PlayerClass objects are no longer in Players.
        /// Indices below numhumans become Human and the rest AI, named Player0, Player1 and so on.
        /// With nump 4 and numhumans 1, Player0 is Human and Player1 to Player3 are AI; if
        /// numhumans exceeds nump, every player is Human.
        /// </summary>
        public void SetNumPlayers(int nump, int numhumans)
        {
            Players = new List<PlayerClass>();

            iNumPlayers = nump;
            iNumHumans = numhumans;
            iCurPlayer = 0;

            for (int i = 0; i < iNumPlayers; ++i)
            {
                if (i < numhumans)
                {
                    String namestr = "Player" + i.ToString();
                    PlayerClass newPlayer = new PlayerClass(namestr, "Human");
                    Players.Add(newPlayer);
                }
                else
                {
                    String namestr = "Player" + i.ToString();
                    PlayerClass newPlayer = new PlayerClass(namestr, "AI");
                    Players.Add(newPlayer);
                }
            }
        }
    }

    /// <summary>
    /// One double per gamepad control, with a second field for the D-pad, the A, B and X buttons
    /// and both shoulders; all start at 0.
    /// </summary>
    class GameTimerClass
    {
        public double LastDPAD;
        public double LastDPAD2;
        public double LastLeftTrigger;
        public double LastRightTrigger;
        public double LastLeftThumb;
        public double LastRightThumb;
        public double LastAButton;
        public double LastAButton2;
        public double LastBButton;
        public double LastBButton2;
        public double LastXButton;
        public double LastXButton2;
        public double LastYButton;
        public double LastBackButton;
        public double LastLeftShoulder;
        public double LastRightShoulder;
        public double LastLeftShoulder2;
        public double LastRightShoulder2;

    }
}
