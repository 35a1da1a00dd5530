/*
 * Runs the game's top-level lifecycle. The constructor sets up the graphics device, four content
 * managers and two 3D particle components. Initialize builds the split-screen viewports, the audio
 * and some one-time state, and LoadGraphicsContent creates the managers that GameOneTimeInit then
 * relies on. Each frame, Update handles input and the audio engine, then, only while the window is
 * active, calls one screen's update chosen by CurrentMenu. A new game creates a PlayerManagerClass
 * and runs the matching round setup, which reloads terrain and mission content, shares the mission
 * builder's ship and power-up lists, builds waypoints and assigns patrol routes; in game type 0 a
 * scripted camera fly-over runs before the main game.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using CraftNamespace;
using CameraClass;
using TextureManagerClass;
using SpriteManagerClass;
using ModelManagerClass;
using EnvironmentClassNamespace;
using PowerupNamespace;
using MissionBuilderClassNamespace;
using WaypointManagerClassNamespace;
using GameUtility;

namespace Tormevo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {        
        // number of weapon options for each player   
        private int WeaponChoices = 9;
        private int radius = 0, iVelocity = 0;
        private int Healthbar_width, Healthbar_height;
        private PlayerIndex primplayer = PlayerIndex.One;
        private double angle = 0;
        private int[] MissionDetail = { 2, 3, 8, 11, 14, 17, 20, 23 };
        private int[] MissionTrees = { 25, 26, 27, 28, 29, 30, 31, 32 };
        private int[] MissionModels = { 80, 4, 7, 10, 13, 16, 19, 22 };
        private int[] treemodel = { 5, 6, 9, 12, 15, 18, 21, 24 };
        private int iRing = 0;
        private float x = 0, y = 0, iY = 0;
        private int ix = 0, iy = 0, bars = 0;
        private GameUtils gameFuncs = new GameUtils();
        private Rectangle Weaponbox, Source = new Rectangle(), Target = new Rectangle(), rect = new Rectangle();
        private int iShowRepairIcon = 0, iRepairAlpha = 0;
        private bool bRepairDir = false;
        private bool bRet;
		private bool DisplayDebugInfo = false;
        private int Ranval;
        private int ships = 0, pups = 0, bullets = 0, targets = 0, iloop = 0;
        private long bulletcount = 0;
        private int iNextAvailShip = 0;
        private bool Cheat = false;
        private float fDistance = 0;        
        private int NumCreateAir = 0;
        private int[] CreateID = { 1, 3, 8, 10, 7, 2, 9 };
        private int[] CreateAirID = { 6, 11, 13 };
        private double Timer1 = 0, Timer2 = 0;
        private double Timer1Result, Timer2Result;
        private int NumCreateVehicle = 0;
        private int NumCreate = 0;
        private int AircraftCount = 0;
        private int BoatCount = 0;
        private int VehicleCount = 0;
        private int CommandCarrierCount = 0;

        private int AchievementDrawCounter = 0;
        private int AchivementID = 0;
        private float AchievementRot = 0;
        private bool StartLoadingOtherGraphics = false;
        private int LoadingFadeIn = 0;
        private bool LoadingUpdated = true;

        private bool DrawWeaponPurchase = false;
        private int BuyWeapon_CurChoice = 0;

        private bool DrawWeaponPurchase2 = false;
        private int BuyWeapon_CurChoice2 = 0;

        private float BuyWeaponLeftButtonScaleMod = 0;
        private float BuyWeaponRightButtonScaleMod = 0;
        private float BuyWeaponLeftScale = 0;
        private float BuyWeaponRightScale = 0;

        private float BuyWeaponLeftButtonScaleMod2 = 0;
        private float BuyWeaponRightButtonScaleMod2 = 0;
        private float BuyWeaponLeftScale2 = 0;
        private float BuyWeaponRightScale2 = 0;

        private int LoadedState = 0;
        private Rectangle TitleSafeArea = new Rectangle();
        private bool ReconnectController = false;

		GamePadState currentState1, currentState2;
		KeyboardState newState;
        /// <summary>
        /// Per-player flags indexed 0 and 1; both round setups reset each of them to false.
        /// </summary>
        bool[] ShowBuyWeapons = new bool[2];

        private bool PlayerOneAlive = true;
        private bool PlayerTwoAlive = true;

        private bool ExitGamePending = false;

        IAsyncResult result;

        /// <summary>
        /// Screen selector read by Update: -1 load screen, 0 title, 1 briefing, 2 intro or
        /// gameplay, 3 game over, 4 mission complete, 5 help, 6 game-type selection. The starting
        /// value -2 matches none of these, so until other code changes it, Update only polls input
        /// and the audio engine.
        /// </summary>
        private int CurrentMenu = -2;
        private bool GameSaveRequested = false;

        /// <summary>
        /// The value 0 turns on the mission rules seen here: rebuilding is disabled on each active
        /// ship, the fly-over intro runs before gameplay, and AddSinglePlayerEvents queues events.
        /// </summary>
        private int GameType = 0;
        private bool GamePadConnected = false;

        GraphicsDeviceManager graphics;
        /// <summary>
        /// Separate managers let terrain, mission and loading-screen assets be unloaded and
        /// reloaded per round without touching the main manager; UnloadGraphicsContent only ever
        /// unloads the main one.
        /// </summary>
        ContentManager content;
        ContentManager content_missiondata;
        ContentManager content_terraindata;
        ContentManager content_loadingscreen;

        /// <summary>
        /// Replaced at the start of each new game with an instance seeded from the milliseconds
        /// component of total game time, so seeds fall in 0 to 999.
        /// </summary>
        private Random random = new Random();

        // Manager variables
        ParticleSystemClass PEffects;
        ModelManager ModelMan;
        SpriteManager SpriteMan;
        TextureManager TextureMan;
        Camera myCamera;
        PlayerManagerClass myPlayerInfo;
        GameTimerClass myInputTimers;
        TerrainClass myTerrain;
        WaterClass myWater;
        ProjectileClass myParticles;
        BonusTextSystemClass BonusText;

        WaypointManagerClass WaypointManager = new WaypointManagerClass();
        MissionBuilderClass Mission;
        SpriteFont Materhorn;

        /// <summary>
        /// Registered as game components in the constructor, so base.Update and the framework's
        /// draw pass drive them; they start hidden and NewSinglePlayerRound makes them visible.
        /// </summary>
        Particle3DSample.ParticleSystem explosionParticles;
        Particle3DSample.ParticleSystem HitFXParticles;

        // Setup audio objects and var's
        AudioEngine audioEngine;
        WaveBank waveBank;
        SoundBank soundBank;
        /// <summary>
        /// Title music cue; LaunchTitleScreen only fetches a new one when this is null, disposed or
        /// no longer playing.
        /// </summary>
        Cue cueIntroMusic;

        // List of players info for each frame
        public List<CraftClass> PlayerShips;
        public List<PowerUpClass> PowerUps;

        /// <summary>
        /// Set in Initialize from the viewport width: 0.25 under 800, 0.6 up to 1023, 0.75 up to
        /// 1279, and 1.0 kept from 1280 up.
        /// </summary>
        float ViewScaleFactor = 1.0f;

        // View port data for split screen 2 players
        private Viewport defaultViewport;
        /// <summary>
        /// Copies of the full viewport cut to half width, with rightViewport starting where
        /// leftViewport ends; multiplayer gives one to each player.
        /// </summary>
        private Viewport leftViewport;
        private Viewport rightViewport;

        // FPS rate holder...
        float deltaFPSTime = 0;
        float TargetAngle = 0;

        // Weather work vars...
        PointSpriteClass weatherSprites;
        Int32 weatherType;

        // shared matrices
        bool Closeup = false;

        KeyboardState oldState;
        bool GameOver, MissionComplete;

        #region Screen stuffs
        /// <summary>
        /// Reset at every new game; single player also starts its A, B and X timeouts from that
        /// frame's game time.
        /// </summary>
        HelpClass myHelp = new HelpClass();

        Screen_TitleScreen Screen_Title = new Screen_TitleScreen();
        Screen_SpinnerScreen Screen_MissionSelect = new Screen_SpinnerScreen();
        Screen_GameTypeClass Screen_GameType = new Screen_GameTypeClass();
        Screen_MissionScreen Screen_Mission = new Screen_MissionScreen();
        /// <summary>
        /// Help reuses the mission screen type as a separate instance, so its flags are independent
        /// of Screen_Mission.
        /// </summary>
        Screen_MissionScreen Screen_Help = new Screen_MissionScreen();
        Screen_GameOverScreen Screen_GameOver = new Screen_GameOverScreen();
        Screen_MissionCompleteScreen Screen_MissionComplete = new Screen_MissionCompleteScreen();
        Screen_MainGameScreen Screen_MainGame = new Screen_MainGameScreen();
        #endregion Screen stuffs

        /// <summary>
        /// Only sets device preferences and registers components here; the real viewport size is
        /// read later in Initialize.
        /// </summary>
        public GameMain()
        {
            graphics = new GraphicsDeviceManager(this);
            // All four managers share the game's service provider but track and unload their own
            // asset sets.
            content = new ContentManager(Services);
            content_missiondata = new ContentManager(Services);
            content_terraindata = new ContentManager(Services);
            content_loadingscreen = new ContentManager(Services);

            graphics.PreferMultiSampling = true;
            graphics.IsFullScreen = true;
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            graphics.MinimumPixelShaderProfile = ShaderProfile.PS_2_0;

            graphics.ApplyChanges();

            // Seeds oldState with the keyboard state as it is now, so it holds a real state before
            // the first frame.
            oldState = Keyboard.GetState();

            // Both particle systems use DrawOrder 100, so they draw after components with a lower
            // draw order, and start invisible until a single-player round is ready.
            explosionParticles = new Particle3DSample.ExplosionParticleSystem(this, content);
            explosionParticles.DrawOrder = 100;
            explosionParticles.Visible = false;
            Components.Add(explosionParticles);

            HitFXParticles = new Particle3DSample.HitFXParticleSystem(this, content);
            HitFXParticles.DrawOrder = 100;
            HitFXParticles.Visible = false;
            Components.Add(HitFXParticles);
        }

        #region Window/Graphics control

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // Comes first so the device viewport read below is valid. GameOneTimeInit further down
            // reads myCamera and TextureMan, which exist only after LoadGraphicsContent has run
            // m_vSetupManagers.
            base.Initialize();

            //initialize split screen viewports
            defaultViewport = graphics.GraphicsDevice.Viewport;
            leftViewport = defaultViewport;
            rightViewport = defaultViewport;
                        
            // split screen viewports will be half the size of the regular viewport
            leftViewport.Width = leftViewport.Width / 2;
            rightViewport.Width = rightViewport.Width / 2;

            rightViewport.X = leftViewport.Width;

            // The 1280-wide back buffer requested in the constructor falls through all three bands
            // and keeps ViewScaleFactor at 1.0.
            if (defaultViewport.Width < 800)
            {
                ViewScaleFactor = 0.25f;
            }
            else if (defaultViewport.Width >= 800 && defaultViewport.Width < 1024)
            {
                ViewScaleFactor = 0.6f;
            }
            else if (defaultViewport.Width >= 1024 && defaultViewport.Width < 1280)
            {
                ViewScaleFactor = 0.75f;
            }

            // Screen region inset from the edges, computed by the utility helper with 20.0f and
            // stored for later layout.
            TitleSafeArea = gameFuncs.GetTitleSafeArea(20.0f, graphics);

            // Create the audio bits
            audioEngine = new AudioEngine("exisle.xgs");
            waveBank = new WaveBank(audioEngine, "Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, "Sound Bank.xsb");

            // One time init of stuffs
            GameOneTimeInit();

            // Start title music
            LaunchTitleScreen();
        }

        /// <summary>
        /// Gives the game a chance to load any graphical content that it needs.
        /// </summary>
        protected override void LoadGraphicsContent(bool loadAllContent)
        {
            // Setup our managers
            m_vSetupManagers();
            // Each call first replaces every manager with a fresh instance through
            // m_vSetupManagers, then loads loading-screen graphics into their own manager and
            // sprite data into the main one; loadAllContent is not consulted.
            TextureMan.LoadLoadingGraphicData(content_loadingscreen, graphics);
            SpriteMan.LoadSpriteData(content, graphics);
        }

        /// <summary>
        /// Unloads all content from the current content manager.
        /// </summary>
        protected override void UnloadGraphicsContent(bool unloadAllContent)
        {
            // unload our content
            if (unloadAllContent)
            {
                // Only the main manager is emptied, and only when all content is requested;
                // mission, terrain and loading-screen assets stay in their own managers.
                content.Unload();
            }
        }
        #endregion Window/Graphics control

        #region one-time intitialization

        /// <summary>
        /// Needs the graphics device and the managers from LoadGraphicsContent. It sets the shared
        /// camera's aspect ratio from the full viewport (1280/720 gives about 1.78), initializes
        /// the weather sprites with 5000, builds the bonus-text system on the texture manager and
        /// zeroes all five Last... input timer fields.
        /// </summary>
        public void GameOneTimeInit()
        {
            // Update camera with display res...
            myCamera.aspectRatio = (float)graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;

            weatherSprites = new PointSpriteClass(graphics);
            weatherSprites.Init(5000);

            BonusText = new BonusTextSystemClass(graphics, TextureMan);
            myInputTimers = new GameTimerClass();
            myInputTimers.LastDPAD = myInputTimers.LastLeftTrigger = myInputTimers.LastRightTrigger = myInputTimers.LastLeftThumb = myInputTimers.LastRightThumb = 0.0f;
        }
        /// <summary>
        /// Builds new, empty manager, camera, terrain, water and projectile objects; whatever the
        /// previous instances had loaded can no longer be reached through these fields.
        /// </summary>
        private void m_vSetupManagers()
        {
            this.ModelMan = new ModelManager();
            this.SpriteMan = new SpriteManager();
            this.TextureMan = new TextureManager();
            this.myCamera = new Camera();
            this.myTerrain = new TerrainClass();
            this.myWater = new WaterClass();
            this.myParticles = new ProjectileClass();
            this.Window.Title = "EXisled - The Game";
        }
        #endregion one-time intitialization        

        #region new game

        /// <summary>
        /// Games/rounds logic
        /// </summary>
        /// <param name="gameTime"></param>
        private void NewSinglePlayerGame(GameTime gameTime)
        {
            // kill exit timer
            ExitGamePending = false;

            // start fresh!
            random = new Random(gameTime.TotalGameTime.Milliseconds);

            // NEW STUFF
            myPlayerInfo = new PlayerManagerClass();
            // Two player slots are set up. Both get the full-screen viewport and its aspect ratio,
            // and slot 1 is then marked as the AI side.
            myPlayerInfo.SetNumPlayers(2, 1);

            myPlayerInfo.Players[0].SetCameraAspectRatio((float)graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height);
            myPlayerInfo.Players[1].SetCameraAspectRatio((float)graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height);

            myPlayerInfo.Players[0].PlayerView = defaultViewport;
            myPlayerInfo.Players[1].PlayerView = defaultViewport;
            myPlayerInfo.Players[1].Type = "AI";

            myPlayerInfo.Players[0].myIndex = primplayer;
            // Single player always starts on mission 3 here. Terrain and model loading, AI
            // difficulty and AddSinglePlayerEvents all read this number.
            myPlayerInfo.Players[0].MissionNumber = 3;

            NewSinglePlayerRound(gameTime);

            // The help timeouts are started after the round has loaded, timed from this frame's
            // game time.
            myHelp.Reset();
            myHelp.StartATimeout(gameTime);
            myHelp.StartBTimeout(gameTime);
            myHelp.StartXTimeout(gameTime);
        }

        /// <summary>
        /// Same start sequence as single player, but with a split screen and no help timeouts; the
        /// round setup picks the mission number itself.
        /// </summary>
        private void NewMultiPlayerGame(GameTime gameTime)
        {
            // kill exit timer
            ExitGamePending = false;

            // start fresh!
            random = new Random(gameTime.TotalGameTime.Milliseconds);

            // NEW STUFF
            myPlayerInfo = new PlayerManagerClass();
            myPlayerInfo.SetNumPlayers(2, 2);

            // Player 0 draws in the left half, player 1 in the right.
            myPlayerInfo.Players[0].PlayerView = leftViewport;
            myPlayerInfo.Players[1].PlayerView = rightViewport;
            myPlayerInfo.Players[0].SetCameraAspectRatio((float)leftViewport.Width / (float)leftViewport.Height);
            // Both halves are the same size, so the left half's ratio serves for both: 640/720 is
            // about 0.89 at 1280x720.
            myPlayerInfo.Players[1].SetCameraAspectRatio((float)leftViewport.Width / (float)leftViewport.Height);

            NewMultiPlayerRound(gameTime);

            myHelp.Reset();
        }

        /// <summary>
        /// Queues mission events only in game type 0, chosen by player 0's mission number. Mission
        /// 0 adds 300 down to 0 in steps of 60; mission 1 adds 600 and 540, then 180 down to 0;
        /// missions 2 to 8 add 1200 and 1140, then 180 down to 0. Any other number adds nothing.
        /// UpdateMissionIntro calls it on the frame the fly-over finishes.
        /// </summary>
        private void AddSinglePlayerEvents()
        {
            if (GameType == 0)
            {
                // Missions
                if (myPlayerInfo.Players[0].MissionNumber == 0)
                {
                    Mission.AddEvent(300);
                    Mission.AddEvent(240);
                    Mission.AddEvent(180);
                    Mission.AddEvent(120);
                    Mission.AddEvent(60);
                    Mission.AddEvent(0);
                }
                else if (myPlayerInfo.Players[0].MissionNumber == 1)
                {
                    Mission.AddEvent(600);
                    Mission.AddEvent(540);
                    Mission.AddEvent(180);
                    Mission.AddEvent(120);
                    Mission.AddEvent(60);
                    Mission.AddEvent(0);
                }
                else if (myPlayerInfo.Players[0].MissionNumber == 2)
                {
                    Mission.AddEvent(1200);
                    Mission.AddEvent(1140);
                    Mission.AddEvent(180);
                    Mission.AddEvent(120);
                    Mission.AddEvent(60);
                    Mission.AddEvent(0);
                }
                else if (myPlayerInfo.Players[0].MissionNumber == 3)
                {
                    Mission.AddEvent(1200);
                    Mission.AddEvent(1140);
                    Mission.AddEvent(180);
                    Mission.AddEvent(120);
                    Mission.AddEvent(60);
                    Mission.AddEvent(0);
                }
                else if (myPlayerInfo.Players[0].MissionNumber == 4)
                {
                    Mission.AddEvent(1200);
                    Mission.AddEvent(1140);
                    Mission.AddEvent(180);
                    Mission.AddEvent(120);
                    Mission.AddEvent(60);
                    Mission.AddEvent(0);
                }
                else if (myPlayerInfo.Players[0].MissionNumber == 5)
                {
                    Mission.AddEvent(1200);
                    Mission.AddEvent(1140);
                    Mission.AddEvent(180);
                    Mission.AddEvent(120);
                    Mission.AddEvent(60);
                    Mission.AddEvent(0);
                }
                else if (myPlayerInfo.Players[0].MissionNumber == 6)
                {
                    Mission.AddEvent(1200);
                    Mission.AddEvent(1140);
                    Mission.AddEvent(180);
                    Mission.AddEvent(120);
                    Mission.AddEvent(60);
                    Mission.AddEvent(0);
                }
                else if (myPlayerInfo.Players[0].MissionNumber == 7)
                {
                    Mission.AddEvent(1200);
                    Mission.AddEvent(1140);
                    Mission.AddEvent(180);
                    Mission.AddEvent(120);
                    Mission.AddEvent(60);
                    Mission.AddEvent(0);
                }
                else if (myPlayerInfo.Players[0].MissionNumber == 8)
                {
                    Mission.AddEvent(1200);
                    Mission.AddEvent(1140);
                    Mission.AddEvent(180);
                    Mission.AddEvent(120);
                    Mission.AddEvent(60);
                    Mission.AddEvent(0);
                }
            }
        }

        /// <summary>
        /// Resets per-round screen state, reloads terrain and mission content for player 0's
        /// mission number, and rebuilds ships and power-ups from the mission data. It expects
        /// myPlayerInfo to be set up already, as NewSinglePlayerGame does.
        /// </summary>
        private void NewSinglePlayerRound(GameTime gameTime)
        {
            this.iShowRepairIcon = 0;
            // PlayerShips is null before the first round; after that it is the previous mission
            // builder's list, and that list is emptied here.
            if (PlayerShips != null)
            {
                this.PlayerShips.Clear();
            }

            this.AchievementDrawCounter = 0;
            ShowBuyWeapons[0] = false;
            ShowBuyWeapons[1] = false;
            ExitGamePending = false;

            this.DrawWeaponPurchase = false;
            this.BuyWeaponLeftScale = 0;
            this.BuyWeaponRightScale = 0;
            this.BuyWeaponLeftButtonScaleMod = 0;
            this.BuyWeaponRightButtonScaleMod = 0;

            this.BuyWeaponLeftScale2 = 0;
            this.BuyWeaponRightScale2 = 0;
            this.BuyWeaponLeftButtonScaleMod2 = 0;
            this.BuyWeaponRightButtonScaleMod2 = 0;

            // The old terrain assets are unloaded from their own manager before the new mission's
            // graphics load, then the terrain is set up for the same mission number.
            this.myTerrain.UnloadMissionGraphics(content_terraindata);
            this.myTerrain.LoadMissionGraphics(content_terraindata, myPlayerInfo.Players[0].MissionNumber);
            this.myTerrain.SetUpTerrain(graphics, myPlayerInfo.Players[0].MissionNumber);

            this.myWater.SetUpTerrain(graphics);
            this.BonusText.Init();

            // Load a new mission
            this.Mission = new MissionBuilderClass(ref this.graphics, ref this.ModelMan, ref this.content, ref this.TextureMan, ref this.soundBank);
            // A new builder for each round; its round timer starts from this frame's game time.
            this.Mission.UpdateRoundTimer(gameTime);
            // Mission models are swapped in the separate mission manager, leaving the main
            // manager's assets loaded.
            this.ModelMan.UnloadMissionData(this.content_missiondata);
            this.ModelMan.LoadMissionData(this.content_missiondata, myPlayerInfo.Players[0].MissionNumber);

            // Let's restore all players with original positions and data from level critter data content!
            this.Mission.ExtractMissionDataFromModel(1, ref myPlayerInfo, ref myTerrain, ref gameTime);
            // From here on both fields share the builder's lists instead of holding copies.
            this.PlayerShips = this.Mission.PlayerShips;
            PowerUps = this.Mission.PowerUps;

            // Waypoints have to exist before the loop below, which looks up the "AirPatrol1" and
            // "WaterPatrol1" collections by name.
            WaypointManager.ClearAll();
            CreateWaypoints(myPlayerInfo.Players[0].MissionNumber);

            ships = 0;
            // Only active ships are set up. AI difficulty is 10 minus the current player's mission
            // number, so mission 3 gives 7.
            while (ships < PlayerShips.Count)
            {
                if (PlayerShips[ships].IsActive() == true)
                {
                    PlayerShips[ships].SetViewport(myPlayerInfo.Players[0].PlayerView, myPlayerInfo.Players[0].PlayerView);
                    PlayerShips[ships].AdjustAIDifficulty(10 - myPlayerInfo.GetCurrentPlayer().MissionNumber);

                    if (this.GameType == 0)
                    {
                        PlayerShips[ships].DisableRebuilding();
                    }    

                    // Only AI-owned aircraft and boats get patrol routes; ships of any other kind,
                    // or with another owner, keep what the mission data gave them.
                    if (PlayerShips[ships].Owner.Type == "AI")
                    {
                        if (PlayerShips[ships].IsAircraft() == true)
                        {
                            PlayerShips[ships].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                            // Each aircraft starts at a random waypoint index from 0 to 3, so
                            // aircraft sharing the route spread out along it.
                            PlayerShips[ships].CurrentWaypoint = random.Next(0, 4);
                        }
                        else if (PlayerShips[ships].IsBoat() == true)
                        {
                            PlayerShips[ships].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                        }
                    }
                }
                ships++;
            }

            // The player's camera and round state are reset before GetNextUnit(0) is called; the
            // particle systems are made visible only after that.
            this.myPlayerInfo.Players[0].Camera.StopShake();
            this.myPlayerInfo.Players[0].NewRound();

            GetNextUnit(0);
            explosionParticles.Visible = true;
            HitFXParticles.Visible = true;
        }

        /// <summary>
        /// Like the single-player round, but always on mission 7. It adds a command carrier for
        /// player 1, gives each player six lives and calls GetNextUnit for both slots.
        /// </summary>
        private void NewMultiPlayerRound(GameTime gameTime)
        {
            // Clear Data
            if (this.PlayerShips != null)
            {
                this.PlayerShips.Clear();
            }

            // Forced to 7 on every multiplayer round; all terrain and model loading below reads
            // this value.
            myPlayerInfo.Players[0].MissionNumber = 7;

            this.myTerrain.UnloadMissionGraphics(content_terraindata);
            this.myTerrain.LoadMissionGraphics(content_terraindata, myPlayerInfo.Players[0].MissionNumber);
            this.myTerrain.SetUpTerrain(graphics, myPlayerInfo.Players[0].MissionNumber);

            this.myWater.SetUpTerrain(graphics);
            this.BonusText.Init();

            this.AchievementDrawCounter = 0;
            this.PlayerOneAlive = true;
            this.PlayerTwoAlive = true;

            this.DrawWeaponPurchase = false;
            this.DrawWeaponPurchase2 = false;
            this.BuyWeaponLeftScale = 0;
            this.BuyWeaponRightScale = 0;
            this.BuyWeaponLeftButtonScaleMod = 0;
            this.BuyWeaponRightButtonScaleMod = 0;

            this.BuyWeaponLeftScale2 = 0;
            this.BuyWeaponRightScale2 = 0;
            this.BuyWeaponLeftButtonScaleMod2 = 0;
            this.BuyWeaponRightButtonScaleMod2 = 0;

            ShowBuyWeapons[0] = false;
            ShowBuyWeapons[1] = false;

            // Load a new mission
            this.Mission = new MissionBuilderClass(ref this.graphics, ref this.ModelMan, ref this.content, ref this.TextureMan, ref this.soundBank);
            this.Mission.UpdateRoundTimer(gameTime);
            this.ModelMan.UnloadMissionData(this.content_missiondata);
            this.ModelMan.LoadMissionData(this.content_missiondata, myPlayerInfo.Players[0].MissionNumber);

            // Let's restore all players with original positions and data from level critter data content!
            this.Mission.ExtractMissionDataFromModel(1, ref myPlayerInfo, ref myTerrain, ref gameTime);
            this.PlayerShips = this.Mission.PlayerShips;
            PowerUps = this.Mission.PowerUps;

            WaypointManager.ClearAll();
            CreateWaypoints(myPlayerInfo.Players[0].MissionNumber);

            // setup command carrier
            CraftClass CommandCarrier = new CraftClass(5, this.ModelMan, this.graphics, content, this.TextureMan, this.soundBank, new Vector3(100.0f, 45.0f, 100.0f), myPlayerInfo.Players[1], myTerrain, gameTime);
            this.PlayerShips.Add(CommandCarrier);

            ships = 0;
            while (ships < PlayerShips.Count)
            {
                if (PlayerShips[ships].IsActive() == true)
                {
                    PlayerShips[ships].AdjustMultiplayerDifficulty();
                    
                    // Types 5 and 0 get no patrol route; other active aircraft and boats use the
                    // same patrol collections as in single player.
                    if((PlayerShips[ships].Type != 5) && (PlayerShips[ships].Type != 0))
                        {
                        if (PlayerShips[ships].IsAircraft() == true)
                        {
                            PlayerShips[ships].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                            PlayerShips[ships].CurrentWaypoint = random.Next(0, 4);
                        }
                        else if (PlayerShips[ships].IsBoat() == true)
                        {
                            PlayerShips[ships].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                        }
                    }


                    // Ships of type 68 are made indestructible.
                    if (PlayerShips[ships].Type == 68)
                    {
                        PlayerShips[ships].SetIndestructable();
                    }

                    if (PlayerShips[ships].Type == 68)
                    {
                        PlayerShips[ships].SetIndestructable();
                    }


                }
                ships++;
            }

            this.myPlayerInfo.Players[0].Camera.StopShake();
            this.myPlayerInfo.Players[0].NewRound();

            this.myPlayerInfo.Players[1].Camera.StopShake();
            this.myPlayerInfo.Players[1].NewRound();

            // Slot 0 is read from controller One and slot 1 from controller Two.
            this.myPlayerInfo.Players[0].myIndex = PlayerIndex.One;
            this.myPlayerInfo.Players[1].myIndex = PlayerIndex.Two;

            // Lives are set to six for each player at the start of every multiplayer round.
            this.myPlayerInfo.Players[0].Lives = 6;
            this.myPlayerInfo.Players[1].Lives = 6;

            // The current player is set back to slot 0 before each slot's GetNextUnit call.
            this.myPlayerInfo.iCurPlayer = 0;

            GetNextUnit(0);
            GetNextUnit(1);
        }

        /// <summary>
        /// Starts the "nightmare" cue only when there is none yet, or the old one is disposed or
        /// has stopped, so calling this while the music plays leaves it alone. A new cue is fetched
        /// each time instead of replaying the old one.
        /// </summary>
        private void LaunchTitleScreen()
        {
            if (cueIntroMusic == null)
            {
                cueIntroMusic = soundBank.GetCue("nightmare");
                cueIntroMusic.Play();
            }
            else if (cueIntroMusic.IsDisposed || cueIntroMusic.IsPlaying == false)
            {
                cueIntroMusic = soundBank.GetCue("nightmare");
                cueIntroMusic.Play();
            }
        }

        #endregion new Game

        #region Update and Draw

        /// <summary>
        /// This is where all the game logic is updated
        /// </summary>
        /// <param name="gameTime">Snapshot of the game timing values provided by the framework.</param>
        protected override void Update(GameTime gameTime)
        {
            // Handle user input

            UpdateInput(gameTime);

            // Handle game menu stuffs
            audioEngine.Update();
            // UpdateInput and the audio engine run every frame, even when the window is inactive.
            // The screen updates and base.Update, which drives the registered components such as
            // the particle systems, run only while the window is active.
            if (IsActive)
            {
                if (CurrentMenu == -1)
                {
                    UpdateLoadScreen(gameTime);
                }
                else if (CurrentMenu == 0)
                {
                    UpdateTitle(gameTime);
                }
                else if (CurrentMenu == 1)
                {
                    UpdateMissionBriefing(gameTime);
                }
                else if (CurrentMenu == 2)
                {
                    // The fly-over intro runs only when GameType is 0 and the intro has not yet
                    // finished. Every other game type goes straight to the main game update.
                    if ((Screen_Mission.IntroDrawn) || (GameType != 0))
                    {
                        UpdateMainGame(gameTime);

                        // Update floating text
                        this.BonusText.UpdateAllText();
                    }
                    else
                    {
                        UpdateMissionIntro(gameTime);
                    }

                }
                else if (CurrentMenu == 3)
                {
                    UpdateGameOver(gameTime);
                }
                else if (CurrentMenu == 4)
                {
                    // Floating text keeps animating on the mission-complete screen, updated before
                    // that screen's own logic.
                    this.BonusText.UpdateAllText();
                    UpdateMissionComplete(gameTime);
                }
                else if (CurrentMenu == 5)
                {
                    UpdateHelp(gameTime);
                }
                else if (CurrentMenu == 6)
                {
                    UpdateGameTypeSelection(gameTime);
                }

                base.Update(gameTime);
            }
        }

        /// <summary>
        /// Runs once per frame as a step machine over Screen_Mission flags. It places the camera
        /// above the start point, waits a quarter of Delay, shows the start sprite for one Delay,
        /// pans to the objective, shows the objective sprite for one Delay, then marks the intro as
        /// drawn. Power-ups keep updating the whole time, against the current player's camera.
        /// </summary>
        private void UpdateMissionIntro(GameTime gameTime)
        {
            // update particle effects and bonus pickups each frame
            this.pups = 0;
            while (this.pups < PowerUps.Count)
            {
                PowerUps[pups].Update(gameTime, myPlayerInfo.GetCurrentPlayer().Camera);
                this.pups++;
            }

            // Fades in the current sprite by 10 alpha per frame, capped at 255: from 0 it reaches
            // 250 after 25 frames, and the 26th frame's 260 is cut back to 255.
            if ((Screen_Mission.DrawSprite == true) && (Screen_Mission.Alpha < 255))
            {
                Screen_Mission.Alpha += 10;
                if (Screen_Mission.Alpha > 255)
                    Screen_Mission.Alpha = 255;
            }

            if (Screen_Mission.FirstPointDrawn == false)
            {
                // The camera is set at height 250, 75 units along +Z from the start point, and
                // aimed at the start point's height one unit along -Z.
                myPlayerInfo.GetCurrentPlayer().Camera.position = new Vector3(Screen_Mission.StartingPos.X, 250, Screen_Mission.StartingPos.Z + 75);
                myPlayerInfo.GetCurrentPlayer().Camera.target = new Vector3(Screen_Mission.StartingPos.X, Screen_Mission.StartingPos.Y, Screen_Mission.StartingPos.Z - 1);

                // Delay is compared against total milliseconds, so the wait here is a quarter of
                // it: a Delay of 4000 gives 1000 ms before the start sprite shows.
                Screen_Mission.FirstDelay = gameTime.TotalGameTime.TotalMilliseconds + (Screen_Mission.Delay / 4);
                Screen_Mission.FirstPointDrawn = true;

                myPlayerInfo.GetCurrentPlayer().Camera.UpdateCamera(gameTime);
            }

            if (Screen_Mission.FirstPointDrawn == true)
            {
                if (gameTime.TotalGameTime.TotalMilliseconds > Screen_Mission.FirstDelay)
                {
                    if (Screen_Mission.StartingPointShown == false)
                    {
                        // The start sprite stays up for one full Delay. The cue plays only once,
                        // because StartingPointShown stops this block from running again.
                        Screen_Mission.StartingPointTimeout = gameTime.TotalGameTime.TotalMilliseconds + Screen_Mission.Delay;
                        Screen_Mission.StartingPointShown = true;
                        Screen_Mission.DrawSprite = true;
                        Screen_Mission.SpriteID = 53;

                        myPlayerInfo.GetCurrentPlayer().Camera.UpdateCamera(gameTime);

                        soundBank.PlayCue("GainLife");
                    }
                }
            }

            if (Screen_Mission.StartingPointShown == true)
            {
                if (gameTime.TotalGameTime.TotalMilliseconds > Screen_Mission.StartingPointTimeout)
                {
                    if (Screen_Mission.ObjectiveShown == false)
                    {
                        Screen_Mission.DrawSprite = false;
                        Screen_Mission.Alpha = 0;

                        // Camera and target move together by 4 units per frame on X and Z, which
                        // keeps the view direction. A step taken from anywhere 2 to 6 units out
                        // lands within 2 units of the objective, so the pan cannot overshoot back
                        // and forth.
                        if (myPlayerInfo.GetCurrentPlayer().Camera.position.X > Screen_Mission.ObjectivePos.X + 2.0f)
                        {
                            myPlayerInfo.GetCurrentPlayer().Camera.position.X -= 4.0f;
                            myPlayerInfo.GetCurrentPlayer().Camera.target.X -= 4.0f;
                        }
                        if (myPlayerInfo.GetCurrentPlayer().Camera.position.Z > Screen_Mission.ObjectivePos.Z + 2.0f)
                        {
                            myPlayerInfo.GetCurrentPlayer().Camera.position.Z -= 4.0f;
                            myPlayerInfo.GetCurrentPlayer().Camera.target.Z -= 4.0f;
                        }
                        if (myPlayerInfo.GetCurrentPlayer().Camera.position.X < Screen_Mission.ObjectivePos.X - 2.0f)
                        {
                            myPlayerInfo.GetCurrentPlayer().Camera.position.X += 4.0f;
                            myPlayerInfo.GetCurrentPlayer().Camera.target.X += 4.0f;
                        }
                        if (myPlayerInfo.GetCurrentPlayer().Camera.position.Z < Screen_Mission.ObjectivePos.Z - 2.0f)
                        {
                            myPlayerInfo.GetCurrentPlayer().Camera.position.Z += 4.0f;
                            myPlayerInfo.GetCurrentPlayer().Camera.target.Z += 4.0f;
                        }

                        // single player camera
                        myPlayerInfo.GetCurrentPlayer().Camera.UpdateCamera(gameTime);

                        // check to see if camera has reached objective
                        float distance = Vector3.Distance(new Vector3(myPlayerInfo.GetCurrentPlayer().Camera.position.X, 0,myPlayerInfo.GetCurrentPlayer().Camera.position.Z), 
                            new Vector3(Screen_Mission.ObjectivePos.X, 0, Screen_Mission.ObjectivePos.Z));

                        // The distance ignores height, and the pan can stop before either axis is
                        // within 2: offsets of 3 and 3 give about 4.24, which is under 5.
                        if(distance < 5)
                        {
                            Screen_Mission.ObjectiveShown = true;
                            Screen_Mission.DrawSprite = true;
                            Screen_Mission.SpriteID = 54;
                            // The objective sprite stays for one Delay; later frames take the else
                            // branch and wait for this timeout.
                            Screen_Mission.ObjectiveTimeout = gameTime.TotalGameTime.TotalMilliseconds + Screen_Mission.Delay;

                            soundBank.PlayCue("GainBonus");
                        }
                    }
                    else if (Screen_Mission.ObjectiveShown == true)
                    {
                        if (gameTime.TotalGameTime.TotalMilliseconds > Screen_Mission.ObjectiveTimeout)
                        {
                            Screen_Mission.DrawSprite = false;
                            // Once IntroDrawn is set, Update sends later frames to UpdateMainGame
                            // instead, so this block, and AddSinglePlayerEvents with it, runs once
                            // per intro.
                            Screen_Mission.IntroDrawn = true;

                            if (GameType == 0)
                            {
                                AddSinglePlayerEvents();
                            }
                        }
                    }

                }
            }
        }
        #endregion Update and Draw
    }
}
