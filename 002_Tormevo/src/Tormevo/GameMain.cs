/*
 * Runs the game's top-level loop: it sets up the graphics device, audio, content managers and
 * hidden particle components, then drives play through a menu state number that Update dispatches
 * on every frame. Initialize depends on base.Initialize having called LoadContent, which builds
 * the managers that GameOneTimeInit then uses. Starting a game creates myPlayerInfo and then a
 * round. Each round swaps terrain and mission content, builds a fresh MissionBuilderClass, takes
 * its ships and power-ups, assigns patrol waypoints, picks each player's first unit and reveals
 * the particle systems. The rest of the game shares state through PlayerShips, Mission,
 * myPlayerInfo and CurrentMenu.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ModelManagerClass;
using SpriteManagerClass;
using EnvironmentClassNamespace;
using CameraClass;
using GameUtility;
using Particle3DSample;
using TextureManagerClass;
using MissionBuilderClassNamespace;
using WaypointManagerClassNamespace;
using CraftNamespace;
using PowerupNamespace;

namespace Tormevo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
#region Game private variable members
        private int iPowerBarMax = 3; //The max number of health bars the players can recieve in a game. 3 is the default.
        private int radius;
        private int iVelocity;
        private int iDifficulty;
        private int special;
        private int powerup = 0;

        private int Healthbar_width = 0;
        private int Healthbar_height = 0;
        private int WeaponChoices = 9; //aka how many weapons there are for the Buy Weapon Screen. Increment this if new weapons are added.
        private bool LoadingUpdated = true; //An optimization to stop playing with convertstoinaltitle
        /// <summary>
        /// Indexed by player (0 or 1); both round setups set both entries back to false.
        /// </summary>
        private bool[] ShowBuyWeapons = new bool[2];//Used to make it so that the buy weapons screen only pops up once per round.
        /// <summary>
        /// Copied into Players[0].myIndex by both new-game paths, so it must be set before a game
        /// starts.
        /// </summary>
        private PlayerIndex primplayer;
        double angle = 0;
        private int iRing = 0;
        private float x, y, iY;
        private int ix, iy, bars = 0;
        private Rectangle Weaponbox;
        private Rectangle Source;
        private Rectangle Target;
        private float fCameraZoomOnStart;
        private float fCameraPanOnStart;
        private bool PlayerOneAlive = true;
        private bool PlayerTwoAlive = true;
        private bool bShowBuyScreen;
        private int iShowRepairIcon = 0;
        private int iRepairAlpha = 0;
        private Rectangle rect;
        private bool bRepairDir = true;
        private bool bRet;
        private GameUtils gameFuncs = new GameUtils();
        private bool DisplayDebugInfo=false;
        private int Ranval;
        System.Random random = new System.Random();
        private int ships = 0;
        private int pups = 0;
        private int bullets = 0;
        private int targets = 0;
        private int iloop=0;
        private long bulletcount = 0;
        private int iNextAvailShip = 0;
        private bool Cheat=false;
        /// <summary>
        /// Filled from the real device viewport in Initialize; it is empty until then.
        /// </summary>
        private Rectangle TitleSafeArea = new Rectangle();
        /// <summary>
        /// Initialize picks this from the viewport width. For example, 640 gives 0.25, 800 gives
        /// 0.6, 1024 gives 0.75, and 1280 or wider keeps 1.0.
        /// </summary>
        private float ViewScaleFactor = 1.0f; //Used for screen shattering on lower res devices.
        /// <summary>
        /// Update dispatches on this value: -1 load screen, 0 title, 1 briefing, 2 main game, 3
        /// game over, 4 mission complete, 5 help, 6 game type, 8 difficulty. The starting value -2
        /// and the value 7 match no branch, so in those states only input and audio are updated.
        /// </summary>
        private int CurrentMenu = -2;

        //Mission specific item IDs for terrain load: add new missions here.
        private int[] MissionDetail = new int[] { 2, 3, 8, 11, 14, 17, 20, 23 };
        /// <summary>
        /// Holds eight entries, like its neighbours MissionDetail, MissionModels and treemodel; a
        /// mission added per the comment above gets one entry in each table.
        /// </summary>
        private int[] MissionTrees = new int[] { 25, 26, 27, 28, 29, 30, 31, 32 };
        private int[] MissionModels = new int[] { 80, 4, 7, 10, 13, 16, 19, 22 };
        private int[] treemodel = new int[] { 5, 6, 9, 12, 15, 18, 21, 24 };
        //for art specific random spawning
        private int[] CreateID = new int[] { 1, 3, 8, 10, 7, 2, 9 };
        private int[] CreateAirID = new int[] { 6, 11, 13 };


        private float fDistance;
        private int NumCreateAir=0;

        //Timer Variables used for averaging FPS
        double Timer1 = 0;
        double Timer2 = 0;
        double Timer1Result = 0;
        double Timer2Result = 0;

        int NumCreateVehicle = 0;
        int NumCreate = 0; //Snow, rain or sandstorms
        int AircraftCount = 0;
        int BoatCount = 0;
        int VehicleCount = 0;
        int CommandCarrierCount = 0; //Used in the final mission, but can be extended to 16 players sometime.

        //Achievement Display
        int AchievementDrawCounter = 0;
        int AchivementID = 0; //0=First Shot,1=First Aircraft Kill,2=First Boat Kill,3=First Vehicle Kill
        //4=First Death,5=Target!,6=You and the Targets Against the World,7=Update01
        float AchievementRot = 0.0f;

        bool StartLoadingOtherGraphics = false;
        int LoadingFadeIn = 0;
        bool DrawWeaponPurchase = false;
        int BuyWeapon_CurChoice = 1; //start at 1 instead of 0.
        bool DrawWeaponPurchase2 = false;
        int BuyWeapon_CurChoice2 = 1; //start at 1 instead of 0.

        //Buy Weapon button placements.
        float BuyWeaponLeftButtonScaleMod = 0;
        float BuyWeaponRightButtonScaleMod = 0;
        float BuyWeaponLeftScale = 0;
        float BuyWeaponRightScale = 0;

        //Buy Weapon button placements for second player
        float BuyWeaponLeftButtonScaleMod2 = 0;
        float BuyWeaponRightButtonScaleMod2 = 0;
        float BuyWeaponLeftScale2 = 0;
        float BuyWeaponRightScale2 = 0;

        //Used to start the game only after X components have been loaded.
        private int LoadedState = 0;
        /// <summary>
        /// After each round this is the same list object as Mission.PlayerShips. Clearing it at the
        /// start of the next round therefore empties the old mission's list itself.
        /// </summary>
        public List<CraftClass> PlayerShips;
        public List<PowerUpClass> PowerUps;
        private bool ReconnectController;
        private GamePadState currentState1;
        private GamePadState currentState2;
        private KeyboardState newState;
        private bool ExitGamePending = false;
        private IAsyncResult result;
        private bool GameSaveRequested;
        private int GameType;
        private bool GamePadConnected;

        // graphic members
        GraphicsDeviceManager graphics;
        ContentManager content; //General content for the purposes of Scene swapping.
        /// <summary>
        /// Unloading a ContentManager releases only the assets it loaded. Mission, terrain and
        /// loading-screen data can therefore be swapped without touching what `content` holds.
        /// </summary>
        ContentManager content_missiondata; //Used to swap mission data dynamically
        ContentManager content_terraindata; //Used to swap terrain data dynamically
        /// <summary>
        /// Filled in LoadContent through TextureMan.LoadLoadingGraphicData.
        /// </summary>
        ContentManager content_loadingscreen; //Used to house killer bubble models for the intro.

        // BonusText class
        BonusTextSystemClass BonusText;

        //Objects
        ModelManagerClass.ModelManager ModelMan;
        SpriteManagerClass.SpriteManager SpriteMan;
        TextureManagerClass.TextureManager TextureMan;
        /// <summary>
        /// Its aspect ratio is set in GameOneTimeInit; each player's own camera is set per game in
        /// NewSinglePlayerGame or NewMultiPlayerGame.
        /// </summary>
        CameraClass.Camera myCamera;
        /// <summary>
        /// Null until a new single or multiplayer game creates it; both round methods dereference
        /// it straight away.
        /// </summary>
        GameUtility.PlayerManagerClass myPlayerInfo;
        GameUtility.GameTimerClass myInputTimers;
        EnvironmentClassNamespace.TerrainClass myTerrain;
        EnvironmentClassNamespace.WaterClass myWater;
        EnvironmentClassNamespace.ProjectileClass myParticles;
        MissionBuilderClass Mission;
        /// <summary>
        /// Built once for the whole run; each round clears it and refills it for the current
        /// mission before ships ask it for patrol collections.
        /// </summary>
        WaypointManagerClass WaypointManager = new WaypointManagerClass();

        private float TargetAngle;

        // sound member
        AudioEngine audioEngine;
        WaveBank waveBank;
        SoundBank soundBank;
        /// <summary>
        /// Stays null until LaunchTitleScreen first asks the sound bank for the title cue.
        /// </summary>
        Cue cueIntroMusic;

        //Fonts
        SpriteFont Materhorn;

        //Viewports
        Viewport defaultViewport;
        /// <summary>
        /// Both halves are derived from defaultViewport in Initialize; only the multiplayer game
        /// uses them.
        /// </summary>
        Viewport leftViewport;
        Viewport rightViewport;

        //Spritesystem
        EnvironmentClassNamespace.PointSpriteClass weatherSprites;

        int weatherType;

        bool Closeup = false;
        bool GameOver = false;
        bool MissionComplete = false;

        //Keyboard
        KeyboardState oldState;

        //Particle Engine
        ParticleSystem explosionParticles;
        ParticleSystem bulletParticles;
        ParticleSystem HitFXParticles;
        ParticleSystem bulletadvParticles;
        ParticleSystem pulseParticles;
        ParticleSystem smokeParticles;

        //Screens
        Screen_TitleScreen Screen_Title = new Screen_TitleScreen();
        Screen_SpinnerScreen Screen_MissionSelect = new Screen_SpinnerScreen(); 
        Screen_GameTypeClass Screen_GameType = new Screen_GameTypeClass();
        Screen_DifficultyClass Screen_Difficulty = new Screen_DifficultyClass();
        /// <summary>
        /// Its IntroDrawn flag decides whether Update runs the campaign intro or the main game
        /// while CurrentMenu is 2.
        /// </summary>
        Screen_MissionScreen Screen_Mission = new Screen_MissionScreen();
        /// <summary>
        /// Uses the same screen type as the mission screen, held as a separate instance so help
        /// state doesn't mix with mission state.
        /// </summary>
        Screen_MissionScreen Screen_Help = new Screen_MissionScreen();
        Screen_GameOverScreen Screen_GameOver = new Screen_GameOverScreen();
        Screen_MissionCompleteScreen Screen_MissionComplete = new Screen_MissionCompleteScreen();
        Screen_MainGameScreen Screen_MainGame = new Screen_MainGameScreen();
        HelpClass myHelp = new HelpClass();

#endregion

        #region GameSettings
        /// <summary>
        /// Requests the device settings and adds six particle components, all drawn at order 100
        /// and hidden. A round makes them visible once a mission is loaded.
        /// </summary>
        public GameMain()
        {
            Guide.SimulateTrialMode = true; //Set to true; Use this to test TrialMode
            // GraphicsDeviceManager is created here in the constructor so the game can find it
            // when it creates the device.
            graphics = new GraphicsDeviceManager(this);
            // All four managers share the game's service provider. Each can still be unloaded on
            // its own, which is what the round setup relies on when it swaps missions.
            content = new ContentManager(this.Services); //Have to declare the content path for the purposes of Scene swapping.
            content_missiondata = new ContentManager(this.Services); //Have to declare the content path for the purposes of Scene swapping.
            content_terraindata = new ContentManager(this.Services); //Have to declare the content path for the purposes of Scene swapping.
            content_loadingscreen = new ContentManager(this.Services);

            //Settings
            graphics.PreferMultiSampling = true;
            graphics.IsFullScreen = true;
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            graphics.MinimumPixelShaderProfile = ShaderProfile.PS_2_0;
            graphics.ApplyChanges();

            #region Controller
            // Added to Components so base.Update keeps gamer services running each frame alongside
            // the particle systems.
            GamerServicesComponent gamerServices = new GamerServicesComponent(this);
            Components.Add(gamerServices);
            gamerServices.Enabled = true;
            #endregion
            #region PARTICLE EFFECTS
            //Handle explosions
            explosionParticles = new ExplosionParticleSystem(this, content);
            // Setting Visible to false stops Draw only. Enabled is left untouched, so the
            // component still takes part in the base Update calls.
            explosionParticles.DrawOrder = 100;
            explosionParticles.Visible = false;
            Components.Add(explosionParticles);

            //handle smoke
            smokeParticles = new SmokePlumeParticleSystem(this,content);
            smokeParticles.DrawOrder = 100;
            smokeParticles.Visible = false;
            Components.Add(smokeParticles);
           
            //Handle Bullets
            bulletParticles = new BulletParticleSystem(this, content);
            // Both round methods hand this system to each player's first unit after GetNextUnit.
            bulletParticles.DrawOrder = 100;
            bulletParticles.Visible = false;
            Components.Add(bulletParticles);

            //Handle Bullets Enemy
            bulletadvParticles = new BulletAdvParticleSystem(this, content);
            bulletadvParticles.DrawOrder = 100;
            bulletadvParticles.Visible = false;
            Components.Add(bulletadvParticles);

            //Handle pulse effects
            pulseParticles = new PulseCanonParticleSystem(this, content);
            // Configured the same way as the systems above: draw order 100, hidden until a round
            // starts.
            pulseParticles.DrawOrder = 100;
            pulseParticles.Visible = false;
            Components.Add(pulseParticles);

            //Handle Bullet Hit FX
            HitFXParticles = new HitFXParticleSystem(this, content);
            HitFXParticles.DrawOrder = 100;
            HitFXParticles.Visible = false;
            Components.Add(HitFXParticles);
            #endregion
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // base.Initialize must run first. It calls LoadContent, which builds
            // TextureMan, myCamera and the other managers that GameOneTimeInit uses. It also
            // initializes the particle components added in the constructor.
            base.Initialize();
            //Set the Viewports
            defaultViewport = graphics.GraphicsDevice.Viewport;
            // Viewport is a struct, so these assignments copy it and the halves can be edited
            // without changing defaultViewport.
            leftViewport = defaultViewport;
            rightViewport = defaultViewport;
            // Integer halving: a 1280-wide screen gives two 640-wide views with the right one
            // starting at X 640. An odd width such as 1281 still gives 640 each, leaving the last
            // column unused.
            leftViewport.Width = leftViewport.Width / 2;
            rightViewport.Width = rightViewport.Width / 2;
            rightViewport.X = leftViewport.Width;

            // Checked from smallest width up, so only the first matching threshold applies.
            if (defaultViewport.Width < 800)
                ViewScaleFactor = 0.25f;
            else if (defaultViewport.Width < 1024)
                ViewScaleFactor = 0.6f;
            else if (defaultViewport.Width < 1280)
                ViewScaleFactor = 0.75f;

            TitleSafeArea = defaultViewport.TitleSafeArea;

            // The wave bank and sound bank both need the engine, so the engine must be created
            // first.
            audioEngine = new AudioEngine("exisle.xgs");
            waveBank = new WaveBank(audioEngine, "Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, "Sound Bank.xsb");

            // Relies on the managers already created by LoadContent during
            // base.Initialize. The title music cue needs soundBank, so the audio setup above has
            // to come first.
            GameOneTimeInit();
            // Only starts the title music here; nothing in this method changes CurrentMenu.
            LaunchTitleScreen();
        }
        
        /// <summary>
        /// Called from base.Initialize. The managers must exist before the two loads below use
        /// TextureMan and SpriteMan.
        /// </summary>
        protected override void LoadContent()
        {
            m_vSetupManagers();
            TextureMan.LoadLoadingGraphicData(content_loadingscreen, graphics);
            SpriteMan.LoadSpriteData(content, graphics);
        }

        /// <summary>
        /// Only `content` is unloaded here.
        /// </summary>
        protected override void UnloadContent()
        {
            {
                content.Unload();
            }
        }
        
        /// <summary>
        /// Needs myCamera and TextureMan, so it must run after LoadContent. The float casts keep
        /// the aspect ratio from being cut down by integer division: 1280/720 gives about 1.778
        /// instead of 1.
        /// </summary>
        public void GameOneTimeInit()
        {
            myCamera.aspectRatio = (float)graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;
            weatherSprites = new PointSpriteClass(graphics);
            weatherSprites.Init(5000);//Test.
            BonusText = new BonusTextSystemClass(graphics,TextureMan);
            myInputTimers = new GameTimerClass();
            // Chained assignment zeroes all five input timers in one statement.
            myInputTimers.LastDPAD = myInputTimers.LastLeftTrigger = myInputTimers.LastRightTrigger = myInputTimers.LastLeftThumb = myInputTimers.LastRightThumb = 0;
        }

        /// <summary>
        /// Only constructs empty managers; no content is loaded here, which is why LoadContent
        /// calls this first.
        /// </summary>
        private void m_vSetupManagers()
        {
            ModelMan = new ModelManager();
            SpriteMan = new SpriteManager();
            TextureMan = new TextureManager();
            myCamera = new Camera();
            myTerrain = new TerrainClass();
            myWater = new WaterClass();
            myParticles = new ProjectileClass();
            this.Window.Title = "EXisled - The Game";
        }

        /// <summary>
        /// Builds a two-player setup on one full-screen view, with player 1 driven by AI, and then
        /// runs the first round. The help prompts are reset and their timeouts started after the
        /// round is built.
        /// </summary>
        private void NewSinglePlayerGame(GameTime gameTime)
        {
            ExitGamePending = false;
            // Seeds from the milliseconds part (0 to 999) of total game time, so at most 1000
            // distinct seeds are possible.
            random = new System.Random(gameTime.TotalGameTime.Milliseconds);
            myPlayerInfo = new PlayerManagerClass();
            myPlayerInfo.SetNumPlayers(2, 1); //2 players, 1 split.
            // Both players use the device viewport's ratio, since both draw into the same
            // full-screen view.
            myPlayerInfo.Players[0].SetCameraAspectRatio((float)graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height);
            myPlayerInfo.Players[1].SetCameraAspectRatio((float)graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height);
            myPlayerInfo.Players[0].PlayerView = defaultViewport;
            myPlayerInfo.Players[1].PlayerView = defaultViewport;
            // NewSinglePlayerRound tests Owner.Type against this exact string to decide which
            // ships get patrol waypoints.
            myPlayerInfo.Players[1].Type = "AI";
            myPlayerInfo.Players[0].myIndex = primplayer;
            NewSinglePlayerRound(gameTime);
            myHelp.Reset();
            myHelp.StartATimeout(gameTime);
            myHelp.StartBTimeout(gameTime);
            myHelp.StartXTimeout(gameTime);
        }

        /// <summary>
        /// Gives each player half the screen and runs the first multiplayer round. Unlike the
        /// single-player path, no player is marked as AI and no help timeouts are started.
        /// </summary>
        private void NewMultiPlayerGame(GameTime gameTime)
        {
            ExitGamePending = false;
            random = new System.Random(gameTime.TotalGameTime.Milliseconds);
            myPlayerInfo = new PlayerManagerClass();
            myPlayerInfo.SetNumPlayers(2, 2);//2 players, 2 splits.
            myPlayerInfo.Players[0].PlayerView = leftViewport;
            myPlayerInfo.Players[1].PlayerView = rightViewport;
            myPlayerInfo.Players[0].SetCameraAspectRatio((float)leftViewport.Width / (float)leftViewport.Height);
            // Both players use leftViewport's ratio. The two halves always have the same width, so
            // this matches the right view too: 640/720 gives about 0.889.
            myPlayerInfo.Players[1].SetCameraAspectRatio((float)leftViewport.Width / (float)leftViewport.Height);
            NewMultiPlayerRound(gameTime);
            myHelp.Reset();
        }

        /// <summary>
        /// Acts only for CLASSIC_ONE games. For mission numbers 0 to 7 it adds six events, largest
        /// first and ending at 0; any other mission number adds none.
        /// </summary>
        private void AddSinglePlayerEvents()
        {
            if (GameType == (int)GameClass.GameTypes.CLASSIC_ONE)
            {
                if (myPlayerInfo.Players[0].MissionNumber == 0)
                {
                    // Mission 0 steps down from 300 to 0 in steps of 60.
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
                    // Missions 2 to 6 all use this same list.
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
                    Mission.AddEvent(10); //MISSIONID 22 SPECIAL
                    Mission.AddEvent(4); 
                    Mission.AddEvent(3); 
                    Mission.AddEvent(2); 
                    Mission.AddEvent(1); 
                    Mission.AddEvent(0);
                }
            }
        }

        /// <summary>
        /// Resets the per-round UI state, then reloads terrain and mission content for
        /// Players[0].MissionNumber. It builds a new MissionBuilderClass, takes its ships and
        /// power-ups, prepares every active ship, and selects the first unit.
        /// </summary>
        private void NewSinglePlayerRound(GameTime gameTime)
        {
            iShowRepairIcon = 0;
            fCameraZoomOnStart = 25.0f;
            fCameraPanOnStart = 15.0f;
            iPowerBarMax = 3;
            // Runs before Mission is replaced, while this still refers to the previous mission's
            // list.
            if (PlayerShips != null) PlayerShips.Clear();
            AchievementDrawCounter = 0;
            ShowBuyWeapons[0] = false;
            ShowBuyWeapons[1] = false;
            ExitGamePending = false;
            DrawWeaponPurchase = false;
            BuyWeaponLeftScale = 0;
            BuyWeaponRightScale = 0;
            BuyWeaponLeftButtonScaleMod = 0;
            BuyWeaponRightButtonScaleMod = 0;
            BuyWeaponLeftScale2 = 0;
            BuyWeaponRightScale2 = 0;
            BuyWeaponLeftButtonScaleMod2 = 0;
            BuyWeaponRightButtonScaleMod2 = 0;

            // Unloading comes before loading so the previous mission's terrain assets are released
            // before the new set is read into the same manager.
            myTerrain.UnloadMissionGraphics(content_terraindata);
            myTerrain.LoadMissionGraphics(content_terraindata, myPlayerInfo.Players[0].MissionNumber);
            myTerrain.SetUpTerrain(graphics,myPlayerInfo.Players[0].MissionNumber);
            myWater.SetUpTerrain(graphics);
            BonusText.Init();
            // A new builder is made each round, so nothing from the previous round's mission
            // carries over.
            Mission = new MissionBuilderClass(ref graphics, ref ModelMan, ref content, ref TextureMan,ref soundBank);
            Mission.UpdateRoundTimer(gameTime);
            // Same unload-then-load order as the terrain, using the mission-data manager.
            ModelMan.UnloadMissionData(content_missiondata);
            ModelMan.LoadMissionData(content_missiondata,myPlayerInfo.Players[0].MissionNumber);
            Mission.ExtractMissionDataFromModel(1,ref myPlayerInfo,ref myTerrain, ref gameTime);

            // Read only after ExtractMissionDataFromModel, so the list reflects this round's
            // extraction.
            PlayerShips = Mission.PlayerShips;
            PowerUps = Mission.PowerUps;
            // Waypoints are rebuilt before the loop below, which looks up the "AirPatrol1" and
            // "WaterPatrol1" collections.
            WaypointManager.ClearAll();
            CreateWaypoints(myPlayerInfo.Players[0].MissionNumber);

            // Uses the class field `ships` as the loop index.
            for (ships = 0; ships < PlayerShips.Count; ships++)
            {
                if (PlayerShips[ships].IsActive())
                {
                    PlayerShips[ships].SetViewport(myPlayerInfo.Players[0].PlayerView, myPlayerInfo.Players[0].PlayerView);
                    // The first argument falls as missions advance: mission 0 passes 10 and
                    // mission 7 passes 3. It is read through GetCurrentPlayer rather than
                    // Players[0].
                    PlayerShips[ships].AdjustAIDifficulty((10-myPlayerInfo.GetCurrentPlayer().MissionNumber), iDifficulty);
                    if (GameType == (int)GameClass.GameTypes.CLASSIC_ONE)
                    {
                        PlayerShips[ships].DisableRebuilding();
                    }
                    if (PlayerShips[ships].Owner.Type == "AI")
                    {
                        if (PlayerShips[ships].IsAircraft())
                        {
                            PlayerShips[ships].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                            // Next(0, 4) returns 0 to 3, since the upper bound is excluded.
                            PlayerShips[ships].CurrentWaypoint = random.Next(0, 4);
                        }
                        else if (PlayerShips[ships].IsBoat())
                        {
                            PlayerShips[ships].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                        }
                    }
                }
            }
            //Camera Setting Door
            myPlayerInfo.Players[0].Camera.StopShake();
            myPlayerInfo.Players[0].NewRound();
            GetNextUnit(0); //Set Current Issue Fix, Always Grab the 1st Unit.
            myPlayerInfo.Players[0].GetCurrentUnit().SetParticleSystem(bulletParticles); //Add this after GetNextUnit...important!
            // The particle systems stay hidden from construction until the first round makes
            // them visible.
            explosionParticles.Visible = true; smokeParticles.Visible = true; bulletParticles.Visible = true; bulletadvParticles.Visible = true; pulseParticles.Visible = true; HitFXParticles.Visible = true;
        }
        
        //NEW MULTIPLAYER GAME
        private void NewMultiPlayerRound(GameTime gameTime)
        {
            // Multiplayer always plays mission 7, whatever mission number was set before, and adds
            // a command carrier owned by player 1.
            if (PlayerShips != null) PlayerShips.Clear();
            myPlayerInfo.Players[0].MissionNumber = 7;
            myTerrain.UnloadMissionGraphics(content_terraindata);
            myTerrain.LoadMissionGraphics(content_terraindata, myPlayerInfo.Players[0].MissionNumber);
            myTerrain.SetUpTerrain(graphics, myPlayerInfo.Players[0].MissionNumber);
            myWater.SetUpTerrain(graphics);
            BonusText.Init();
            AchievementDrawCounter = 0;
            PlayerOneAlive = true;
            PlayerTwoAlive = true;
            DrawWeaponPurchase = false;
            DrawWeaponPurchase2 = false;
            BuyWeaponLeftScale = 0;
            BuyWeaponRightScale = 0;
            BuyWeaponLeftButtonScaleMod = 0;
            BuyWeaponRightButtonScaleMod = 0;
            BuyWeaponLeftScale2 = 0;
            BuyWeaponRightScale2 = 0;
            BuyWeaponLeftButtonScaleMod2 = 0;
            BuyWeaponRightButtonScaleMod2 = 0;
            ShowBuyWeapons[0] = false;
            ShowBuyWeapons[1] = false;
            Mission = new MissionBuilderClass(ref graphics, ref ModelMan, ref content, ref TextureMan, ref soundBank);
            Mission.UpdateRoundTimer(gameTime);
            ModelMan.UnloadMissionData(content_missiondata);
            ModelMan.LoadMissionData(content_missiondata, myPlayerInfo.Players[0].MissionNumber);
            Mission.ExtractMissionDataFromModel(1, ref myPlayerInfo, ref myTerrain, ref gameTime);

            PlayerShips = Mission.PlayerShips;
            PowerUps = Mission.PowerUps;
            WaypointManager.ClearAll();
            CreateWaypoints(myPlayerInfo.Players[0].MissionNumber);
            //Add the CommandCarrier
            CraftClass CommandCarrierOne = new CraftClass(5, ModelMan, graphics, content, TextureMan, soundBank, new Vector3(100,45,100), myPlayerInfo.Players[1], myTerrain, gameTime);
            PlayerShips.Add(CommandCarrierOne);
            

            for (ships = 0; ships < PlayerShips.Count; ships++)
            {
                if (PlayerShips[ships].IsActive())
                {
                    PlayerShips[ships].AdjustMultiplayerDifficulty();
                    // Command carriers and edifices are left without patrol waypoints; only other
                    // aircraft and boats get them.
                    if (PlayerShips[ships].Type != (int)GameClass.CraftClassTypes.MULTIPLAYER_COMMANDCARRIER && PlayerShips[ships].Type != (int)GameClass.CraftClassTypes.EDIFICE) 
                    {
                        if (PlayerShips[ships].IsAircraft())
                        {
                            PlayerShips[ships].SetWaypointCollection(WaypointManager.GetCollection("AirPatrol1"));
                            PlayerShips[ships].CurrentWaypoint = random.Next(0, 4);
                        }
                        else if (PlayerShips[ships].IsBoat())
                        {
                            PlayerShips[ships].SetWaypointCollection(WaypointManager.GetCollection("WaterPatrol1"));
                        }
                    }
                    // Ships of type 68 are made indestructible.
                    if (PlayerShips[ships].Type == 68)
                    {
                        PlayerShips[ships].SetIndestructable(); //The Players can't destroy this ship
                    }
                    if (PlayerShips[ships].Type == 68)
                    {
                        PlayerShips[ships].SetIndestructable(); //The Players can't destroy this ship
                    }

                }
            }
            //Camera Setting Door
            myPlayerInfo.Players[0].Camera.StopShake(); //clears our camera shake.
            myPlayerInfo.Players[0].NewRound();
            myPlayerInfo.Players[1].Camera.StopShake(); //clears our camera shake.
            myPlayerInfo.Players[1].NewRound();
            myPlayerInfo.Players[0].myIndex = primplayer;
            // Both players start each multiplayer round with 6 lives.
            myPlayerInfo.Players[0].Lives = 6;
            myPlayerInfo.Players[1].Lives = 6;
            myPlayerInfo.iCurPlayer = 0; //This doesn't get set for some reason.
            GetNextUnit(0); //Set Current Issue Fix, Always Grab the 1st Unit.! This will update the particle engine pointer to player[0]
            myPlayerInfo.Players[0].GetCurrentUnit().SetParticleSystem(bulletParticles); //Add this after GetNextUnit...important!
            GetNextUnit(1); //Set Current Issue Fix, Always Grab the 1st Unit.! This will update the particle engine pointer to player[1]
            myPlayerInfo.Players[1].GetCurrentUnit().SetParticleSystem(bulletParticles); //Add this after GetNextUnit...important!
            // Makes the particle systems visible, as the single-player round does.
            explosionParticles.Visible = true; smokeParticles.Visible = true; bulletParticles.Visible = true; bulletadvParticles.Visible = true; pulseParticles.Visible = true; HitFXParticles.Visible = true;
        }

#endregion

#region Game Content Methods
        /// <summary>
        /// Gets a new cue when there is none or the old one is disposed or stopped, because an XACT
        /// cue cannot be replayed once it has stopped. If the music is already playing it is left
        /// alone, so repeated calls don't stack tracks.
        /// </summary>
        private void LaunchTitleScreen()
        {
            //Global Menu Music
            if (cueIntroMusic == null)
            {
                cueIntroMusic = soundBank.GetCue("nightmare");
                cueIntroMusic.Play();
            }
            else if(cueIntroMusic.IsDisposed || !cueIntroMusic.IsPlaying)
            {
                cueIntroMusic = soundBank.GetCue("nightmare");
                cueIntroMusic.Play();
            }
        }
#endregion

        #region GameState Update

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            int iTotalElapsed = gameTime.ElapsedRealTime.Milliseconds;
            // Read before UpdateInput so that call sees this frame's keyboard state.
            newState = Keyboard.GetState();
            // Input and audio are updated even while the window is inactive.
            UpdateInput(gameTime);
            audioEngine.Update();
            // When inactive, components still update through base.Update but the menu and game
            // logic are frozen.
            if (!IsActive)
            {
                base.Update(gameTime);
                return;
            }
            if (CurrentMenu == -1)
                UpdateLoadScreen(gameTime);
            else if (CurrentMenu == 0)
                UpdateTitle(gameTime);
            else if (CurrentMenu == 1)
                UpdateMissionBriefing(gameTime);
            else if (CurrentMenu == 2)
            {
                // Non-campaign games go straight to play. A campaign shows its intro first, until
                // Screen_Mission reports IntroDrawn.
                if (Screen_Mission.IntroDrawn || GameType != (int)GameClass.GameTypes.CAMPAIGN)
                {
                    UpdateMainGame(gameTime);
                    BonusText.UpdateAllText();
                }
                else
                {
                    UpdateMissionIntro(gameTime);
                }
            }
            else if (CurrentMenu == 3)
                UpdateGameOver(gameTime);
            else if (CurrentMenu == 4)
            {
                // Bonus text keeps animating on the mission-complete screen.
                BonusText.UpdateAllText();
                UpdateMissionComplete(gameTime);
            }
            else if (CurrentMenu == 5)
                UpdateHelp(gameTime);
            else if (CurrentMenu == 6)
                UpdateGameTypeSelection(gameTime);
            else if (CurrentMenu == 8)
                UpdateDifficultySelection(gameTime);


            // Updates the registered components, including the particle systems and gamer
            // services.
            base.Update(gameTime);
        }
        #endregion
    }
}
