/*
 * Models one game unit (a ship, tank, aircraft or fixed structure) from creation to destruction:
 * Initialize picks a stat block from the integer Type, and owner checks then overwrite its skin
 * textures. Update advances the craft one step per call: it steers toward a target or a looping
 * waypoint route, moves within terrain and world limits, runs landing and take-off, and once
 * health reaches zero plays out sinking, crashing or rebuilding. Combat runs from
 * FindClosestTarget through ShootAtTarget to Shoot, which spawns bullets from the turret and body
 * matrices that DrawEffect stores, so those matrices must be computed before shots start from the
 * right place; Initialize runs one matrices-only pass for that. Damage arrives through
 * CheckCollision and TakeDamage, with shields absorbing first, while visibility tests and sounds
 * depend on the screen positions cached by the last UpdateScreenVect.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TextureManagerClass;
using Particle3DSample;
using GameUtility;

using WaypointManagerClassNamespace;
using EnvironmentClassNamespace;

namespace CraftNamespace
{
    /// <summary>
    /// Most state lives in fields that several methods read without arguments. Vector2 fields such
    /// as Health and Shields hold the current amount in X and the maximum in Y, and rotations
    /// stored in Vector3 fields are in degrees, converted with MathHelper.ToRadians wherever they
    /// are used.
    /// </summary>
    public class CraftClass
    {
        /// <summary>
        /// Its single member has the value 5, the same Type code that Initialize uses for its
        /// helicopter block; the class itself stores and compares Type as a plain int rather than
        /// through this enum.
        /// </summary>
        public enum UnitType
        {
            // The player's own unit, the helicopter.
            BATTLESHIP = 5,
        }

        #region vars
        /// <summary>
        /// Scratch reference to the BasicEffect being configured in DrawShadow and Draw_OLD; it is
        /// only read within the loop iteration that assigns it.
        /// </summary>
        private BasicEffect effect;

        /// <summary>
        /// Index and count for the per-mesh effect loop in DrawEffect, held as fields instead of
        /// locals.
        /// </summary>
        int ieffect;
        int iEffectTotal;

        /// <summary>
        /// False for structure types. Update follows waypoints only when this is true, and drawing
        /// still shows every mesh of a dead craft when this is false, instead of just the hull.
        /// </summary>
        bool Movable;

        /// <summary>
        /// Loop index kept as a field and shared by TryToLand and FindClosestTarget while they walk
        /// the list of crafts passed in.
        /// </summary>
        int ships;

        /// <summary>
        /// Counter for the target-lead loops in ShootAtTarget.
        /// </summary>
        int ilead;

        /// <summary>
        /// Mesh index for the loop in DrawShadow.
        /// </summary>
        int iloop;

        /// <summary>
        /// Viewports of the two split-screen players, set through SetViewport; UpdateScreenVect
        /// projects into each, and IsVisible compares the results against their bounds.
        /// </summary>
        public Viewport PlayerView1;
        public Viewport PlayerView2;

        /// <summary>
        /// Screen positions from the most recent UpdateScreenVect. IsVisible reads these, so its
        /// answer reflects where the craft was at the last draw or Initialize call, not where
        /// Update has moved it since.
        /// </summary>
        public Vector3 ScreenVect1;
        public Vector3 ScreenVect2;

        /// <summary>
        /// Weapon table for this craft, indexed by slot number. SelectedWeapon picks the slot whose
        /// speed, life, delay, texture and sound every shot uses, and SelectedWeaponSecondary the
        /// slot that DropBomb and secondary fire read.
        /// </summary>
        public WeaponSystem PlayerWeapons;

        /// <summary>
        /// Primary delay worked out by the last CanShootNow call, after any rapid-fire reduction.
        /// </summary>
        float FireDelay;
        /// <summary>
        /// Set by ActivateRapidFire and cleared only by Initialize; while it holds, CanShootNow
        /// scales both primary and secondary delays by 0.75.
        /// </summary>
        bool RapidFire;
        ModelManagerClass.ModelManager ModelMan;
        GraphicsDeviceManager GraphicsMan;
        ContentManager ContentMan;
        TextureManager TexMan;
        SoundBank soundBank;
        public PlayerClass Owner;

        /// <summary>
        /// Source of heightMap dimensions and heightDataRaw; throughout this class a world X or Z
        /// coordinate is mapped to a height cell by dividing it by 6.
        /// </summary>
        public TerrainClass Terrain;

        /// <summary>
        /// Number of steps the target's position is pushed forward along its heading before an aim
        /// angle is taken in ShootAtTarget.
        /// </summary>
        int leadamount;

        /// <summary>
        /// Copies of the target's speed and heading, taken before each aim so the lead loop can
        /// step the aim point forward.
        /// </summary>
        float TargetSpeed;
        float TargetRot;
        /// <summary>
        /// Counts down by one for each audible shot in Shoot; the weapon sound plays when it
        /// reaches zero or below, and it is then reloaded from iWeaponDelayMax. It starts at 2, so
        /// the first shot is silent.
        /// </summary>
        int iSoundDelay;
        /// <summary>
        /// Reload value for iSoundDelay: the helicopter uses 2, giving a sound on every second
        /// shot, while with the default 0 every shot after the first one sounds.
        /// </summary>
        public int iWeaponDelayMax;

        /// <summary>
        /// Engine sound cue. PlayEngineSound fetches a new cue from the sound bank whenever this
        /// one is null, disposed, stopped or paused, and StopEngineSound stops and disposes it.
        /// </summary>
        Cue engineCue;
        /// <summary>
        /// This craft's own bullet pool, created in Initialize; Shoot adds to it, Update advances
        /// it and DrawBullets renders it.
        /// </summary>
        public BulletClass myBullets;
        /// <summary>
        /// Points paid by each GetScoreValue tier; 100 unless a type block sets another value.
        /// </summary>
        int ScoreValue;
        /// <summary>
        /// Index into ModelMan.myModel selecting the mesh set for this type; each type block sizes
        /// boneTransforms from that model's bone count right after choosing it.
        /// </summary>
        int CraftModel;
        /// <summary>
        /// Mesh name of the hull: a dead movable craft draws only this mesh, and DrawShadow renders
        /// only this mesh.
        /// </summary>
        String BodyName;
        /// <summary>
        /// Mesh names that drawing treats as turrets A to H, matched only while NumTurrets is large
        /// enough; for the helicopter TurretName1 is its rotor, drawn through the turret A path.
        /// </summary>
        String TurretName1;
        String TurretName2;
        String TurretName3;
        String TurretName4;
        String TurretName5;
        String TurretName6;
        String TurretName7;
        String TurretName8;
        /// <summary>
        /// Aim point for ShootAtTarget, starting at the target's body position.
        /// </summary>
        Vector3 TargetPosition;
        /// <summary>
        /// Number of turret meshes that are aimed and fire bullets, from 0 to 8. Crafts with no
        /// turrets fire only when they are aircraft, and then from the body matrix.
        /// </summary>
        int NumTurrets;
        /// <summary>
        /// Distance moved per Update along the heading in BodyRotation.Y, before the terrain and
        /// world-limit checks.
        /// </summary>
        public float Speed;
        String EngineSound;
        String DeathSound;
        String HitSound;
        /// <summary>
        /// Texture indices into TexMan.myTextures. The normal skin is TextureIDNormal plus
        /// CurrentTexture, cycling through NumNormalTextures entries, while TextureIDHit replaces
        /// it for as long as HitCounter is above zero.
        /// </summary>
        public int TextureIDNormal;
        int TextureIDHit;
        int NumNormalTextures;
        int CurrentTexture;
        /// <summary>
        /// Update calls since the last skin change; the skin advances once this passes 20.
        /// </summary>
        int NextTextureUpdate;

        /// <summary>
        /// World matrices that DrawEffect and Draw_OLD write for each turret mesh. Shoot and
        /// ShootAtTarget take their Translation as bullet origin and aim origin, so after the craft
        /// moves these hold the old position until the next draw pass.
        /// </summary>
        public Matrix TurretMatrixA;
        /// <summary>
        /// Hull world matrix from the last draw pass; turretless aircraft start their shots at its
        /// Translation.
        /// </summary>
        public Matrix BodyMatrix;
        public Matrix TurretMatrixB;
        public Matrix TurretMatrixC;
        public Matrix TurretMatrixD;
        public Matrix TurretMatrixE;
        public Matrix TurretMatrixF;
        public Matrix TurretMatrixG;
        public Matrix TurretMatrixH;
        /// <summary>
        /// Scale applied to hull meshes only; turret meshes are drawn unscaled.
        /// </summary>
        Vector3 BodyScale;
        /// <summary>
        /// Degrees. Y is the heading and drives movement through cos and sin, X banks fighters and
        /// pitches crashing aircraft, and Z rolls a sinking ship toward 90.
        /// </summary>
        public Vector3 BodyRotation;
        /// <summary>
        /// While true, Shoot spawns nothing and human crafts spend no ammo; NeedToClearBulletBuffer
        /// sets it, and Update clears it once the bullet pool reports no active bullets.
        /// </summary>
        bool ClearBulletBuffer;
        /// <summary>
        /// Y is height; X and Z form the ground plane used by every distance check in this class.
        /// </summary>
        public Vector3 BodyPosition;
        /// <summary>
        /// Turret yaw in degrees; ShootAtTarget sets it when aiming, and Update spins it to turn
        /// the helicopter rotor.
        /// </summary>
        public Vector3 TurretRotationA;
        Vector3 TurretRotationB;
        Vector3 TurretRotationC;
        Vector3 TurretRotationD;
        Vector3 TurretRotationE;
        Vector3 TurretRotationF;
        Vector3 TurretRotationG;
        Vector3 TurretRotationH;
        /// <summary>
        /// Model-space offset of each turret from the hull origin; drawing rotates it with the hull
        /// heading so the turret rides along with the hull.
        /// </summary>
        public Vector3 TurretOffsetA;
        public Vector3 TurretOffsetB;
        public Vector3 TurretOffsetC;
        public Vector3 TurretOffsetD;
        public Vector3 TurretOffsetE;
        public Vector3 TurretOffsetF;
        public Vector3 TurretOffsetG;
        public Vector3 TurretOffsetH;
        /// <summary>
        /// Absolute bone transforms copied from the model at each draw; only hull meshes use them.
        /// </summary>
        Matrix[] boneTransforms;
        /// <summary>
        /// Particle emitter for the hit flash that TakeDamage adds; it is created once per object,
        /// so calling Initialize again reuses it.
        /// </summary>
        public ProjectileClass Flash;
        Vector2 BombSize;
        /// <summary>
        /// Numeric type code chosen at construction; codes 64 and above are structures, which
        /// DrawShadow skips.
        /// </summary>
        public int Type;
        float MaxSpeed;
        /// <summary>
        /// Largest heading change in degrees per call, used for steering and for manual turns.
        /// </summary>
        float MaxAngleChange;
        float SpeedInc;
        /// <summary>
        /// X is current health and Y the maximum; at zero or below a craft sinks, crashes or, as a
        /// permanent structure, starts rebuilding.
        /// </summary>
        public Vector2 Health;
        /// <summary>
        /// X is current shield strength and Y its maximum; shields soak up damage only while
        /// ShieldsActive is true.
        /// </summary>
        Vector2 Shields;
        /// <summary>
        /// Shield points gained per 60 ms of game time while shields are up; zero turns
        /// regeneration off.
        /// </summary>
        float ShieldRegenRate;
        bool ShieldsActive;
        /// <summary>
        /// Set by Update once the death sequence ends: sunk below SinkDepth, crashed into the
        /// ground, or straight away for crafts that neither sink nor crash.
        /// </summary>
        bool Sunk;
        bool Active;
        /// <summary>
        /// Marks that the death sound is still due; TakeDamage sets it on the killing blow and
        /// Update clears it.
        /// </summary>
        bool NeedToPlaySinkSound;
        /// <summary>
        /// Height a sinking craft must drop to before it counts as sunk.
        /// </summary>
        float SinkDepth;
        bool SinksWhenDead;
        bool CrashesWhenDead;
        /// <summary>
        /// Frames of hit texture left to show; TakeDamage sets it to 10 and Update counts it down
        /// by one per call.
        /// </summary>
        int HitCounter;
        /// <summary>
        /// Base detection and firing radius on the ground plane; RadarBonus is always added to it
        /// before use.
        /// </summary>
        float Range;
        float RadarBonus;
        public int MaxCrateDrop;
        /// <summary>
        /// Game time in milliseconds of the last shot. ShootAtTarget and CanShootNow share it, so
        /// every weapon and turret of the craft waits on the same timer.
        /// </summary>
        public double LastFired;
        /// <summary>
        /// Upper and lower height offsets above terrain for aircraft; Update nudges an aircraft
        /// back by one unit per step once it leaves this band by more than 2.
        /// </summary>
        float Altitude;
        float AltitudeMin;
        /// <summary>
        /// Cargo item types stacked last in, first out; MaxCargo bounds the count.
        /// </summary>
        List<int> CargoHold;
        int MaxCargo;
        bool Selected;
        /// <summary>
        /// When true, a move into a height cell higher than 15 is refused.
        /// </summary>
        bool CollidesWithTerrain;
        /// <summary>
        /// When true, drawing replaces the model's own textures with the hit or normal skin
        /// textures.
        /// </summary>
        bool TextureOverride;
        bool Helicopter;
        bool Fighter;
        bool Vehicle;
        /// <summary>
        /// Set when a landing descent reaches its target height; while true the craft cannot steer,
        /// speed up or shoot, and Update heals and rearms it each step.
        /// </summary>
        public bool Landed;
        /// <summary>
        /// True from TryToTakeOff until the climb or run-up finishes in Update.
        /// </summary>
        bool TakingOff;
        /// <summary>
        /// Fighter run-up points: passing the first ends the slow phase and passing the second
        /// finishes take-off; Update compares only their Z values.
        /// </summary>
        Vector3 TakeOffTarget1;
        bool TakeOffTarget1Reached;
        Vector3 TakeOffTarget2;
        bool TakeOffTarget2Reached;
        /// <summary>
        /// True from TryToLand until the descent to LandingTargetHeight ends.
        /// </summary>
        public bool Landing;
        /// <summary>
        /// When true, TakeDamage ignores every hit, including its effect on shields.
        /// </summary>
        bool Indestructable;
        /// <summary>
        /// Marks pads that TryToLand accepts.
        /// </summary>
        bool LandingPad;
        /// <summary>
        /// While active, Update pins Speed at twice MaxSpeed until the game time in
        /// AfterburnerTimeout has passed.
        /// </summary>
        bool AfterburnerActive;
        double AfterburnerTimeout;
        /// <summary>
        /// While TurnLimiter holds, aircraft chasing a target keep their heading; it releases after
        /// the game time in TurningTimeout.
        /// </summary>
        double TurningTimeout;
        bool TurnLimiter;
        /// <summary>
        /// Index of the next health tier GetScoreValue will pay for, 0 to 11; Update resets it to 0
        /// when a structure finishes rebuilding.
        /// </summary>
        int LastScoreGiven;
        /// <summary>
        /// Index of the waypoint being steered to; it wraps to 0 after the last one.
        /// </summary>
        public int CurrentWaypoint;
        public WaypointCollection WaypointColl;
        /// <summary>
        /// Current enemy, or null for none; FindClosestTarget, SetTarget and Update set or clear
        /// it.
        /// </summary>
        CraftClass Target;
        /// <summary>
        /// When true, a destroyed craft rebuilds in Update instead of sinking or crashing;
        /// DisableRebuilding and EnableRebuilding switch it.
        /// </summary>
        bool PermanentStructure;
        /// <summary>
        /// Game time at which the next rebuild step is due, and the 10000 ms gap between steps.
        /// </summary>
        double PermRegenTimer;
        double PermRegenInc;
        /// <summary>
        /// Rebuilding is true between destruction and full restore; RebuiltAmount climbs from 0
        /// toward 1 in steps of 0.1 and doubles as the drawn height scale.
        /// </summary>
        bool Rebuilding;
        float RebuiltAmount;
        /// <summary>
        /// Display name; AdjustAIDifficulty and AdjustMultiplayerDifficulty compare it with "HQ" to
        /// leave that building's health alone.
        /// </summary>
        public String TypeName;
        /// <summary>
        /// Scratch height-map cell and next-position values reused across Update and the movement
        /// checks.
        /// </summary>
        int imapx;
        int imapy;
        float fnewx;
        float fnewy;

        /// <summary>
        /// Seeded in Initialize from the milliseconds part of game time, so the seed lies between 0
        /// and 999.
        /// </summary>
        Random random;
        /// <summary>
        /// Height at which a landing descent stops: the pad's Y plus 12.
        /// </summary>
        float LandingTargetHeight;
        /// <summary>
        /// Firepower level counter; this class only resets, increments and returns it.
        /// </summary>
        int iFirePowerMod;
        /// <summary>
        /// Optional particle system for aircraft shots; Shoot adds to it only once it has been set.
        /// </summary>
        ParticleSystem myBulletParticles;
        /// <summary>
        /// Helper for the angle calculations used in steering and aiming.
        /// </summary>
        GameUtils gameFuncs = new GameUtils();
        /// <summary>
        /// Hands in the particle system that Shoot feeds for turretless aircraft; until it is set
        /// those shots add bullets only.
        /// </summary>
        public void SetParticleSystem(ParticleSystem expsys)
        {
            myBulletParticles = expsys;
        }


        #endregion

        /// <summary>
        /// Delegates all setup to Initialize, which can also be called later to reset an existing
        /// object to a new type.
        /// </summary>
        public CraftClass(int Type,
ModelManagerClass.ModelManager ModelMan,
GraphicsDeviceManager GraphicsMan,
ContentManager ContentMan,
 TextureManager TexMan,
 SoundBank sbank,
 Vector3 BodyPosition,
PlayerClass plref,
TerrainClass terref,
GameTime gtime)
        {
            Initialize(Type, ModelMan, GraphicsMan, ContentMan, TexMan, sbank, BodyPosition, plref, terref, gtime);
        }

        /// <summary>
        /// Resets every field to a default, applies one type block, lets owner checks overwrite the
        /// skin textures, and finally runs a matrices-only draw so turret and body matrices hold
        /// valid positions before the first shot. The owner must already answer GetPlayerType, Name
        /// and Camera, and ModelMan must hold a model at the index each block picks.
        /// </summary>
        public void Initialize(int Type,
        ModelManagerClass.ModelManager ModelMan,
 GraphicsDeviceManager GraphicsMan,
 ContentManager ContentMan,
 TextureManager TexMan,
 SoundBank sbank,
 Vector3 BodyPosition,
 PlayerClass plref,
 TerrainClass terref,
GameTime gtime)
        {
            iFirePowerMod = 0;
            myBulletParticles = null;
            iSoundDelay = 2;
            this.TextureIDNormal = 31;
            this.Vehicle = false;
            this.Indestructable = false;
            // The tank speed rolls below draw from this generator, so crafts created with the same
            // millisecond value roll the same speeds.
            random = new Random(gtime.TotalGameTime.Milliseconds);
            this.RapidFire = false;
            this.PermRegenInc = 10000;
            this.PermRegenTimer = 0;
            this.RebuiltAmount = 0;
            this.RebuiltAmount = 0;
            this.Rebuilding = false;
            this.PermanentStructure = false;
            this.ClearBulletBuffer = false;
            // Created before the type blocks, which write into its arrays at the slot currently in
            // SelectedWeapon.
            this.PlayerWeapons = new WeaponSystem();
            this.RadarBonus = 0.0f;
            this.LastScoreGiven = 0;
            this.ScoreValue = 100;
            this.TurnLimiter = false;
            this.Altitude = 0;
            this.AltitudeMin = 0;
            this.Target = null;
            this.AfterburnerActive = false;
            this.Landing = false;
            this.TakingOff = false;
            this.LandingPad = false;
            this.Landed = false;
            this.LandingTargetHeight = 0;
            this.Helicopter = false;
            this.Fighter = false;
            // Defaults to overriding model textures; most structure blocks switch this off to keep
            // their own textures.
            this.TextureOverride = true;
            SinksWhenDead = true;
            CrashesWhenDead = false;
            Movable = true;
            CollidesWithTerrain = true;
            this.Terrain = terref;
            this.Selected = false;
            DeathSound = "Sink";
            HitSound = "ShipHit";
            this.Owner = plref;
            // Large enough that RoomInCargo effectively always succeeds.
            this.MaxCargo = 9999999;
            this.CargoHold = new List<int>();
            LastFired = 0;
            Sunk = false;
            Active = true;
            this.Type = Type;
            this.ModelMan = ModelMan;
            this.GraphicsMan = GraphicsMan;
            this.ContentMan = ContentMan;
            soundBank = sbank;
            BodyScale = new Vector3(1f, 1f, 1f);
            BodyRotation = new Vector3(0, 0, 0);
            this.TexMan = TexMan;
            this.Speed = 0;
            this.BodyPosition = BodyPosition;
            HitCounter = 0;
            this.Range = 0;
            MaxCrateDrop = 0;
            // No shield points by default, out of a maximum of 100.
            Shields = new Vector2(0, 100);
            ShieldRegenRate = 0.0f;
            ShieldsActive = false;
            CurrentWaypoint = 0;
            iWeaponDelayMax = 0;

            // Flash starts null on a new object, so only the first Initialize builds it.
            if (Flash == null)
            {
                Flash = new ProjectileClass();
                Flash.Init(GraphicsMan, ContentMan, 1, TexMan.myEffects[0]);
            }

            NumNormalTextures = 0;
            NextTextureUpdate = 0;
            CurrentTexture = 0;
            NeedToPlaySinkSound = false;
            myBullets = new BulletClass(GraphicsMan);
            myBullets.Init(150, 0);

            SinkDepth = -10.0f;

            // Exactly one block sets the stats for a given Type; a value none of them matches
            // keeps the defaults assigned above.
            if (Type == 0)
            {
                this.TypeName = "Light Assault";
                CraftModel = 64;
                BodyName = "PDX16-naval-light-Scorpion";
                TurretName1 = "PDX16-naval-light-Scorpion-Gun-P02";
                NumTurrets = 1;
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretRotationB = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(-4, 0, 0);
                // This type starts at height 6; the other naval types keep the Y passed in.
                this.BodyPosition.Y = 6;
                this.Range = 150.0f;
                // Sized from the chosen model's bones so that CopyAbsoluteBoneTransformsTo in the
                // draw methods fits; every block repeats this after picking CraftModel.
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                EngineSound = "engine";
                PlayerWeapons.WeaponSound[ PlayerWeapons.SelectedWeapon] = "pulse";
                MaxSpeed = 2.0f;
                SpeedInc = 0.1f;
                MaxAngleChange = 6;
                Health = new Vector2(100, 100);
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;
                this.SinkDepth = -10.0f;
                MaxCrateDrop = 3;
            }
            else if (Type == 1)
            {
                this.TypeName = "Advanced Assault";
                CraftModel = 65;
                BodyName = "PDX19-naval-light-Raptor";
                TurretName1 = "PDX19-naval-light-Raptor-Gun-P02";
                NumTurrets = 1;
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretRotationB = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(0, 0, 0);
                this.Range = 100.0f;
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                EngineSound = "engine";
                
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                MaxSpeed = 1.0f;
                SpeedInc = 0.08f;
                MaxAngleChange = 5;
                Health = new Vector2(150, 150);
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;
                this.SinkDepth = -15.0f;
                MaxCrateDrop = 5;
            }
            else if (Type == 2) //Heavy Cruiser
            {
                ScoreValue = 2500;
                this.TypeName = "Heavy Cruiser";
                CraftModel = 69;
                BodyName = "Behemoth";
                TurretName1 = "BehemothGun";
                TurretName2 = "BehemothGun2";
                TurretName3 = "BehemothGun3";
                TurretName4 = "BehemothGun4";
                NumTurrets = 4;
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretRotationB = new Vector3(0, 0, 0);
                TurretRotationC = new Vector3(0, 0, 0);
                TurretRotationD = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(-1, 0, 0);
                TurretOffsetB = new Vector3(22, -1, 0);
                TurretOffsetC = new Vector3(-6, 0, 0);
                TurretOffsetD = new Vector3(30, -2, 0);
                // Slot 1 is selected before the sound line below, so this type's sound setting
                // lands in slot 1.
                PlayerWeapons.SelectedWeapon = 1;
                this.Range = 100.0f;
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                EngineSound = "engine";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                MaxSpeed = 0.5f;
                SpeedInc = 0.08f;
                MaxAngleChange = 2;
                Health = new Vector2(350, 350);
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;
                this.SinkDepth = -15.0f;
                MaxCrateDrop = 15;
            }
            else if (Type == 3)
            {
                this.TypeName = "Scout";
                CraftModel = 70;
                BodyName = "SmallScout";
                TurretName1 = "SmallScoutGun";
                NumTurrets = 1;
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretRotationB = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(0, 0, 0);
               
                this.Range = 150.0f;
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                EngineSound = "engine";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                MaxSpeed = 1.0f;
                SpeedInc = 0.1f;
                MaxAngleChange = 6;
                Health = new Vector2(50, 50);
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;
                this.SinkDepth = -10.0f;
            }
            else if (Type == 4) //Command Cruiser
            {
                this.TypeName = "Command Cruiser";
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
                NumTurrets = 8;
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretRotationB = new Vector3(0, 0, 0);
                TurretRotationC = new Vector3(0, 0, 0);
                TurretRotationD = new Vector3(0, 0, 0);
                TurretRotationE = new Vector3(0, 0, 0);
                TurretRotationF = new Vector3(0, 0, 0);
                TurretRotationG = new Vector3(0, 0, 0);
                TurretRotationH = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(-40, 0, 8);
                TurretOffsetB = new Vector3(-29, 0, 8);
                TurretOffsetC = new Vector3(-40, 0, -8);
                TurretOffsetD = new Vector3(-29, 0, -8);
                TurretOffsetE = new Vector3(35, -4, 8);
                TurretOffsetF = new Vector3(35, -4, -8);
                TurretOffsetG = new Vector3(45, -4, 8);
                TurretOffsetH = new Vector3(45, -4, -8);
              
                this.Range = 150.0f;
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                EngineSound = "engine";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                MaxSpeed = 0.5f;
                SpeedInc = 0.08f;
                MaxAngleChange = 2;
                PlayerWeapons.SelectedWeapon = 1;
                Health = new Vector2(1000, 1000);
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;
                this.SinkDepth = -15.0f;
                MaxCrateDrop = 15;
            }
            else if (Type == 5) //Helicopter
            {
                // Helicopter setup: it crashes rather than sinks, flies between AltitudeMin and
                // Altitude above terrain, ignores terrain collision and has no firing turrets; its
                // rotor mesh is TurretName1, spun by Update.
                DeathSound = "explosion";
                CrashesWhenDead = true;
                Altitude = 55;
                AltitudeMin = 45;
                CollidesWithTerrain = false;
                Helicopter = true;
                Movable = true;
                Landed = false;
                this.TypeName = "Helicopter";
                CraftModel =77;
                BodyName = "heli-body";
                TurretName1 = "prop";
                NumTurrets = 0;
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(0, 0, 0);
               
                this.Range = 150.0f;




                // With a reload of 2 the weapon sound plays on every second shot.
                this.iWeaponDelayMax = 2;
                BombSize = new Vector2(5, 5);



                ShieldsActive = false;
                Shields = new Vector2(0, 200);
                // Primary slot 0, no extra slots (a value of -1 makes Shoot skip them), and slot 4
                // as the secondary slot read by DropBomb and CanShootNow.
                PlayerWeapons.SelectedWeapon = 0;
                PlayerWeapons.SelectedWeapon2 = -1;
                PlayerWeapons.SelectedWeapon3 = -1;
                PlayerWeapons.SelectedWeaponSecondary = 4;
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                EngineSound = "helicopterengine";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "Bullet";
                // Slot 0 fires every 75 ms, at speed 4 per step, for a life of 50, with 6 by 6
                // bullets drawn from texture 113.
                PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon] = 75;
                PlayerWeapons.BulletSize[PlayerWeapons.SelectedWeapon] = new Vector2(6, 6);
                PlayerWeapons.BulletTexture[PlayerWeapons.SelectedWeapon] = 113;
                PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon] = 50;
                PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon] = 4;

                MaxSpeed = 2.0f;
                SpeedInc = 0.1f;
                MaxAngleChange = 6;
                Health = new Vector2(250, 250);
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;

                // The helicopter never sinks; with CrashesWhenDead set, Update runs the crash
                // sequence instead.
                this.SinksWhenDead = false;
                MaxCrateDrop = 0;
            }
            else if (Type == 6) //Fighter
            {
                // Fighter setup: crashes when dead, flies 55 to 65 above terrain and has no
                // turrets, so it fires from its body along its heading and aims by turning.
                DeathSound = "explosion";
                CrashesWhenDead = true;
                SinksWhenDead = false;
                ScoreValue = 250;
                AltitudeMin = 55;
                Altitude = 65;
                CollidesWithTerrain = false;
                Helicopter = false;
                Landing = false;
                Landed = false;
                TakingOff = false;
                Fighter = true;
                TypeName = "Fighter";
                CraftModel = 79;
                BodyName = "Body";
               
                NumTurrets = 0;
                BodyRotation = new Vector3(0, 0, 0);
              
                this.Range = 250.0f;
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                // Shrinks the hull meshes to three quarters; turret meshes are unaffected, and
                // fighters have none.
                BodyScale = new Vector3(0.75f, 0.75f, 0.75f);
                EngineSound = "engine";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "pulse";
                PlayerWeapons.SelectedWeapon = 9;
                MaxSpeed = 3;
                SpeedInc = 0.2f;
                MaxAngleChange = 4;
                Health = new Vector2(50, 50);
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;
                MaxCrateDrop = 0;
                

            }
            else if (Type == 7)
            {
                ScoreValue = 1500;
                this.TypeName = "Advanced Assault";
                CraftModel = 88;
                BodyName = "Body";
                TurretName1 = "Turret";
                NumTurrets = 1;
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretRotationB = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(21, 0, 0);
             
                this.Range = 100.0f;
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                EngineSound = "engine";
               
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                MaxSpeed = 1.0f;
                SpeedInc = 0.08f;
                MaxAngleChange = 5;
                Health = new Vector2(150, 150);
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;
                this.SinkDepth = -15.0f;
                MaxCrateDrop = 5;
            }
            else if (Type == 8)// Hellbringer
            {
                ScoreValue = 3500;
                this.TypeName = "Hellbringer";
                this.CraftModel = 89;
                BodyName = "Body";
                TurretName1 = "Turret2";
                TurretName2 = "Turret1";
                NumTurrets = 2;
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretRotationB = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(8, 0, 0);
                TurretOffsetB = new Vector3(-23, 0, 0);
               
                this.Range = 200.0f;
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                PlayerWeapons.SelectedWeapon = 1;
                EngineSound = "engine";
               
                MaxSpeed = 1.0f;
                SpeedInc = 0.08f;
                MaxAngleChange = 2;
                Health = new Vector2(150, 150);
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;
                this.SinkDepth = -15.0f;
                MaxCrateDrop = 5;
            }
            else if (Type == 9)// Slicer
            {
                ScoreValue = 4500;
                this.TypeName = "Slicer";
                this.CraftModel = 90;
                BodyName = "Body";
                TurretName1 = "Turret1";
                TurretName2 = "Turret2";
                NumTurrets = 2;
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretRotationB = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(10.5f, 0, 0);
                TurretOffsetB = new Vector3(-36, 0, 0);
              
                this.Range = 150.0f;
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                EngineSound = "engine";
               
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                MaxSpeed = 1.0f;
                SpeedInc = 0.08f;
                MaxAngleChange = 5;
                PlayerWeapons.SelectedWeapon = 11;
                Health = new Vector2(150, 150);
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;
                this.SinkDepth = -15.0f;
                MaxCrateDrop = 5;
            }
            else if (Type == 10)//Hawk
            {
                this.TypeName = "Hawk";
                this.CraftModel = 91;
                BodyName = "Body";
                TurretName1 = "Turret";
                TurretName2 = "Radar";
                // With NumTurrets 1 only TurretName1 is handled as a turret; the mesh named by
                // TurretName2 falls through to the hull transform when drawn.
                NumTurrets = 1;
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretRotationB = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(-10, 0, 0);
                TurretOffsetB = new Vector3(15, 0, 0);
               
                this.Range = 150.0f;
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                EngineSound = "engine";
               
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                MaxSpeed = 1.0f;
                SpeedInc = 0.08f;
                MaxAngleChange = 5;
                Health = new Vector2(150, 150);
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;
                this.SinkDepth = -15.0f;
                MaxCrateDrop = 5;
            }
            else if (Type == 11) //AI Interceptor
            {
                // Same flight profile as the Fighter block with more health and score, on a
                // different model and hull mesh.
                DeathSound = "explosion";
                CrashesWhenDead = true;
                SinksWhenDead = false;
                ScoreValue = 500;
                AltitudeMin = 55;
                Altitude = 65;
                CollidesWithTerrain = false;
                Helicopter = false;
                Landing = false;
                Landed = false;
                TakingOff = false;
                Fighter = true;
                TypeName = "Fighter";
                CraftModel = 85;
                BodyName = "Fighter";

                NumTurrets = 0;
                BodyRotation = new Vector3(0, 0, 0);

                this.Range = 250.0f;
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                BodyScale = new Vector3(0.75f, 0.75f, 0.75f);
                EngineSound = "engine";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "pulse";
                PlayerWeapons.SelectedWeapon = 9;
                MaxSpeed = 3;
                SpeedInc = 0.2f;
                MaxAngleChange = 4;
                Health = new Vector2(150, 150);
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;
                MaxCrateDrop = 0;


            }
            else if (Type == 13) //AI Bomber
            {
                // Bomber variant: top speed 1.5 and weapon slot 10; when it crashes Update pitches
                // it by 2 degrees a step rather than 10.
                DeathSound = "explosion";
                CrashesWhenDead = true;
                SinksWhenDead = false;
                ScoreValue = 1250;
                AltitudeMin = 55;
                Altitude = 65;
                CollidesWithTerrain = false;
                Helicopter = false;
                Landing = false;
                Landed = false;
                TakingOff = false;
                Fighter = true;
                TypeName = "Heavy Bomber";
                CraftModel = 86;
                BodyName = "Heavy_Bomber";

                NumTurrets = 0;
                BodyRotation = new Vector3(0, 0, 0);

                this.Range = 250.0f;
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                BodyScale = new Vector3(0.75f, 0.75f, 0.75f);
                EngineSound = "engine";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "pulse";
                PlayerWeapons.SelectedWeapon = 10;
                MaxSpeed = 1.5f;
                SpeedInc = 0.2f;
                MaxAngleChange = 4;
                Health = new Vector2(150, 150);
                TextureIDNormal = 34;
                NumNormalTextures = 3;
                TextureIDHit = 32;
                MaxCrateDrop = 0;


            }

            // The tank types are tested with separate if statements after the chain above; their
            // codes differ from every earlier value, so at most one block still applies.
            if (this.Type == 32) //Medium Tank (AI Only)
            {
                this.Movable = true;
                this.Vehicle = true;
                TypeName = "Medium Tank";
                CraftModel = 87;
                BodyName = "body";
                TurretName1 = "turret";
                NumTurrets = 1;
                // Tanks skip the terrain-height test in Update, and with Vehicle true they also
                // skip waypoint height changes.
                CollidesWithTerrain = false;
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(0, 0, 0);
                // Tanks are placed at height 16 regardless of the Y passed in.
                this.BodyPosition.Y = 16;
                this.Range = 150.0f;
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                EngineSound = "engine";
                DeathSound = "explosion";
                PlayerWeapons.SelectedWeapon = 1;
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "pulse";
                // Adds 250 ms to the selected slot's delay in this craft's own weapon table.
                PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon] += 250;
                // Next(0, 10) returns 0 to 9, so top speed ranges from 0.6 to 1.5 in steps of 0.1.
                MaxSpeed = 0.6f + random.Next(0, 10) / 10f;
                SpeedInc = 0.1f;
                MaxAngleChange = 6;
                Health = new Vector2(100, 100);
                TextureIDNormal = 10;
                NumNormalTextures = 1;
                TextureIDHit = 32;
               this.TextureOverride = true;
                SinksWhenDead = false;
                MaxCrateDrop = 0;
            }

            if (this.Type == 33) //Heavy Tank (AI Only)
            {
                this.Movable = true;
                this.Vehicle = true;
                TypeName = "Heavy Tank";
                CraftModel = 162;
                BodyName = "body";
                TurretName1 = "turret";
                NumTurrets = 1;
                CollidesWithTerrain = false;
                ScoreValue = 500;
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(0, 0, 0);
                this.BodyPosition.Y = 16;
                this.Range = 150.0f;
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                EngineSound = "engine";
                PlayerWeapons.SelectedWeapon = 10;
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "pulse";
                PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon] += 250;
                // Gives a top speed from 0.2 to 1.1.
                MaxSpeed = 0.2f + random.Next(0, 10) / 10f;
                SpeedInc = 0.1f;
                MaxAngleChange = 6;
                Health = new Vector2(150, 150);
                TextureIDNormal =10;
                NumNormalTextures = 1;
                TextureIDHit = 32;
                this.TextureOverride = true;
                SinksWhenDead = false;
                MaxCrateDrop = 0;
            }

            // The structure blocks chain on from this test with else if; their codes differ from
            // 34, so they are still reached.
            if (this.Type == 34) //Light Tank (AI Only)
            {
                this.Movable = true;
                this.Vehicle = true;
                TypeName = "Light Tank";
                CraftModel = 163;
                BodyName = "body";
                TurretName1 = "turret";
                NumTurrets = 1;
                CollidesWithTerrain = false;
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(0, 0, 0);
                this.BodyPosition.Y = 16;
                this.Range = 250.0f;
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                EngineSound = "engine";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "pulse";
                PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon] += 250;
                // Gives a top speed from 0.8 to 1.7.
                MaxSpeed = 0.8f + random.Next(0, 10) / 10f;
                SpeedInc = 0.1f;
                MaxAngleChange = 6;
                Health = new Vector2(100, 100);
                TextureIDNormal = 10;
                NumNormalTextures = 1;
                TextureIDHit = 32;
                this.TextureOverride = true;
                SinksWhenDead = false;
                MaxCrateDrop = 0;
            }

            #region Structures
            else if (Type == 64) //Gun Emplacement
            {
                this.TextureOverride = true;
                // Permanent structures rebuild after destruction instead of leaving play; see the
                // last branch of Update.
                this.PermanentStructure = true;
                ScoreValue = 500;
                SinksWhenDead = false;
                // Immovable but turret-bearing, so it still aims and fires through ShootAtTarget.
                this.Movable = false;
                TypeName = "Gun Emplacement";
                CraftModel = 67;
                BodyName = "TurretBase";
                TurretName1 = "TurretTop";
                NumTurrets = 1;
                BodyRotation = new Vector3(0, 0, 0);
                TurretRotationA = new Vector3(0, 0, 0);
                TurretOffsetA = new Vector3(0, 0, 0);
                PlayerWeapons.SelectedWeapon = 10;
               
                this.Range = 150.0f;
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                EngineSound = "engine";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 1;
                Health = new Vector2(1000, 1000);
                TextureIDNormal = 34;
                this.SinkDepth = -15.0f;
                NumNormalTextures = 3;
                TextureIDHit = 32;
                MaxCrateDrop = 0;
            }
            else if (Type == 65) //Power Gen
            {
                PermanentStructure = true;
                // Structures from here on keep their model textures, since TextureOverride is off.
                this.TextureOverride = false;
                this.Movable = false;
                TypeName = "Power Gen";
                CraftModel = 100;
                BodyName = "bld-01";
               
                NumTurrets = 0;
                BodyRotation = new Vector3(0, 45, 0);
                BodyScale = new Vector3(0.4f, 0.4f, 0.4f);
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                EngineSound = "NONE";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;
                Health = new Vector2(1000, 1000);
                this.SinkDepth = -15.0f;
                MaxCrateDrop = 0;
            }
            else if (Type == 66) //Storage Tank
            {
                PermanentStructure = true;
                this.TextureOverride = false;
                this.Movable = false;
                TypeName = "Storage Tanks";
                CraftModel = 106;
                BodyName = "StorageTanks";

                NumTurrets = 0;
                BodyRotation = new Vector3(0, 0, 0);
                BodyScale = new Vector3(0.4f, 0.4f, 0.4f);
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                EngineSound = "NONE";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;
                Health = new Vector2(250, 250);
                this.SinkDepth = -15.0f;
                MaxCrateDrop = 0;
            }
            else if (Type == 67) //Radar Dome
            {
                this.TextureOverride = false;
                this.PermanentStructure = true;
                this.Movable = false;
                TypeName = "Radar Dome";
                CraftModel = 103;
                BodyName = "bld-4";
                
                NumTurrets = 0;
                BodyRotation = new Vector3(0, 0, 0);
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                BodyScale = new Vector3(0.4f, 0.4f, 0.4f);
                EngineSound = "NONE";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;
                Health = new Vector2(250, 250);
                this.SinkDepth = -15.0f;
                MaxCrateDrop = 0;
            }
            else if (Type == 68) //Helipad
            {
                this.PermanentStructure = true;
                // Lets aircraft of the same owner land here through TryToLand; FindClosestTarget
                // only picks this type as a target for type 4.
                this.LandingPad = true;
                this.TextureOverride = false;
                this.Movable = false;
                TypeName = "Helipad";
                CraftModel = 78;
                BodyName = "Helipad";
               
                NumTurrets = 0;
                BodyRotation = new Vector3(0, 0, 0);
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                EngineSound = "NONE";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;
                Health = new Vector2(250, 250);
                this.SinksWhenDead = false;
                MaxCrateDrop = 0;
            }
            else if (Type == 69) //HQ
            {
                this.ScoreValue = 1000;
                // A landing pad as well, but PermanentStructure stays false, so once destroyed it
                // is marked sunk instead of rebuilding.
                this.LandingPad = true;
                this.TextureOverride = false;
                this.Movable = false;
                TypeName = "HQ";
                CraftModel = 104;
                BodyName = "HQ";
                
                NumTurrets = 0;
                BodyRotation = new Vector3(0, 90, 0);
                BodyScale = new Vector3(0.5f, 0.5f, 0.5f);
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                EngineSound = "NONE";
                PlayerWeapons.WeaponSound[ PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;
                Health = new Vector2(1500, 1500);
                this.SinksWhenDead = false;
                MaxCrateDrop = 0;
            }
            else if (Type == 70) //Shield Generator
            {
                PermanentStructure = true;
                this.TextureOverride = false;
                this.Movable = false;
                TypeName = "Shield Generator";
                CraftModel = 101;
                BodyName = "RadarDome";
                
                NumTurrets = 0;
                BodyRotation = new Vector3(0, 0, 0);
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                BodyScale = new Vector3(0.5f, 0.5f, 0.5f);
                EngineSound = "NONE";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;
                Health = new Vector2(250, 250);
                this.SinkDepth = -15.0f;
                MaxCrateDrop = 0;
            }
            else if (Type == 71) //Refinery
            {
                PermanentStructure = true;
                this.TextureOverride = false;
                this.Movable = false;
                TypeName = "Refinery";
                CraftModel = 108;
                BodyName = "bld-09";
                
                NumTurrets = 0;
                BodyRotation = new Vector3(0, 0, 0);
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                BodyScale = new Vector3(0.5f, 0.5f, 0.5f);
                EngineSound = "NONE";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;
                Health = new Vector2(250, 250);
                this.SinkDepth = -15.0f;
                MaxCrateDrop = 0;
            }
            else if (Type == 72) //Air Pad
            {
                PermanentStructure = true;
                this.TextureOverride = false;
                this.Movable = false;
                TypeName = "Air Pad";
                CraftModel = 110;
                BodyName = "bld-11";
                
                NumTurrets = 0;
                BodyRotation = new Vector3(0, 0, 0);
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                BodyScale = new Vector3(0.5f, 0.5f, 0.5f);
                EngineSound = "NONE";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;
                Health = new Vector2(250, 250);
                this.SinkDepth = -15.0f;
                MaxCrateDrop = 0;
            }
            else if (Type == 73) //Weapons Factory
            {
                PermanentStructure = true;
                this.TextureOverride = false;
                this.Movable = false;
                TypeName = "Weapons Factory";
                CraftModel = 105;
                BodyName = "bld-07";
                
                NumTurrets = 0;
                BodyRotation = new Vector3(0, 0, 0);
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                BodyScale = new Vector3(0.5f, 0.5f, 0.5f);
                EngineSound = "NONE";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;
                Health = new Vector2(250, 250);
                this.SinkDepth = -15.0f;
                MaxCrateDrop = 0;
            }
            else if (Type == 74) //Tower
            {
                PermanentStructure = true;
                this.TextureOverride = false;
                this.Movable = false;
                TypeName = "Tower";
                CraftModel = 102;
                BodyName = "bld-03";
                
                NumTurrets = 0;
                BodyRotation = new Vector3(0, 0, 0);
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                BodyScale = new Vector3(0.5f, 0.5f, 0.5f);

                // Overrides the zero rotation set a few lines earlier; only this last value
                // counts.
                BodyRotation = new Vector3(0, 45, 0);
                EngineSound = "NONE";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;
                Health = new Vector2(250, 250);
                this.SinkDepth = -15.0f;
                MaxCrateDrop = 0;
            }
            else if (Type == 75) //Repair
            {
                PermanentStructure = true;
                this.TextureOverride = false;
                this.Movable = false;
                TypeName = "Repair Pad";
                CraftModel = 107;
                BodyName = "bld-08";
                
                NumTurrets = 0;
                BodyRotation = new Vector3(0, 0, 0);
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                BodyScale = new Vector3(0.5f, 0.5f, 0.5f);
                EngineSound = "NONE";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;
                Health = new Vector2(250, 250);
                this.SinkDepth = -15.0f;
                MaxCrateDrop = 0;
            }
            else if (Type == 76) //Communications
            {
                PermanentStructure = true;
                this.TextureOverride = false;
                this.Movable = false;
                TypeName = "Communications";
                CraftModel = 109;
                BodyName = "bld-10";
               
                NumTurrets = 0;
                BodyRotation = new Vector3(0, 0, 0);
                boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                BodyScale = new Vector3(0.5f, 0.5f, 0.5f);
                EngineSound = "NONE";
                PlayerWeapons.WeaponSound[PlayerWeapons.SelectedWeapon] = "NONE";
                DeathSound = "explosion";
                MaxSpeed = 0;
                SpeedInc = 0;
                MaxAngleChange = 0;
                Health = new Vector2(250, 250);
                this.SinkDepth = -15.0f;
                MaxCrateDrop = 0;
            }
            #endregion

            // Owner checks run after the type blocks and overwrite their skins. A
            // NumNormalTextures of 0 stops skin cycling, because Update then resets CurrentTexture
            // to 0 on every change.
            if (this.Owner.GetPlayerType() == "AI")
            {
                this.TextureIDNormal = 31;
                this.NumNormalTextures = 0;
                this.TextureIDHit = 32;

            }
            // Player0's crafts get the same fixed skin, except the helicopter and the helipad,
            // which keep whatever was set before.
            if (this.Owner.Name == "Player0" && this.Type != 5 && this.Type !=68)
            {
                this.TextureIDNormal = 31;
                this.NumNormalTextures = 0;
                this.TextureIDHit = 32;
            }
            else if (this.Owner.Name =="Player1" && this.Owner.Type != "AI" && this.Type != 5 && this.Type !=68)
            {
                // A human Player1 gets texture 60 instead, with the same two exceptions.
                this.TextureIDNormal = 60;
                this.NumNormalTextures = 0;
                this.TextureIDHit = 32;
            }

            // Matrices-only pass from the owner's camera: it stores BodyMatrix, the turret
            // matrices and the screen positions without drawing, so a shot fired before the first
            // real draw still starts at the turret.
            DrawEffect(Owner.Camera,Owner.Camera, true, Owner.PlayerView, 0);

        }

        public bool IsActive()
        {
            return Active;
        }

        public void Deactivate()
        {
            Active = false;
        }

        /// <summary>
        /// Stops Shoot from adding bullets until Update sees the pool empty.
        /// </summary>
        public void NeedToClearBulletBuffer()
        {
            ClearBulletBuffer = true;
        }

        /// <summary>
        /// Switches off rebuilding, so a later destruction ends in the normal death sequence
        /// instead.
        /// </summary>
        public void DisableRebuilding()
        {
            PermanentStructure = false;
        }

        public void EnableRebuilding()
        {
            PermanentStructure = true;
        }

        public void vResetFirepower()
        {
            iFirePowerMod = 0;
        }
        public int iGetFirepower()
        {
            return iFirePowerMod;
        }

        public void vIncreaseFirepower()
        {
            iFirePowerMod++;
        }

        public bool HasShields()
        {
            return ShieldsActive;
        }

        public bool HasRapidFire()
        {
            return RapidFire;
        }

        public void SetViewport(Viewport view1, Viewport view2)
        {
            PlayerView1 = view1;
            PlayerView2 = view2;
        }

        public void SetWaypointCollection(WaypointCollection wc)
        {
            WaypointColl = wc;
            CurrentWaypoint = 0;
        }

        public void ActivateRapidFire()
        {
            RapidFire = true;
        }

        /// <summary>
        /// Reports zero while shields are down, even when points remain in Shields.X.
        /// </summary>
        public int GetCurrentShields()
        {
            if (ShieldsActive)
            {
                return (int)Shields.X;
            }
            return 0;
        }

        /// <summary>
        /// Shields with no points can only be switched off; otherwise this flips the state.
        /// </summary>
        public void ToggleShields()
        {
            if (Shields.X == 0)
            {
                ShieldsActive = false;
                return;
            }
            ShieldsActive = !ShieldsActive;
        }

        /// <summary>
        /// Grants 1 point when empty so an activated shield has something to absorb; DamageShields
        /// switches it off again once it is emptied.
        /// </summary>
        public void ActivateShields()
        {
            ShieldsActive = true;
            if (Shields.X == 0)
            {
                Shields.X = 1;
            }
        }

        public void SetIndestructable()
        {
            Indestructable = true;
        }

        public void DeactivateShields()
        {
            ShieldsActive = false;
        }

        /// <summary>
        /// Adds ShieldRegenRate for every 60 ms of frame time, clamped to the maximum; for example
        /// a rate of 3 over a 20 ms frame adds 1 point. Nothing happens while shields are down or
        /// the rate is zero.
        /// </summary>
        public void RegenShields(GameTime gameTime)
        {
            if (ShieldRegenRate > 0)
            {
                if (Shields.X < Shields.Y)
                {
                    if (ShieldsActive == true)
                    {
                        Shields.X += (ShieldRegenRate * ((float)gameTime.ElapsedGameTime.TotalMilliseconds / 60));
                        if (Shields.X > Shields.Y)
                        {
                            Shields.X = Shields.Y;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Takes the whole amount from the shield and returns the part it could not absorb, which
        /// TakeDamage then applies to health.
        /// </summary>
        public int DamageShields(int amount)
        {
            Shields.X -= amount;
            if (Shields.X < 0)
            {
                // Example: 5 shield points against 12 damage leave -7, so 7 is returned and the
                // shield drops to 0 and switches off. A hit that leaves exactly 0 returns 0 and
                // keeps the shield on.
                int remainder = (int)(-Shields.X);
                Shields.X = 0;
                ShieldsActive = false;
                return remainder;
            }
            return 0;
        }

        /// <summary>
        /// Slots 32 and up give 0 damage; the stored value is truncated to int.
        /// </summary>
        public int GetWeaponDamageVersusAir(int weaponnumber)
        {
            if (weaponnumber < 32)
            {
                return (int)PlayerWeapons.WeaponDamageVersusAir[weaponnumber];
            }
            else
            {
                return 0;
            }

        }

        public void SetRadarBonus(float amount)
        {
            RadarBonus = amount;
        }

        public float GetRadarBonus()
        {
            return RadarBonus;
        }

        public float GetShieldRegenRate()
        {
            return ShieldRegenRate;
        }

        public void SetShieldRegenRate(float amount)
        {
            ShieldRegenRate = amount;
        }

        /// <summary>
        /// Starts the shield at a tenth of its maximum, for example 20 for the helicopter's 200.
        /// </summary>
        public void SetShieldInitialAmount()
        {
            Shields.X = Shields.Y / 10;
        }

        public bool IsRebuilding()
        {
            return Rebuilding;
        }

        /// <summary>
        /// Changes AI-owned crafts only. Level divides health, so it needs to be at least 1, and
        /// current health is reset to the new maximum. Example: Level 2 halves a 350 cruiser to
        /// 175, then iDifficulty 2 multiplies that by 1.5 to 262.5 and turns range 100 into 150.
        /// </summary>
        public void AdjustAIDifficulty(int Level,int iDifficulty)
        {
            if (this.Owner.GetPlayerType() == "AI")
            {

                float scale = Level;


                // The HQ keeps its health; every other change below still applies to it.
                if (TypeName != "HQ")
                {
                    Health.X = Health.Y / scale;
                    Health.Y = Health.X;
                }
                // Bullet speed and fire delay change on the selected slot; Level 3, for example,
                // takes 30 ms off the delay.
                PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon] *= 1.25f;
                PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon] -= (10 * Level);
                // The damage cuts apply to slot 0 only, by half the level, and never go below 1.
                PlayerWeapons.WeaponDamageVersusAir[0] -= (scale / 2);
                if (PlayerWeapons.WeaponDamageVersusAir[0] < 1)
                {
                    PlayerWeapons.WeaponDamageVersusAir[0] = 1;
                }
                PlayerWeapons.WeaponDamageVersusGround[0] -= (scale / 2);
                if (PlayerWeapons.WeaponDamageVersusGround[0] < 1)
                {
                    PlayerWeapons.WeaponDamageVersusGround[0] = 1;
                }

                // Values other than 1 and 2 keep the level-scaled numbers from above.
                if (iDifficulty == 1)
                {
                    PlayerWeapons.WeaponDamageVersusAir[0] *= 1.25f;
                    Health.X *= 1.25f;
                    Health.Y = Health.X;
                    Range *= 1.25f;
                }
                else if (iDifficulty == 2)
                {
                    PlayerWeapons.WeaponDamageVersusAir[0] *= 1.5f;
                    Health.X *= 1.5f;
                    Health.Y = Health.X;
                    Range *= 1.5f;
                }
                else
                {
                    return;
                }


               
            }
        }

        /// <summary>
        /// Weakens every type except 0 and 5 by a fixed scale of 2: health halved (HQ excluded) and
        /// reset to full, bullet speed minus 0.2, range minus 30, fire delay minus 20 ms, and slot
        /// 0 damage minus 1, floored at 1.
        /// </summary>
        public void AdjustMultiplayerDifficulty()
        {
            float scale = 2;

            if (Type != 5 && Type != 0)
            {
                if (TypeName != "HQ")
                {
                    Health.X = Health.Y / scale;
                    Health.Y = Health.X;
                }
                PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon] -= 0.1f * scale;
                Range -= (30);
                PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon] -= (10 * scale);
                PlayerWeapons.WeaponDamageVersusAir[0] -= (scale / 2);
                if (PlayerWeapons.WeaponDamageVersusAir[0] < 1)
                {
                    PlayerWeapons.WeaponDamageVersusAir[0] = 1;
                }
                PlayerWeapons.WeaponDamageVersusGround[0] -= (scale / 2);
                if (PlayerWeapons.WeaponDamageVersusGround[0] < 1)
                {
                    PlayerWeapons.WeaponDamageVersusGround[0] = 1;
                }
            }
        }

        /// <summary>
        /// Pays ScoreValue once per health tier: the first call pays regardless of damage, later
        /// calls pay once health falls under 90%, 80% and so on down to 10% of the maximum, and a
        /// final time at zero. Each call pays at most one tier, so a hit that skips several tiers
        /// is paid over the following calls. Example: 350 maximum and 200 health after tier 1: tier
        /// 2 (under 315) pays now, tier 3 (under 280) on the next call.
        /// </summary>
        public int GetScoreValue()
        {
            int retscore = 0;

            float fcurhealth = Health.X;
            float fmaxhealth = Health.Y;

            if (LastScoreGiven == 0)
            {
                retscore = this.ScoreValue;
                LastScoreGiven = 1;
            }
            else if (LastScoreGiven == 1)
            {
                if (fcurhealth < fmaxhealth*0.9) // 10%
                {
                    LastScoreGiven = 2;
                    retscore = this.ScoreValue;
                }
            }
            else if (LastScoreGiven == 2)
            {
                if (fcurhealth < fmaxhealth * 0.8)// 20%
                {
                    LastScoreGiven = 3;
                    retscore = this.ScoreValue;
                }
            }
            else if (LastScoreGiven == 3)
            {
                if (fcurhealth < fmaxhealth * 0.7) // 30%
                {
                    LastScoreGiven = 4;
                    retscore = this.ScoreValue;
                }
            }
            else if (LastScoreGiven == 4)
            {
                if (fcurhealth < fmaxhealth * 0.6) // 40%
                {
                    LastScoreGiven = 5;
                    retscore = this.ScoreValue;
                }
            }
            else if (LastScoreGiven == 5)
            {
                if (fcurhealth < fmaxhealth * 0.5) // 50%
                {
                    LastScoreGiven = 6;
                    retscore = this.ScoreValue;
                }
            }
            else if (LastScoreGiven == 6)
            {
                if (fcurhealth < fmaxhealth * 0.4) // 60%
                {
                    LastScoreGiven = 7;
                    retscore = this.ScoreValue;
                }
            }
            else if (LastScoreGiven == 7)
            {
                if (fcurhealth < fmaxhealth * 0.3) // 70%
                {
                    LastScoreGiven = 8;
                    retscore = this.ScoreValue;
                }
            }
            else if (LastScoreGiven == 8)
            {
                if (fcurhealth < fmaxhealth * 0.2) // 80%
                {
                    LastScoreGiven = 9;
                    retscore = this.ScoreValue;
                }
            }
            else if (LastScoreGiven == 9)
            {
                if (fcurhealth < fmaxhealth * 0.1) // 90%
                {
                    LastScoreGiven = 10;
                    retscore = this.ScoreValue;
                }
            }
            else if (LastScoreGiven == 10)
            {
                if (fcurhealth <= 0) // 100%
                {
                    LastScoreGiven = 11;
                    retscore = this.ScoreValue;
                }
            }

            return retscore;
        }


        /// <summary>
        /// AI crafts may always drop. For other crafts the secondary slot must be active, or
        /// nothing drops.
        /// </summary>
        public bool DropBomb()
        {
            if (this.Owner.GetPlayerType() == "AI")
            {
                return true;
            }
            else
            {
                if (PlayerWeapons.WeaponActive[PlayerWeapons.SelectedWeaponSecondary] == true)
                {
                    if (PlayerWeapons.WeaponInfinite[PlayerWeapons.SelectedWeaponSecondary] == false)
                    {
                        PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeaponSecondary]--;
                        return true;
                    }
                    else
                    {
                        if (PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeaponSecondary] > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            
            return false;
        }

        public int GetWeaponDamageVersusGround(int weaponnumber)
        {
            if (weaponnumber < 32)
            {
                return (int)PlayerWeapons.WeaponDamageVersusGround[weaponnumber];
            }
            else
            {
                return 0;
            }

        }

        public bool IsLandingPad()
        {
            return LandingPad;
        }

        /// <summary>
        /// Refuses while landing, taking off or dead, and starts only from a landed state; returns
        /// whether take-off began.
        /// </summary>
        public bool TryToTakeOff()
        {
            if (Landing == true)
            {
                return false;
            }
            if (Health.X <= 0)
            {
                return false;
            }
            if (TakingOff == true)
            {
                return false;
            }
            if (Landed == true)
            {
                TakingOff = true;
                if (IsFighter())
                {
                    TakeOffTarget1Reached = false;
                    TakeOffTarget2Reached = false;
                    // Fighters run up along +Z: heading 90 gives cos 0 and sin 1, matching the
                    // Z-only motion in Update. Example: starting at Z 400, the phases end past 500
                    // and past 650.
                    TakeOffTarget1 = new Vector3(BodyPosition.X, BodyPosition.Y, BodyPosition.Z + 100);
                    TakeOffTarget2 = new Vector3(BodyPosition.X, AltitudeMin + 10, BodyPosition.Z + 250);
                    BodyRotation.Y = 90;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts a descent when a live landing pad of the same owner is within 12 units on the
        /// ground plane; the first such pad in list order wins. Returns false while already
        /// landing, taking off or dead, or when no pad is close enough.
        /// </summary>
        public bool TryToLand(List<CraftClass> PlayerShips)
        {
            if (Landing == true)
            {
                return false;
            }
            if (Health.X <= 0)
            {
                return false;
            }
            if (TakingOff == true)
            {
                return false;
            }

            for (ships = 0; ships < PlayerShips.Count; ships++)
            {
                if (PlayerShips[ships].Owner.Name == this.Owner.Name)
                {
                    if (PlayerShips[ships].CurrentHealth() > 0)
                    {
                        if (PlayerShips[ships].IsLandingPad())
                        {
                            float distance = Vector3.Distance(new Vector3(PlayerShips[ships].BodyPosition.X, 0,
                                PlayerShips[ships].BodyPosition.Z), new Vector3(BodyPosition.X, 0, BodyPosition.Z));

                            if (distance < 12)
                            {

                                Landing = true;
                                // The descent stops 12 above the pad's origin.
                                LandingTargetHeight = PlayerShips[ships].BodyPosition.Y + 12;
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Check 0 tests player one's view and check 1 player two's, while check 2 passes if either
        /// does; all accept a 150-pixel margin. View 2's bounds add its X and Y offset because
        /// Viewport.Project returns positions that include the viewport's offset.
        /// </summary>
        public bool IsVisible(int Check) // 0 for player1, 1 for player2, 2 for split screen (player check)
        {
            if (Active == false)
            {
                return false;
            }

            if (Check == 0 || Check == 2)
            {
                if (ScreenVect1.X > -150 && ScreenVect1.X < PlayerView1.Width + 150)
                {
                    if (ScreenVect1.Y > -150 && ScreenVect1.Y < PlayerView1.Height + 150)
                    {
                        return true;
                    }
                }
            }


            if (Check == 1 || Check == 2)
            {
                if (ScreenVect2.X > PlayerView2.X - 150 && ScreenVect2.X < PlayerView2.Width + PlayerView2.X + 150)
                {
                    if (ScreenVect2.Y > PlayerView2.Y - 150 && ScreenVect2.Y < PlayerView2.Height + PlayerView2.Y + 150)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void Select()
        {
           Selected = true;
        }

        public void Deselect()
        {
            Selected = false;
        }

        public bool IsSelected()
        {
            return Selected;
        }


        /// <summary>
        /// Inclusive ground-plane distance test; only this craft's Active flag is checked.
        /// </summary>
        public bool CraftInRange(CraftClass testvehicle, float radius)
        {
            if (Active == false)
            {
                return false;
            }

            Vector3 vect1 = new Vector3(testvehicle.BodyPosition.X, 0, testvehicle.BodyPosition.Z);
            Vector3 vect2 = new Vector3(BodyPosition.X, 0, BodyPosition.Z);

            float dist = Vector3.Distance(vect1, vect2);

            if (dist <= radius)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true when a bullet at pos counts as a hit. The hit radius is four times the
        /// BulletSize width for weaponnumber in this craft's own weapon table, while the damage
        /// comes from the shooter's table, air or ground depending on whether this craft is an
        /// aircraft.
        /// </summary>
        public bool CheckCollision(Vector3 pos, CraftClass shooter, int weaponnumber)
        {
            if (Active == false)
            {
                return false;
            }

            if (Health.X > 0 || Rebuilding)
            {
                // Example: a slot with 6 by 6 bullets gives a 24-unit radius on the ground plane;
                // height is not compared.
                if(Vector3.Distance(new Vector3 (pos.X,0,pos.Z),new Vector3(BodyPosition.X,0,BodyPosition.Z))< PlayerWeapons.BulletSize[weaponnumber].X*4)
                {
                    int damage;

                    if(IsAircraft())
                    {
                        damage = shooter.GetWeaponDamageVersusAir(weaponnumber);
                    }
                    else
                    {
                        damage = shooter.GetWeaponDamageVersusGround(weaponnumber);
                    }
                    if (Rebuilding == false)
                    {
                        TakeDamage(damage);
                    }
                    else
                    {
                        // A structure at least 20% rebuilt is knocked back to zero by any hit;
                        // below 20% it is not drawn, and the hit is ignored with a false return.
                        if (RebuiltAmount >= 0.2f)
                        {
                            RebuiltAmount = 0.0f;
                            Health.X = 0;
                            Rebuilding = false;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    return true;
                }
            }
            return false;
        }

        public bool IsMovable()
        {
            return Movable;
        }

        public bool IsSunk()
        {
            return Sunk;
        }

        /// <summary>
        /// Truncates toward zero: 149 of 150 health with 10 bars gives 9.93, shown as 9.
        /// </summary>
        public int GetHealthBars(int maxbars)
        {
            if (Health.X <= 0)
            {

                return 0;
            }

            float fcur = Health.X;
            float fmax = Health.Y;

            float percent = fcur / fmax;

            return (int)( maxbars*percent);
        }

        /// <summary>
        /// Same scaling for shields, giving zero while they are off or empty.
        /// </summary>
        public int GetShieldBars(int maxbars)
        {
            if (Shields.X > 0 && ShieldsActive )
            {
                float fcur = Shields.X;
                float fmax = Shields.Y;

                float percent = fcur / fmax;

                return (int)(maxbars * percent);
            }
            return 0;
        }

        public bool RoomInCargo()
        {
            if (CargoHold.Count < MaxCargo)
            {
                return true;
            }

            return false;
        }

        public bool AddCargo(int type)
        {
            if (RoomInCargo())
            {
                CargoHold.Add(type);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Pops the last item added, passes its type and 1000 to the owner's GiveCargoCredit, and
        /// returns the type; -1 means the hold was empty.
        /// </summary>
        public int RemoveCargo()
        {
            int icount = CargoHold.Count;
            int retitem = -1;

            if (CargoHold.Count > 0)
            {
                icount = icount - 1;
                retitem = CargoHold[icount];
                CargoHold.RemoveAt(icount);

                Owner.GiveCargoCredit(retitem, 1000);
            }
            return retitem;
        }

        public int CargoItems()
        {
            if (CargoHold != null)
            {
                return this.CargoHold.Count;
            }

            return 0;
        }

        public int CurrentHealth()
        {
            return (int)Health.X;
        }

        public int MaxHealth()
        {
            return (int)Health.Y;
        }

        /// <summary>
        /// Keeps an existing live target and fires when it is within Range plus RadarBonus; a dead
        /// target is cleared and the search waits for the next call. Without a target it scans
        /// crafts of other owners, picks the nearest live one in range, and fires at it. Returns
        /// the target, which may be null.
        /// </summary>
        public CraftClass FindClosestTarget(List<CraftClass> PlayerShips,GameTime gameTime)
        {
            // Starting distance for the nearest-search; a candidate must also lie within range to
            // be chosen.
            float ClosestTarget = 10000;

            if (Target != null)
            {
                if (Target.CurrentHealth() <= 0)
                {
                    Target = null;
                }
                else if (CraftInRange(Target, Range + RadarBonus))
                {
                    ShootAtTarget(Target, gameTime);
                }
            }
            else
            {

                for (ships = 0; ships < PlayerShips.Count; ships++)
                {
                    if (PlayerShips[ships].Owner.Name != this.Owner.Name)
                    {
                        if (PlayerShips[ships].CurrentHealth() > 0)
                        {
                            // Only type 4 may pick a helipad (type 68) as its target.
                            if (Type == 4 || PlayerShips[ships].Type != 68)
                            {
                                float distance = Vector3.Distance(new Vector3(PlayerShips[ships].BodyPosition.X, 0,
                                    PlayerShips[ships].BodyPosition.Z), new Vector3(BodyPosition.X, 0, BodyPosition.Z));

                                if (distance < ClosestTarget)
                                {
                                    if (distance < (Range + RadarBonus))
                                    {
                                        ClosestTarget = distance;

                                        Target = PlayerShips[ships];
                                    }
                                }
                            }
                        }
                    }
                }
                if (Target != null)
                {
                    ShootAtTarget(Target, gameTime);
                }
            }
            return Target;
        }

        float GetSpeed()
        {
            return Speed;
        }

        /// <summary>
        /// Shields absorb first, and whatever remains comes off health only while health is above
        /// zero, so a dead craft loses no more health and shows no flash. The killing blow stops
        /// the craft and plays the death sound; a lesser hit plays the hit sound when the craft is
        /// visible.
        /// </summary>
        public void TakeDamage(int amount)
        {
            if (Indestructable)
            {
                return;
            }

            if(ShieldsActive)
            {
               amount = DamageShields(amount);

            }
            if (Health.X > 0)
            {
                Health.X -= amount;
                // Shows the hit texture for the next 10 Update calls.
                HitCounter = 10;
                if (Health.X <= 0)
                {
                    NeedToPlaySinkSound = true;

                    this.Speed = 0;

                    soundBank.PlayCue(DeathSound);
                }
                else
                {
                    if (this.IsVisible(2))
                    {
                        soundBank.PlayCue(HitSound);
                    }
                }
                // Adds a 64 by 64 flash with its coordinates offset by 32, half that size.
                ProjectileClass.Particle Temp = new ProjectileClass.Particle(new Vector3(BodyPosition.X-32, BodyPosition.Z-32, BodyPosition.Y),
                    new Vector2(0, 0), new Vector2(64, 64),
                    new Vector3(0, 0, 0), 2, true);
                Flash.AddParticle(Temp);
            }
        }

        public bool IsFighter()
        {
            return Fighter;
        }

        public bool IsHelicopter()
        {
            return Helicopter;
        }

        /// <summary>
        /// Fighters and helicopters count as aircraft; this decides between air and ground damage
        /// in CheckCollision.
        /// </summary>
        public bool IsAircraft()
        {
            if (Fighter == true || Helicopter == true)
            {
                return true;
            }

            return false;
        }

        public bool IsVehicle()
        {
            return Vehicle;
        }


        /// <summary>
        /// Aims and fires at craft when both are alive, it lies within Range plus RadarBonus, and
        /// this craft has turrets or is a fighter. Each turret up to NumTurrets is aimed from its
        /// own matrix position, but all share LastFired and Shoot emits from every turret at once;
        /// with a positive delay the first turret that passes the check fires the volley and the
        /// later ones in the same call only re-aim.
        /// </summary>
        public void ShootAtTarget(CraftClass craft, GameTime gtime)
        {
            if (Health.X > 0)
            {
                if (NumTurrets > 0 || this.Fighter == true)
                {
                    if (craft.CurrentHealth() > 0)
                    {
                        float distance = Vector3.Distance(
                                   new Vector3(craft.BodyPosition.X, 0, craft.BodyPosition.Z),
                                   new Vector3(BodyPosition.X, 0, BodyPosition.Z));


                        if (distance <= Range + RadarBonus)
                        {
                            if (NumTurrets > 0)
                            {
                                TargetPosition = craft.BodyPosition;
                                TargetSpeed = craft.GetSpeed();
                                TargetRot = craft.BodyRotation.Y;

                                leadamount = (int)(distance / PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]);
                                leadamount = 0;
                                for (ilead = 0; ilead < leadamount; ilead++)
                                {
                                    TargetPosition.X += (float)(Math.Cos(MathHelper.ToRadians(TargetRot)) * TargetSpeed);
                                    TargetPosition.Z += (float)(Math.Sin(MathHelper.ToRadians(TargetRot)) * TargetSpeed);
                                }

                                // Angle from turret A's last drawn position to the aim point; 360
                                // folds to 0 and values above 360 lose one turn, so 370 becomes
                                // 10.
                                float TempRot1 = gameFuncs.getTargetAngle(TargetPosition.X, TargetPosition.Z, this.TurretMatrixA.Translation);
                                if (TempRot1 == 360)
                                {
                                    TempRot1 = 0;
                                }
                                if (TempRot1 > 360)
                                {
                                    TempRot1 -= 360;
                                }



                                TurretRotationA = new Vector3(0, TempRot1, 0);

                                if (gtime.TotalGameTime.TotalMilliseconds >= LastFired + PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon])
                                {
                                    // Passed negated because drawing turns a yaw T so the model's
                                    // +X axis points along (cos T, 0, -sin T), which is heading -T
                                    // in the cos and sin terms Shoot uses.
                                    Shoot(-TurretRotationA);
                                    LastFired = gtime.TotalGameTime.TotalMilliseconds;
                                }
                            }

                            if (NumTurrets > 1)
                            {
                                TargetPosition = craft.BodyPosition;
                                TargetSpeed = craft.GetSpeed();
                                TargetRot = craft.BodyRotation.Y;

                                leadamount = (int)(distance / PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]);
                                leadamount = 0;
                                for (ilead = 0; ilead < leadamount; ilead++)
                                {
                                    TargetPosition.X += (float)(Math.Cos(MathHelper.ToRadians(TargetRot)) * TargetSpeed);
                                    TargetPosition.Z += (float)(Math.Sin(MathHelper.ToRadians(TargetRot)) * TargetSpeed);
                                }

                                float TempRot2 = gameFuncs.getTargetAngle(TargetPosition.X, TargetPosition.Z, this.TurretMatrixB.Translation);
                                if (TempRot2 == 360)
                                {
                                    TempRot2 = 0;
                                }
                                if (TempRot2 > 360)
                                {
                                    TempRot2 -= 360;
                                }
                                TurretRotationB = new Vector3(0, TempRot2, 0);
                                if (gtime.TotalGameTime.TotalMilliseconds >= LastFired + PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon])
                                {
                                    Shoot(-TurretRotationB);
                                    LastFired = gtime.TotalGameTime.TotalMilliseconds;
                                }
                            }

                            if (NumTurrets > 2)
                            {
                                TargetPosition = craft.BodyPosition;
                                TargetSpeed = craft.GetSpeed();
                                TargetRot = craft.BodyRotation.Y;

                                leadamount = (int)(distance / PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]);
                                leadamount = 0;
                                for (ilead = 0; ilead < leadamount; ilead++)
                                {
                                    TargetPosition.X += (float)(Math.Cos(MathHelper.ToRadians(TargetRot)) * TargetSpeed);
                                    TargetPosition.Z += (float)(Math.Sin(MathHelper.ToRadians(TargetRot)) * TargetSpeed);
                                }

                                float TempRot3 = gameFuncs.getTargetAngle(TargetPosition.X, TargetPosition.Z, this.TurretMatrixC.Translation);
                                if (TempRot3 == 360)
                                {
                                    TempRot3 = 0;
                                }
                                if (TempRot3 > 360)
                                {
                                    TempRot3 -= 360;
                                }
                                TurretRotationC = new Vector3(0, TempRot3, 0);

                                if (gtime.TotalGameTime.TotalMilliseconds >= LastFired + PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon])
                                {
                                    Shoot(-TurretRotationC);
                                    LastFired = gtime.TotalGameTime.TotalMilliseconds;
                                }
                            }
                            if (NumTurrets > 3)
                            {
                                TargetPosition = craft.BodyPosition;
                                TargetSpeed = craft.GetSpeed();
                                TargetRot = craft.BodyRotation.Y;

                                leadamount = (int)(distance / PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]);
                                leadamount = 0;
                                for (ilead = 0; ilead < leadamount; ilead++)
                                {
                                    TargetPosition.X += (float)(Math.Cos(MathHelper.ToRadians(TargetRot)) * TargetSpeed);
                                    TargetPosition.Z += (float)(Math.Sin(MathHelper.ToRadians(TargetRot)) * TargetSpeed);
                                }

                                float TempRot4 = gameFuncs.getTargetAngle(TargetPosition.X, TargetPosition.Z, this.TurretMatrixD.Translation);
                                if (TempRot4 == 360)
                                {
                                    TempRot4 = 0;
                                }
                                if (TempRot4 > 360)
                                {
                                    TempRot4 -= 360;
                                }
                                TurretRotationD = new Vector3(0, TempRot4, 0);
                                if (gtime.TotalGameTime.TotalMilliseconds >= LastFired + PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon])
                                {
                                    Shoot(-TurretRotationD);
                                    LastFired = gtime.TotalGameTime.TotalMilliseconds;
                                }
                            }
                            if (NumTurrets > 4)
                            {
                                TargetPosition = craft.BodyPosition;
                                TargetSpeed = craft.GetSpeed();
                                TargetRot = craft.BodyRotation.Y;

                                leadamount = (int)(distance / PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]);
                                leadamount = 0;
                                for (ilead = 0; ilead < leadamount; ilead++)
                                {
                                    TargetPosition.X += (float)(Math.Cos(MathHelper.ToRadians(TargetRot)) * TargetSpeed);
                                    TargetPosition.Z += (float)(Math.Sin(MathHelper.ToRadians(TargetRot)) * TargetSpeed);
                                }

                                float TempRot5 = gameFuncs.getTargetAngle(TargetPosition.X, TargetPosition.Z, this.TurretMatrixE.Translation);
                                if (TempRot5 == 360)
                                {
                                    TempRot5 = 0;
                                }
                                if (TempRot5 > 360)
                                {
                                    TempRot5 -= 360;
                                }
                                TurretRotationE = new Vector3(0, TempRot5, 0);
                                if (gtime.TotalGameTime.TotalMilliseconds >= LastFired + PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon])
                                {
                                    Shoot(-TurretRotationE);
                                    LastFired = gtime.TotalGameTime.TotalMilliseconds;
                                }
                            }
                            if (NumTurrets > 5)
                            {
                                TargetPosition = craft.BodyPosition;
                                TargetSpeed = craft.GetSpeed();
                                TargetRot = craft.BodyRotation.Y;

                                leadamount = (int)(distance / PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]);
                                leadamount = 0;
                                for (ilead = 0; ilead < leadamount; ilead++)
                                {
                                    TargetPosition.X += (float)(Math.Cos(MathHelper.ToRadians(TargetRot)) * TargetSpeed);
                                    TargetPosition.Z += (float)(Math.Sin(MathHelper.ToRadians(TargetRot)) * TargetSpeed);
                                }

                                float TempRot6 = gameFuncs.getTargetAngle(TargetPosition.X, TargetPosition.Z,this.TurretMatrixF.Translation);
                                if (TempRot6 == 360)
                                {
                                    TempRot6 = 0;
                                }
                                if (TempRot6 > 360)
                                {
                                    TempRot6 -= 360;
                                }
                                TurretRotationF = new Vector3(0, TempRot6, 0);
                                if (gtime.TotalGameTime.TotalMilliseconds >= LastFired + PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon])
                                {
                                    Shoot(-TurretRotationF);
                                    LastFired = gtime.TotalGameTime.TotalMilliseconds;
                                }
                            }
                            if (NumTurrets > 6)
                            {
                                TargetPosition = craft.BodyPosition;
                                TargetSpeed = craft.GetSpeed();
                                TargetRot = craft.BodyRotation.Y;

                                leadamount = (int)(distance / PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]);
                                leadamount = 0;
                                for (ilead = 0; ilead < leadamount; ilead++)
                                {
                                    TargetPosition.X += (float)(Math.Cos(MathHelper.ToRadians(TargetRot)) * TargetSpeed);
                                    TargetPosition.Z += (float)(Math.Sin(MathHelper.ToRadians(TargetRot)) * TargetSpeed);
                                }

                                float TempRot7 = gameFuncs.getTargetAngle(TargetPosition.X, TargetPosition.Z, this.TurretMatrixG.Translation);
                                if (TempRot7 == 360)
                                {
                                    TempRot7 = 0;
                                }
                                if (TempRot7 > 360)
                                {
                                    TempRot7 -= 360;
                                }
                                TurretRotationG = new Vector3(0, TempRot7, 0);
                                if (gtime.TotalGameTime.TotalMilliseconds >= LastFired + PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon])
                                {
                                    Shoot(-TurretRotationG);
                                    LastFired = gtime.TotalGameTime.TotalMilliseconds;
                                }
                            }
                            if (NumTurrets > 7)
                            {
                                TargetPosition = craft.BodyPosition;
                                TargetSpeed = craft.GetSpeed();
                                TargetRot = craft.BodyRotation.Y;

                                leadamount = (int)(distance / PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]);
                                leadamount = 0;
                                for (ilead = 0; ilead < leadamount; ilead++)
                                {
                                    TargetPosition.X += (float)(Math.Cos(MathHelper.ToRadians(TargetRot)) * TargetSpeed);
                                    TargetPosition.Z += (float)(Math.Sin(MathHelper.ToRadians(TargetRot)) * TargetSpeed);
                                }

                                float TempRot8 = gameFuncs.getTargetAngle(TargetPosition.X, TargetPosition.Z, this.TurretMatrixH.Translation);
                                if (TempRot8 == 360)
                                {
                                    TempRot8 = 0;
                                }
                                if (TempRot8 > 360)
                                {
                                    TempRot8 -= 360;
                                }
                                TurretRotationH = new Vector3(0, TempRot8, 0);
                                if (gtime.TotalGameTime.TotalMilliseconds >= LastFired + PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon])
                                {
                                    Shoot(-TurretRotationH);
                                    LastFired = gtime.TotalGameTime.TotalMilliseconds;
                                }
                            }

                            // Aircraft fire forward only: they shoot when the heading change
                            // toward the target, capped at 100 degrees, is smaller than 10 either
                            // way.
                            if (IsAircraft())
                            {
                                TargetPosition = craft.BodyPosition;
                                TargetSpeed = craft.GetSpeed();
                                TargetRot = craft.BodyRotation.Y;

                                leadamount = (int)(distance / PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]);
                                for (ilead = 0; ilead < leadamount; ilead++)
                                {
                                    TargetPosition.X += (float)(Math.Cos(MathHelper.ToRadians(TargetRot)) * TargetSpeed);
                                    TargetPosition.Z += (float)(Math.Sin(MathHelper.ToRadians(TargetRot)) * TargetSpeed);
                                }


                                float TempRot1 = gameFuncs.getTargetAngleChange(craft.BodyPosition.X, craft.BodyPosition.Z, 
                                    this.BodyPosition, this.BodyRotation.Y,100);
                                if (Math.Abs(TempRot1) < 10)
                                {
                                    if (gtime.TotalGameTime.TotalMilliseconds >= LastFired + PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon])
                                    {
                                        Shoot(new Vector3(0, 0, 0));
                                        LastFired = gtime.TotalGameTime.TotalMilliseconds;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ignored while already running; otherwise starts a 2000 ms boost and plays the explosion
        /// cue when visible.
        /// </summary>
        public void ActivateAfterburner(GameTime gtime)
        {
            if (AfterburnerActive)
            {
                return;
            }

            AfterburnerActive = true;

            if (IsVisible(2))
            {
                soundBank.PlayCue("explosion");
            }

            AfterburnerTimeout = gtime.TotalGameTime.TotalMilliseconds + 2000;
        }

        /// <summary>
        /// Runs every Update while landed: each call restores 1 health for 250 round score when the
        /// score allows, and unloads one cargo item. Example: going from 200 to 250 health takes 50
        /// calls and 12500 points.
        /// </summary>
        public void HealWithResources()
        {
            if (Health.X < Health.Y)
            {
                if (Owner.GetRoundScore() >= 250)
                {
                    Health.X += 1;

                    if (Owner.GetRoundScore() >= 250)
                    {
                        Owner.TakeScore(250);
                    }
                }
            }

            RemoveCargo();

        }

        /// <summary>
        /// True only for movable crafts that are neither aircraft nor vehicles.
        /// </summary>
        public bool IsBoat()
        {
            if (IsMovable() == false)
            {
                return false;
            }

            if (IsAircraft())
            {
                return false;
            }
            if (IsVehicle())
            {
                return false;
            }

            if (!IsAircraft())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// One simulation step for the craft; distances and angles change per call rather than per
        /// unit of time, apart from shield regeneration and the millisecond timers. Live crafts
        /// steer, move and handle take-off and landing; dead ones sink, crash or rebuild; every
        /// active craft then advances its bullets and flash.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (Active == false)
            {
                return;
            }

            if (Health.X > 0)
            {
                RegenShields(gameTime);


                // The skin advances every 21 calls and wraps at NumNormalTextures; with 0 skins it
                // stays at 0.
                NextTextureUpdate++;
                if (NextTextureUpdate > 20)
                {
                    CurrentTexture++;
                    if (CurrentTexture >= NumNormalTextures)
                    {
                        CurrentTexture = 0;
                    }
                    NextTextureUpdate = 0;
                }

                if (HitCounter > 0)
                {
                    HitCounter--;
                }

                // Target steering applies to every type but 5, and not while taking off or landed;
                // only aircraft turn toward the target here, while ground units keep following
                // waypoints below.
                if ((this.Type != 5) && (this.TakingOff == false) && (this.Target != null) && (this.Landed==false))
                {
                    if (Target.CurrentHealth() > 0)
                    {

                        float distance = Vector3.Distance(
                               new Vector3(Target.BodyPosition.X, 0, Target.BodyPosition.Z),
                               new Vector3(BodyPosition.X, 0, BodyPosition.Z));



                        // Targets are dropped only beyond twice the firing range; with Range 150
                        // and no radar bonus that is beyond 300.
                        if (distance > ((Range+RadarBonus )* 2))
                        {
                            Target = null;
                        }
                        else
                        {
                            if (IsAircraft())
                            {
                                // fa is the turn toward the target capped at MaxAngleChange;
                                // TempAngle is the uncapped turn, used to detect a target far off
                                // the nose.
                                float fa = gameFuncs.getTargetAngleChange(Target.BodyPosition.X, Target.BodyPosition.Z, 
                                    BodyPosition, BodyRotation.Y, MaxAngleChange);

                                float TempAngle = gameFuncs.getTargetAngleChange(Target.BodyPosition.X, Target.BodyPosition.Z, 
                                    BodyPosition, BodyRotation.Y, 360);

                                // Passing within 10 units of a target at least 45 degrees off the
                                // nose freezes the heading for 1500 ms, so the aircraft flies on
                                // past before turning back.
                                if (distance <= 10 && Math.Abs(TempAngle) >= 45 && TurnLimiter==false)
                                {
                                    TurnLimiter = true;
                                    this.TurningTimeout = gameTime.TotalGameTime.TotalMilliseconds + 1500;
                                }
                                else if(TurnLimiter )
                                {
                                    if (gameTime.TotalGameTime.TotalMilliseconds > this.TurningTimeout)
                                    {
                                        TurnLimiter = false;                             
                                    }
                                }

                                // Accelerates toward half of MaxSpeed while the turn step is below
                                // 3.
                                if (fa < 3)
                                {
                                    if (Speed < MaxSpeed / 2)
                                    {
                                        Speed += SpeedInc;
                                    }
                                }

                                if (this.IsFighter())
                                {
                                    // Fighters bank 2 degrees a step toward the turn, up to 45,
                                    // and roll back by 2 when flying straight; since the bank
                                    // starts at 0 and moves in steps of 2, it returns exactly to
                                    // 0.
                                    if (fa > 0)
                                    {
                                        BodyRotation.X += 2;
                                        if (BodyRotation.X > 45)
                                        {
                                            BodyRotation.X = 45;
                                        }
                                    }
                                    else if (fa < 0)
                                    {
                                        BodyRotation.X -= 2;
                                        if (BodyRotation.X < -45)
                                        {
                                            BodyRotation.X = -45;
                                        }
                                    }
                                    else if (fa == 0)
                                    {
                                        if (BodyRotation.X < 0)
                                        {
                                            BodyRotation.X += 2;
                                        }
                                        else if (BodyRotation.X > 0)
                                        {
                                            BodyRotation.X -= 2;
                                        }
                                    }
                                }

                                if (!TurnLimiter)
                                {
                                    BodyRotation.Y += fa;
                                    if (BodyRotation.Y >= 360)
                                    {
                                        BodyRotation.Y = BodyRotation.Y - 360;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        Target = null;
                    }
                }
                // Waypoints steer aircraft only when they have no target, while movable ground and
                // naval crafts follow them even with one; take-off and landing always enter this
                // block, though the waypoint code inside skips them.
                if (((this.WaypointColl != null && (this.Target == null) || (this.Target != null && !this.IsAircraft())) && this.Movable == true) || 
                    this.TakingOff==true ||this.Landing==true)
                {
                    
                    if (this.WaypointColl != null && !this.Landing && !this.Landed && !this.TakingOff && this.WaypointColl.Waypoints.Count > 0)
                    {
                        // A waypoint counts as reached within 5 ground units; the index then moves
                        // on and wraps to 0, so the route loops.
                        if (Vector3.Distance(
                            new Vector3(WaypointColl.Waypoints[CurrentWaypoint].Position.X, 0, WaypointColl.Waypoints[CurrentWaypoint].Position.Z),
                            new Vector3(BodyPosition.X, 0, BodyPosition.Z))
                            <= 5)
                        {
                            if (CurrentWaypoint < WaypointColl.Waypoints.Count)
                            {
                                CurrentWaypoint++;

                                if (CurrentWaypoint >= WaypointColl.Waypoints.Count)
                                {
                                    CurrentWaypoint = 0;
                                }
                            }
                        }

                        float TempAngle = gameFuncs.getTargetAngleChange(
                            WaypointColl.Waypoints[CurrentWaypoint].Position.X,
                            WaypointColl.Waypoints[CurrentWaypoint].Position.Z, BodyPosition, BodyRotation.Y, MaxAngleChange);


                        // Same acceleration and banking rules as target steering.
                        if (TempAngle < 3)
                        {
                            if (Speed < MaxSpeed / 2)
                            {
                                Speed += SpeedInc;
                            }
                        }

                        if (this.IsFighter())
                        {
                            if (TempAngle > 0)
                            {
                                BodyRotation.X += 2;
                                if (BodyRotation.X > 45)
                                {
                                    BodyRotation.X = 45;
                                }
                            }
                            else if (TempAngle < 0)
                            {
                                BodyRotation.X -= 2;
                                if (BodyRotation.X < -45)
                                {
                                    BodyRotation.X = -45;
                                }
                            }
                            else if (TempAngle == 0)
                            {
                                if (BodyRotation.X < 0)
                                {
                                    BodyRotation.X += 2;
                                }
                                else if (BodyRotation.X > 0)
                                {
                                    BodyRotation.X -= 2;
                                }
                            }
                        }

                        BodyRotation.Y += TempAngle;
                        if (BodyRotation.Y >= 360)
                        {
                            BodyRotation.Y = BodyRotation.Y - 360;
                        }


                        // Non-vehicles also climb or descend toward the waypoint's height by Speed
                        // per step, stopping exactly on it.
                        if (this.BodyPosition.Y < WaypointColl.Waypoints[CurrentWaypoint].Position.Y && !this.IsVehicle())
                        {
                            BodyPosition.Y += Speed;
                            if (BodyPosition.Y > WaypointColl.Waypoints[CurrentWaypoint].Position.Y)
                            {
                                BodyPosition.Y = WaypointColl.Waypoints[CurrentWaypoint].Position.Y;
                            }
                        }
                        else if (this.BodyPosition.Y > WaypointColl.Waypoints[CurrentWaypoint].Position.Y && !this.IsVehicle())
                        {
                            BodyPosition.Y -= Speed;
                            if (BodyPosition.Y < WaypointColl.Waypoints[CurrentWaypoint].Position.Y)
                            {
                                BodyPosition.Y = WaypointColl.Waypoints[CurrentWaypoint].Position.Y;
                            }
                        }

                      
                    }
                }

                if (this.Helicopter || this.Fighter)
                {
                    // Landing descends 0.5 per step with speed held at zero; from 55 to a target
                    // of 18 that takes 74 steps, after which Landed is set.
                    if (this.Landing == true)
                    {
                        TakingOff = false;
                        Speed = 0;
                        BodyPosition.Y -= 0.5f;

                        if (BodyPosition.Y <= LandingTargetHeight)
                        {
                            BodyPosition.Y = LandingTargetHeight;
                            Landing = false;
                            Landed = true;
                        }
                    }
                    else if (TakingOff == true)
                    {
                        // Helicopters climb straight up by 0.5 per step to AltitudeMin, for
                        // example 54 steps from 18 to 45.
                        if (IsHelicopter())
                        {
                            Landed = false;
                            Speed = 0;
                            BodyPosition.Y += 0.5f;
                            if (BodyPosition.Y >= AltitudeMin)
                            {
                                BodyPosition.Y = AltitudeMin;
                                Landing = false;
                                TakingOff = false;
                            }
                        }
                        else if (IsFighter())
                        {
                            Landed = false;

                            // Fighter phase one: accelerate by 0.05 per step along +Z, climbing at
                            // most 0.1 per step while under AltitudeMin plus 10, until Z passes
                            // the first target; the flyby sound then plays if visible.
                            if (TakeOffTarget1Reached == false)
                            {
                                if (Speed < MaxSpeed)
                                {
                                    Speed += 0.05f;
                                    if (Speed > MaxSpeed)
                                    {
                                        Speed = MaxSpeed;
                                    }
                                }
                                BodyPosition.Z += Speed;
                                if (BodyPosition.Y < AltitudeMin + 10)
                                {
                                    BodyPosition.Y += Math.Min(0.1f, Speed);
                                }
                                if (BodyPosition.Z > TakeOffTarget1.Z)
                                {
                                    TakeOffTarget1Reached = true;

                                    if (IsVisible(2))
                                    {
                                        soundBank.PlayCue("JetFlybyFast");
                                    }
                                }
                            }

                            else if (TakeOffTarget2Reached == false)
                            {
                                // Phase two: accelerate by 0.25 and climb 0.25 per step until Z
                                // passes the second target, which ends the take-off.
                                if (Speed < MaxSpeed)
                                {
                                    Speed += 0.25f;
                                    if (Speed > MaxSpeed)
                                    {
                                        Speed = MaxSpeed;
                                    }
                                }

                                BodyPosition.Z += Speed;
                                if (BodyPosition.Y < AltitudeMin + 10)
                                {
                                    BodyPosition.Y += 0.25f;
                                }
                                if (BodyPosition.Z > TakeOffTarget2.Z)
                                {
                                    TakeOffTarget2Reached = true;
                                    TakingOff = false;
                                    Landing = false;

                                }
                            }
                        }
                    }

                    if (this.Landed == false)
                    {
                        // Spins turret A, the helicopter rotor, by 10 + 5 × Speed degrees per step
                        // (20 at speed 2), wrapping values at or below zero back up by 360.
                        TurretRotationA.Y -= (10 + 5 * Speed);
                        if (TurretRotationA.Y <= 0)
                        {
                            TurretRotationA.Y = 360 + TurretRotationA.Y;
                        }
                    }
                    else if (Landed == true)
                    {
                        // Landed aircraft repair and reload one step at a time.
                        HealWithResources();
                        Rearm();
                    }
                }
                if (AfterburnerActive)
                {
                    // Overrides any speed change made above for as long as the afterburner runs.
                    Speed = MaxSpeed * 2;
                    if (gameTime.TotalGameTime.TotalMilliseconds >= AfterburnerTimeout)
                    {
                        AfterburnerActive = false;
                    }
                }
                // Free movement happens only with nonzero speed and outside the landing, landed
                // and take-off states, which move the craft themselves.
                if (Speed != 0 && Landing == false && Landed == false && TakingOff == false)
                {
                    if (CollidesWithTerrain)
                    {
                        // The next position is tested before it is taken: cell = coordinate / 6,
                        // so X 300.5 gives cell 50. The move is refused if that cell is higher
                        // than 15; cells outside the map, or on row or column 0, never block.
                        fnewx = BodyPosition.X +
                            (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed);
                        fnewy = BodyPosition.Z +
                            (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed);

                        imapx = (int)(fnewx / 6);
                        imapy = (int)(fnewy / 6);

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
                        // Crafts that ignore terrain move unconditionally; aircraft then step
                        // their height one unit toward a band above terrain height divided by 6.
                        BodyPosition.X += (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed);
                        BodyPosition.Z += (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed);
                        if (this.IsAircraft())
                        {
                            imapx = (int)((BodyPosition.X) / 6);
                            imapy = (int)((BodyPosition.Z) / 6);

                            if (imapx < Terrain.heightMap.Width && imapy < Terrain.heightMap.Height && imapx > 0 && imapy > 0)
                            {
                                // Example: a raw height of 60 gives 10; with Altitude 55 and
                                // AltitudeMin 45 the helicopter descends while above 67 and climbs
                                // while below 53.
                                if (BodyPosition.Y - 2 > ((Terrain.heightDataRaw[imapx, imapy]) / 6) + Altitude)
                                {
                                    BodyPosition.Y--;
                                }
                                else if (BodyPosition.Y + 2 < ((Terrain.heightDataRaw[imapx, imapy]) / 6) + AltitudeMin)
                                {
                                    BodyPosition.Y++;
                                }
                            }
                            else
                            {
                                if (BodyPosition.Y - 2 > Altitude)
                                {
                                    BodyPosition.Y--;
                                }
                                else if (BodyPosition.Y + 2 < AltitudeMin)
                                {
                                    BodyPosition.Y++;
                                }
                            }
                        }
                        else if (this.IsVehicle())
                        {
                            imapx = (int)((BodyPosition.X) / 6);
                            imapy = (int)((BodyPosition.Z) / 6);
                        }

                    }

                    // Leaving the X/Z square from -1000 to 2000 undoes this step and stops the
                    // craft.
                    if (BodyPosition.X < -1000 || BodyPosition.X > 2000 || BodyPosition.Z < -1000 || BodyPosition.Z > 2000)
                    {
                        BodyPosition.X -= (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed);
                        BodyPosition.Z -= (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed);
                        Speed = 0;
                    }

                    // Drag applies when no afterburner runs: helicopters lose 0.05 per step and
                    // other non-fighters with a non-AI owner 0.025; fighters and AI-owned surface
                    // crafts keep their speed.
                    if (AfterburnerActive == false)
                    {
                        if (Helicopter)
                        {
                            Speed -= 0.05f;
                        }
                        else if (!Fighter)
                        {
                            if (Owner.GetPlayerType() != "AI")
                            {
                                Speed -= 0.025f;
                            }
                        }
                        if (Speed < 0)
                        {
                            Speed = 0;
                        }
                    }
                }

                // Any motion or take-off keeps the engine sound going; otherwise
                // StopEngineSound(false) is asked to stop it, which leaves an airborne
                // helicopter's sound running.
                if ((Speed != 0) || (TakingOff == true))
                {
                    PlayEngineSound();
                }
                else
                {
                    StopEngineSound(false);
                }
            }
            else if (PermanentStructure == false)
            {
                // Death sequence for crafts that do not rebuild; the default sink rate is 0.1 per
                // step.
                float sinkspeed = 0.1f;
                HitCounter = 0;

                // Non-crashing crafts play the death sound at once when visible; crashing ones
                // wait until impact.
                if (NeedToPlaySinkSound == true)
                {
                    if (CrashesWhenDead == false)
                    {
                        if (this.IsVisible(2))
                        {
                            soundBank.PlayCue(DeathSound);
                        }
                        NeedToPlaySinkSound = false;
                    }
                }
                // Sinking rolls Z by 0.5 per step until it is exactly 90, after 180 steps from 0,
                // while dropping 0.1 per step overall (0.05 twice while rolling, 0.1 once
                // afterwards). Example: from 6 down to a SinkDepth of -10 takes 160 steps.
                if (SinksWhenDead)
                {
                    if (BodyRotation.Z != 90)
                    {

                        BodyRotation.Z += 0.5f;
                        sinkspeed = 0.05f;
                        BodyPosition.Y -= sinkspeed;
                    }
                    if (BodyPosition.Y > SinkDepth)
                    {
                        BodyPosition.Y -= sinkspeed;
                    }
                    else
                    {
                        Sunk = true;
                    }
                }
                else if(CrashesWhenDead == true)
                {
                    // Crashing flies on at half MaxSpeed, pitches 10 degrees a step (2 for type
                    // 13) and drops 1 per step, until it is 2 below terrain height divided by 6,
                    // or at height 5 or lower outside the map.
                    Speed = MaxSpeed / 2;
                    BodyPosition.X += (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed);
                    BodyPosition.Z += (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed);
                    if (Type != 13)
                    {
                        BodyRotation.X += 10;
                    }
                    else
                    {
                        BodyRotation.X += 2;
                    }
                    BodyPosition.Y -= 1;

                    imapx = (int)((BodyPosition.X) / 6);
                    imapy = (int)((BodyPosition.Z) / 6);

                    if (imapx < Terrain.heightMap.Width && imapy < Terrain.heightMap.Height && imapx > 0 && imapy > 0)
                    {
                        if (BodyPosition.Y + 2 < ((Terrain.heightDataRaw[imapx, imapy]) / 6))
                        {
                            Sunk = true;
                        }
                    }
                    else
                    {
                        if (BodyPosition.Y <= 5)
                        {
                            Sunk = true;
                        }
                    }

                    if (Sunk)
                    {
                        if (NeedToPlaySinkSound == true)
                        {
                            if (this.IsVisible(2))
                            {
                                soundBank.PlayCue(DeathSound);
                            }
                            NeedToPlaySinkSound = false;
                        }
                    }
                }
                else
                {
                    // Crafts that neither sink nor crash are finished at once.
                    Sunk = true;
                }
            }
            else if (PermanentStructure == true)
            {
                // The first dead step starts the clock; each 10000 ms adds 0.1 to RebuiltAmount,
                // and once it reaches 1, after about 100 seconds, health is full again and score
                // tiers restart.
                if (Rebuilding == false)
                {
                    Rebuilding = true;
                    this.PermRegenTimer = gameTime.TotalGameTime.TotalMilliseconds + this.PermRegenInc;
                    this.RebuiltAmount = 0;
                }
                else if (Rebuilding == true)
                {
                    if (gameTime.TotalGameTime.TotalMilliseconds > PermRegenTimer)
                    {

                        PermRegenTimer = gameTime.TotalGameTime.TotalMilliseconds + PermRegenInc;
                        RebuiltAmount += 0.1f;
                        if (RebuiltAmount >= 1)
                        {
                            Rebuilding = false;
                            Health.X = Health.Y;
                            this.LastScoreGiven = 0;
                        }
                    }
                }
            }

            // Bullets and flash advance even for dead crafts, so shots already fired finish their
            // flight.
            if (myBullets != null)
            {
                this.myBullets.Update();
                // The clear request ends once the pool reports no active bullets.
                if (myBullets.iNumActiveBullets == 0)
                {
                    ClearBulletBuffer = false;
                }
            }
            if (Flash != null)
            {
                Flash.Update();
            }
        }

        /// <summary>
        /// Projects the body position into both viewports for IsVisible; every draw method calls
        /// this first.
        /// </summary>
        public void UpdateScreenVect(CameraClass.Camera camera1, CameraClass.Camera camera2)
        {
            ScreenVect1 = PlayerView1.Project(BodyPosition, camera1.projection, camera1.view, Matrix.Identity);
            ScreenVect2 = PlayerView2.Project(BodyPosition, camera2.projection, camera2.view, Matrix.Identity);
        } 

        /// <summary>
        /// Adds one round per call to each of slots 0 to 9 that is active, finite, below its
        /// maximum and not named NUKE or EMP; returns whether anything was added.
        /// </summary>
        public bool Rearm()
        {
            bool dowerk = false;
            for (int i = 0; i < 10; i++)
            {
                if (PlayerWeapons.WeaponActive[i] == true)
                {
                    if (PlayerWeapons.WeaponInfinite[i] == false)
                    {
                        if (PlayerWeapons.WeaponName[i] != "NUKE" && PlayerWeapons.WeaponName[i] != "EMP")
                        {
                            if (PlayerWeapons.WeaponAmmo[i] < PlayerWeapons.WeaponAmmoMax[i])
                            {
                                dowerk = true;
                                PlayerWeapons.WeaponAmmo[i]++;
                            }
                        }
                    }

                    
                }
            }
            return dowerk;
        }

        /// <summary>
        /// Stops and disposes the cue for non-helicopters, for landed helicopters, or when forced;
        /// an airborne helicopter keeps its sound.
        /// </summary>
        public void StopEngineSound(bool force)
        {
            if (engineCue != null)
            {
                if (engineCue.IsDisposed == false)
                {
                    if (engineCue.IsPlaying == true)
                    {
                        if (!this.Helicopter || (this.Helicopter  && this.Landed == true)|| force == true)
                        {
                            engineCue.Stop(AudioStopOptions.Immediate);
                            engineCue.Dispose();
                        }
                        else if (force)
                        {
                            engineCue.Stop(AudioStopOptions.Immediate);
                            engineCue.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Plays only for crafts on screen; a stopped, paused or disposed cue is replaced with a
        /// new one from the sound bank, while a cue still playing is left alone.
        /// </summary>
        void PlayEngineSound()
        {
            if (this.IsVisible(2))
            {
                if (engineCue != null)
                {
                    if (engineCue.IsDisposed == false)
                    {
                        if (engineCue.IsStopped == true || engineCue.IsPaused == true)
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
                        {
                            engineCue.Play();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the ammo of slot 1.
        /// </summary>
        public int GetBombsLeft()
        {
            return PlayerWeapons.WeaponAmmo[1];
        }

       
        /// <summary>
        /// Stick steering: turns by up to MaxAngleChange toward the stick direction and accelerates
        /// by SpeedInc up to MaxSpeed. The heading wraps both ways, so -3 becomes 357.
        /// </summary>
        public void AdjustDirectionAndSpeed(float thumbX, float thumbY)
        {
            if (Landed)
            {
                return;
            }
            if (this.Landing == false && this.TakingOff == false)
            {
                float TempAngle = gameFuncs.getAngleChange(thumbX, thumbY, BodyPosition, BodyRotation.Y, MaxAngleChange);

                if (Speed < MaxSpeed)
                {
                    Speed += SpeedInc;
                }
                BodyRotation.Y += TempAngle;
                if (BodyRotation.Y >= 360)
                {
                    BodyRotation.Y = BodyRotation.Y - 360;
                }
                if (BodyRotation.Y < 0)
                {
                    BodyRotation.Y = 360 - (Math.Abs(BodyRotation.Y));
                }
            }
        }

        /// <summary>
        /// Uses the same limits as stick steering: no change while landed, landing or taking off.
        /// </summary>
        public void SpeedUp()
        {
            if (Landed)
            {
                return;
            }
            if (this.Landing == false && this.TakingOff == false)
            {
                if (Speed < MaxSpeed)
                {
                    Speed += SpeedInc;
                }
            }
        }

        /// <summary>
        /// Works in every state, landed included, and never goes below zero.
        /// </summary>
        public void SlowDown()
        {
            Speed -= SpeedInc;
            if (Speed < 0)
            {
                Speed = 0;
            }
        }

        /// <summary>
        /// Turns by the full MaxAngleChange; heading 2 with a step of 6 gives -4, wrapped to 356.
        /// </summary>
        public void TurnLeft()
        {
            if (Landed)
            {
                return;
            }
            if (this.Landing == false && this.TakingOff == false)
            {
                BodyRotation.Y -= MaxAngleChange;


                if (BodyRotation.Y >= 360)
                {
                    BodyRotation.Y = BodyRotation.Y - 360;
                }
                if (BodyRotation.Y < 0)
                {
                    BodyRotation.Y = 360 - (Math.Abs(BodyRotation.Y));
                }
            }
        }

        public void TurnRight()
        {
            if (Landed)
            {
                return;
            }
            if (this.Landing == false && this.TakingOff == false)
            {
                BodyRotation.Y += MaxAngleChange;


                if (BodyRotation.Y >= 360)
                {
                    BodyRotation.Y = BodyRotation.Y - 360;
                }
                if (BodyRotation.Y < 0)
                {
                    BodyRotation.Y = 360 - (Math.Abs(BodyRotation.Y));
                }
            }
        }

        /// <summary>
        /// Checks and, if allowed, records a shot in one call: AI crafts ignore ammo, others need
        /// some in the chosen slot. Rapid fire cuts the delay to 75%, for example 75 ms to 56.25.
        /// Both modes share LastFired, so firing one postpones the other.
        /// </summary>
        public bool CanShootNow(GameTime gtime,bool Primary)
        {
            if (Primary)
            {
                if (Owner.GetPlayerType() == "AI" || PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon] > 0)
                {
                    FireDelay = PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeapon];
                    if (RapidFire == true)
                    {
                        FireDelay *= 0.75f;
                    }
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
                    float FireDelay2 = PlayerWeapons.FireDelay[PlayerWeapons.SelectedWeaponSecondary];
                    if (RapidFire == true)
                    {
                        FireDelay2 *= 0.75f;
                    }
                    if (gtime.TotalGameTime.TotalMilliseconds >= LastFired + FireDelay2)
                    {
                        LastFired = gtime.TotalGameTime.TotalMilliseconds;
                        return true;
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// Spawns one bullet per turret from its last drawn matrix, all along TargetAngle.Y, or,
        /// for aircraft without turrets, one bullet from the hull along heading plus TargetAngle.Y.
        /// Nothing fires while landed, landing, taking off, dead or while the bullet buffer is
        /// being cleared.
        /// </summary>
        public void Shoot(Vector3 TargetAngle)    //Angle is relative to the body
        {
            if (Landed)
            {
                return;
            }

            if (Landing == true || TakingOff == true)
            {
                return;
            }

            // Ammo is charged only for human-owned, movable crafts of types 0 and 5, and only
            // while the bullet buffer is not being cleared.
            if (Owner.GetPlayerType() != "AI" && ClearBulletBuffer == false)
            {
                if (this.IsMovable())
                {

                    if (Type == 5 || Type == 0)
                    {

                        if (PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon] <= 0)
                        {
                            return;
                        }


                        if (PlayerWeapons.WeaponInfinite[PlayerWeapons.SelectedWeapon] == false)
                        {
                            
                            PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon]--;

                            // NUKE and EMP are single-use: their slot is switched off after
                            // firing.
                            if (PlayerWeapons.GetSelectedWeaponName() == "NUKE" || PlayerWeapons.GetSelectedWeaponName() == "EMP")
                            {
                                PlayerWeapons.WeaponActive[PlayerWeapons.SelectedWeapon] = false;
                            }

                        }

                        // Extra slots, when set, each lose one round per shot, floored at -1.
                        if (PlayerWeapons.SelectedWeapon2 != -1)
                        {

                            PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon2]--;
                            if (PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon2] < -1)
                            {
                                PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon2] = -1;
                            }
                        }

                        if (PlayerWeapons.SelectedWeapon3 != -1)
                        {
                            PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon3]--;
                            if (PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon3] < -1)
                            {
                                PlayerWeapons.WeaponAmmo[PlayerWeapons.SelectedWeapon3] = -1;
                            }
                        }
                        
                    }
                }
            }

            if (ClearBulletBuffer == false)
            {
                if (Health.X > 0)
                {
                    if (this.NumTurrets > 0)
                    {
                        Matrix TempMatrix = Matrix.Identity;
                        TempMatrix = Matrix.CreateTranslation(TurretMatrixA.Translation);
                        // Velocity is the bullet's own speed along the turret angle plus the
                        // craft's motion: angle 0, bullet speed 4 and a craft at speed 2 heading
                        // 90 give (4, 0, 2).
                        myBullets.AddBullet(new Vector3(TempMatrix.Translation.X, TempMatrix.Translation.Y, TempMatrix.Translation.Z),
                            new Vector3((float)(Math.Cos(MathHelper.ToRadians(TargetAngle.Y)) *
                            PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) + (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed), 0,
                            (float)(Math.Sin(MathHelper.ToRadians(TargetAngle.Y)) *
                            PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) + (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)),
                            PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);
                    }
                    if (this.NumTurrets > 1)
                    {
                        Matrix TempMatrix = Matrix.Identity;
                        TempMatrix = Matrix.CreateTranslation(TurretMatrixB.Translation);
                        myBullets.AddBullet(new Vector3(TempMatrix.Translation.X, TempMatrix.Translation.Y, TempMatrix.Translation.Z),
                            new Vector3((float)(Math.Cos(MathHelper.ToRadians(TargetAngle.Y)) *
                            PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) + (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed), 0,
                            (float)(Math.Sin(MathHelper.ToRadians(TargetAngle.Y)) *
                            PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) + (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)),
                            PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);
                    }
                    if (this.NumTurrets > 2)
                    {
                        Matrix TempMatrix = Matrix.Identity;
                        TempMatrix = Matrix.CreateTranslation(TurretMatrixC.Translation);
                        myBullets.AddBullet(new Vector3(TempMatrix.Translation.X, TempMatrix.Translation.Y, TempMatrix.Translation.Z),
                            new Vector3((float)(Math.Cos(MathHelper.ToRadians(TargetAngle.Y)) *
                            PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) + (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed), 0,
                            (float)(Math.Sin(MathHelper.ToRadians(TargetAngle.Y)) *
                            PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) + (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)),
                            PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);
                    }
                    if (this.NumTurrets > 3)
                    {
                        Matrix TempMatrix = Matrix.Identity;
                        TempMatrix = Matrix.CreateTranslation(TurretMatrixD.Translation);
                        myBullets.AddBullet(new Vector3(TempMatrix.Translation.X, TempMatrix.Translation.Y, TempMatrix.Translation.Z),
                            new Vector3((float)(Math.Cos(MathHelper.ToRadians(TargetAngle.Y)) *
                            PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) + (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed), 0,
                            (float)(Math.Sin(MathHelper.ToRadians(TargetAngle.Y)) *
                            PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) + (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)),
                            PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);
                    }
                    if (this.NumTurrets > 4)
                    {
                        Matrix TempMatrix = Matrix.Identity;
                        TempMatrix = Matrix.CreateTranslation(TurretMatrixE.Translation);
                        myBullets.AddBullet(new Vector3(TempMatrix.Translation.X, TempMatrix.Translation.Y, TempMatrix.Translation.Z),
                            new Vector3((float)(Math.Cos(MathHelper.ToRadians(TargetAngle.Y)) *
                            PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) + (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed), 0,
                            (float)(Math.Sin(MathHelper.ToRadians(TargetAngle.Y)) *
                            PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) + (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)),
                            PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);
                    }
                    if (this.NumTurrets > 5)
                    {
                        Matrix TempMatrix = Matrix.Identity;
                        TempMatrix = Matrix.CreateTranslation(TurretMatrixF.Translation);
                        myBullets.AddBullet(new Vector3(TempMatrix.Translation.X, TempMatrix.Translation.Y, TempMatrix.Translation.Z),
                            new Vector3((float)(Math.Cos(MathHelper.ToRadians(TargetAngle.Y)) *
                            PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) + (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed), 0,
                            (float)(Math.Sin(MathHelper.ToRadians(TargetAngle.Y)) *
                            PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) + (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)),
                            PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);
                    }
                    if (this.NumTurrets > 6)
                    {
                        Matrix TempMatrix = Matrix.Identity;
                        TempMatrix = Matrix.CreateTranslation(TurretMatrixG.Translation);
                        myBullets.AddBullet(new Vector3(TempMatrix.Translation.X, TempMatrix.Translation.Y, TempMatrix.Translation.Z),
                            new Vector3((float)(Math.Cos(MathHelper.ToRadians(TargetAngle.Y)) *
                            PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) + (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed), 0,
                            (float)(Math.Sin(MathHelper.ToRadians(TargetAngle.Y)) *
                            PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) + (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)),
                            PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);
                    }
                    if (this.NumTurrets > 7)
                    {
                        Matrix TempMatrix = Matrix.Identity;
                        TempMatrix = Matrix.CreateTranslation(TurretMatrixH.Translation);
                        myBullets.AddBullet(new Vector3(TempMatrix.Translation.X, TempMatrix.Translation.Y, TempMatrix.Translation.Z),
                            new Vector3((float)(Math.Cos(MathHelper.ToRadians(TargetAngle.Y)) *
                            PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) + (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y)) * Speed), 0,
                            (float)(Math.Sin(MathHelper.ToRadians(TargetAngle.Y)) *
                            PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) + (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y)) * Speed)),
                            PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);
                    }
                    if (this.NumTurrets == 0)
                    {
                        if (this.IsAircraft())
                        {
                            Matrix TempMatrix = Matrix.Identity;
                            TempMatrix = Matrix.CreateTranslation(BodyMatrix.Translation);

                            if (this.myBulletParticles != null)
                            {
                                // The particle copy uses the same heading, with the bullet speed
                                // scaled by 50.
                                myBulletParticles.AddParticle(
                                    new Vector3(TempMatrix.Translation.X, TempMatrix.Translation.Y, TempMatrix.Translation.Z),
                                    new Vector3((float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) *
                                    PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon] * 50) + (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) * Speed),
                                    -0.5f,
                                    (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) *
                                    PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon] * 50) + (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) * Speed)));
                            }

                            // Aircraft bullets also fall by 0.5 per step.
                            myBullets.AddBullet(new Vector3(TempMatrix.Translation.X, TempMatrix.Translation.Y, TempMatrix.Translation.Z),
                                new Vector3((float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) *
                                PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) + (float)(Math.Cos(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) * Speed),
                                -0.5f,
                                (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) *
                                PlayerWeapons.BulletSpeed[PlayerWeapons.SelectedWeapon]) + (float)(Math.Sin(MathHelper.ToRadians(BodyRotation.Y + TargetAngle.Y)) * Speed)),
                                PlayerWeapons.BulletLife[PlayerWeapons.SelectedWeapon]);
                        }
                    }
                    // Weapons whose sound is NONE stay silent; others sound only for visible
                    // crafts, paced by iSoundDelay. With a reload of 2 the shots go silent, sound,
                    // silent, sound; with 0, the first is silent and every later shot sounds.
                    if (this.PlayerWeapons.WeaponSound[this.PlayerWeapons.SelectedWeapon] != "NONE" && this.IsVisible(2))
                    {
                        iSoundDelay--;
                        if (iSoundDelay <= 0)
                        {
                            this.soundBank.PlayCue(this.PlayerWeapons.WeaponSound[this.PlayerWeapons.SelectedWeapon]);
                        }
                        if (iSoundDelay <= 0)
                        {
                            iSoundDelay = iWeaponDelayMax;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fighters accept only aircraft as targets; every other craft accepts any craft.
        /// </summary>
        public void SetTarget(CraftClass craft)
        {
            if (craft.IsAircraft() == true || this.IsFighter()==false)
            {
                Target = craft;
            }
        }

        public void SetBodyPos(Vector3 position)
        {
            BodyPosition = position;
        }

        public void SetBodyRot(Vector3 rotation)
        {
            BodyRotation = rotation;
        }

        /// <summary>
        /// Sets turret A and, depending on NumTurrets, also B, C and D; turrets E to H are
        /// unchanged.
        /// </summary>
        public void SetTurretRot1(Vector3 rotation)
        {
            TurretRotationA = rotation;
            if (this.NumTurrets == 2)
            {
                TurretRotationB = rotation;
            }
            if (this.NumTurrets > 2)
            {
                TurretRotationC = rotation;
            }
            if (this.NumTurrets > 3)
            {
                TurretRotationD = rotation;
            }
        }

        /// <summary>
        /// Draws this craft's bullets with the selected slot's texture; type 5 is skipped here.
        /// </summary>
        public void DrawBullets(GameTime gameTime, CameraClass.Camera camera)
        {
            if (this.myBullets != null && this.Type != 5)
            {
                this.myBullets.Draw(gameTime, camera, TexMan.myTextures[PlayerWeapons.BulletTexture[PlayerWeapons.SelectedWeapon]], TexMan.myEffects[2], 20);
            }
        }

        public void DrawFX(GameTime gameTime, CameraClass.Camera camera)
        {
            // Draws the hit flashes that TakeDamage added, with a fixed texture from TexMan.
            Flash.Draw(gameTime, GraphicsMan, camera, TexMan.myTextures[33]);
        }

        /// <summary>
        /// Draws the hull mesh in flat black at 40% alpha as a shadow: aircraft at terrain height
        /// divided by 6 plus 5 (or at 5 off the map), others at their own position. Types 64 and up
        /// and inactive crafts get none.
        /// </summary>
        public void DrawShadow(CameraClass.Camera camera)
        {
            Matrix TempMatrix = Matrix.Identity;
            float actualheight = 0;


            if (!Active)
            {
                return;
            }

            if (this.Type >= 64)
            {
                return;
            }
            
            if (this.ModelMan.myModel[this.CraftModel] == null)
            {
                return;
            }
            if (this.IsAircraft())
            {
                int imapx = (int)((this.BodyPosition.X) / 6);
                int imapy = (int)((this.BodyPosition.Z) / 6);
                if (imapx < this.Terrain.heightMap.Width && imapy < this.Terrain.heightMap.Height && imapx > 0 && imapy > 0)
                {
                    actualheight = ((this.Terrain.heightDataRaw[imapx, imapy]) / 6) + 5;
                }
                else
                {
                    actualheight = 5;
                }
            }


            for (iloop = 0; iloop < this.ModelMan.myModel[this.CraftModel].Meshes.Count; iloop++)
            {
                Matrix view = camera.view;
                Matrix projection = camera.projection;

                if (this.ModelMan.myModel[this.CraftModel].Meshes[iloop].Name == this.BodyName)
                {
                    TempMatrix = Matrix.Identity;
                    this.ModelMan.myModel[this.CraftModel].CopyAbsoluteBoneTransformsTo(this.boneTransforms);
                    TempMatrix = boneTransforms[this.ModelMan.myModel[this.CraftModel].Meshes[iloop].ParentBone.Index] * Matrix.CreateScale(new Vector3(1,0.1f,1));
                    TempMatrix = boneTransforms[this.ModelMan.myModel[this.CraftModel].Meshes[iloop].ParentBone.Index] * Matrix.CreateScale(this.BodyScale);
                    TempMatrix *= Matrix.CreateRotationX(MathHelper.ToRadians(this.BodyRotation.X));
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-this.BodyRotation.Y));
                    TempMatrix *= Matrix.CreateRotationZ(MathHelper.ToRadians(this.BodyRotation.Z));
                    if (this.IsAircraft())
                    {
                        TempMatrix *= Matrix.CreateTranslation(new Vector3(this.BodyPosition.X, actualheight,
                            this.BodyPosition.Z));
                    }
                    else
                    {
                        TempMatrix *= Matrix.CreateTranslation(this.BodyPosition);
                    }

                    // These effects belong to the model in ModelMan, so the black, unlit,
                    // untextured state stays on them; the main draw re-lights any effect it finds
                    // with lighting off, but restores the texture only when TextureOverride is
                    // set.
                    foreach (BasicEffect EffectOne in this.ModelMan.myModel[this.CraftModel].Meshes[iloop].Effects)
                    {
                        effect = EffectOne;

                        effect.DiffuseColor = new Vector3(0f, 0f, 0f);
                        effect.Texture = null;
                        effect.LightingEnabled = false;
                        effect.AmbientLightColor = new Vector3(0f, 0f, 0f);

                        effect.Alpha = 0.4f;
                        effect.World = TempMatrix;
                        effect.View = view;
                        effect.Projection = projection;
                    }
                    this.ModelMan.myModel[this.CraftModel].Meshes[iloop].Draw();
                }

            }
        }

        /// <summary>
        /// Builds the same body and turret matrices as DrawEffect and draws by the same rules,
        /// walking each mesh's effects with foreach through the effect field instead of an index
        /// loop.
        /// </summary>
        public void Draw_OLD(CameraClass.Camera camera1, CameraClass.Camera camera2, bool MatricesOnly, Viewport myview, int CurPlayer)   //CurPlayer==0 is player1, CurPlayer==1 is player2
        {
            Matrix TempMatrix = Matrix.Identity;

            Matrix view = camera1.view;
            Matrix projection = camera1.projection;

            if (!Active)
            {
                return;
            }

            if (CurPlayer == 1)
            {
                view = camera2.view;
                projection = camera2.projection;
            }

            UpdateScreenVect(camera1, camera2);

            if (ModelMan.myModel[CraftModel] == null)
            {
                return;
            }

            // A structure under 20% rebuilt is neither drawn nor given new matrices.
            if (Rebuilding && RebuiltAmount < 0.2f)
            {
                return;
            }


            ModelMan.myModel[CraftModel].CopyAbsoluteBoneTransformsTo(boneTransforms);

            TempMatrix = Matrix.Identity;


            TempMatrix *= Matrix.CreateRotationX(MathHelper.ToRadians(BodyRotation.X));
            TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
            TempMatrix *= Matrix.CreateRotationZ(MathHelper.ToRadians(BodyRotation.Z));
            TempMatrix *= Matrix.CreateTranslation(BodyPosition);


            // Kept for turretless aircraft, whose shots start at this matrix's translation.
            BodyMatrix = TempMatrix;  //save body matrix

            for (int i = 0; i < ModelMan.myModel[CraftModel].Meshes.Count; i++)
            {
                if ((NumTurrets > 0 || this.Helicopter) && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName1)
                {
                    TempMatrix = Matrix.Identity;
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationA.Y + BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(TurretOffsetA);
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(BodyPosition);
                    TurretMatrixA = TempMatrix;  //save turret matrix
                }
                else if (NumTurrets > 1 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName2)
                {
                    TempMatrix = Matrix.Identity;
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationB.Y + BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(TurretOffsetB);
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(BodyPosition);
                    TurretMatrixB = TempMatrix;  //save turret matrix
                }
                else if (NumTurrets > 2 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName3)
                {
                    TempMatrix = Matrix.Identity;
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationC.Y + BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(TurretOffsetC);
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(BodyPosition);
                    TurretMatrixC = TempMatrix;  //save turret matrix
                }
                else if (NumTurrets > 3 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName4)
                {
                    TempMatrix = Matrix.Identity;
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationD.Y + BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(TurretOffsetD);
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(BodyPosition);
                    TurretMatrixD = TempMatrix;  //save turret matrix
                }
                else if (NumTurrets > 4 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName5)
                {
                    TempMatrix = Matrix.Identity;
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationE.Y + BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(TurretOffsetE);
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(BodyPosition);
                    TurretMatrixE = TempMatrix;  //save turret matrix
                }
                else if (NumTurrets > 5 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName6)
                {
                    TempMatrix = Matrix.Identity;
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationF.Y + BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(TurretOffsetF);
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(BodyPosition);
                    TurretMatrixF = TempMatrix;  //save turret matrix
                }
                else if (NumTurrets > 6 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName7)
                {
                    TempMatrix = Matrix.Identity;
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationG.Y + BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(TurretOffsetG);
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(BodyPosition);
                    TurretMatrixG = TempMatrix;  //save turret matrix
                }
                else if (NumTurrets > 7 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName8)
                {
                    TempMatrix = Matrix.Identity;
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationH.Y + BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(TurretOffsetH);
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(BodyPosition);
                    TurretMatrixH = TempMatrix;  //save turret matrix
                }
                else
                {


                    TempMatrix = Matrix.Identity;
                    if (!Rebuilding)
                    {
                        TempMatrix = boneTransforms[ModelMan.myModel[CraftModel].Meshes[i].ParentBone.Index] * Matrix.CreateScale(BodyScale);
                    }
                    else
                    {
                        TempMatrix = boneTransforms[ModelMan.myModel[CraftModel].Meshes[i].ParentBone.Index] * Matrix.CreateScale(new Vector3(BodyScale.X, RebuiltAmount, BodyScale.Z));
                    }
                    TempMatrix *= Matrix.CreateRotationX(MathHelper.ToRadians(BodyRotation.X));
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    TempMatrix *= Matrix.CreateRotationZ(MathHelper.ToRadians(BodyRotation.Z));
                    TempMatrix *= Matrix.CreateTranslation(BodyPosition);

                }

                // Meshes are drawn only for the viewing player's view, and never in a
                // matrices-only pass.
                if (IsVisible(CurPlayer) == true && MatricesOnly == false)
                {
                    if ((Health.X <= 0 && ModelMan.myModel[CraftModel].Meshes[i].Name == BodyName) ||
                        Movable == false || Health.X > 0)
                    {
                        foreach (BasicEffect EffectOne in ModelMan.myModel[CraftModel].Meshes[i].Effects)
                        {
                            effect = EffectOne;

                            effect.DiffuseColor = new Vector3(1f, 1f, 1f);
                            if (effect.LightingEnabled == false)
                            {
                                effect.LightingEnabled = true;
                                effect.AmbientLightColor = new Vector3(0.2f, 0.2f, 0.2f);
                                effect.DirectionalLight0.Enabled = true;
                                effect.DirectionalLight0.DiffuseColor = new Vector3(0.7f, 0.7f, 0.7f);
                                effect.DirectionalLight0.Direction = new Vector3(0, -1, -1);
                                effect.DirectionalLight1.Enabled = true;
                                effect.DirectionalLight1.DiffuseColor = new Vector3(0.7f, 0.7f, 0.7f);
                                effect.DirectionalLight1.Direction = new Vector3(-1, -1, -1);
                            }

                            if (Rebuilding == false)
                            {
                                effect.Alpha = 1.0f;
                            }
                            else
                            {
                                effect.Alpha = 0.5f;
                            }
                            effect.World = TempMatrix;
                            effect.View = view;
                            effect.Projection = projection;

                            if (TextureOverride == true)
                            {
                                if (HitCounter != 0)
                                {
                                    effect.Texture = TexMan.myTextures[TextureIDHit];
                                }
                                else
                                {
                                    effect.Texture = TexMan.myTextures[TextureIDNormal + CurrentTexture];
                                }
                            }
                        }

                        ModelMan.myModel[CraftModel].Meshes[i].Draw();
                    }
                }
            }
        }

        /// <summary>
        /// Computes and saves the hull and turret world matrices, then, unless MatricesOnly is set,
        /// draws each mesh while the craft is visible to CurPlayer. A structure under 20% rebuilt
        /// returns before any matrix is saved.
        /// </summary>
        public void DrawEffect(CameraClass.Camera camera1, CameraClass.Camera camera2, bool MatricesOnly, Viewport myview, int CurPlayer)   //CurPlayer==0 is player1, CurPlayer==1 is player2
        {
            Matrix TempMatrix = Matrix.Identity;

            Matrix view = camera1.view;
            Matrix projection = camera1.projection;

            if (!Active)
            {
                return;
            }

            if (CurPlayer == 1)
            {
                view = camera2.view;
                projection = camera2.projection;
            }

            // Screen positions are refreshed first, so the visibility test below uses this call's
            // cameras.
            UpdateScreenVect(camera1, camera2);

            if (ModelMan.myModel[CraftModel] == null)
            {
                return;
            }

            if (Rebuilding && RebuiltAmount < 0.2f)
            {
                return;
            }

            ModelMan.myModel[CraftModel].CopyAbsoluteBoneTransformsTo(boneTransforms);

            TempMatrix = Matrix.Identity;


            // Rotating by the negative heading points the model's +X axis along (cos Y, 0, sin Y)
            // when there is no Z roll, the same direction Update moves in.
            TempMatrix *= Matrix.CreateRotationX(MathHelper.ToRadians(BodyRotation.X));
            TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
            TempMatrix *= Matrix.CreateRotationZ(MathHelper.ToRadians(BodyRotation.Z));
            TempMatrix *= Matrix.CreateTranslation(BodyPosition);


            BodyMatrix = TempMatrix;  //save body matrix

            for (int i = 0; i < ModelMan.myModel[CraftModel].Meshes.Count; i++)
            {
                // Turret meshes: spin by turret yaw plus hull heading, shift by the offset, then
                // turn back by the hull heading. The two heading turns cancel for the barrel,
                // leaving a world yaw of TurretRotation.Y, while the offset swings with the hull;
                // no bone transform or scale is applied.
                if ((NumTurrets > 0 || this.Helicopter) && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName1)
                {
                    TempMatrix = Matrix.Identity;
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationA.Y + BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(TurretOffsetA);
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(BodyPosition);
                    TurretMatrixA = TempMatrix;  //save turret matrix
                }
                else if (NumTurrets > 1 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName2)
                {
                    TempMatrix = Matrix.Identity;
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationB.Y + BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(TurretOffsetB);
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(BodyPosition);
                    TurretMatrixB = TempMatrix;  //save turret matrix
                }
                else if (NumTurrets > 2 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName3)
                {
                    TempMatrix = Matrix.Identity;
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationC.Y + BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(TurretOffsetC);
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(BodyPosition);
                    TurretMatrixC = TempMatrix;  //save turret matrix
                }
                else if (NumTurrets > 3 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName4)
                {
                    TempMatrix = Matrix.Identity;
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationD.Y + BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(TurretOffsetD);
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(BodyPosition);
                    TurretMatrixD = TempMatrix;  //save turret matrix
                }
                else if (NumTurrets > 4 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName5)
                {
                    TempMatrix = Matrix.Identity;
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationE.Y + BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(TurretOffsetE);
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(BodyPosition);
                    TurretMatrixE = TempMatrix;  //save turret matrix
                }
                else if (NumTurrets > 5 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName6)
                {
                    TempMatrix = Matrix.Identity;
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationF.Y + BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(TurretOffsetF);
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(BodyPosition);
                    TurretMatrixF = TempMatrix;  //save turret matrix
                }
                else if (NumTurrets > 6 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName7)
                {
                    TempMatrix = Matrix.Identity;
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationG.Y + BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(TurretOffsetG);
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(BodyPosition);
                    TurretMatrixG = TempMatrix;  //save turret matrix
                }
                else if (NumTurrets > 7 && ModelMan.myModel[CraftModel].Meshes[i].Name == TurretName8)
                {
                    TempMatrix = Matrix.Identity;
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(TurretRotationH.Y + BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(TurretOffsetH);
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    TempMatrix *= Matrix.CreateTranslation(BodyPosition);
                    TurretMatrixH = TempMatrix;  //save turret matrix
                }
                else
                {


                    // Hull and other meshes use their bone transform and BodyScale; while
                    // rebuilding, the Y scale is RebuiltAmount itself, so 0.3 draws 30% of the
                    // model's raw height.
                    TempMatrix = Matrix.Identity;
                    if (!Rebuilding)
                    {
                        TempMatrix = boneTransforms[ModelMan.myModel[CraftModel].Meshes[i].ParentBone.Index] * Matrix.CreateScale(BodyScale);
                    }
                    else
                    {
                        TempMatrix = boneTransforms[ModelMan.myModel[CraftModel].Meshes[i].ParentBone.Index] * Matrix.CreateScale(new Vector3(BodyScale.X, RebuiltAmount, BodyScale.Z));
                    }
                    TempMatrix *= Matrix.CreateRotationX(MathHelper.ToRadians(BodyRotation.X));
                    TempMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(-BodyRotation.Y));
                    TempMatrix *= Matrix.CreateRotationZ(MathHelper.ToRadians(BodyRotation.Z));
                    TempMatrix *= Matrix.CreateTranslation(BodyPosition);

                }

                if (IsVisible(CurPlayer) == true && MatricesOnly == false)
                {
                    // Dead movable crafts show only the hull; immovable and live crafts show every
                    // mesh.
                    if ((Health.X <= 0 && ModelMan.myModel[CraftModel].Meshes[i].Name == BodyName) ||
                        Movable == false || Health.X > 0)
                    {
                        iEffectTotal = ModelMan.myModel[CraftModel].Meshes[i].Effects.Count;
                        for (ieffect = 0; ieffect < iEffectTotal; ieffect++)
                        {
                            BasicEffect EffectOne = (BasicEffect)ModelMan.myModel[CraftModel].Meshes[i].Effects[ieffect];

                            EffectOne.DiffuseColor = new Vector3(1f, 1f, 1f);
                            // Lighting is set up only when it is off, as on a freshly loaded model
                            // or after a shadow pass.
                            if (EffectOne.LightingEnabled == false)
                            {
                                EffectOne.LightingEnabled = true;
                                EffectOne.AmbientLightColor = new Vector3(0.2f, 0.2f, 0.2f);
                                EffectOne.DirectionalLight0.Enabled = true;
                                EffectOne.DirectionalLight0.DiffuseColor = new Vector3(0.7f, 0.7f, 0.7f);
                                EffectOne.DirectionalLight0.Direction = new Vector3(0, -1, -1);
                                EffectOne.DirectionalLight1.Enabled = true;
                                EffectOne.DirectionalLight1.DiffuseColor = new Vector3(0.7f, 0.7f, 0.7f);
                                EffectOne.DirectionalLight1.Direction = new Vector3(-1, -1, -1);
                            }

                            // Rebuilding structures are drawn half transparent.
                            if (Rebuilding == false)
                            {
                                EffectOne.Alpha = 1.0f;
                            }
                            else
                            {
                                EffectOne.Alpha = 0.5f;
                            }

                           
                            EffectOne.World = TempMatrix;
                            EffectOne.View = view;
                            EffectOne.Projection = projection;

                            // The hit skin shows while HitCounter runs, otherwise the cycling
                            // normal skin.
                            if (TextureOverride == true)
                            {
                                if (HitCounter != 0)
                                {
                                    EffectOne.Texture = TexMan.myTextures[TextureIDHit];
                                }
                                else
                                {
                                    EffectOne.Texture = TexMan.myTextures[TextureIDNormal + CurrentTexture];
                                }
                            }
                        }

                        ModelMan.myModel[CraftModel].Meshes[i].Draw();
                    }
                }
            }
        }
    }
}
