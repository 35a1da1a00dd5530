/*
 * Models one map unit, a boat, aircraft, tank or fixed building, chosen by an integer Type that
 * Initialize turns into a model, turret layout, speeds, health, skin and weapon slots. Each frame
 * Update steers toward a Target or along a looping waypoint route, runs aircraft take-off and
 * landing, moves over the terrain grid, and plays the sinking, crash or timed rebuild that follows
 * destruction. FindClosestTarget and ShootAtTarget aim turrets and call Shoot, which spends ammo
 * and spawns bullets from the turret matrices that DrawEffect last stored. Hits arrive through
 * CheckCollision and TakeDamage, which drain shields before Health.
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
using TextureManagerClass;
using WaypointManagerClassNamespace;
using EnvironmentClassNamespace;
using GameUtility;
using CameraClass;

namespace CraftNamespace
{
    /// <summary>
    /// One instance per unit on the map. Initialize sets the behaviour flags (Helicopter, Fighter,
    /// Vehicle, Movable, PermanentStructure, LandingPad) once from Type, and the other methods
    /// mostly branch on those flags. A few places test Type directly: 0 and 5 in Shoot and
    /// AdjustMultiplayerDifficulty, 4 and 68 in FindClosestTarget, 5 and 13 in Update, 5 and 68 in
    /// the skin checks, and 64 and up in DrawShadow.
    /// </summary>
    public class CraftClass
    {
        //model attributes
        BasicEffect effect;
        /// <summary>
        /// Effect index and effect count for the per-mesh effect loop in DrawEffect and Draw_OLD.
        /// Because they are fields, they keep the last mesh's values after a draw.
        /// </summary>
        int ieffect;
        int iEffectTotal;

        /// <summary>
        /// False only for the fixed structures, types 64 and up. Immobile craft skip waypoint
        /// movement, never count as boats, and skip the player ammo check in Shoot. Unlike movable
        /// craft, they still draw every mesh after Health reaches 0.
        /// </summary>
        bool Movable;

        /// <summary>
        /// Loop index that TryToLand and FindClosestTarget use to walk the PlayerShips list. As a
        /// field it keeps the last index reached after either call.
        /// </summary>
        int ships;
        /// <summary>
        /// Loop index for the target-lead loops in ShootAtTarget.
        /// </summary>
        int ilead;
        /// <summary>
        /// Loop index over the model's meshes in DrawShadow.
        /// </summary>
        int iloop;

        /// <summary>
        /// Viewports of the two split-screen players, set by SetViewport. IsVisible tests the first
        /// one from the screen origin and applies the second one's X and Y offsets.
        /// </summary>
        public Viewport PlayerView1;
        public Viewport PlayerView2;
        /// <summary>
        /// Screen positions of BodyPosition projected into each viewport. They are recomputed by
        /// UpdateScreenVect each time DrawEffect runs, so IsVisible sees the position as of the
        /// last draw.
        /// </summary>
        public Vector3 ScreenVect1;
        public Vector3 ScreenVect2;

        /// <summary>
        /// Per-craft weapon tables indexed by slot number. SelectedWeapon is the primary slot.
        /// SelectedWeapon2 and SelectedWeapon3 are extra streams fired with it, or -1 when unused.
        /// SelectedWeaponSecondary is the slot DropBomb spends and the non-primary path of
        /// CanShootNow checks.
        /// </summary>
        public GameUtility.WeaponSystem PlayerWeapons;

        /// <summary>
        /// Supplies the angle helpers getTargetAngle, getTargetAngleChange and getAngleChange used
        /// for aiming and steering.
        /// </summary>
        GameUtils gameFuncs = new GameUtils();
        /// <summary>
        /// Scratch value for CanShootNow: the primary weapon's delay in milliseconds after any
        /// RapidFire cut.
        /// </summary>
        float FireDelay;
        /// <summary>
        /// Fire upgrades, off until the Activate methods set them. Shoot adds extra bullets for
        /// each one that is on, fanned around the hull heading rather than the turret aim.
        /// </summary>
        bool TripleFire, QuadFire, SideFire, RapidFire;
        /// <summary>
        /// Shared model store. CraftModel indexes its myModel array, so all craft of one kind draw
        /// through the same Model and the same BasicEffect objects.
        /// </summary>
        ModelManager ModelMan;
        GraphicsDeviceManager GraphicsMan;
        ContentManager ContentMan;
        /// <summary>
        /// Texture and effect store. Skins are picked by the TextureID fields and bullet textures
        /// by weapon slot.
        /// </summary>
        TextureManager TexMan;
        /// <summary>
        /// Source of the engine, weapon, hit and death cues.
        /// </summary>
        SoundBank soundBank;
        /// <summary>
        /// Team of this craft. Friend and foe are told apart by comparing Owner.Name, and AI
        /// control by Owner.GetPlayerType() returning "AI".
        /// </summary>
        public PlayerClass Owner;
        /// <summary>
        /// Terrain height grid. A position maps to a cell by dividing its X and Z by 6.
        /// </summary>
        public TerrainClass Terrain;
        /// <summary>
        /// Counts down once per Shoot call and resets to 2 after it drops below 0. The extra weapon
        /// streams play their sound only while it is 0 or below.
        /// </summary>
        int iSoundDelay;

        /// <summary>
        /// Looping engine cue. PlayEngineSound creates it on demand and StopEngineSound disposes
        /// it.
        /// </summary>
        Cue engineCue;

        /// <summary>
        /// Bullet pool for the primary weapon and every turret. Initialize creates it for every
        /// type.
        /// </summary>
        public BulletClass myBullets;
        /// <summary>
        /// Extra pools created only for Type 5, for the SelectedWeapon2 and SelectedWeapon3
        /// streams. They stay null for other types, and every use checks for null.
        /// </summary>
        public BulletClass myBullets2;
        public BulletClass myBullets3;

        /// <summary>
        /// Points paid by each stage of GetScoreValue. The default is 100 unless a type block sets
        /// another value.
        /// </summary>
        int ScoreValue;

        /// <summary>
        /// Index into ModelMan.myModel, chosen per Type.
        /// </summary>
        int CraftModel;

        /// <summary>
        /// Mesh names looked up in the model. BodyName is the hull. Each TurretName mesh gets its
        /// own turret matrix when NumTurrets covers it; any other mesh is drawn with the hull
        /// transform.
        /// </summary>
        string BodyName;
        string TurretName1;
        string TurretName2;
        string TurretName3;
        string TurretName4;
        string TurretName5;
        string TurretName6;
        string TurretName7;
        string TurretName8;

        /// <summary>
        /// Number of turret meshes driven by the turret fields, from 0 to 8. It decides how many
        /// TurretRotation, TurretOffset and TurretMatrix sets ShootAtTarget, Shoot and DrawEffect
        /// use.
        /// </summary>
        int NumTurrets;
        /// <summary>
        /// World units moved per Update along BodyRotation.Y. It is also added to the velocity of
        /// every bullet the craft fires.
        /// </summary>
        public float Speed;
        string EngineSound;
        string DeathSound;
        string HitSound;

        /// <summary>
        /// First texture of the normal skin. DrawEffect adds CurrentTexture to it, so
        /// NumNormalTextures consecutive textures form an animation.
        /// </summary>
        public int TextureIDNormal;
        /// <summary>
        /// Texture drawn on every mesh while HitCounter is non-zero.
        /// </summary>
        int TextureIDHit;

        /// <summary>
        /// NumNormalTextures is the number of skin frames, CurrentTexture the frame shown, and
        /// NextTextureUpdate the counter that advances it once every 21 Updates.
        /// </summary>
        int NumNormalTextures;
        int CurrentTexture;
        int NextTextureUpdate;

        //matrices
        public Matrix TurretMatrixA;
        /// <summary>
        /// World matrices written by DrawEffect: BodyMatrix for the hull and TurretMatrixA to H for
        /// the turret meshes. Elsewhere only their Translation is read, as the muzzle point in
        /// Shoot and the aiming origin in ShootAtTarget.
        /// </summary>
        public Matrix BodyMatrix;
        public Matrix TurretMatrixB;
        public Matrix TurretMatrixC;
        public Matrix TurretMatrixD;
        public Matrix TurretMatrixE;
        public Matrix TurretMatrixF;
        public Matrix TurretMatrixG;
        public Matrix TurretMatrixH;

        //vectors
        Vector3 BodyScale;
        /// <summary>
        /// Angles in degrees. Y is the heading: 0 moves along +X and 90 along +Z. X is the bank or
        /// pitch used by fighters and crashes, and Z is the roll applied while sinking.
        /// </summary>
        public Vector3 BodyRotation;
        /// <summary>
        /// While set, Shoot spawns nothing. Update clears it once myBullets reports no active
        /// bullets.
        /// </summary>
        bool ClearBulletBuffer;
        /// <summary>
        /// World position. X and Z lie on the ground plane and Y is the height.
        /// </summary>
        public Vector3 BodyPosition;
        /// <summary>
        /// World heading of turret A in degrees. It does not depend on the hull heading, because
        /// DrawEffect cancels BodyRotation.Y out of the turret's own rotation. On helicopters the
        /// same field holds the rotor spin angle.
        /// </summary>
        public Vector3 TurretRotationA;
        /// <summary>
        /// Headings of turrets B to H, in the same world frame as TurretRotationA.
        /// </summary>
        Vector3 TurretRotationB;
        Vector3 TurretRotationC;
        Vector3 TurretRotationD;
        Vector3 TurretRotationE;
        Vector3 TurretRotationF;
        Vector3 TurretRotationG;
        Vector3 TurretRotationH;
        /// <summary>
        /// Turret mount points in the hull's frame. DrawEffect turns them with the hull heading
        /// before adding BodyPosition.
        /// </summary>
        public Vector3 TurretOffsetA;
        public Vector3 TurretOffsetB;
        public Vector3 TurretOffsetC;
        public Vector3 TurretOffsetD;
        public Vector3 TurretOffsetE;
        public Vector3 TurretOffsetF;
        public Vector3 TurretOffsetG;
        public Vector3 TurretOffsetH;

        //holders
        Matrix[] boneTransforms;

        //graphics

        public ProjectileClass Flash;

        /// <summary>
        /// Set only by the Type 5 block.
        /// </summary>
        Vector2 BombSize;
        /// <summary>
        /// Kind of craft; Initialize derives everything else from it. Values 64 and up are
        /// structures, which DrawShadow skips.
        /// </summary>
        public int Type;

        //attributes
        float MaxSpeed;
        /// <summary>
        /// Largest heading change allowed in one steering step, in degrees.
        /// </summary>
        float MaxAngleChange;
        /// <summary>
        /// Speed added per acceleration step.
        /// </summary>
        float SpeedInc;
        /// <summary>
        /// X is the current and Y the maximum hit points. CurrentHealth and MaxHealth truncate them
        /// to int.
        /// </summary>
        public Vector2 Health;
        /// <summary>
        /// Same current and maximum layout as Health. Shields soak damage only while ShieldsActive
        /// is set.
        /// </summary>
        Vector2 Shields;
        /// <summary>
        /// Shield points gained per 60 ms of game time, applied by RegenShields.
        /// </summary>
        float ShieldRegenRate;
        bool ShieldsActive;
        /// <summary>
        /// Set once the death animation finishes; IsSunk reports it.
        /// </summary>
        bool Sunk;
        /// <summary>
        /// When false, Update, drawing, shadows, visibility, range and collision checks all return
        /// at once.
        /// </summary>
        bool Active;
        /// <summary>
        /// Set when health first reaches 0, so that Update can play the death cue once more. For
        /// sinking craft that happens at once if visible; for crashing craft it happens on impact.
        /// </summary>
        bool NeedToPlaySinkSound;
        /// <summary>
        /// Height at which a sinking craft counts as sunk.
        /// </summary>
        float SinkDepth;
        /// <summary>
        /// Choose the death animation in Update: sink, crash into the ground, or neither. With
        /// neither, the craft is marked sunk at once.
        /// </summary>
        bool SinksWhenDead;
        bool CrashesWhenDead;
        /// <summary>
        /// Frames left to show the hit texture. TakeDamage sets it to 10 and Update counts it down
        /// while the craft is alive.
        /// </summary>
        int HitCounter;
        /// <summary>
        /// Engagement radius, measured on the ground plane. RadarBonus is added to it at every
        /// comparison.
        /// </summary>
        float Range;
        float RadarBonus;

        public int MaxCrateDrop;

        //cooldown weapon ticker
        public double LastFired;

        //altitude for airplanes, helicopters
        float Altitude;
        /// <summary>
        /// Altitude is the top and AltitudeMin the bottom of the flying band above terrain height /
        /// 6. AltitudeMin is also the height a helicopter climbs to when taking off.
        /// </summary>
        float AltitudeMin;

        //cargo amount
        List<System.Int32> CargoHold;
        /// <summary>
        /// Capacity of CargoHold, 9,999,999 items.
        /// </summary>
        int MaxCargo;

        bool Selected;
        /// <summary>
        /// When true, ground movement onto a terrain cell whose raw height is above 15 is refused.
        /// Aircraft and tanks turn it off.
        /// </summary>
        bool CollidesWithTerrain;
        /// <summary>
        /// When true, DrawEffect replaces every mesh texture with the TextureID textures.
        /// Structures that keep the model's own textures turn it off.
        /// </summary>
        bool TextureOverride;

        //air crafts
        bool Helicopter;
        /// <summary>
        /// Helicopter or Fighter makes IsAircraft true. That switches incoming damage to the
        /// versus-air table, turns on altitude following, moves shadows onto the terrain, and
        /// enables nose firing for fighters.
        /// </summary>
        bool Fighter;
        /// <summary>
        /// Set for tanks. Vehicles keep their height when following waypoints and are never counted
        /// as boats.
        /// </summary>
        bool Vehicle;
        /// <summary>
        /// Flight states. Landing descends to LandingTargetHeight and then sets Landed. TakingOff
        /// climbs out, and for fighters runs the two-stage run to TakeOffTarget1 and
        /// TakeOffTarget2. While any of the three is set, steering input, firing and the general
        /// forward step are blocked.
        /// </summary>
        public bool Landed;
        bool TakingOff;
        /// <summary>
        /// Only the Z of each take-off target is tested in Update.
        /// </summary>
        Vector3 TakeOffTarget1;
        bool TakeOffTarget1Reached;
        Vector3 TakeOffTarget2;
        bool TakeOffTarget2Reached;
        public bool Landing;
        /// <summary>
        /// When set, TakeDamage ignores every hit, on shields and health alike.
        /// </summary>
        bool Indestructable;
        /// <summary>
        /// Marks craft that TryToLand accepts as pads, types 68 and 69.
        /// </summary>
        bool LandingPad;
        /// <summary>
        /// While active, Update holds Speed at twice MaxSpeed until game time passes
        /// AfterburnerTimeout, in milliseconds.
        /// </summary>
        bool AfterburnerActive;
        double AfterburnerTimeout;

        /// <summary>
        /// Turn lock for aircraft chasing a target. While TurnLimiter is set, the heading stays
        /// fixed until game time passes TurningTimeout.
        /// </summary>
        double TurningTimeout;
        bool TurnLimiter;

        /// <summary>
        /// Stage reached in GetScoreValue, from 0 to 11.
        /// </summary>
        int LastScoreGiven;

        /// <summary>
        /// Index of the waypoint being steered to in WaypointColl. It wraps to 0 after the last
        /// waypoint.
        /// </summary>
        public int CurrentWaypoint;
        public WaypointCollection WaypointColl;

        /// <summary>
        /// Current enemy. It is cleared when it dies or moves beyond twice the engagement radius.
        /// </summary>
        CraftClass Target;
        /// <summary>
        /// Destroyed permanent structures rebuild instead of sinking. PermRegenTimer holds the game
        /// time of the next step and PermRegenInc the step length, 10 000 ms.
        /// </summary>
        bool PermanentStructure;
        double PermRegenTimer;
        double PermRegenInc;
        /// <summary>
        /// True during a rebuild. RebuiltAmount grows from 0 toward 1 in steps of 0.1 and sets the
        /// drawn height while the rebuild runs.
        /// </summary>
        bool Rebuilding;
        float RebuiltAmount;
        /// <summary>
        /// Display name for the type. AdjustAIDifficulty and AdjustMultiplayerDifficulty compare it
        /// with "HQ".
        /// </summary>
        public string TypeName;

        /// <summary>
        /// Terrain cell of the last position tested; scratch shared by Update and DrawShadow.
        /// </summary>
        int imapx;
        int imapy;
        /// <summary>
        /// Candidate X and Z for the next step, held until the terrain check accepts it.
        /// </summary>
        float fnewx, fnewy;

        /// <summary>
        /// Seeded in Initialize from the milliseconds component (0 to 999) of the game time, so
        /// craft created at the same component draw the same random values.
        /// </summary>
        Random random;

        /// <summary>
        /// Height a landing aircraft descends to: the pad's Y plus 12.
        /// </summary>
        float LandingTargetHeight;

        // ========================================================================================
        public CraftClass(int Type, ModelManager ModelMan,
                      GraphicsDeviceManager GraphicsMan, ContentManager ContentMan, TextureManager TexMan, SoundBank sbank, Vector3 BodyPosition, PlayerClass plref, TerrainClass terref, GameTime gtime)
        {
            // Construction only forwards to Initialize, which can also be called later to reset an
            // existing instance, possibly to a different type.
            Initialize(Type, ModelMan, GraphicsMan, ContentMan, TexMan, sbank, BodyPosition, plref, terref, gtime);
        }

        // ========================================================================================
        public void Initialize(int Type, ModelManager ModelMan,
                              GraphicsDeviceManager GraphicsMan, ContentManager ContentMan, TextureManager TexMan, SoundBank sbank, Vector3 BodyPosition, PlayerClass plref, TerrainClass terref, GameTime gtime)
        {
            // Starts the three-step sound cycle used by Shoot.
            iSoundDelay = 2;

            // Default skin; the type blocks and the owner checks at the end may overwrite it.
            TextureIDNormal = 31;

            Vehicle = false;

            Indestructable = false;

            // Seeded here, before the type blocks, because the tank types draw their MaxSpeed from
            // it.
            random = new Random(gtime.TotalGameTime.Milliseconds);

            TripleFire = false;
            RapidFire = false;
            SideFire = false;
            QuadFire = false;

            // A destroyed structure gains one rebuild step every 10 000 ms of game time.
            PermRegenInc = 10000;
            PermRegenTimer = 0;
            RebuiltAmount = 0;

            RebuiltAmount = 0.0f;
            Rebuilding = false;
            PermanentStructure = false;

            ClearBulletBuffer = false;

            // A new weapon table on every call, so calling Initialize again carries over no ammo
            // or slot changes.
            PlayerWeapons = new WeaponSystem();

            RadarBonus = 0;

            // Score staging starts at stage 0, which pays out on the first GetScoreValue call.
            LastScoreGiven = 0;
            ScoreValue = 100;

            TurnLimiter = false;

            //set altitude
            Altitude = 0;
            AltitudeMin = 0;

            //set target to null
            Target = null;

            //afterburner is off
            AfterburnerActive = false;

            Landing = false;
            TakingOff = false;

            LandingPad = false;

            Landed = false;
            LandingTargetHeight = 0;

            Helicopter = false;
            Fighter = false;

            // Defaults for an ordinary ship. The type blocks below override only what differs.
            TextureOverride = true;

            //sinks when dead
            SinksWhenDead = true;
            CrashesWhenDead = false;

            Movable = true;
            CollidesWithTerrain = true;
            Terrain = terref;

            Selected = false;

            DeathSound = "Sink";
            HitSound = "ShipHit";

            //assign player reference
            Owner = plref;

            //cargo hold defaults
            MaxCargo = 9999999;
            // Cargo is a stack of item-type codes; RemoveCargo takes from the end.
            CargoHold = new List<int>();

            //set weapon cooldown
            LastFired = 0;

            Sunk = false;
            Active = true;

            this.Type = Type;
            this.ModelMan = ModelMan;
            this.GraphicsMan = GraphicsMan;
            this.ContentMan = ContentMan;
            soundBank = sbank;

            BodyScale = new Vector3(1, 1, 1);

            BodyRotation = new Vector3(0, 0, 0);
            this.TexMan = TexMan;
            Speed = 0;
            this.BodyPosition = BodyPosition;
            HitCounter = 0;

            Range = 0;

            MaxCrateDrop = 0;

            // Shields start at 0 of a 100 maximum and switched off.
            Shields = new Vector2(0, 100);
            ShieldRegenRate = 0;
            ShieldsActive = false;

            //ship default
            CurrentWaypoint = 0;

            // The flash particle system is created only on the first Initialize, so a
            // reinitialised craft keeps its existing Flash.
            if (Flash == null)
            {
                Flash = new ProjectileClass();
                Flash.Init(GraphicsMan, ContentMan, 1, TexMan.myEffects[0]);
            }

            NumNormalTextures = 0;
            NextTextureUpdate = 0;
            CurrentTexture = 0;

            NeedToPlaySinkSound = false;

            // A new primary bullet pool on every call; bullets in flight before the call go with
            // the old pool.
            myBullets = new BulletClass(GraphicsMan);
            myBullets.Init(250, 0);

            SinkDepth = -10;

            // Each block below sets the model, mesh names, turret layout, speed, health and skin
            // for one Type. A Type with no block keeps the defaults set above. The blocks from 34
            // onward form one else-if chain, so at most one of 34 and 64 to 76 runs; the earlier
            // blocks are separate ifs on distinct values.
            if (Type == 0)
            {
                TypeName = "Light Assault";

                //type
                CraftModel = 64;

                BodyName = "PDX16-naval-light-Scorpion";
                TurretName1 = "PDX16-naval-light-Scorpion-Gun-P02";
                NumTurrets = 1;

                //vectors
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretRotationB = new Vector3(0, 0, 0);
                // Turret A sits 4 units toward -X from the hull centre, in the hull's frame.
                TurretOffsetA = new Vector3(-4, 0, 0);
                BodyPosition.Y = 6;

                //set range to 150
                Range = 150.0f;

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                //sounds
                EngineSound = "engine";

                //sounds
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "pulse";

                //speed and angles
                MaxSpeed = 2;
                // Accelerates 0.1 per step. Autonomous steering in Update stops adding speed at
                // half of MaxSpeed, here 1; manual SpeedUp can reach 2.
                SpeedInc = 0.1f;
                MaxAngleChange = 6;

                //set default health
                Health = new Vector2(100, 100);

                //texture replacement
                TextureIDNormal = 34;
                // Three consecutive skin textures starting at 34, cycled by Update. The owner
                // checks at the end may replace them.
                NumNormalTextures = 3;
                TextureIDHit = 32;

                SinkDepth = -10;

                MaxCrateDrop = 3;
            }

            if (Type == 1)
            {
                TypeName = "Advanced Assault";

                //Type
                CraftModel = 65;

                BodyName = "PDX19-naval-light-Raptor";
                TurretName1 = "PDX19-naval-light-Raptor-Gun-P02";
                NumTurrets = 1;

                //vectors
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretRotationB = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(0, 0, 0);

                // Engagement radius of 100, less than the 150 of the lighter type above.
                Range = 100.0f;

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                //sounds
                EngineSound = "engine";

                //sounds

                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";

                //speed and angles
                MaxSpeed = 1;
                SpeedInc = 0.08f;
                MaxAngleChange = 5;

                //set default health
                Health = new Vector2(150, 150);

                //texture replacement
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;

                // Counts as sunk at -15. Sinking drops 0.1 per Update, so from height 0 that takes
                // 150 Updates.
                SinkDepth = -15;

                MaxCrateDrop = 5;
            }

            if (Type == 2)
            {
                // Each score stage pays 2500, up to 11 stages per life.
                ScoreValue = 2500;

                TypeName = "Heavy Cruiser";

                //Type
                CraftModel = 69;

                BodyName = "Behemoth";
                TurretName1 = "BehemothGun";
                TurretName2 = "BehemothGun2";
                TurretName3 = "BehemothGun3";
                TurretName4 = "BehemothGun4";
                // Four turrets, so turret fields A to D are aimed, fired from and drawn.
                NumTurrets = 4;

                //vectors
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretRotationB = new Vector3(0, 0, 0);
                TurretRotationC = new Vector3(0, 0, 0);
                TurretRotationD = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(-1, 0, 0);
                // Turret mounts in the hull frame: pairs spread along the hull's X axis, with B
                // and D slightly lower.
                TurretOffsetB = new Vector3(22, -1, 0);
                TurretOffsetC = new Vector3(-6, 0, 0);
                TurretOffsetD = new Vector3(30, -2, 0);

                // The switch to slot 1 comes before the sound line below, so the sound is written
                // to slot 1.
                PlayerWeapons.SelectedWeapon = 1;

                Range = 100.0f;

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                //sounds
                EngineSound = "engine";

                //sounds

                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";

                //speed and angles
                MaxSpeed = 0.5f;
                SpeedInc = 0.08f;
                // Turns at most 2 degrees per steering step, so a full circle takes 180 steps.
                MaxAngleChange = 2;

                //set default health
                Health = new Vector2(350, 350);

                //texture replacement
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;

                SinkDepth = -15;

                MaxCrateDrop = 15;
            }

            if (Type == 3)
            {
                TypeName = "Scout";

                //type
                CraftModel = 70;

                BodyName = "SmallScout";
                TurretName1 = "SmallScoutGun";
                NumTurrets = 1;

                //vectors
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretRotationB = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(0, 0, 0);

                Range = 150;

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                //sounds
                EngineSound = "engine";

                // Written to whichever slot is selected at this point, since this type changes no
                // slot.
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";

                //speed and angles
                MaxSpeed = 1;
                SpeedInc = 0.1f;
                MaxAngleChange = 6;

                //set default health
                Health = new Vector2(50, 50);

                //texture replacement
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;

                SinkDepth = -10;
            }

            if (Type == 4)
            {
                TypeName = "Command Cruiser";

                //type
                CraftModel = 71;

                BodyName = "Mammoth";
                TurretName1 = "MammothGun1";
                TurretName2 = "MammothGun2";
                TurretName3 = "MammothGun3";
                TurretName4 = "MammothGun4";
                TurretName5 = "MammothGun5";
                TurretName6 = "MammothGun6";
                TurretName7 = "MammothGun7";
                TurretName8 = "MammothGun8";

                // Eight turrets, the most the turret fields support. This is also the only type
                // FindClosestTarget allows to target helipads.
                NumTurrets = 8;

                //vectors
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretRotationB = new Vector3(0, 0, 0);
                TurretRotationC = new Vector3(0, 0, 0);
                TurretRotationD = new Vector3(0, 0, 0);
                TurretRotationE = new Vector3(0, 0, 0);
                TurretRotationF = new Vector3(0, 0, 0);
                TurretRotationG = new Vector3(0, 0, 0);
                TurretRotationH = new Vector3(0, 0, 0);

                // Turret pairs mirror across the hull's X axis at Z ±8. A to D sit toward -X at
                // height 0; E to H sit toward +X and 4 units lower.
                TurretOffsetA = new Vector3(-40, 0, 8);
                TurretOffsetB = new Vector3(-29, 0, 8);
                TurretOffsetC = new Vector3(-40, 0, -8);
                TurretOffsetD = new Vector3(-29, 0, -8);

                TurretOffsetE = new Vector3(35, -4, 8);
                TurretOffsetF = new Vector3(35, -4, -8);
                TurretOffsetG = new Vector3(45, -4, 8);

                TurretOffsetH = new Vector3(45, -4, -8);

                //set range to 150
                Range = 150.0f;

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                //sounds
                EngineSound = "engine";

                // Written before SelectedWeapon changes to 1 below, so the sound goes to the slot
                // selected at this point.
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";

                //speed and angles
                MaxSpeed = 0.5f;
                SpeedInc = 0.08f;
                MaxAngleChange = 2;

                // From here on the turrets fire slot 1's bullets.
                PlayerWeapons.SelectedWeapon = 1;

                //set default health
                Health = new Vector2(1000, 1000);

                //texture replacement
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;

                SinkDepth = -15;

                MaxCrateDrop = 15;
            }

            if (Type == 5)
            {
                // Only this type gets the two extra pools, matching its SelectedWeapon2 and
                // SelectedWeapon3 streams.
                myBullets2 = new BulletClass(GraphicsMan);
                myBullets2.Init(250, 0);

                myBullets3 = new BulletClass(GraphicsMan);
                myBullets3.Init(250, 0);

                DeathSound = "explosion";
                // Dies by crashing: Update carries it forward and down until it meets the terrain.
                CrashesWhenDead = true;

                //set altitude
                Altitude = 55;
                // Flying band from 45 to 55 above terrain height / 6. Take-off climbs to 45.
                AltitudeMin = 45;

                // Aircraft ignore the terrain-height block on movement and follow the terrain's
                // height instead.
                CollidesWithTerrain = false;

                //set helicopter and movable
                Helicopter = true;
                Movable = true;

                Landed = false;

                TypeName = "Helicopter";

                //type
                CraftModel = 77;

                BodyName = "heli-body";
                // The rotor mesh is matched as TurretName1 and drawn through turret A's matrix,
                // which Update spins. NumTurrets stays 0, so the rotor is never aimed or fired as
                // a turret.
                TurretName1 = "prop";
                NumTurrets = 0;

                //vectors
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(0, 0, 0);

                //set range to 150
                Range = 150.0f;
                BombSize = new Vector2(5, 5);

                ShieldsActive = false;
                Shields = new Vector2(0, 200);

                // Slot layout: 0 is primary, 1 and 3 are the extra streams, and 4 is the slot
                // DropBomb spends.
                PlayerWeapons.SelectedWeapon = 0;
                PlayerWeapons.SelectedWeapon2 = 1;
                PlayerWeapons.SelectedWeapon3 = 3;
                PlayerWeapons.SelectedWeaponSecondary = 4;

                // The two extra stream slots are switched on here; Shoot spends their ammo with
                // each primary shot.
                PlayerWeapons.WeaponActive[1] = true;
                PlayerWeapons.WeaponActive[3] = true;


                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                //sounds
                EngineSound = "helicopterengine";

                // Primary gun: at least 75 ms between shots, 6 by 6 bullets with texture 113, life
                // 50 and speed 4.
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "Bullet";
                PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon] = 75;
                PlayerWeapons.BulletSize[PlayerWeapons.SelectedWeapon] = new Vector2(6, 6);
                PlayerWeapons.BulletTexture[PlayerWeapons.SelectedWeapon] = 113;
                PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon] = 50;
                PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon] = 4;

                //speed and angles
                MaxSpeed = 2;
                SpeedInc = 0.1f;
                MaxAngleChange = 6;

                //set default health
                Health = new Vector2(250, 250);

                //texture replacement
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;
                // Neither sinks nor leaves its wreck in place: CrashesWhenDead drives the death
                // animation.
                SinksWhenDead = false;

                MaxCrateDrop = 0;
            }

            if (Type == 6)
            {
                DeathSound = "explosion";
                CrashesWhenDead = true;
                SinksWhenDead = false;
                // Each score stage pays 250.
                ScoreValue = 250;

                //set altitude
                AltitudeMin = 55;
                // Flying band from 55 to 65 above terrain height / 6.
                Altitude = 65;

                CollidesWithTerrain = false;

                //set fighter
                Helicopter = false;
                Landing = false;
                Landed = false;
                TakingOff = false;
                // Fighters have no turrets. They fire along the nose from BodyMatrix and bank
                // while turning.
                Fighter = true;

                TypeName = "Fighter";

                //type
                CraftModel = 79;

                BodyName = "Body";

                NumTurrets = 0;

                BodyRotation = new Vector3(0, 0, 0);

                Range = 250.0f;

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                // Drawn at three quarters size; the shadow uses the same scale.
                BodyScale = new Vector3(0.75f, 0.75f, 0.75f);

                //sounds
                EngineSound = "engine";

                // Written to the slot selected at this point, before the switch to 9 on the next
                // line.
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "pulse";
                PlayerWeapons.SelectedWeapon = 9;

                //speed and angles
                MaxSpeed = 3f;
                // Accelerates 0.2 per step up to 3, the highest MaxSpeed of all types.
                SpeedInc = 0.2f;
                MaxAngleChange = 4f;

                //set default health
                Health = new Vector2(50, 50);

                //texture replacement
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;

                MaxCrateDrop = 0;
            }

            if (Type == 7)
            {
                // Each score stage pays 1500.
                ScoreValue = 1500;

                TypeName = "Advanced Assault";

                //Type
                CraftModel = 88;

                BodyName = "Body";
                TurretName1 = "Turret";
                NumTurrets = 1;

                //vectors
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretRotationB = new Vector3(0, 0, 0);
                // Single turret 21 units toward +X from the hull centre.
                TurretOffsetA = new Vector3(21, 0, 0);

                Range = 100.0f;

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                //sounds
                EngineSound = "engine";

                //sounds

                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";

                //speed and angles
                MaxSpeed = 1;
                SpeedInc = 0.08f;
                MaxAngleChange = 5;

                //set default health
                Health = new Vector2(150, 150);

                //texture replacement
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;

                SinkDepth = -15;

                MaxCrateDrop = 5;
            }

            if (Type == 8)
            {
                ScoreValue = 3500;

                TypeName = "Hellbringer";

                //Type
                CraftModel = 89;

                BodyName = "Body";
                // Turret A is the mesh named Turret2 and turret B the one named Turret1. The
                // offsets below follow that mapping.
                TurretName1 = "Turret2";
                TurretName2 = "Turret1";
                NumTurrets = 2;

                //vectors
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretRotationB = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(8, 0, 0);
                TurretOffsetB = new Vector3(-23, 0, 0);

                Range = 200.0f;

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                // Turrets fire slot 1.
                PlayerWeapons.SelectedWeapon = 1;

                //sounds
                EngineSound = "engine";

                //speed and angles
                MaxSpeed = 1;
                SpeedInc = 0.08f;
                MaxAngleChange = 2;

                //set default health
                Health = new Vector2(150, 150);

                //texture replacement
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;

                SinkDepth = -15;
                MaxCrateDrop = 5;
            }

            if (Type == 9)
            {
                ScoreValue = 4500;

                TypeName = "Slicer";

                //Type
                CraftModel = 90;

                BodyName = "Body";
                TurretName1 = "Turret1";
                TurretName2 = "Turret2";
                NumTurrets = 2;

                //vectors
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretRotationB = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(10.5f, 0, 0);
                TurretOffsetB = new Vector3(-36, 0, 0);

                //set range to 150
                Range = 150.0f;

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                //sounds
                EngineSound = "engine";

                //sounds

                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";

                //speed and angles
                MaxSpeed = 1;
                SpeedInc = 0.08f;
                MaxAngleChange = 5;

                // Set after the sound line above, so that sound went to the slot selected before
                // this switch to 11.
                PlayerWeapons.SelectedWeapon = 11;

                //set default health
                Health = new Vector2(150, 150);

                //texture replacement
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;

                SinkDepth = -15;

                MaxCrateDrop = 5;
            }

            if (Type == 10)
            {
                TypeName = "Hawk";

                //Type
                CraftModel = 91;

                BodyName = "Body";
                TurretName1 = "Turret";
                TurretName2 = "Radar";
                // Only one turret is counted, so the second named mesh fails the NumTurrets > 1
                // test in DrawEffect and is drawn with the hull transform. TurretOffsetB does not
                // take part in drawing.
                NumTurrets = 1;

                //vectors
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretRotationB = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(-10, 0, 0);
                TurretOffsetB = new Vector3(15, 0, 0);

                //set range to 150
                Range = 150.0f;

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                //sounds
                EngineSound = "engine";

                //sounds

                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";

                //speed and angles
                MaxSpeed = 1;
                SpeedInc = 0.08f;
                MaxAngleChange = 5;

                //set default health
                Health = new Vector2(150, 150);

                //texture replacement
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;

                SinkDepth = -15;

                MaxCrateDrop = 5;
            }

            if (Type == 11)
            {
                DeathSound = "explosion";
                CrashesWhenDead = true;
                SinksWhenDead = false;
                // Same flight setup as type 6 but with three times the health and a score value of
                // 500.
                ScoreValue = 500;

                //set altitude
                AltitudeMin = 55;
                Altitude = 65;

                CollidesWithTerrain = false;

                //set fighter
                Helicopter = false;
                Landing = false;
                Landed = false;
                TakingOff = false;
                Fighter = true;

                TypeName = "Fighter";

                //type
                CraftModel = 85;

                BodyName = "Fighter";

                NumTurrets = 0;

                BodyRotation = new Vector3(0, 0, 0);

                Range = 250.0f;

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                BodyScale = new Vector3(0.75f, 0.75f, 0.75f);

                //sounds
                EngineSound = "engine";

                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "pulse";
                // Selected after the sound line above, so slot 9 keeps whatever sound it already
                // had.
                PlayerWeapons.SelectedWeapon = 9;

                //speed and angles
                MaxSpeed = 3f;
                SpeedInc = 0.2f;
                MaxAngleChange = 4f;

                //set default health
                Health = new Vector2(150, 150);

                //texture replacement
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;

                MaxCrateDrop = 0;
            }

            if (Type == 13)
            {
                DeathSound = "explosion";
                CrashesWhenDead = true;
                SinksWhenDead = false;
                // Heavy aircraft. Update pitches it only 2 degrees per frame while it crashes,
                // instead of 10.
                ScoreValue = 1250;

                //set altitude
                AltitudeMin = 55;
                Altitude = 65;

                CollidesWithTerrain = false;

                //set fighter
                Helicopter = false;
                Landing = false;
                Landed = false;
                TakingOff = false;
                Fighter = true;

                TypeName = "Heavy Bomber";

                //type
                CraftModel = 86;

                BodyName = "Heavy_Bomber";

                NumTurrets = 0;
                
                BodyRotation = new Vector3(0, 0, 0);

                Range = 250.0f;

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                // Drawn at three quarters size, like the other fighters.
                BodyScale = new Vector3(0.75f, 0.75f, 0.75f);

                //sounds
                EngineSound = "engine";

                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "pulse";
                // Uses slot 10, the same slot the heavy tank and the gun emplacement select.
                PlayerWeapons.SelectedWeapon = 10;

                //speed and angles
                MaxSpeed = 1.5f;
                // Accelerates quickly but tops out at 1.5, half the speed of the other fighters.
                SpeedInc = 0.2f;
                MaxAngleChange = 4f;

                //set default health
                Health = new Vector2(150, 150);

                //texture replacement
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;

                MaxCrateDrop = 0;
            }



            if (Type == 32)
            {
                Movable = true;
                // Marks a tank: it holds its height on waypoints and is not a boat.
                Vehicle = true;

                TypeName = "Medium Tank";

                //Type
                CraftModel = 87;

                BodyName = "body";
                TurretName1 = "turret";
                NumTurrets = 1;
                // With this off and not being an aircraft, a tank moves without terrain checks.
                CollidesWithTerrain = false;

                //vectors
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(0, 0, 0);
                BodyPosition.Y = 16;

                //set range to 150
                Range = 150.0f;

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                //sounds
                EngineSound = "engine";
                DeathSound = "explosion";

                // Slot 1 is selected before its sound and delay are changed, so both edits apply
                // to slot 1.
                PlayerWeapons.SelectedWeapon = 1;

                //sounds
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "pulse";
                // Adds 250 ms to whatever delay WeaponSystem gives slot 1.
                PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon] += 250;

                //speed and angles
                MaxSpeed = 0.6f + random.Next(0, 10) / 10f;
                // The MaxSpeed above is 0.6 plus Next(0, 10) / 10, so from 0.6 to 1.5 in steps of
                // 0.1, and tanks of this type move at different speeds.
                SpeedInc = 0.1f;
                MaxAngleChange = 6;

                //set default health
                Health = new Vector2(100, 100);

                //texture replacement
                TextureIDNormal = 10;
                // One texture starting at 10, so the skin never animates.
                NumNormalTextures = 1;
                TextureIDHit = 32;
                TextureOverride = true;

                SinksWhenDead = false;
                MaxCrateDrop = 0;
            }

            if (Type == 33)
            {
                Movable = true;
                Vehicle = true;

                TypeName = "Heavy Tank";

                //Type
                CraftModel = 162;

                BodyName = "body";
                TurretName1 = "turret";
                NumTurrets = 1;
                CollidesWithTerrain = false;
                // Each score stage pays 500.
                ScoreValue = 500;
                //vectors
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(0, 0, 0);
                BodyPosition.Y = 16;

                //set range to 150
                Range = 150.0f;

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                //sounds
                EngineSound = "engine";

                // Slot 10 is selected before the sound and delay edits below, so they apply to
                // slot 10.
                PlayerWeapons.SelectedWeapon = 10;

                //sounds
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "pulse";
                PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon] += 250;

                //speed and angles
                MaxSpeed = 0.2f + random.Next(0, 10) / 10f;
                // The MaxSpeed above spans 0.2 to 1.1.
                SpeedInc = 0.1f;
                MaxAngleChange = 6;

                //set default health
                Health = new Vector2(150, 150);

                //texture replacement
                TextureIDNormal = 10;
                NumNormalTextures = 1;
                TextureIDHit = 32;
                TextureOverride = true;

                SinksWhenDead = false;
                MaxCrateDrop = 0;
            }

            if (Type == 34)
            {
                Movable = true;
                Vehicle = true;

                TypeName = "Light Tank";

                //Type
                CraftModel = 163;

                BodyName = "body";
                TurretName1 = "turret";
                NumTurrets = 1;
                CollidesWithTerrain = false;

                //vectors
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(0, 0, 0);
                BodyPosition.Y = 16;

                // Longest engagement radius among the tanks.
                Range = 250.0f;

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                //sounds
                EngineSound = "engine";

                //sounds
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "pulse";
                PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon] += 250;

                //speed and angles
                MaxSpeed = 0.8f + random.Next(0, 10) / 10f;
                // The MaxSpeed above spans 0.8 to 1.7, the fastest of the tanks.
                SpeedInc = 0.1f;
                MaxAngleChange = 6;

                //set default health
                Health = new Vector2(100, 100);

                //texture replacement
                TextureIDNormal = 10;
                NumNormalTextures = 1;
                TextureIDHit = 32;
                TextureOverride = true;

                SinksWhenDead = false;
                MaxCrateDrop = 0;
            }

            else if (Type == 64)
            {
                TextureOverride = true;

                // Fixed gun: it is rebuilt after destruction and is the only structure with a
                // turret.
                PermanentStructure = true;
                ScoreValue = 500;
                SinksWhenDead = false;
                Movable = false;

                TypeName = "Gun Emplacement";

                //type
                CraftModel = 67;

                BodyName = "TurretBase";
                TurretName1 = "TurretTop";
                NumTurrets = 1;

                //vectors
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(0, 0, 0);

                // Fires slot 10.
                PlayerWeapons.SelectedWeapon = 10;

                //set range to 150
                Range = 150.0f;

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                //sounds
                EngineSound = "engine";

                //sounds
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";

                //speed and angles
                MaxSpeed = 0;
                SpeedInc = 0;
                // MaxSpeed 0 keeps it in place. Its turret still turns freely, because
                // ShootAtTarget sets TurretRotationA directly.
                MaxAngleChange = 1;

                //set default health
                Health = new Vector2(1000, 1000);

                //texture replacement
                TextureIDNormal = 34;
                SinkDepth = -15;
                NumNormalTextures = 3;
                TextureIDHit = 32;

                MaxCrateDrop = 0;
            }

            else if (Type == 65)
            {
                // Fixed structure rebuilt after destruction. It keeps the model's own textures and
                // has no turret.
                PermanentStructure = true;

                TextureOverride = false;

                Movable = false;

                TypeName = "Power Gen";

                //type
                CraftModel = 100;

                BodyName = "bld-01";

                NumTurrets = 0;

                // Turned 45 degrees about Y and drawn at 0.4 scale.
                BodyRotation = new Vector3(0, 45, 0);
                BodyScale = new Vector3(0.4f, 0.4f, 0.4f);

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                //sounds
                EngineSound = "NONE";

                //sounds
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";

                //speed and angles
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;

                //set default health
                Health = new Vector2(1000, 1000);

                //texture replacement
                SinkDepth = -15;

                MaxCrateDrop = 0;
            }

            else if (Type == 66)
            {
                // Same fixed, rebuilding, self-textured setup as type 65.
                PermanentStructure = true;

                TextureOverride = false;

                Movable = false;

                TypeName = "Storage Tanks";

                //type
                CraftModel = 106;
                BodyName = "StorageTanks";

                NumTurrets = 0;

                BodyRotation = new Vector3(0, 0, 0);
                BodyScale = new Vector3(0.4f, 0.4f, 0.4f);

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                //sounds
                EngineSound = "NONE";

                //sounds
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";

                //speed and angles
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;

                //set default health
                Health = new Vector2(250, 250);

                //texture replacement
                SinkDepth = -15;

                MaxCrateDrop = 0;
            }

            else if (Type == 67)
            {
                // Same fixed, rebuilding, self-textured setup, at 0.4 scale.
                PermanentStructure = true;

                TextureOverride = false;

                Movable = false;

                TypeName = "Radar Dome";

                //type
                CraftModel = 103;

                BodyName = "bld-4";

                NumTurrets = 0;

                BodyRotation = new Vector3(0, 0, 0);
                BodyScale = new Vector3(0.4f, 0.4f, 0.4f);

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                //sounds
                EngineSound = "NONE";

                //sounds
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";

                //speed and angles
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;

                //set default health
                Health = new Vector2(250, 250);

                //texture replacement
                SinkDepth = -15;

                MaxCrateDrop = 0;
            }

            else if (Type == 68)
            {
                PermanentStructure = true;

                // A landing target for TryToLand. Enemies skip it when choosing targets unless
                // they are type 4.
                LandingPad = true;

                TextureOverride = false;

                Movable = false;

                TypeName = "Helipad";

                //type
                CraftModel = 78;

                BodyName = "Helipad";

                NumTurrets = 0;

                BodyRotation = new Vector3(0, 0, 0);

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                //sounds
                EngineSound = "NONE";

                //sounds
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";

                //speed and angles
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;

                //set default health
                Health = new Vector2(250, 250);

                //texture replacement
                SinksWhenDead = false;

                MaxCrateDrop = 0;
            }

            else if (Type == 69)
            {
                // The HQ is a landing pad but not a permanent structure. Once destroyed it is not
                // rebuilt: with neither SinksWhenDead nor CrashesWhenDead set, Update marks it
                // sunk at once.
                ScoreValue = 1000;

                LandingPad = true;

                TextureOverride = false;

                Movable = false;

                TypeName = "HQ";

                //type
                CraftModel = 104;

                BodyName = "HQ";

                NumTurrets = 0;

                // Turned 90 degrees about Y and drawn at half scale. The difficulty methods leave
                // its health unchanged.
                BodyRotation = new Vector3(0, 90, 0);
                BodyScale = new Vector3(0.5f, 0.5f, 0.5f);

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                //sounds
                EngineSound = "NONE";

                //sounds
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";

                //speed and angles
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;

                //set default health
                Health = new Vector2(1500, 1500);

                //texture replacement
                SinksWhenDead = false;

                MaxCrateDrop = 0;
            }

            else if (Type == 70)
            {
                // Same fixed, rebuilding, self-textured setup, at half scale.
                PermanentStructure = true;

                TextureOverride = false;

                Movable = false;

                TypeName = "Shield Generator";

                //type
                CraftModel = 101;
                BodyName = "RadarDome";

                NumTurrets = 0;

                BodyRotation = new Vector3(0, 0, 0);

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                BodyScale = new Vector3(0.5f, 0.5f, 0.5f);

                //sounds
                EngineSound = "NONE";

                //sounds
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";

                //speed and angles
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;

                //set default health
                Health = new Vector2(250, 250);

                //texture replacement
                SinkDepth = -15;

                MaxCrateDrop = 0;
            }

            else if (Type == 71)
            {
                // Same fixed, rebuilding, self-textured setup, at half scale.
                PermanentStructure = true;

                TextureOverride = false;

                Movable = false;

                TypeName = "Refinery";

                //type
                CraftModel = 108;
                BodyName = "bld-09";

                NumTurrets = 0;

                BodyRotation = new Vector3(0, 0, 0);

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                BodyScale = new Vector3(0.5f, 0.5f, 0.5f);

                //sounds
                EngineSound = "NONE";

                //sounds
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";

                //speed and angles
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;

                //set default health
                Health = new Vector2(250, 250);

                //texture replacement
                SinkDepth = -15;

                MaxCrateDrop = 0;
            }

            else if (Type == 72)
            {
                // Same fixed, rebuilding, self-textured setup, at half scale.
                PermanentStructure = true;

                TextureOverride = false;

                Movable = false;

                TypeName = "Air Pad";

                //type
                CraftModel = 110;
                BodyName = "bld-11";

                NumTurrets = 0;

                BodyRotation = new Vector3(0, 0, 0);

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                BodyScale = new Vector3(0.5f, 0.5f, 0.5f);

                //sounds
                EngineSound = "NONE";

                //sounds
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";

                //speed and angles
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;

                //set default health
                Health = new Vector2(250, 250);

                //texture replacement
                SinkDepth = -15;

                MaxCrateDrop = 0;
            }

            else if (Type == 73)
            {
                // Same fixed, rebuilding, self-textured setup, at half scale.
                PermanentStructure = true;

                TextureOverride = false;

                Movable = false;

                TypeName = "Weapons Factory";

                //type
                CraftModel = 105;
                BodyName = "bld-07";

                NumTurrets = 0;

                BodyRotation = new Vector3(0, 0, 0);

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                BodyScale = new Vector3(0.5f, 0.5f, 0.5f);

                //sounds
                EngineSound = "NONE";

                //sounds
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";

                //speed and angles
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;

                //set default health
                Health = new Vector2(250, 250);

                //texture replacement
                SinkDepth = -15;

                MaxCrateDrop = 0;
            }

            else if (Type == 74)
            {
                PermanentStructure = true;

                TextureOverride = false;

                Movable = false;

                TypeName = "Tower";

                //type
                CraftModel = 102;
                BodyName = "bld-03";

                NumTurrets = 0;

                BodyRotation = new Vector3(0, 0, 0);

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                BodyScale = new Vector3(0.5f, 0.5f, 0.5f);

                // Replaces the zero rotation set above with a 45 degree turn about Y.
                BodyRotation = new Vector3(0, 45, 0);

                //sounds
                EngineSound = "NONE";

                //sounds
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";

                //speed and angles
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;

                //set default health
                Health = new Vector2(250, 250);

                //texture replacement
                SinkDepth = -15;

                MaxCrateDrop = 0;
            }

            else if (Type == 75)
            {
                // Same fixed, rebuilding, self-textured setup, at half scale.
                PermanentStructure = true;

                TextureOverride = false;

                Movable = false;

                TypeName = "Repair Pad";

                //type
                CraftModel = 107;
                BodyName = "bld-08";

                NumTurrets = 0;

                BodyRotation = new Vector3(0, 0, 0);

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                BodyScale = new Vector3(0.5f, 0.5f, 0.5f);

                //sounds
                EngineSound = "NONE";

                //sounds
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";

                //speed and angles
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;

                //set default health
                Health = new Vector2(250, 250);

                //texture replacement
                SinkDepth = -15;

                MaxCrateDrop = 0;
            }

            else if (Type == 76)
            {
                // Same fixed, rebuilding, self-textured setup, at half scale.
                PermanentStructure = true;

                TextureOverride = false;

                Movable = false;

                TypeName = "Communications";

                //type
                CraftModel = 109;
                BodyName = "bld-10";

                NumTurrets = 0;

                BodyRotation = new Vector3(0, 0, 0);

                //matrices
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                BodyScale = new Vector3(0.5f, 0.5f, 0.5f);

                //sounds
                EngineSound = "NONE";

                //sounds
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";

                //speed and angles
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;

                //set default health
                Health = new Vector2(250, 250);

                //texture replacement
                SinkDepth = -15;

                MaxCrateDrop = 0;
            }

            //COMPUTER TEXTURE
            if (Owner.GetPlayerType() == "AI")
            {
                // AI-owned craft all use skin 31, replacing the per-type skins. With
                // NumNormalTextures 0, Update sets CurrentTexture back to 0 each time it would
                // advance, so the skin does not animate.
                TextureIDNormal = 31;
                NumNormalTextures = 0;
                TextureIDHit = 32;
            }

            //PLAYER 1 TEXTURE
            if (Owner.Name == "Player0" && Type != 5 && Type != 68)
            {
                // The first player gets the same skin as the AI, except for the helicopter and the
                // helipad, which keep their type skin.
                TextureIDNormal = 31;
                NumNormalTextures = 0;
                TextureIDHit = 32;
            }

            //PLAYER 2 TEXTURE
            if (Owner.Name == "Player1" && Owner.Type != "AI" && Type != 5 && Type != 68)
            {
                // A human second player gets skin 60. Again the helicopter and the helipad keep
                // the skin their type set.
                TextureIDNormal = 60;
                NumNormalTextures = 0;
                TextureIDHit = 32;
            }

            // A matrices-only pass, so that BodyMatrix, the turret matrices and ScreenVect hold
            // values before the first Update aims or fires. Nothing is drawn because MatricesOnly
            // is true.
            DrawEffect(Owner.Camera, Owner.Camera, true, Owner.PlayerView,0);
        }

        // ========================================================================================
        public bool IsActive()
        {
            return Active;
        }

        // ========================================================================================
        public void Deactivate()
        {
            // A deactivated craft is skipped by Update, drawing, shadows and every collision or
            // range test.
            Active = false;
        }

        // ========================================================================================
        public void NeedToClearBulletBuffer()
        {
            // Blocks all firing until every bullet already in myBullets has expired; Update then
            // clears the flag.
            ClearBulletBuffer = true;
        }

        // ========================================================================================
        public void DisableRebuilding()
        {
            // With the flag off, a destroyed structure sinks or is marked sunk like any other
            // craft instead of rebuilding.
            PermanentStructure = false;
        }

        // ========================================================================================
        public void EnableRebuilding()
        {
            // A structure enabled here rebuilds the next time it is destroyed.
            PermanentStructure = true;
        }

        // ========================================================================================
        public bool HasTripleFire()
        {
            return TripleFire;
        }

        // ========================================================================================
        public bool HasQuadFire()
        {
            return QuadFire;
        }

        // ========================================================================================
        public bool HasShields()
        {
            // True while shields are switched on, whatever points remain.
            return ShieldsActive;
        }

        // ========================================================================================
        public bool HasSideFire()
        {
            return SideFire;
        }

        // ========================================================================================
        public bool HasRapidFire()
        {
            return RapidFire;
        }

        // ========================================================================================
        public void SetViewport(Viewport view1, Viewport view2)
        {
            // Must be set before IsVisible and UpdateScreenVect give meaningful results.
            PlayerView1 = view1;
            PlayerView2 = view2;
        }

        // ========================================================================================
        public void SetWaypointCollection(WaypointCollection wc)
        {
            // Restarts the route at its first waypoint.
            WaypointColl = wc;
            CurrentWaypoint = 0;
        }

        // ========================================================================================
        public void ActivateTripleFire()
        {
            TripleFire = true;
        }

        // ========================================================================================
        public void ActivateQuadFire()
        {
            QuadFire = true;
        }

        // ========================================================================================
        public void ActivateSideFire()
        {
            SideFire = true;
        }

        // ========================================================================================
        public void ActivateRapidFire()
        {
            RapidFire = true;
        }

        // ========================================================================================
        public int GetCurrentShields()
        {
            // Reports 0 while shields are off, even if points are stored.
            if (ShieldsActive)
                return (int)Shields.X;
            else
                return 0;
        }

        // ========================================================================================
        public void ToggleShields()
        {
            //if 0 dont let turn on
            if (Shields.X == 0)
                ShieldsActive = false;

            else
                ShieldsActive = !ShieldsActive;
        }

        // ========================================================================================
        public void ActivateShields()
        {
            // Turns shields on even when they are empty, setting them to at least 1 point.
            // ToggleShields refuses to switch them on at 0.
            ShieldsActive = true;

            if (Shields.X == 0)
                Shields.X = 1;
        }

        // ========================================================================================
        public void SetIndestructable()
        {
            // From now on TakeDamage ignores every hit, on shields and health alike.
            Indestructable = true;
        }

        // ========================================================================================
        public void DeactivateShields()
        {
            ShieldsActive = false;
        }

        // ========================================================================================
        public void RegenShields(GameTime gameTime)
        {
            // Refills only while shields are on, below maximum, and the rate is positive. Gain is
            // rate × elapsed ms / 60: at rate 3 a 16.7 ms frame adds about 0.83 points. The result
            // is capped at Shields.Y.
            if (ShieldRegenRate > 0 && Shields.X < Shields.Y && ShieldsActive)
            {
                Shields.X += (float)((float)ShieldRegenRate * (gameTime.ElapsedGameTime.TotalMilliseconds / 60));

                if (Shields.X > Shields.Y)
                    Shields.X = Shields.Y;
            }
        }

        // ========================================================================================
        //damage the shields on a craft, return leftover damage if
        //shields hit 0
        public int DamageShields(int amount)
        {
            // Worked case: 30 shield points hit for 50 leave -20, so 20 is returned for Health,
            // shields drop to 0 and switch off. A hit for 10 leaves 20 points and returns 0.
            Shields.X -= amount;

            if (Shields.X < 0)
            {
                int iLeftOver = -(int)Shields.X;

                Shields.X = 0;

                //turn off shields
                ShieldsActive = false;

                //return damage left over
                return iLeftOver;
            }

            //return 0 damage left over
            else
                return 0;
        }

        // ========================================================================================
        //damage to aircraft
        public int GetWeaponDamageVersusAir(int weaponnumber)
        {
            // Weapon numbers 32 and up deal no damage against aircraft. The stored value is
            // truncated to int.
            if (weaponnumber >= 32)
                return 0;

            return (int)PlayerWeapons.WeaponDamageVersusAir[weaponnumber];
        }

        // ========================================================================================
        //used for radar stations
        public void SetRadarBonus(float amount)
        {
            RadarBonus = amount;
        }

        // ========================================================================================
        //used for radar stations
        public float GetRadarBonus()
        {
            return RadarBonus;
        }

        // ========================================================================================
        public float GetShieldRegenRate()
        {
            return ShieldRegenRate;
        }

        // ========================================================================================
        public void SetShieldRegenRate(float amount)
        {
            ShieldRegenRate = amount;
        }

        // ========================================================================================
        public void SetShieldInitialAmount()
        {
            // Starts shields at a tenth of their maximum: a maximum of 200 gives 20.
            Shields.X = (float)(Shields.Y) / 10;
        }

        // ========================================================================================
        public bool IsRebuilding()
        {
            return Rebuilding;
        }

        // ========================================================================================
        public void AdjustAIDifficulty(int Level)
        {
            if (Owner.GetPlayerType() != "AI")
                return; // exit if we are not AI

            // Level acts as a divisor and a multiplier. Level 4 on a 150-health unit gives health
            // 37.5 of 37.5, bullet speed -0.4, range -24, fire delay -40 ms, and slot 0 damage
            // down by 2 against air and ground, floored at 1. Level 0 makes the health division
            // give positive infinity.
            float fVal = Level;

            // The HQ keeps its full health.
            if (TypeName != "HQ")
            {
                //adjust health
                Health.X = Health.Y / fVal;
                // The maximum is lowered together with the current value, so the craft still
                // starts at full health.
                Health.Y = Health.X;
            }

            //adjust weapons
            PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon] -= 0.1f * fVal;
            // Bullet speed and fire delay change on the selected slot, but the damage cuts below
            // always apply to slot 0.
            Range -= (6 * Level);

            // A lower delay lets the AI fire more often.
            PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon] -= 10 * Level;

            PlayerWeapons.WeaponDamageVersusAir[0] -= fVal / 2.0f;
            if (PlayerWeapons.WeaponDamageVersusAir[0] < 1)
                PlayerWeapons.WeaponDamageVersusAir[0] = 1;

            PlayerWeapons.WeaponDamageVersusGround[0] -= fVal / 2.0f;
            if (PlayerWeapons.WeaponDamageVersusGround[0] < 1)
                PlayerWeapons.WeaponDamageVersusGround[0] = 1;
        }

        // ========================================================================================
        public void AdjustMultiplayerDifficulty()
        {
            // Fixed factor of 2 for every craft it changes: health halved, bullet speed -0.2,
            // range -30, fire delay -20 ms, and slot 0 damage -1, floored at 1.
            float fVal = 2;

            // Types 5 and 0 are left unchanged.
            if (Type != 5 && Type != 0)
            {
                if (TypeName != "HQ")
                {
                    //adjust health
                    Health.X = Health.Y / fVal;
                    Health.Y = Health.X;
                }

                //adjust weapons
                PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon] -= 0.1f * fVal;
                Range -= 30;

                PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon] -= 10.0f * fVal;

                PlayerWeapons.WeaponDamageVersusAir[0] -= fVal / 2.0f;
                if (PlayerWeapons.WeaponDamageVersusAir[0] < 1)
                    PlayerWeapons.WeaponDamageVersusAir[0] = 1;

                PlayerWeapons.WeaponDamageVersusGround[0] -= fVal / 2.0f;
                if (PlayerWeapons.WeaponDamageVersusGround[0] < 1)
                    PlayerWeapons.WeaponDamageVersusGround[0] = 1;
            }


        }

        // ========================================================================================
        public int GetScoreValue()
        {
            // Pays ScoreValue once per stage and advances at most one stage per call. Stage 0 pays
            // on the first call whatever the health. Stages 1 to 9 pay when health falls below
            // 90%, 80% … 10% of maximum, and stage 10 when it reaches 0. Example: with maximum 100
            // and health at 40, later calls pay for the 90, 80, 70, 60 and 50 stages one per call,
            // then nothing until health drops under 40.
            int iVal = 0;

            float fHealth = (float)(Health.X);
            float fHealthMax = (float)(Health.Y);

            if (LastScoreGiven == 0)
            {
                iVal = ScoreValue;
                LastScoreGiven = 1;
            }

            else if (LastScoreGiven == 1)
            {
                if (fHealth < fHealthMax * 0.9)
                {
                    LastScoreGiven = 2;
                    iVal = ScoreValue;
                }

            }
            
            else if (LastScoreGiven == 2)
            {
                if (fHealth < fHealthMax * 0.8)
                {
                    LastScoreGiven = 3;
                    iVal = ScoreValue;
                }

            }

            else if (LastScoreGiven == 3)
            {
                if (fHealth < fHealthMax * 0.7)
                {
                    LastScoreGiven = 4;
                    iVal = ScoreValue;
                }

            }

            else if (LastScoreGiven == 4)
            {
                if (fHealth < fHealthMax * 0.6)
                {
                    LastScoreGiven = 5;
                    iVal = ScoreValue;
                }

            }

            else if (LastScoreGiven == 5)
            {
                if (fHealth < fHealthMax * 0.5)
                {
                    LastScoreGiven = 6;
                    iVal = ScoreValue;
                }

            }

            else if (LastScoreGiven == 6)
            {
                if (fHealth < fHealthMax * 0.4)
                {
                    LastScoreGiven = 7;
                    iVal = ScoreValue;
                }

            }

            else if (LastScoreGiven == 7)
            {
                if (fHealth < fHealthMax * 0.3)
                {
                    LastScoreGiven = 8;
                    iVal = ScoreValue;
                }

            }

            else if (LastScoreGiven == 8)
            {
                if (fHealth < fHealthMax * 0.2)
                {
                    LastScoreGiven = 9;
                    iVal = ScoreValue;
                }

            }

            else if (LastScoreGiven == 9)
            {
                if (fHealth < fHealthMax * 0.1)
                {
                    LastScoreGiven = 10;
                    iVal = ScoreValue;
                }

            }

            else if (LastScoreGiven == 10)
            {
                if (fHealth <= 0)
                {
                    LastScoreGiven = 11;
                    iVal = ScoreValue;
                }

            }


            return iVal;

        }

        // ========================================================================================
        public bool DropBomb()
        {
            // AI craft may always drop bombs and spend nothing.
            if (Owner.GetPlayerType() == "AI")
                return true;

            // For players the bomb slot must be active. A finite slot loses one round and reports
            // true without checking the count first. An infinite slot spends nothing and reports
            // true only while its count is above 0.
            if (PlayerWeapons.WeaponActive[PlayerWeapons.SelectedWeaponSecondary])
            {
                if (!PlayerWeapons.WeaponInfinite[PlayerWeapons.SelectedWeaponSecondary])
                {
                    PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeaponSecondary]--;
                    return true;
                }

                else
                {
                    if (PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeaponSecondary] > 0)
                        return true;
                }
            }

            return false;

        }

        // ========================================================================================
        //damage to structures
        public int GetWeaponDamageVersusGround(int weaponnumber)
        {
            if (weaponnumber >= 32)
                return 0;

            return (int)PlayerWeapons.WeaponDamageVersusGround[weaponnumber];
        }

        // ========================================================================================
        public bool IsLandingPad()
        {
            return LandingPad;
        }

        // ========================================================================================
        public bool TryToTakeOff()
        {
            // Refused while landing, dead, already taking off or not on the ground; only a landed
            // craft starts TakingOff.
            if (Landing)
                return false;

            if (Health.X <= 0)
                return false;

            // do we need to take off?
            if (TakingOff)
                return false;

            else
            {
                // only take off if we are landed
                if (Landed)
                    TakingOff = true;

                else
                    return false;
            }

            // are we a fighter plane?
            if (IsFighter())
            {
                // Fighters take off along +Z, since heading 90 moves along +Z. The first target is
                // 100 units ahead at the current height, the second 250 ahead at AltitudeMin + 10,
                // and Update compares only Z against them. Helicopters need no targets and simply
                // climb.
                TakeOffTarget1Reached = false;
                TakeOffTarget2Reached = false;

                TakeOffTarget1 = new Vector3(BodyPosition.X, BodyPosition.Y, BodyPosition.Z + 100);
                TakeOffTarget2 = new Vector3(BodyPosition.X, AltitudeMin + 10, BodyPosition.Z + 250);
                
                BodyRotation.Y = 90;

            }

            // True once TakingOff is set; Update does the rest.
            return true;

        }

        // ========================================================================================
        public bool TryToLand(List<CraftClass> PlayerShips)
        {
            // Same refusals as TryToTakeOff, except that Landed is not checked.
            if (Landing)
                return false;

            if (Health.X <= 0)
                return false;

            // do we need to take off?
            if (TakingOff)
                return false;

            // okay, lets find a landing pad
            ships = 0;

            // Takes the first pad in list order that has the same owner name, health left, and
            // lies within 12 units on the ground plane.
            while (ships < PlayerShips.Count)
            {
                if (PlayerShips[ships].Owner.Name == Owner.Name)
                    if (PlayerShips[ships].CurrentHealth() > 0)
                        if (PlayerShips[ships].IsLandingPad())
                        {
                            // now check if we are within range
                            float fDistance = Vector3.Distance(
                                       new Vector3(PlayerShips[ships].BodyPosition.X, 0, PlayerShips[ships].BodyPosition.Z),
                                       new Vector3(BodyPosition.X, 0, BodyPosition.Z));

                            if (fDistance < 12)
                            {
                                // Update then lowers the craft 0.5 per frame to 12 above the pad:
                                // from height 55 over a pad at 0 that is 86 frames.
                                Landing = true;

                                // set landing height
                                LandingTargetHeight = PlayerShips[ships].BodyPosition.Y + 12;

                                return true;

                            }

                        }

                ships++;
            }

            // No pad of this owner is close enough.
            return false;
        }

        // ========================================================================================
        //test if object is in view
        public bool IsVisible(int Check)
        {
            // Check 0 tests the first player's view, 1 the second's, and 2 either. A 150-pixel
            // margin counts craft just off screen as visible. For a second view at X 640 and width
            // 640, ScreenVect2.X must lie between 490 and 1430. Values come from the last
            // UpdateScreenVect.
            if (!Active)
                return false;

            if (Check == 0 || Check == 2)
            {
                if (ScreenVect1.X > -150 &&
                    ScreenVect1.X < PlayerView1.Width + 150 &&
                    ScreenVect1.Y > -150 &&
                    ScreenVect1.Y < PlayerView1.Height + 150)
                    return true;
            }

            if (Check == 1 || Check == 2)
            {
                if (ScreenVect2.X > PlayerView2.X - 150 &&
                    ScreenVect2.X < PlayerView2.Width + PlayerView2.X + 150 &&
                    ScreenVect2.Y > PlayerView2.Y -150 &&
                    ScreenVect2.Y < PlayerView2.Height + PlayerView2.Y + 150)
                    return true;
            }

            return false;
        }

        // ========================================================================================
        public void Select()
        {
            Selected = true;
        }

        // ========================================================================================
        public void Deselect()
        {
            Selected = false;
        }

        // ========================================================================================
        public bool IsSelected()
        {
            return Selected;
        }

        // ========================================================================================
        public bool CraftInRange(CraftClass testvehicle, float radius)
        {
            // Distance ignores height, so an aircraft straight overhead counts as in range. The
            // test includes the boundary.
            if (!Active)
                return false;

            if (Vector3.Distance(
                       new Vector3(testvehicle.BodyPosition.X, 0, testvehicle.BodyPosition.Z),
                       new Vector3(BodyPosition.X, 0, BodyPosition.Z)) <= radius)
                return true;

            return false;
        }

        // ========================================================================================
        public bool CheckCollision(Vector3 pos, CraftClass shooter, int weaponnumber)
        {
            if (!Active)
                return false; // exit if not active

            // Dead craft ignore bullets unless they are rebuilding structures, which a hit can
            // knock back to the start.
            if (Health.X <= 0 && !Rebuilding)
                return false;

            // The hit radius is four times the X size of slot weaponnumber in this craft's own
            // BulletSize table, measured on the ground plane: a size of 6 gives a radius of 24.
            if (Vector3.Distance(new Vector3(pos.X, 0, pos.Z), new Vector3(BodyPosition.X, 0, BodyPosition.Z)) < PlayerWeapons.BulletSize[weaponnumber].X * 4)
            {
                int iDamage;

                // Aircraft take the shooter's versus-air damage for that weapon, everything else
                // its versus-ground damage.
                if (IsAircraft())
                    iDamage = shooter.GetWeaponDamageVersusAir(weaponnumber);

                else
                    iDamage = shooter.GetWeaponDamageVersusGround(weaponnumber);

                // A rebuilding structure under 20% built is not hit at all, matching the draw,
                // which hides it then. From 20% up, a hit sets health to 0 and Rebuilding to
                // false, so the next Update starts a fresh rebuild from 0.
                if (Rebuilding)
                {
                    if (RebuiltAmount >= 0.2f)
                    {
                        RebuiltAmount = 0;

                        Health.X = 0;

                        Rebuilding = false;
                    }

                    else
                        return false;
                }

                else
                    TakeDamage(iDamage);


                // Also true for shielded, indestructible and reset-rebuild targets, so the caller
                // learns of every contact.
                return true; // yes, we collided
            }

            return false; // no, we didnt collide
        }

        // ========================================================================================
        public bool IsMovable()
        {
            return Movable;
        }

        // ========================================================================================
        public bool IsSunk()
        {
            return Sunk;
        }

        // ========================================================================================
        public int GetHealthBars(int maxbars)
        {
            // Bars follow the health fraction, truncated: 75 of 150 with 10 bars gives 5, and 14
            // of 150 gives 0 although the craft is alive.
            if (Health.X <= 0)
                return 0;

            float ftemp1 = (float)(Health.X);
            float ftemp2 = (float)(Health.Y);

            float fVal = (float)(ftemp1 / ftemp2);

            return (int)((float)(maxbars) * fVal);

        }

        // ========================================================================================
        public int GetShieldBars(int maxbars)
        {
            // Returns 0 while shields are off, even if points are stored.
            if (Shields.X <= 0 || !ShieldsActive)
                return 0;

            float ftemp1 = (float)(Shields.X);
            float ftemp2 = (float)(Shields.Y);

            float fVal = (float)(ftemp1 / ftemp2);

            return (int)((float)(maxbars) * fVal);

        }

        // ========================================================================================
        public bool RoomInCargo()
        {
            if (CargoHold.Count < MaxCargo)
                return true;

            else
                return false;
        }

        // ========================================================================================
        //type = civilian pickup, ect
        public bool AddCargo(int type)
        {
            if (RoomInCargo())
            {
                CargoHold.Add(type);
                return true;
            }

            else
                return false;
        }

        // ========================================================================================
        //returns -1 (nothing) or the type of the crate taken
        public int RemoveCargo()
        {
            // Takes the last item added, credits the owner 1000 for it and returns its type. An
            // empty hold returns -1 and gives no credit.
            int iItems = CargoHold.Count;
            int iRet = -1;

            if (CargoHold.Count > 0)
            {
                iItems--;
                iRet = CargoHold[iItems];
                CargoHold.RemoveAt(iItems);

                //give credit
                Owner.GiveCargoCredit(iRet, 1000);
            }

            return iRet;
        }

        // ========================================================================================
        public int CargoItems()
        {
            if (CargoHold != null)
                return CargoHold.Count;

            else
                return 0;
        }

        // ========================================================================================
        public int CurrentHealth()
        {
            // Truncates: 0.5 health reports 0, so other craft treat this one as dead for targeting
            // and landing while Update still treats it as alive. Fractions arise after
            // AdjustAIDifficulty divides health.
            return ((int)Health.X);
        }

        // ========================================================================================
        public int MaxHealth()
        {
            return ((int)Health.Y);
        }

        // ========================================================================================
        public CraftClass FindClosestTarget(List<CraftClass> PlayerShips, GameTime gameTime)
        {
            // Best distance so far. Candidates must also lie inside Range + RadarBonus, so 10000
            // only serves as the starting bound.
            float fVal = 10000.0f;

            // While a target is held, no search is made. A live target is fired at when in range
            // and otherwise kept. A dead one is dropped, so this call returns null and the next
            // call searches.
            if (Target != null)
            {
                //see if target is still alive
                if (Target.CurrentHealth() > 0)
                {
                    if (CraftInRange(Target, Range + RadarBonus))
                        ShootAtTarget(Target, gameTime);
                }

                else
                    Target = null;
            }

            else
            {

                // Scans every craft of another owner with health left. Helipads, type 68, are
                // skipped unless this is type 4. The nearest one inside the engagement radius
                // wins, and a tie keeps the earlier entry.
                ships = 0;

                while (ships < PlayerShips.Count)
                {
                    if (PlayerShips[ships].Owner.Name != Owner.Name)
                        if (PlayerShips[ships].CurrentHealth() > 0)
                            //ignore helipads, unless we are
                            //a command cruiser

                            if (Type == 4 || PlayerShips[ships].Type != 68)
                            {
                                //get the distance between the two
                                float fDistance = Vector3.Distance(
                                       new Vector3(PlayerShips[ships].BodyPosition.X, 0, PlayerShips[ships].BodyPosition.Z),
                                       new Vector3(BodyPosition.X, 0, BodyPosition.Z));

                                if (fDistance < fVal && fDistance < (Range + RadarBonus))
                                {
                                    fVal = fDistance;

                                    Target = PlayerShips[ships];
                                }
                            }

                    ships++;
                }

                // Fires at once on the call that picks a target.
                if (Target != null)
                    ShootAtTarget(Target, gameTime);
            }

            return Target;
        }

        // ========================================================================================
        float GetSpeed()
        {
            return Speed;
        }

        // ========================================================================================
        public void TakeDamage(int amount)
        {
            // Indestructible craft take neither shield nor health damage.
            if (Indestructable)
                return;

            //see if shields are in effect
            if (ShieldsActive)
                amount = DamageShields(amount);

            //see if ship health
            if (Health.X > 0)
            {
                // Only a craft still above 0 health takes damage, so more hits on a dead craft do
                // nothing beyond the shield soak above. Example: 20 health, no shields, 25 damage
                // leaves -5, stops the craft and plays the death cue.
                Health.X -= amount;

                // Ten Updates of hit texture.
                HitCounter = 10;

                if (Health.X <= 0)
                {
                    // Lets Update play the death cue once more: straight away for craft that do
                    // not crash, on impact for those that do.
                    NeedToPlaySinkSound = true;

                    Speed = 0;

                    soundBank.PlayCue(DeathSound);

                }

                else
                    if (IsVisible(2))
                        soundBank.PlayCue(HitSound);


                // Every damaging hit queues a 64 by 64 flash built from X - 32, Z - 32 and Y.
                // Update advances it and DrawFX draws it.
                ProjectileClass.Particle p = new ProjectileClass.Particle(new Vector3(
                    BodyPosition.X - 32, BodyPosition.Z - 32, BodyPosition.Y), new Vector2(0, 0), new Vector2(64, 64), new Vector3(0, 0, 0), 2, true);

                Flash.AddParticle(p);

                
            }
        }

        // ========================================================================================
        public bool IsFighter()
        {
            return Fighter;
        }

        // ========================================================================================
        public bool IsHelicopter()
        {
            return Helicopter;
        }

        // ========================================================================================
        public bool IsAircraft()
        {
            if (Fighter || Helicopter)
                return true;

            return false;
        }

        // ========================================================================================
        public bool IsVehicle()
        {
            return Vehicle;
        }

        // ========================================================================================
        public void ShootAtTarget(CraftClass craft, GameTime gtime)
        {
            if (Health.X <= 0)
                return; // if shooter is dead, exit

            if (NumTurrets <= 0 && !Fighter)
                return; // if shooter has no guns, exit

            if (craft.CurrentHealth() <= 0)
                return; // exit if no health at all

            // Range test on the ground plane, with the same radius as FindClosestTarget.
            float fDistance = Vector3.Distance(
                               new Vector3(craft.BodyPosition.X, 0, craft.BodyPosition.Z),
                               new Vector3(BodyPosition.X, 0, BodyPosition.Z));

            if (fDistance > Range + RadarBonus)
                return; // exit if not in range

            // Each turret block aims its own turret from its own matrix position, but all blocks
            // share LastFired. When turret A fires, Shoot sends one bullet from every turret along
            // A's angle and sets LastFired to now, so while FireDelay is above 0 the later blocks
            // only re-aim in this call.
            if (NumTurrets > 0)
            {
                // The target's current position; a lead offset would be added to it in the loop
                // below.
                Vector3 vectortest = craft.BodyPosition;

                float fTargetSpeed = craft.GetSpeed();
                float fTargetAngle = craft.BodyRotation.Y;

                // Frames the bullet needs to reach the target, distance over bullet speed. It is
                // then set to 0, so the loop adds no lead and the turret aims at where the target
                // is now.
                int iWeaponRange = (int)(fDistance / PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]);

                iWeaponRange = 0; // anything else tends to throw off shooter

                for (ilead = 0; ilead < iWeaponRange; ilead++)
                {
                    vectortest.X += (float)(Math.Cos(MathHelper.ToRadians(fTargetAngle)) * fTargetSpeed);
                    vectortest.Z += (float)(Math.Sin(MathHelper.ToRadians(fTargetAngle)) * fTargetSpeed);
                }

                // gameFuncs gives the heading from turret A's world position, as stored by the
                // last DrawEffect, to the aim point.
                float fNewAngle = (float)(gameFuncs.getTargetAngle(vectortest.X, vectortest.Z, TurretMatrixA.Translation));

                // Folds the angle into the 0 to 360 range: 360 becomes 0, and 365 becomes 5.
                if (fNewAngle == 360)
                    fNewAngle = 0;

                if (fNewAngle > 360)
                    fNewAngle -= 360;

                // Stored as a world heading; DrawEffect draws turret A at this angle whatever the
                // hull heading.
                TurretRotationA = new Vector3(0, fNewAngle, 0);

                if (gtime.TotalGameTime.TotalMilliseconds >= (LastFired + PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon]))
                {
                    // Negated because bullets move along (cos a, sin a) on X and Z, while a mesh
                    // turned by CreateRotationY(a) points along (cos a, -sin a). Firing at -a
                    // sends the bullet where the barrel is drawn.
                    Shoot(-TurretRotationA);
                    LastFired = gtime.TotalGameTime.TotalMilliseconds;
                }
            }

            // Turrets B to H repeat the turret A steps with their own matrix and rotation field.
            if (NumTurrets > 1)
            {
                Vector3 vectortest = craft.BodyPosition;

                float fTargetSpeed = craft.GetSpeed();
                float fTargetAngle = craft.BodyRotation.Y;

                int iWeaponRange = (int)(fDistance / PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]);

                iWeaponRange = 0;

                for (ilead = 0; ilead < iWeaponRange; ilead++)
                {
                    vectortest.X += (float)(Math.Cos(MathHelper.ToRadians(fTargetAngle)) * fTargetSpeed);
                    vectortest.Z += (float)(Math.Sin(MathHelper.ToRadians(fTargetAngle)) * fTargetSpeed);
                }

                float fNewAngle = (float)(gameFuncs.getTargetAngle(vectortest.X, vectortest.Z, TurretMatrixB.Translation));

                if (fNewAngle == 360)
                    fNewAngle = 0;

                if (fNewAngle > 360)
                    fNewAngle -= 360;

                TurretRotationB = new Vector3(0, fNewAngle, 0);

                if (gtime.TotalGameTime.TotalMilliseconds >= (LastFired + PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon]))
                {
                    Shoot(-TurretRotationB);
                    LastFired = gtime.TotalGameTime.TotalMilliseconds;
                }
            }

            if (NumTurrets > 2)
            {
                Vector3 vectortest = craft.BodyPosition;

                float fTargetSpeed = craft.GetSpeed();
                float fTargetAngle = craft.BodyRotation.Y;

                int iWeaponRange = (int)(fDistance / PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]);

                iWeaponRange = 0;

                for (ilead = 0; ilead < iWeaponRange; ilead++)
                {
                    vectortest.X += (float)(Math.Cos(MathHelper.ToRadians(fTargetAngle)) * fTargetSpeed);
                    vectortest.Z += (float)(Math.Sin(MathHelper.ToRadians(fTargetAngle)) * fTargetSpeed);
                }

                float fNewAngle = (float)(gameFuncs.getTargetAngle(vectortest.X, vectortest.Z, TurretMatrixC.Translation));

                if (fNewAngle == 360)
                    fNewAngle = 0;

                if (fNewAngle > 360)
                    fNewAngle -= 360;

                TurretRotationC = new Vector3(0, fNewAngle, 0);

                if (gtime.TotalGameTime.TotalMilliseconds >= (LastFired + PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon]))
                {
                    Shoot(-TurretRotationC);
                    LastFired = gtime.TotalGameTime.TotalMilliseconds;
                }
            }

            if (NumTurrets > 3)
            {
                Vector3 vectortest = craft.BodyPosition;

                float fTargetSpeed = craft.GetSpeed();
                float fTargetAngle = craft.BodyRotation.Y;

                int iWeaponRange = (int)(fDistance / PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]);

                iWeaponRange = 0;

                for (ilead = 0; ilead < iWeaponRange; ilead++)
                {
                    vectortest.X += (float)(Math.Cos(MathHelper.ToRadians(fTargetAngle)) * fTargetSpeed);
                    vectortest.Z += (float)(Math.Sin(MathHelper.ToRadians(fTargetAngle)) * fTargetSpeed);
                }

                float fNewAngle = (float)(gameFuncs.getTargetAngle(vectortest.X, vectortest.Z, TurretMatrixD.Translation));

                if (fNewAngle == 360)
                    fNewAngle = 0;

                if (fNewAngle > 360)
                    fNewAngle -= 360;

                TurretRotationD = new Vector3(0, fNewAngle, 0);

                if (gtime.TotalGameTime.TotalMilliseconds >= (LastFired + PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon]))
                {
                    Shoot(-TurretRotationD);
                    LastFired = gtime.TotalGameTime.TotalMilliseconds;
                }
            }

            if (NumTurrets > 4)
            {
                Vector3 vectortest = craft.BodyPosition;

                float fTargetSpeed = craft.GetSpeed();
                float fTargetAngle = craft.BodyRotation.Y;

                int iWeaponRange = (int)(fDistance / PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]);

                iWeaponRange = 0;

                for (ilead = 0; ilead < iWeaponRange; ilead++)
                {
                    vectortest.X += (float)(Math.Cos(MathHelper.ToRadians(fTargetAngle)) * fTargetSpeed);
                    vectortest.Z += (float)(Math.Sin(MathHelper.ToRadians(fTargetAngle)) * fTargetSpeed);
                }

                float fNewAngle = (float)(gameFuncs.getTargetAngle(vectortest.X, vectortest.Z, TurretMatrixE.Translation));

                if (fNewAngle == 360)
                    fNewAngle = 0;

                if (fNewAngle > 360)
                    fNewAngle -= 360;

                TurretRotationE = new Vector3(0, fNewAngle, 0);

                if (gtime.TotalGameTime.TotalMilliseconds >= (LastFired + PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon]))
                {
                    Shoot(-TurretRotationE);
                    LastFired = gtime.TotalGameTime.TotalMilliseconds;
                }
            }

            if (NumTurrets > 5)
            {
                Vector3 vectortest = craft.BodyPosition;

                float fTargetSpeed = craft.GetSpeed();
                float fTargetAngle = craft.BodyRotation.Y;

                int iWeaponRange = (int)(fDistance / PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]);

                iWeaponRange = 0;

                for (ilead = 0; ilead < iWeaponRange; ilead++)
                {
                    vectortest.X += (float)(Math.Cos(MathHelper.ToRadians(fTargetAngle)) * fTargetSpeed);
                    vectortest.Z += (float)(Math.Sin(MathHelper.ToRadians(fTargetAngle)) * fTargetSpeed);
                }

                float fNewAngle = (float)(gameFuncs.getTargetAngle(vectortest.X, vectortest.Z, TurretMatrixF.Translation));

                if (fNewAngle == 360)
                    fNewAngle = 0;

                if (fNewAngle > 360)
                    fNewAngle -= 360;

                TurretRotationF = new Vector3(0, fNewAngle, 0);

                if (gtime.TotalGameTime.TotalMilliseconds >= (LastFired + PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon]))
                {
                    Shoot(-TurretRotationF);
                    LastFired = gtime.TotalGameTime.TotalMilliseconds;
                }
            }

            if (NumTurrets > 6)
            {
                Vector3 vectortest = craft.BodyPosition;

                float fTargetSpeed = craft.GetSpeed();
                float fTargetAngle = craft.BodyRotation.Y;

                int iWeaponRange = (int)(fDistance / PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]);

                iWeaponRange = 0;

                for (ilead = 0; ilead < iWeaponRange; ilead++)
                {
                    vectortest.X += (float)(Math.Cos(MathHelper.ToRadians(fTargetAngle)) * fTargetSpeed);
                    vectortest.Z += (float)(Math.Sin(MathHelper.ToRadians(fTargetAngle)) * fTargetSpeed);
                }

                float fNewAngle = (float)(gameFuncs.getTargetAngle(vectortest.X, vectortest.Z, TurretMatrixG.Translation));

                if (fNewAngle == 360)
                    fNewAngle = 0;

                if (fNewAngle > 360)
                    fNewAngle -= 360;

                TurretRotationG = new Vector3(0, fNewAngle, 0);


                if (gtime.TotalGameTime.TotalMilliseconds >= (LastFired + PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon]))
                {
                    Shoot(-TurretRotationG);
                    LastFired = gtime.TotalGameTime.TotalMilliseconds;
                }

            }

            if (NumTurrets > 7)
            {
                Vector3 vectortest = craft.BodyPosition;

                float fTargetSpeed = craft.GetSpeed();
                float fTargetAngle = craft.BodyRotation.Y;

                int iWeaponRange = (int)(fDistance / PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]);

                iWeaponRange = 0;

                for (ilead = 0; ilead < iWeaponRange; ilead++)
                {
                    vectortest.X += (float)(Math.Cos(MathHelper.ToRadians(fTargetAngle)) * fTargetSpeed);
                    vectortest.Z += (float)(Math.Sin(MathHelper.ToRadians(fTargetAngle)) * fTargetSpeed);
                }

                float fNewAngle = (float)(gameFuncs.getTargetAngle(vectortest.X, vectortest.Z, TurretMatrixH.Translation));

                if (fNewAngle == 360)
                    fNewAngle = 0;

                if (fNewAngle > 360)
                    fNewAngle -= 360;

                TurretRotationH = new Vector3(0, fNewAngle, 0);

                if (gtime.TotalGameTime.TotalMilliseconds >= (LastFired + PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon]))
                {
                    Shoot(-TurretRotationH);
                    LastFired = gtime.TotalGameTime.TotalMilliseconds;
                }
            }

            // Only fighters reach this branch, since turretless helicopters returned at the guard
            // above.
            if (IsAircraft())
            {
                Vector3 vectortest = craft.BodyPosition;

                float fTargetSpeed = craft.GetSpeed();
                float fTargetAngle = craft.BodyRotation.Y;

                int iWeaponRange = (int)(fDistance / PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]);

                for (ilead = 0; ilead < iWeaponRange; ilead++)
                {
                    vectortest.X += (float)(Math.Cos(MathHelper.ToRadians(fTargetAngle)) * fTargetSpeed);
                    vectortest.Z += (float)(Math.Sin(MathHelper.ToRadians(fTargetAngle)) * fTargetSpeed);
                }

                // Fires straight ahead, calling Shoot with a zero angle, only when the heading
                // change needed to face the target is under 10 degrees either way and the fire
                // delay has passed.
                float fAngleChange = gameFuncs.getTargetAngleChange(craft.BodyPosition.X, craft.BodyPosition.Z, BodyPosition, BodyRotation.Y, 100);

                if (Math.Abs(fAngleChange) < 10)
                {
                    if (gtime.TotalGameTime.TotalMilliseconds >= (LastFired + PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon]))
                    {
                        Shoot(Vector3.Zero);
                        LastFired = gtime.TotalGameTime.TotalMilliseconds;
                    }
                }
            }
        }

        // ========================================================================================
        public void ActivateAfterburner(GameTime gtime)
        {
            // A second call while active does nothing, so the 2000 ms window is not extended.
            if (AfterburnerActive)
                return;

            AfterburnerActive = true;

            // Uses the explosion cue, played only when the craft is visible in either view.
            if (IsVisible(2))
                soundBank.PlayCue("explosion");

            AfterburnerTimeout = gtime.TotalGameTime.TotalMilliseconds + 2000;

        }

        // ========================================================================================
        public void HealWithResources()
        {
            //if health is not maxed out heal 1 point
            //and take 50 score if the owner has it
            if (Health.X < Health.Y)
            {
                // Heals 1 point per call while below maximum. 50 score is taken only if the owner
                // has that much, and the heal happens either way.
                Health.X += 1;

                if (Owner.GetScore() >= 50)
                {
                    Owner.TakeScore(50);
                }

            }

            // Unloads one cargo item per call and credits the owner, whether or not healing was
            // needed. Update calls this every frame a helicopter or fighter sits landed.
            RemoveCargo();

        }

        // ========================================================================================
        public bool IsBoat()
        {
            // is not a boat if we arent moveable
            if (!IsMovable())
                return false;

            // not a boat if we are an aircraft
            if (IsAircraft())
                return false;

            // not a boat if we are a vehicle
            if (IsVehicle())
                return false;

            // we are a boat!
            return !IsAircraft();

        }

        // ========================================================================================
        public void Update(GameTime gameTime)
        {
            if (!Active)
                return; //exit if not active at all

            float fDistance, fNewAngle, fAngleChange;

            //if health is above 0, unload cargo
            if (Health.X > 0)
            {
                //for special cases, regen the shields slowly
                RegenShields(gameTime);

                //animate normal textures
                NextTextureUpdate++;

                // Advances the skin every 21 Updates and wraps at NumNormalTextures. With 0 or 1
                // frames, CurrentTexture returns to 0 each time.
                if (NextTextureUpdate > 20)
                {
                    CurrentTexture++;

                    if (CurrentTexture >= NumNormalTextures)
                        CurrentTexture = 0;

                    NextTextureUpdate = 0;
                }

                //hit counter
                if (HitCounter > 0)
                    HitCounter--;

                //if we have a target, aim at the target (if its not a fighter)
                //even if we are a fighter, we still want to aim at it
                //until the target is close enough

                if (Type != 5)
                {
                    // Type 5 never turns toward its Target here. Other craft skip this step while
                    // landed or taking off.
                    if (!TakingOff && !Landed)
                    {
                        if (Target != null)
                        {
                            if (Target.CurrentHealth() > 0)
                            {
                                fDistance = Vector3.Distance(
                                    new Vector3(Target.BodyPosition.X, 0, Target.BodyPosition.Z),
                                    new Vector3(BodyPosition.X, 0, BodyPosition.Z));

                                // A target more than twice the engagement radius away is dropped.
                                // Inside that, ships and tanks keep it only for their turrets,
                                // while aircraft steer at it below.
                                if (fDistance > (Range + RadarBonus) * 2)
                                    Target = null;

                                else if (IsAircraft())
                                {
                                    // getTargetAngleChange is called twice, once with
                                    // MaxAngleChange and once with 360 as the last argument. The
                                    // first result is the turn applied and the second is compared
                                    // with 45.
                                    fNewAngle = gameFuncs.getTargetAngleChange(Target.BodyPosition.X, Target.BodyPosition.Z, BodyPosition, BodyRotation.Y, MaxAngleChange);
                                    float fAngle = gameFuncs.getTargetAngleChange(Target.BodyPosition.X, Target.BodyPosition.Z, BodyPosition, BodyRotation.Y, 360);

                                    // Within 10 units of a target that is 45 degrees or more off,
                                    // heading changes stop for 1500 ms and the aircraft flies
                                    // straight on. After the time passes, the next frame releases
                                    // the lock.
                                    if (fDistance <= 10 && Math.Abs(fAngle) >= 45 && !TurnLimiter)
                                    {
                                        TurnLimiter = true;
                                        TurningTimeout = gameTime.TotalGameTime.TotalMilliseconds + 1500;
                                    }

                                    else if (TurnLimiter)
                                    {
                                        if (gameTime.TotalGameTime.TotalMilliseconds > TurningTimeout)
                                            TurnLimiter = false;
                                    }

                                    //if we are currently facing the target, speed up
                                    if (fNewAngle < 3 && Speed < (MaxSpeed / 2))
                                    {
                                        // Adds SpeedInc while the turn value is below 3, which
                                        // includes every negative turn, and speed is under half of
                                        // MaxSpeed. Fighter example: MaxSpeed 3 and SpeedInc 0.2
                                        // give 8 steps, ending at 1.6.
                                        Speed += SpeedInc;
                                    }

                                    // Fighters bank 2 degrees per frame toward the turn, at most
                                    // 45 either way, and level out by 2 per frame when the turn is
                                    // exactly 0.
                                    if (IsFighter())
                                    {
                                        if (fNewAngle > 0)
                                        {
                                            BodyRotation.X += 2;

                                            if (BodyRotation.X > 45)
                                                BodyRotation.X = 45;
                                        }

                                        else if (fNewAngle < 0)
                                        {
                                            BodyRotation.X -= 2;

                                            if (BodyRotation.X < -45)
                                                BodyRotation.X = -45;
                                        }

                                        else if (fNewAngle == 0)
                                        {
                                            if (BodyRotation.X < 0)
                                                BodyRotation.X += 2;

                                            else if (BodyRotation.X > 0)
                                                BodyRotation.X -= 2;


                                        }
                                    }


                                    //adjust angle
                                    if (!TurnLimiter)
                                    {
                                        // The wrap here only handles 360 and above; cos and sin
                                        // give the same direction for a negative heading.
                                        BodyRotation.Y += fNewAngle;
                                        if (BodyRotation.Y >= 360)
                                            BodyRotation.Y -= 360;
                                    }
                                }
                            }

                            else
                                Target = null;
                        }
                    }
                }

                // Follows the route when it has waypoints and no target, or has a target but is
                // not an aircraft, so ships and tanks keep moving while their turrets fire; the
                // craft must also be movable. Taking off or landing also enters here, but the
                // inner test then skips the route.
                if ((WaypointColl != null && Target == null || Target != null && !IsAircraft()) && Movable || (TakingOff || Landing))
                {

                    if (WaypointColl != null && !Landing && !Landed && !TakingOff && WaypointColl.Waypoints.Count != 0)
                    {
                        // Within 5 units of the current waypoint on the ground plane, the craft
                        // moves on to the next one, wrapping to 0 after the last, so routes loop.
                        if (Vector3.Distance(new Vector3(WaypointColl.Waypoints[CurrentWaypoint].Position.X, 0,
                        WaypointColl.Waypoints[CurrentWaypoint].Position.Z),
                            new Vector3(BodyPosition.X, 0, BodyPosition.Z)) <= 5)
                        {
                            if (CurrentWaypoint < WaypointColl.Waypoints.Count)
                            {
                                CurrentWaypoint++;

                                if (CurrentWaypoint >= WaypointColl.Waypoints.Count)
                                    CurrentWaypoint = 0;

                                
                            }
                        }

                        //move to new waypoint
                        fNewAngle = gameFuncs.getTargetAngleChange(WaypointColl.Waypoints[CurrentWaypoint].Position.X,
                            WaypointColl.Waypoints[CurrentWaypoint].Position.Z,
                            BodyPosition, BodyRotation.Y, MaxAngleChange);

                        //if we are currently facing the target, speed up
                        if (fNewAngle < 3 && Speed < (MaxSpeed / 2))
                        {
                            // Same acceleration rule as target steering: add SpeedInc while the
                            // turn is under 3 and speed is under MaxSpeed / 2.
                            Speed += SpeedInc;
                        }

                        if (IsFighter())
                        {
                            if (fNewAngle > 0)
                            {
                                BodyRotation.X += 2;

                                if (BodyRotation.X > 45)
                                    BodyRotation.X = 45;
                            }

                            else if (fNewAngle < 0)
                            {
                                BodyRotation.X -= 2;

                                if (BodyRotation.X < -45)
                                    BodyRotation.X = -45;
                            }

                            else if (fNewAngle == 0)
                            {
                                if (BodyRotation.X < 0)
                                    BodyRotation.X += 2;

                                else if (BodyRotation.X > 0)
                                    BodyRotation.X -= 2;


                            }
                        }

                        //adjust angle
                        BodyRotation.Y += fNewAngle;
                        if (BodyRotation.Y >= 360)
                            BodyRotation.Y -= 360;

                        // Non-vehicles also match the waypoint's height, moving at most Speed per
                        // frame and stopping exactly on it: at speed 1 from height 40 to 45 that
                        // takes 5 frames. Vehicles keep their height.
                        if (BodyPosition.Y < WaypointColl.Waypoints[CurrentWaypoint].Position.Y && !IsVehicle())
                        {
                            BodyPosition.Y += Speed;

                            if (BodyPosition.Y > WaypointColl.Waypoints[CurrentWaypoint].Position.Y)
                                BodyPosition.Y = WaypointColl.Waypoints[CurrentWaypoint].Position.Y;
                        }

                        else if (BodyPosition.Y > WaypointColl.Waypoints[CurrentWaypoint].Position.Y && !IsVehicle())
                        {
                            BodyPosition.Y -= Speed;

                            if (BodyPosition.Y < WaypointColl.Waypoints[CurrentWaypoint].Position.Y)
                                BodyPosition.Y = WaypointColl.Waypoints[CurrentWaypoint].Position.Y;
                        }

                    }

                }

                if (Helicopter || Fighter)
                {
                    //if we are landing
                    if (Landing)
                    {
                        //cancel taking off
                        TakingOff = false;

                        //stop all forward movement
                        Speed = 0;

                        //descend to landing
                        BodyPosition.Y -= 0.5f;

                        // Touches down when at or below the target height, snapping to it.
                        if (BodyPosition.Y <= LandingTargetHeight)
                        {
                            BodyPosition.Y = LandingTargetHeight;

                            //done landing
                            Landing = false;
                            Landed = true;
                        }
                    }

                    else if (TakingOff)
                    {
                        //taking off for helicopter
                        if (IsHelicopter())
                        {
                            //cancel landed
                            Landed = false;

                            //stop forward movement
                            Speed = 0;

                            //go up to flight level
                            BodyPosition.Y += 0.5f;

                            // Helicopters climb 0.5 per frame with no forward speed until
                            // AltitudeMin, then resume normal flight: from 12 to 45 takes 66
                            // frames.
                            if (BodyPosition.Y >= AltitudeMin)
                            {
                                BodyPosition.Y = AltitudeMin;

                                //done taking off
                                Landing = false;
                                TakingOff = false;
                            }
                        }


                        //taking off for fighter
                        else if (IsFighter())
                        {
                            Landed = false;

                            // Stage 1 accelerates 0.05 per frame up to MaxSpeed, adds the speed
                            // straight to Z, and climbs by the smaller of 0.1 and the speed. A
                            // fighter with MaxSpeed 3 needs 60 frames to reach full speed.
                            if (!TakeOffTarget1Reached)
                            {
                                if (Speed < MaxSpeed)
                                {
                                    Speed += 0.05f;

                                    if (Speed > MaxSpeed)
                                        Speed = MaxSpeed;
                                }

                                BodyPosition.Z += Speed;

                                if (BodyPosition.Y < AltitudeMin + 10)
                                    BodyPosition.Y += (float)Math.Min(0.1f, Speed);

                                // Movement here is applied to Z directly; the general forward step
                                // below is skipped while TakingOff.
                                if (BodyPosition.Z > TakeOffTarget1.Z)
                                {
                                    TakeOffTarget1Reached = true;

                                    // Flyby cue as the first target is passed, played only when
                                    // visible.
                                    if (IsVisible(2))
                                        soundBank.PlayCue("JetFlybyFast");

                                }
                            }

                            else if (!TakeOffTarget2Reached)
                            {
                                // Stage 2 accelerates 0.25 per frame and climbs a steady 0.25
                                // until passing TakeOffTarget2.Z, which ends the take-off.
                                if (Speed < MaxSpeed)
                                {
                                    Speed += 0.25f;

                                    if (Speed > MaxSpeed)
                                        Speed = MaxSpeed;
                                }

                                BodyPosition.Z += Speed;

                                if (BodyPosition.Y < AltitudeMin + 10)
                                    BodyPosition.Y += 0.25f;

                                if (BodyPosition.Z > TakeOffTarget2.Z)
                                {
                                    TakeOffTarget2Reached = true;
                                    TakingOff = false;
                                    Landing = false;
                                }
                            }

                        }
                    }




                    //spin the rotors on helicopters
                    if (!Landed)
                    {
                        // Spins the rotor 10 + 5 × Speed degrees per frame, counting down and
                        // wrapping into (0, 360]. At speed 2 that is 20 degrees a frame: 5 minus
                        // 20 gives -15, stored as 345.
                        TurretRotationA.Y -= (10 + (5 * Speed));
                        if (TurretRotationA.Y <= 0)
                            TurretRotationA.Y = 360 + TurretRotationA.Y;
                    }

                    else if (Landed)
                    {
                        //heal if we have cargo
                        HealWithResources();

                        //manage weapons reload here

                        Rearm();

                    }



                }

                //deal with afterburner
                if (AfterburnerActive)
                {
                    // Holds speed at twice MaxSpeed every frame while active. Once the timeout
                    // passes, the drag below brings it back down.
                    Speed = MaxSpeed * 2;

                    if (gameTime.TotalGameTime.TotalMilliseconds >= AfterburnerTimeout)
                        AfterburnerActive = false;

                }

                //declare forward movement
                if (Speed != 0 && !Landing && !Landed && !TakingOff)
                {
                    // Candidate step along the heading: heading 0 moves +X and 90 moves +Z, so
                    // speed 2 at heading 90 gives a step of (0, +2).
                    fnewx = BodyPosition.X + (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed);
                    fnewy = BodyPosition.Z + (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed);

                    if (CollidesWithTerrain)
                    {
                        // Terrain cells are 6 units wide. The step is taken only if the target
                        // cell's raw height is 15 or less. Cells outside the grid, or in row or
                        // column 0, do not block.
                        imapx = (int)(fnewx / 6.0f);

                        imapy = (int)(fnewy / 6.0f);

                        if (imapx < Terrain.heightMap.Width && imapy < Terrain.heightMap.Height && imapx > 0 && imapy > 0)
                        {
                            if (Terrain.heightDataRaw[imapx, imapy] <= 15)
                            {
                                BodyPosition.X = fnewx;
                                BodyPosition.Z = fnewy;
                            }
                        }

                        else
                        {
                            BodyPosition.X = fnewx;
                            BodyPosition.Z = fnewy;
                        }
                    }

                    else
                    {

                        // Craft that ignore terrain take the step without a check.
                        BodyPosition.X += (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed);
                        BodyPosition.Z += (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed);

                        if (IsAircraft())
                        {
                            // Aircraft move 1 unit per frame toward the band from terrain height /
                            // 6 + AltitudeMin to terrain height / 6 + Altitude, with 2 units of
                            // slack. For a fighter over raw height 60 the band is 65 to 75: at 80
                            // it descends, at 60 it climbs.
                            imapx = (int)(BodyPosition.X / 6.0f);

                            imapy = (int)(BodyPosition.Z / 6.0f);

                            if (imapx < Terrain.heightMap.Width && imapy < Terrain.heightMap.Height && imapx > 0 && imapy > 0)
                            {

                                if (BodyPosition.Y - 2 > Terrain.heightDataRaw[imapx, imapy] / 6.0f + Altitude)
                                    BodyPosition.Y -= 1;

                                else if (BodyPosition.Y + 2 < Terrain.heightDataRaw[imapx, imapy] / 6.0f + AltitudeMin)
                                    BodyPosition.Y += 1;
                            }

                            else
                            {
                                // Off the grid the band is measured from height 0.
                                if (BodyPosition.Y - 2 > Altitude)
                                    BodyPosition.Y -= 1;

                                else if (BodyPosition.Y + 2 < AltitudeMin)
                                    BodyPosition.Y += 1;
                            }

                        }

                        else if (IsVehicle())
                        {
                            imapx = (int)(BodyPosition.X / 6.0f);

                            imapy = (int)(BodyPosition.Z / 6.0f);
                        }
                    }

                    // Outside the square from -1000 to 2000 on X and Z, the step is undone and
                    // speed set to 0.
                    if (BodyPosition.X < -1000 || BodyPosition.X > 2000 || BodyPosition.Z < -1000 || BodyPosition.Z > 2000)
                    {
                        BodyPosition.X -= (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed);
                        BodyPosition.Z -= (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed);
                        Speed = 0;
                    }

                    // Drag applies only while the afterburner is off. Helicopters lose 0.05 per
                    // frame and human-controlled non-fighters 0.025. Fighters, and AI craft other
                    // than helicopters, keep their speed.
                    if (!AfterburnerActive)
                    {
                        if (Helicopter)
                            Speed -= 0.05f;

                        else if (!Fighter && Owner.GetPlayerType() != "AI")
                            Speed -= 0.025f;

                        if (Speed < 0)
                            Speed = 0;
                    }
                }

                //play engine sounds
                if (Speed != 0 || TakingOff)
                    PlayEngineSound();

                else
                    StopEngineSound(false);
            }

            //if health is 0, sink the vessel
            else if (!PermanentStructure)
            {
                // Sinking costs 0.1 of height per frame in total. While BodyRotation.Z climbs 0.5
                // a frame toward 90, which takes 180 frames, half is taken in the roll step and
                // half below. From height 6 to a SinkDepth of -10 takes 160 frames.
                float fSinkKey = 0.1f;
                // Dead craft show no hit texture.
                HitCounter = 0;

                // Craft that do not crash play the death cue once more here, if visible; crashing
                // craft wait for impact.
                if (NeedToPlaySinkSound && !CrashesWhenDead)
                {
                    if (IsVisible(2))
                        soundBank.PlayCue(DeathSound);

                    NeedToPlaySinkSound = false;
                }

                if (SinksWhenDead)
                {

                    if (BodyRotation.Z != 90)
                    {
                        BodyRotation.Z += 0.5f;
                        fSinkKey = 0.05f;

                        BodyPosition.Y -= fSinkKey;
                    }

                    // Sunk once the height reaches SinkDepth. The roll continues after that until
                    // Z reaches 90.
                    if(BodyPosition.Y > SinkDepth)
                        BodyPosition.Y -= fSinkKey;

                    else
                        Sunk = true;
                }

                else if (CrashesWhenDead)
                {
                    // Crashing aircraft coast forward at half MaxSpeed, pitch over 10 degrees a
                    // frame (2 for type 13), and drop 1 unit a frame.
                    Speed = MaxSpeed / 2;

                    BodyPosition.X += (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed);
                    BodyPosition.Z += (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed);

                    if (Type != 13)
                        BodyRotation.X += 10;

                    else
                        BodyRotation.X += 2;

                    BodyPosition.Y -= 1;

                    // Impact comes when the craft is more than 2 units below terrain height / 6
                    // for its cell, or, off the grid, at height 5 or lower.
                    imapx = (int)(BodyPosition.X / 6.0f);

                    imapy = (int)(BodyPosition.Z / 6.0f);

                    if (imapx < Terrain.heightMap.Width && imapy < Terrain.heightMap.Height && imapx > 0 && imapy > 0)
                    {
                        if (BodyPosition.Y + 2 < Terrain.heightDataRaw[imapx, imapy] / 6.0f)
                            Sunk = true;
                    }

                    else
                    {
                        if (BodyPosition.Y <= 5)
                            Sunk = true;
                    }

                    if (Sunk && NeedToPlaySinkSound)
                    {
                        if (IsVisible(2))
                            soundBank.PlayCue(DeathSound);

                        NeedToPlaySinkSound = false;

                    }


                }

                else
                    Sunk = true;
            }

            //structure is destroyed, rebuild
            else if (PermanentStructure && !Rebuilding)
            {
                // First frame after a structure is destroyed: start a rebuild, with the first step
                // due 10 000 ms from now.
                Rebuilding = true;

                PermRegenTimer = gameTime.TotalGameTime.TotalMilliseconds + PermRegenInc;
                RebuiltAmount = 0.0f;
            }

            else if (PermanentStructure && Rebuilding)
            {
                // Each elapsed step adds 0.1. After about ten steps, roughly 100 seconds, health
                // is full again. Until then the structure is hidden below 0.2 and drawn
                // half-transparent with a scaled height.
                if (gameTime.TotalGameTime.TotalMilliseconds > PermRegenTimer)
                {
                    PermRegenTimer = gameTime.TotalGameTime.TotalMilliseconds + PermRegenInc;

                    RebuiltAmount += 0.1f;

                    if (RebuiltAmount >= 1.0f)
                    {
                        Rebuilding = false;

                        Health.X = Health.Y;

                        // A rebuilt structure pays score from the first stage again.
                        LastScoreGiven = 0;
                    }
                }
            }

            // Bullets and flashes keep updating whatever the craft's state, so shots fired before
            // death still travel.
            if (myBullets != null)
            {
                myBullets.Update();

                // Firing is allowed again once the primary pool is empty.
                if (myBullets.iNumActiveBullets == 0)
                    ClearBulletBuffer = false;
            }

            if (myBullets2 != null)
                myBullets2.Update();

            if (myBullets3 != null)
                myBullets3.Update();

            if (Flash != null)
                Flash.Update();
        }

        // ========================================================================================
        public void UpdateScreenVect(Camera camera1, Camera camera2)
        {
            // Projects the world position into each viewport with an identity world matrix. X and
            // Y of the result are the pixel position that IsVisible reads.
            ScreenVect1 = PlayerView1.Project(BodyPosition, camera1.projection, camera1.view, Matrix.Identity);
            ScreenVect2 = PlayerView2.Project(BodyPosition, camera2.projection, camera2.view, Matrix.Identity);
        }

        // ========================================================================================
        public bool Rearm()
        {
            // Adds one round per call to each active, finite slot from 0 to 9 that is below its
            // maximum. NUKE and EMP slots are never refilled this way. Returns true if anything
            // was added; called every frame while landed, a slot 10 rounds short refills in 10
            // frames.
            bool bVal = false; // nothing rearmed yet

            for (int i = 0; i < 10; i++)
            {
                if (PlayerWeapons.WeaponActive[i])
                    if (!PlayerWeapons.WeaponInfinite[i])
                    {
                        if (PlayerWeapons.WeaponName[i] != "NUKE" && PlayerWeapons.WeaponName[i] != "EMP")
                        {
                            if (PlayerWeapons.WeaponAmmo[i] < PlayerWeapons.WeaponAmmoMax[i])
                            {
                                bVal = true; // we rearmed something

                                PlayerWeapons.WeaponAmmo[i]++;
                            }
                        }
                    }
            }

            return bVal;
        }

        // ========================================================================================
        public void StopEngineSound(bool force)
        {
            if (engineCue != null)
            {
                if (!engineCue.IsDisposed)
                {
                    if (engineCue.IsPlaying)
                    {
                        // Airborne helicopters keep their engine cue unless forced. Any other
                        // craft, and landed helicopters, stop the cue and dispose of it at once.
                        if (!Helicopter || (Helicopter && Landed == true) || force)
                        {
                            engineCue.Stop(AudioStopOptions.Immediate);
                            // The disposed cue stays referenced; PlayEngineSound checks IsDisposed
                            // and creates a new one.
                            engineCue.Dispose();
                        }

                        else
                        {
                            if (force)
                            {
                                engineCue.Stop(AudioStopOptions.Immediate);
                                engineCue.Dispose();
                            }

                        }
                    }
                }
            }
        }

        // ========================================================================================
        void PlayEngineSound()
        {
            // Starts a cue only while the craft is visible in either view. A cue already playing
            // is left alone; a paused, stopped or disposed one is replaced by a fresh cue from
            // EngineSound.
            if (IsVisible(2))
            {
                if (engineCue != null)
                {
                    if (!engineCue.IsDisposed)
                    {
                        if (engineCue.IsPaused || engineCue.IsStopped)
                        {
                            engineCue.Dispose();
                            engineCue = soundBank.GetCue(EngineSound);
                            engineCue.Play();
                        }
                    }

                    else
                    {
                        engineCue = soundBank.GetCue(EngineSound);
                        engineCue.Play();
                    }
                }

                else
                {
                    engineCue = soundBank.GetCue(EngineSound);

                    if (engineCue != null)
                    {
                        if (!engineCue.IsDisposed)
                            engineCue.Play();
                    }
                }
            }
        }

        // ========================================================================================
        public int GetBombsLeft()
        {
            // Reports slot 1's ammo, whichever slot is set for bombs.
            return PlayerWeapons.WeaponAmmo[1];
        }

        // ========================================================================================
        public void AdjustDirectionAndSpeed(float thumbX, float thumbY)
        {
            // Stick input. Each call accelerates by SpeedInc up to MaxSpeed and turns by the
            // amount gameFuncs.getAngleChange returns for the stick, position, heading and
            // MaxAngleChange. Ignored while landed, landing or taking off.
            if (!Landed && !Landing && !TakingOff)
            {
                float fAngle = (float)(gameFuncs.getAngleChange(thumbX, thumbY, BodyPosition, BodyRotation.Y, MaxAngleChange));

                if (Speed < MaxSpeed)
                    Speed += SpeedInc;

                //adjust angle
                BodyRotation.Y += fAngle;
                if (BodyRotation.Y >= 360)
                    BodyRotation.Y -= 360;

                // Wraps a negative heading back into 0 to 360: -4 becomes 356.
                if (BodyRotation.Y < 0)
                    BodyRotation.Y = 360 - Math.Abs(BodyRotation.Y);
            }
        }

        // ========================================================================================
        public void SpeedUp() //accelerator
        {
            // Manual throttle can reach full MaxSpeed, whereas autonomous steering in Update stops
            // adding speed at half.
            if (!Landed && !Landing && !TakingOff)
                if (Speed < MaxSpeed)
                    Speed += SpeedInc;
        }

        // ========================================================================================
        public void SlowDown() //brakes
        {
            // Brakes work in any flight state and never take speed below 0.
            Speed -= SpeedInc;

            if (Speed < 0)
                Speed = 0;
        }

        // ========================================================================================
        public void TurnLeft()
        {
            // Turns a full MaxAngleChange per call: 3 degrees minus 6 gives -3, wrapped to 357.
            if (!Landed && !Landing && !TakingOff)
            {
                //adjust angle
                BodyRotation.Y -= MaxAngleChange;
                if (BodyRotation.Y >= 360)
                    BodyRotation.Y -= 360;

                if (BodyRotation.Y < 0)
                    BodyRotation.Y = 360 - Math.Abs(BodyRotation.Y);
            }
        }

        // ========================================================================================
        public void TurnRight()
        {
            // Mirror of TurnLeft: 357 plus 6 gives 363, wrapped to 3.
            if (!Landed && !Landing && !TakingOff)
            {
                //adjust angle
                BodyRotation.Y += MaxAngleChange;
                if (BodyRotation.Y >= 360)
                    BodyRotation.Y -= 360;

                if (BodyRotation.Y < 0)
                    BodyRotation.Y = 360 - Math.Abs(BodyRotation.Y);
            }
        }

        // ========================================================================================
        public bool CanShootNow(GameTime gtime, bool Primary)
        {
            // Primary checks SelectedWeapon, otherwise SelectedWeaponSecondary. AI craft skip the
            // ammo check. RapidFire cuts the delay to 75%, so 200 ms becomes 150. On success
            // LastFired is set to now, and since the primary path, the secondary path and
            // ShootAtTarget share it, firing one delays the others. No ammo is spent here.
            if (Primary)
            {
                if (Owner.GetPlayerType() == "AI" || PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon] > 0)
                {
                    FireDelay = PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon];

                    if (RapidFire)
                        FireDelay *= 0.75f;

                    if (gtime.TotalGameTime.TotalMilliseconds >= LastFired + FireDelay)
                    {
                        LastFired = gtime.TotalGameTime.TotalMilliseconds;

                        return true;
                    }
                }
            }

            else
            {
                if (Owner.GetPlayerType() == "AI" || PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeaponSecondary] > 0)
                {
                    float fVal = PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeaponSecondary];

                    if (RapidFire)
                        fVal *= 0.75f;

                    if (gtime.TotalGameTime.TotalMilliseconds >= LastFired + fVal)
                    {
                        LastFired = gtime.TotalGameTime.TotalMilliseconds;

                        return true;
                    }
                }
            }


            return false;
        }

        // ========================================================================================
        public void Shoot(Vector3 TargetAngle)
        {
            if (Landed ||Landing||TakingOff)
                return; // exit if landed

            // do not allow AIs to shoot infinite weapons
            if (Owner.GetPlayerType() != "AI")
            {
                // aircraft or ammo only check
                if (!ClearBulletBuffer && IsMovable())
                {
                    // Only types 5 and 0 spend ammo here, and only for human players while firing
                    // is allowed and the craft is movable. Other types fire without spending.
                    if (Type == 5 || Type == 0)
                    {
                        if (PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon] <= 0)
                            return; // exit if we dont have ammo

                        else
                        {
                            // decrement weapon ammo
                            if (!PlayerWeapons.WeaponInfinite[PlayerWeapons.SelectedWeapon])
                            {
                                // Infinite slots keep their count. A finite NUKE or EMP slot is
                                // switched off after it fires.
                                PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon]--;

                                // test for nuke, disable when ammo = 0
                                if (PlayerWeapons.GetSelectedWeaponName() == "NUKE" || PlayerWeapons.GetSelectedWeaponName() == "EMP")
                                    PlayerWeapons.WeaponActive[PlayerWeapons.SelectedWeapon] = false;
                            }

                            // secondary weapons too
                            if (PlayerWeapons.SelectedWeapon2 != -1)
                            {

                                // Decremented before the bullets below, which fire a stream only
                                // if its count is still 0 or more. With 1 round left the stream
                                // fires and is left at 0; with 0 left it drops to -1 and fires
                                // nothing.
                                PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon2]--;

                                // has to be at least -1
                                if (PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon2] < -1)
                                    PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon2] = -1;
                            }

                            // primary secondary weapons too
                            if (PlayerWeapons.SelectedWeapon3 != -1)
                            {

                                PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon3]--;

                                // has to be at least -1
                                if (PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon3] < -1)
                                    PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon3] = -1;
                            }

                        }
                    }
                }

            }

            if (ClearBulletBuffer)
                return; // exit if we dont have any bullets

            if (Health.X > 0 && !ClearBulletBuffer)
            {
                if (NumTurrets > 0)
                {

                    // Bullets start at turret A's world position from the last DrawEffect.
                    // Velocity is the aim direction times the weapon's bullet speed plus the
                    // craft's own motion: aim 0, bullet speed 4, hull heading 90 and speed 1 give
                    // (4, 0, 1).
                    Matrix matrixtest = Matrix.Identity;
                    matrixtest = Matrix.CreateTranslation(TurretMatrixA.Translation);

                    myBullets.AddBullet(new Vector3(
                                    matrixtest.Translation.X, matrixtest.Translation.Y, matrixtest.Translation.Z),
                                    new Vector3((float)(Math.Cos(MathHelper.ToRadians(TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon] +
                                    (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), 0,
                                    (float)(Math.Sin(MathHelper.ToRadians(TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);

                    // Upgrade shots start 3 units toward -X, 2.5 lower and 5 toward +Z from the
                    // turret. They fly at the hull heading ±10 (triple), ±20 (quad) or ±90 (side)
                    // rather than the turret aim, and have a downward velocity of 0.5. Upgrades
                    // stack: with all three, one shot adds six bullets to the aimed one.
                    if (TripleFire)
                    {
                        myBullets.AddBullet(new Vector3(
                                    matrixtest.Translation.X - 3,
                                    matrixtest.Translation.Y - 2.5f,
                                    matrixtest.Translation.Z + 5),
                                    new Vector3(
                                    (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y - 10)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]
                                    + (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), -0.5f,
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y - 10)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);

                        myBullets.AddBullet(new Vector3(
                                    matrixtest.Translation.X - 3,
                                    matrixtest.Translation.Y - 2.5f,
                                    matrixtest.Translation.Z + 5),
                                    new Vector3(
                                    (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y + 10)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]
                                    + (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), -0.5f,
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y + 10)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);

                    }

                    if (QuadFire)
                    {
                        myBullets.AddBullet(new Vector3(
                                    matrixtest.Translation.X - 3,
                                    matrixtest.Translation.Y - 2.5f,
                                    matrixtest.Translation.Z + 5),
                                    new Vector3(
                                    (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y - 20)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]
                                    + (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), -0.5f,
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y - 20)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);

                        myBullets.AddBullet(new Vector3(
                                    matrixtest.Translation.X - 3,
                                    matrixtest.Translation.Y - 2.5f,
                                    matrixtest.Translation.Z + 5),
                                    new Vector3(
                                    (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y + 20)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]
                                    + (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), -0.5f,
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y + 20)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);

                    }

                    if (SideFire)
                    {
                        myBullets.AddBullet(new Vector3(
                                    matrixtest.Translation.X - 3,
                                    matrixtest.Translation.Y - 2.5f,
                                    matrixtest.Translation.Z + 5),
                                    new Vector3(
                                    (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y - 90)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]
                                    + (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), -0.5f,
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y - 90)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);

                        myBullets.AddBullet(new Vector3(
                                    matrixtest.Translation.X - 3,
                                    matrixtest.Translation.Y - 2.5f,
                                    matrixtest.Translation.Z + 5),
                                    new Vector3(
                                    (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y + 90)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]
                                    + (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), -0.5f,
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y + 90)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);

                    }

                }

                // Each further turret adds one bullet from its own position, all along the same
                // angle passed in.
                if (NumTurrets > 1)
                {
                    Matrix matrixtest = Matrix.Identity;
                    matrixtest = Matrix.CreateTranslation(TurretMatrixB.Translation);

                    myBullets.AddBullet(new Vector3(
                                matrixtest.Translation.X, matrixtest.Translation.Y, matrixtest.Translation.Z),
                                new Vector3((float)(Math.Cos(MathHelper.ToRadians(TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon] +
                                (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), 0,
                                (float)(Math.Sin(MathHelper.ToRadians(TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
                                (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);
                }

                if (NumTurrets > 2)
                {
                    Matrix matrixtest = Matrix.Identity;
                    matrixtest = Matrix.CreateTranslation(TurretMatrixC.Translation);

                    myBullets.AddBullet(new Vector3(
                             matrixtest.Translation.X, matrixtest.Translation.Y, matrixtest.Translation.Z),
                             new Vector3((float)(Math.Cos(MathHelper.ToRadians(TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon] +
                             (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), 0,
                             (float)(Math.Sin(MathHelper.ToRadians(TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
                             (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);
                }

                if (NumTurrets > 3)
                {
                    Matrix matrixtest = Matrix.Identity;
                    matrixtest = Matrix.CreateTranslation(TurretMatrixD.Translation);

                    myBullets.AddBullet(new Vector3(
                             matrixtest.Translation.X, matrixtest.Translation.Y, matrixtest.Translation.Z),
                             new Vector3((float)(Math.Cos(MathHelper.ToRadians(TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon] +
                             (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), 0,
                             (float)(Math.Sin(MathHelper.ToRadians(TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
                             (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);
                }

                if (NumTurrets > 4)
                {
                    Matrix matrixtest = Matrix.Identity;
                    matrixtest = Matrix.CreateTranslation(TurretMatrixE.Translation);

                    myBullets.AddBullet(new Vector3(
                    matrixtest.Translation.X, matrixtest.Translation.Y, matrixtest.Translation.Z),
                    new Vector3((float)(Math.Cos(MathHelper.ToRadians(TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon] +
                    (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), 0,
                    (float)(Math.Sin(MathHelper.ToRadians(TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);
                }

                if (NumTurrets > 5)
                {
                    Matrix matrixtest = Matrix.Identity;
                    matrixtest = Matrix.CreateTranslation(TurretMatrixF.Translation);

                    myBullets.AddBullet(new Vector3(
                    matrixtest.Translation.X, matrixtest.Translation.Y, matrixtest.Translation.Z),
                    new Vector3((float)(Math.Cos(MathHelper.ToRadians(TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon] +
                    (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), 0,
                    (float)(Math.Sin(MathHelper.ToRadians(TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);
                }

                if (NumTurrets > 6)
                {
                    Matrix matrixtest = Matrix.Identity;
                    matrixtest = Matrix.CreateTranslation(TurretMatrixG.Translation);

                    myBullets.AddBullet(new Vector3(
    matrixtest.Translation.X, matrixtest.Translation.Y, matrixtest.Translation.Z),
    new Vector3((float)(Math.Cos(MathHelper.ToRadians(TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon] +
    (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), 0,
    (float)(Math.Sin(MathHelper.ToRadians(TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);
                }

                if (NumTurrets > 7)
                {
                    Matrix matrixtest = Matrix.Identity;
                    matrixtest = Matrix.CreateTranslation(TurretMatrixH.Translation);

                    myBullets.AddBullet(new Vector3(
    matrixtest.Translation.X, matrixtest.Translation.Y, matrixtest.Translation.Z),
    new Vector3((float)(Math.Cos(MathHelper.ToRadians(TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon] +
    (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), 0,
    (float)(Math.Sin(MathHelper.ToRadians(TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);
                }

                // Turretless aircraft fire from the hull centre along heading + TargetAngle.Y. The
                // craft's speed is added along that same line, with a slight downward drift.
                // ShootAtTarget passes zero, so AI fighters fire straight ahead.
                if (NumTurrets == 0 && IsAircraft())
                {

                    Matrix matrixtest = Matrix.Identity;
                    matrixtest = Matrix.CreateTranslation(BodyMatrix.Translation);

                    myBullets.AddBullet(new Vector3(
                                    matrixtest.Translation.X, matrixtest.Translation.Y, matrixtest.Translation.Z),
                                    new Vector3((float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon] +
                                    (Math.Cos(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) * Speed)), -0.5f,
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) * Speed)),
                                     PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);

                    // Type 5's extra streams fire with their own bullet speed and life, each only
                    // while its ammo count is 0 or more.
                    if (myBullets2 != null && PlayerWeapons.SelectedWeapon2 != -1)
                        if (PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon2] >= 0)
                            myBullets2.AddBullet(new Vector3(
                        matrixtest.Translation.X, matrixtest.Translation.Y, matrixtest.Translation.Z),
                        new Vector3((float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon2] +
                        (Math.Cos(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) * Speed)), -0.5f,
                        (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon2]) +
                        (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) * Speed)),
                                     PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon2]);

                    if (myBullets3 != null && PlayerWeapons.SelectedWeapon3 != -1)
                        if (PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon3] >= 0)
                            myBullets3.AddBullet(new Vector3(
                        matrixtest.Translation.X, matrixtest.Translation.Y, matrixtest.Translation.Z),
                        new Vector3((float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon3] +
                        (Math.Cos(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) * Speed)), -0.5f,
                        (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon3]) +
                        (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon3]);



                    // The upgrade fan here starts at the hull centre, with no offset.
                    if (TripleFire)
                    {
                        myBullets.AddBullet(new Vector3(
                                    matrixtest.Translation.X, matrixtest.Translation.Y, matrixtest.Translation.Z),
                                    new Vector3(
                                    (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y - 10)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]
                                    + (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), -0.5f,
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y - 10)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);

                        myBullets.AddBullet(new Vector3(
                                    matrixtest.Translation.X, matrixtest.Translation.Y, matrixtest.Translation.Z),
                                    new Vector3(
                                    (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y + 10)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]
                                    + (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), -0.5f,
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y + 10)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);
                    }

                    if (QuadFire)
                    {
                        myBullets.AddBullet(new Vector3(
                                    matrixtest.Translation.X, matrixtest.Translation.Y, matrixtest.Translation.Z),
                                    new Vector3(
                                    (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y - 20)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]
                                    + (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), -0.5f,
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y - 20)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);

                        myBullets.AddBullet(new Vector3(
                                    matrixtest.Translation.X, matrixtest.Translation.Y, matrixtest.Translation.Z),
                                    new Vector3(
                                    (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y + 20)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]
                                    + (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), -0.5f,
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y + 20)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);

                    }

                    if (SideFire)
                    {
                        myBullets.AddBullet(new Vector3(
                                    matrixtest.Translation.X, matrixtest.Translation.Y, matrixtest.Translation.Z),
                                    new Vector3(
                                    (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y - 90)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]
                                    + (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), -0.5f,
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y - 90)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);

                        myBullets.AddBullet(new Vector3(
                                    matrixtest.Translation.X, matrixtest.Translation.Y, matrixtest.Translation.Z),
                                    new Vector3(
                                    (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y + 90)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]
                                    + (Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), -0.5f,
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y + 90)) * PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) +
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)), PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);

                    }

                }

                // The primary sound plays on every shot when visible and not "NONE". Extra-stream
                // sounds need iSoundDelay at 0 or below and ammo above 0. Counting from 2,
                // iSoundDelay goes 1, 0, -1 and then resets to 2, so those sounds play on two of
                // every three shots.
                if (PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] != "NONE")
                    if (IsVisible(2))
                        soundBank.PlayCue(PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon]);

                iSoundDelay--;

                if (myBullets2 != null && iSoundDelay <= 0 && PlayerWeapons.SelectedWeapon2 != -1)
                    if (PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon2] != "NONE")
                        if (IsVisible(2) && PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon2] > 0)
                            soundBank.PlayCue(PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon2]);

                if (myBullets3 != null && iSoundDelay <= 0 && PlayerWeapons.SelectedWeapon3 != -1)
                    if (PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon3] != "NONE")
                        if (IsVisible(2) && PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon3] > 0)
                            soundBank.PlayCue(PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon3]);

                if (iSoundDelay < 0)
                    iSoundDelay = 2;
            }
        }

        // ========================================================================================
        public void SetTarget(CraftClass craft)
        {
            //only allow fighters to shoot aircraft
            if (!craft.IsAircraft() && IsFighter())
                return;

            // Non-fighters may target anything, and FindClosestTarget does not apply this filter.
            Target = craft;
        }

        // ========================================================================================
        public void SetBodyPos(Vector3 position)
        {
            BodyPosition = position;
        }

        // ========================================================================================
        public void SetBodyRot(Vector3 rotation)
        {
            BodyRotation = rotation;
        }

        // ========================================================================================
        public void SetTurretRot1(Vector3 rotation)
        {
            // Copies the rotation to turret A. B is set only when there are exactly two turrets, C
            // when there are more than two, D when more than three; E to H are never touched.
            TurretRotationA = rotation;

            if (NumTurrets == 2)
                TurretRotationB = rotation;

            if (NumTurrets > 2)
                TurretRotationC = rotation;

            if (NumTurrets > 3)
                TurretRotationD = rotation;
        }

        // ========================================================================================
        public void DrawBullets(GameTime gameTime, Camera camera)
        {
            //draw bullets first
            if (myBullets != null)
                myBullets.Draw(gameTime, camera, TexMan.myTextures[PlayerWeapons.BulletTexture[PlayerWeapons.SelectedWeapon]], TexMan.myEffects[2], 20);

            // Each pool is drawn with the texture of its own slot, and the extra pools only when
            // their slot is set.
            if (myBullets2 != null)
                if (PlayerWeapons.SelectedWeapon2 != -1)
                    myBullets2.Draw(gameTime, camera, TexMan.myTextures[PlayerWeapons.BulletTexture[PlayerWeapons.SelectedWeapon2]], TexMan.myEffects[2], 20);

            if (myBullets3 != null)
                if (PlayerWeapons.SelectedWeapon3 != -1)
                    myBullets3.Draw(gameTime, camera, TexMan.myTextures[PlayerWeapons.BulletTexture[PlayerWeapons.SelectedWeapon3]], TexMan.myEffects[2], 20);
        }

        // ========================================================================================
        public void DrawFX(GameTime gameTime, Camera camera)
        {
            // Draws the hit flashes queued by TakeDamage with texture 33.
            Flash.Draw(gameTime, GraphicsMan, camera, TexMan.myTextures[33]);
        }

        // ========================================================================================
        public void DrawShadow(Camera camera)
        {
            Matrix p;
            float fVal = 0;

            if (!Active)
                return; // skip if not active

            if (Type >= 64)
                return; // exit if structures

            if (ModelMan.myModel[CraftModel] == null)
                return; // safety check

            // get height if we are a flying craft
            if (IsAircraft())
            {
                // Aircraft shadows sit 5 above terrain height / 6 for their cell, or at 5 off the
                // grid. Ground craft draw theirs at their own position.
                imapx = (int)(BodyPosition.X / 6.0f);

                imapy = (int)(BodyPosition.Z / 6.0f);

                if (imapx < Terrain.heightMap.Width && imapy < Terrain.heightMap.Height && imapx > 0 && imapy > 0)
                {
                    fVal = (float)(Terrain.heightDataRaw[imapx, imapy] / 6.0f) + 5;
                }

                else
                {
                    fVal = 5;

                }
            }

            iloop = 0;

            while (iloop < ModelMan.myModel[CraftModel].Meshes.Count)
            {

                p = camera.view;
                Matrix z = camera.projection;

                // Only the hull mesh casts a shadow; turret meshes are skipped.
                if (ModelMan.myModel[CraftModel].Meshes[iloop].Name == BodyName)
                {
                    p = Matrix.Identity;

                    ModelMan.myModel[CraftModel].CopyAbsoluteBoneTransformsTo(boneTransforms);
                    p = boneTransforms[ModelMan.myModel[CraftModel].Meshes[iloop].ParentBone.Index] * Matrix.CreateScale(new Vector3(1, 0.1f, 1));

                    // Apply bone transform to submesh, apply scaling
                    p = boneTransforms[ModelMan.myModel[CraftModel].Meshes[iloop].ParentBone.Index] * Matrix.CreateScale((BodyScale));

                    p = p * Matrix.CreateRotationX(MathHelper.ToRadians(BodyRotation.X));
                    p = p * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    p = p * Matrix.CreateRotationZ(MathHelper.ToRadians(BodyRotation.Z));

                    if (IsAircraft())
                        p = p * Matrix.CreateTranslation(new Vector3(BodyPosition.X, fVal, BodyPosition.Z));

                    else
                        p = p * Matrix.CreateTranslation(BodyPosition);

                    BasicEffect e;

                    // Writes black, untextured, unlit settings with alpha 0.4 into the model's
                    // shared effects. The next DrawEffect restores lighting, white diffuse, alpha
                    // and, because every unit type keeps TextureOverride on, the texture.
                    // Structures never reach this point.
                    foreach (Effect ef in ModelMan.myModel[CraftModel].Meshes[iloop].Effects)
                    {
                        e = (BasicEffect)ef;

                        e.DiffuseColor = new Vector3(0, 0, 0);
                        e.Texture = null;
                        e.LightingEnabled = false;

                        e.AmbientLightColor = new Vector3(0, 0, 0);
                        e.Alpha = 0.4f;


                        e.World = p;
                        e.View = camera.view;
                        e.Projection = camera.projection;
                    }

                    ModelMan.myModel[CraftModel].Meshes[iloop].Draw();
                }

                iloop++;
            }
        }

        // ========================================================================================
        public void Draw_OLD(Camera camera1, Camera camera2, bool MatricesOnly, Viewport myview, int CurPlayer)
        {
            // Performs the same steps as DrawEffect below, with the same parameters and results;
            // the comments there describe them.
            Matrix currentMatrix = Matrix.Identity;

            Matrix p = camera1.view;
            Matrix z = camera1.projection;

            if (!Active)
                return; // exit if not active

            if (CurPlayer == 1)
            {
                p = camera2.view;
                z = camera2.projection;
            }

            UpdateScreenVect(camera1, camera2);

            //skip if no model
            if (ModelMan.myModel[CraftModel] == null)
                return;

            //dont render buildings that are rebuilding
            if (Rebuilding && RebuiltAmount < 0.2f)
                return;

            ModelMan.myModel[CraftModel].CopyAbsoluteBoneTransformsTo(boneTransforms);

            currentMatrix = Matrix.Identity;

            currentMatrix = currentMatrix * Matrix.CreateRotationX(MathHelper.ToRadians(BodyRotation.X));
            currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
            currentMatrix = currentMatrix * Matrix.CreateRotationZ(MathHelper.ToRadians(BodyRotation.Z));
            currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);

            BodyMatrix = currentMatrix;

            //draw every mesh
            for (int i = 0; i < ModelMan.myModel[CraftModel].Meshes.Count; ++i)
            {
                //calculate turret rotations
                if ((NumTurrets > 0 || Helicopter) && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName1)
                {
                    currentMatrix = Matrix.Identity;

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationA.Y + BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(TurretOffsetA);

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);

                    TurretMatrixA = currentMatrix;
                }

                else if (NumTurrets > 1 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName2)
                {
                    currentMatrix = Matrix.Identity;

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationB.Y + BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(TurretOffsetB);

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);

                    TurretMatrixB = currentMatrix;
                }

                else if (NumTurrets > 2 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName3)
                {
                    currentMatrix = Matrix.Identity;

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationC.Y + BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(TurretOffsetC);

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);

                    TurretMatrixC = currentMatrix;
                }

                else if (NumTurrets > 3 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName4)
                {
                    currentMatrix = Matrix.Identity;

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationD.Y + BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(TurretOffsetD);

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);

                    TurretMatrixD = currentMatrix;
                }

                else if (NumTurrets > 4 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName5)
                {
                    currentMatrix = Matrix.Identity;

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationE.Y + BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(TurretOffsetE);

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);

                    TurretMatrixE = currentMatrix;
                }

                else if (NumTurrets > 5 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName6)
                {
                    currentMatrix = Matrix.Identity;

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationF.Y + BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(TurretOffsetF);

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);

                    TurretMatrixF = currentMatrix;
                }

                else if (NumTurrets > 6 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName7)
                {
                    currentMatrix = Matrix.Identity;

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationG.Y + BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(TurretOffsetG);

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);

                    TurretMatrixG = currentMatrix;
                }

                else if (NumTurrets > 7 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName8)
                {
                    currentMatrix = Matrix.Identity;

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationH.Y + BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(TurretOffsetH);

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);

                    TurretMatrixH = currentMatrix;
                }

                else
                {
                    currentMatrix = Matrix.Identity;

                    if (!Rebuilding)
                    {
                        currentMatrix = boneTransforms[ModelMan.myModel[CraftModel].Meshes[i].ParentBone.Index] * Matrix.CreateScale((BodyScale));
                    }

                    else
                    {
                        currentMatrix = boneTransforms[ModelMan.myModel[CraftModel].Meshes[i].ParentBone.Index] * Matrix.CreateScale(new Vector3(BodyScale.X, RebuiltAmount, BodyScale.Z));
                    }

                    currentMatrix = currentMatrix * Matrix.CreateRotationX(MathHelper.ToRadians(BodyRotation.X));
                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateRotationZ(MathHelper.ToRadians(BodyRotation.Z));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);
                }

                if (IsVisible(CurPlayer) && !MatricesOnly)
                {
                    if (Movable && Health.X <= 0 && ModelMan.myModel[CraftModel].Meshes[i].Name != BodyName)
                        continue; //skip if its not the base and we are dead

                    iEffectTotal = ModelMan.myModel[CraftModel].Meshes[i].Effects.Count;

                    ieffect = 0;

                    while (ieffect < iEffectTotal)
                    {
                        BasicEffect e = (BasicEffect)ModelMan.myModel[CraftModel].Meshes[i].Effects[ieffect];

                        e.DiffuseColor = new Vector3(1, 1, 1);

                        if (!e.LightingEnabled)
                        {
                            e.LightingEnabled = true;
                            e.AmbientLightColor = new Vector3(0.2f, 0.2f, 0.2f);
                            e.DirectionalLight0.Enabled = true;
                            e.DirectionalLight0.DiffuseColor = new Vector3(0.7f, 0.7f, 0.7f);
                            e.DirectionalLight0.Direction = new Vector3(0, -1, -1);
                            e.DirectionalLight1.Enabled = true;
                            e.DirectionalLight1.DiffuseColor = new Vector3(0.7f, 0.7f, 0.7f);
                            e.DirectionalLight1.Direction = new Vector3(-1, -1, -1);

                        }

                        if (!Rebuilding)
                            e.Alpha = 1;

                        else
                            e.Alpha = 0.5f;

                        e.World = currentMatrix;
                        e.View = p;
                        e.Projection = z;

                        if (TextureOverride)
                        {
                            if (HitCounter != 0)
                                e.Texture = TexMan.myTextures[TextureIDHit];

                            else
                                e.Texture = TexMan.myTextures[TextureIDNormal + CurrentTexture];
                        }

                        ieffect++;
                    }

                    ModelMan.myModel[CraftModel].Meshes[i].Draw();
                }
            }

        }

        // ========================================================================================
        public void DrawEffect(Camera camera1, Camera camera2, bool MatricesOnly, Viewport myview, int CurPlayer)
        {
            // CurPlayer 1 draws with the second camera and any other value with the first. Both
            // cameras are still used to refresh ScreenVect.
            Matrix currentMatrix = Matrix.Identity;

            Matrix p = camera1.view;
            Matrix z = camera1.projection;

            if (!Active)
                return; // exit if not active

            if (CurPlayer == 1)
            {
                p = camera2.view;
                z = camera2.projection;
            }

            // ScreenVect is refreshed even in matrices-only calls, which keeps IsVisible current.
            UpdateScreenVect(camera1, camera2);

            //skip if no model
            if (ModelMan.myModel[CraftModel] == null)
                return;

            //dont render buildings that are rebuilding
            if (Rebuilding && RebuiltAmount < 0.2f)
                return;

            // Fills this craft's array, sized in Initialize from the bone count, with each bone's
            // absolute transform from the shared model.
            ModelMan.myModel[CraftModel].CopyAbsoluteBoneTransformsTo(boneTransforms);

            currentMatrix = Matrix.Identity;

            // Hull matrix: tilt about X, turn by the negated heading, roll about Z, then move to
            // BodyPosition. The heading is negated because CreateRotationY(a) turns +X toward -Z,
            // while movement sends heading 90 toward +Z; negating it keeps the model facing the
            // way it moves.
            currentMatrix = currentMatrix * Matrix.CreateRotationX(MathHelper.ToRadians(BodyRotation.X));
            currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
            currentMatrix = currentMatrix * Matrix.CreateRotationZ(MathHelper.ToRadians(BodyRotation.Z));
            currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);

            // Only its Translation is read elsewhere, as the fighter muzzle point in Shoot.
            BodyMatrix = currentMatrix;

            //draw every mesh
            for (int i = 0; i < ModelMan.myModel[CraftModel].Meshes.Count; ++i)
            {
                //calculate turret rotations
                if ((NumTurrets > 0 || Helicopter) && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName1)
                {
                    // Turret mesh: rotate by turret heading plus hull heading, move to its offset,
                    // then rotate everything by the negated hull heading and move to the hull. The
                    // hull terms cancel on the mesh's own rotation, leaving the turret at its
                    // world heading, while the offset turns with the hull. Turrets skip the bone
                    // transform, BodyScale and the hull's X and Z tilt.
                    currentMatrix = Matrix.Identity;

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationA.Y + BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(TurretOffsetA);

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);

                    TurretMatrixA = currentMatrix;
                }

                else if (NumTurrets > 1 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName2)
                {
                    // Turrets B to H use the same construction. A mesh is treated as a turret only
                    // if NumTurrets counts it.
                    currentMatrix = Matrix.Identity;

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationB.Y + BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(TurretOffsetB);

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);

                    TurretMatrixB = currentMatrix;
                }

                else if (NumTurrets > 2 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName3)
                {
                    currentMatrix = Matrix.Identity;

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationC.Y + BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(TurretOffsetC);

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);

                    TurretMatrixC = currentMatrix;
                }

                else if (NumTurrets > 3 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName4)
                {
                    currentMatrix = Matrix.Identity;

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationD.Y + BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(TurretOffsetD);

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);

                    TurretMatrixD = currentMatrix;
                }

                else if (NumTurrets > 4 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName5)
                {
                    currentMatrix = Matrix.Identity;

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationE.Y + BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(TurretOffsetE);

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);

                    TurretMatrixE = currentMatrix;
                }

                else if (NumTurrets > 5 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName6)
                {
                    currentMatrix = Matrix.Identity;

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationF.Y + BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(TurretOffsetF);

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);

                    TurretMatrixF = currentMatrix;
                }

                else if (NumTurrets > 6 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName7)
                {
                    currentMatrix = Matrix.Identity;

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationG.Y + BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(TurretOffsetG);

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);

                    TurretMatrixG = currentMatrix;
                }

                else if (NumTurrets > 7 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName8)
                {
                    currentMatrix = Matrix.Identity;

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationH.Y + BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(TurretOffsetH);

                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);

                    TurretMatrixH = currentMatrix;
                }

                else
                {
                    // Every other mesh takes its bone transform and BodyScale, then the hull
                    // rotation and position. While rebuilding, the Y scale is RebuiltAmount
                    // itself, from 0.2 upward, in place of BodyScale.Y.
                    currentMatrix = Matrix.Identity;

                    if (!Rebuilding)
                    {
                        currentMatrix = boneTransforms[ModelMan.myModel[CraftModel].Meshes[i].ParentBone.Index] * Matrix.CreateScale((BodyScale));
                    }

                    else
                    {
                        currentMatrix = boneTransforms[ModelMan.myModel[CraftModel].Meshes[i].ParentBone.Index] * Matrix.CreateScale(new Vector3(BodyScale.X, RebuiltAmount, BodyScale.Z));
                    }

                    currentMatrix = currentMatrix * Matrix.CreateRotationX(MathHelper.ToRadians(BodyRotation.X));
                    currentMatrix = currentMatrix * Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    currentMatrix = currentMatrix * Matrix.CreateRotationZ(MathHelper.ToRadians(BodyRotation.Z));
                    currentMatrix = currentMatrix * Matrix.CreateTranslation(BodyPosition);
                }

                // Meshes are drawn only when visible to the player being drawn and outside a
                // matrices-only pass; the matrices above are computed either way.
                if (IsVisible(CurPlayer) && !MatricesOnly)
                {
                    if (Movable && Health.X <= 0 && ModelMan.myModel[CraftModel].Meshes[i].Name != BodyName)
                        continue; //skip if its not the base and we are dead

                    iEffectTotal = ModelMan.myModel[CraftModel].Meshes[i].Effects.Count;

                    ieffect = 0;

                    while (ieffect < iEffectTotal)
                    {
                        BasicEffect e = (BasicEffect)ModelMan.myModel[CraftModel].Meshes[i].Effects[ieffect];

                        e.DiffuseColor = new Vector3(1, 1, 1);

                        // Lighting is set up only when off, which covers first use and the state
                        // left by a shadow pass.
                        if (!e.LightingEnabled)
                        {
                            e.LightingEnabled = true;
                            e.AmbientLightColor = new Vector3(0.2f, 0.2f, 0.2f);
                            e.DirectionalLight0.Enabled = true;
                            e.DirectionalLight0.DiffuseColor = new Vector3(0.7f, 0.7f, 0.7f);
                            e.DirectionalLight0.Direction = new Vector3(0, -1, -1);
                            e.DirectionalLight1.Enabled = true;
                            e.DirectionalLight1.DiffuseColor = new Vector3(0.7f, 0.7f, 0.7f);
                            e.DirectionalLight1.Direction = new Vector3(-1, -1, -1);

                        }

                        // Rebuilding structures are drawn at half alpha.
                        if (!Rebuilding)
                            e.Alpha = 1;

                        else
                            e.Alpha = 0.5f;

                        // World, View and Projection stay on the shared effect until another craft
                        // of this model draws, so each mesh is drawn right after its effects are
                        // set.
                        e.World = currentMatrix;
                        e.View = p;
                        e.Projection = z;

                        // With TextureOverride, the hit texture shows while HitCounter runs, and
                        // otherwise the current frame TextureIDNormal + CurrentTexture. Without it
                        // the model's own textures are kept.
                        if (TextureOverride)
                        {
                            if (HitCounter != 0)
                                e.Texture = TexMan.myTextures[TextureIDHit];

                            else
                                e.Texture = TexMan.myTextures[TextureIDNormal + CurrentTexture];
                        }

                        ieffect++;
                    }

                    ModelMan.myModel[CraftModel].Meshes[i].Draw();
                }
            }
        }

    }
}
