/*
 * Models one floating or falling world object, chosen by an integer Type: pickup crates, buoys,
 * mines, spinning bonus items or dropped ordnance. The constructor sets its flags, model index,
 * texture IDs, health and float bounds. Each frame, Update moves, floats, spins, expires or sinks
 * the object, then projects its position into ScreenVect. IsVisible reads ScreenVect, and so do
 * every sound cue and Draw. The two CheckCollision overloads handle projectile hits and contact
 * with a craft, while falling types test the terrain height map. When Health.X reaches zero,
 * Update switches to the sink animation, and Sunk marks the end.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ModelManagerClass;
using CameraClass;
using TextureManagerClass;
using CraftNamespace;
using EnvironmentClassNamespace;
using GameUtility;

namespace PowerupNamespace
{
    public class PowerUpClass
    {
        /// <summary>
        /// Screen-space projection of BodyPosition, written at the end of each Update. Before the
        /// first Update it is the zero vector, which IsVisible treats as on screen.
        /// </summary>
        public Vector3 ScreenVect;
        ModelManager ModelMan;
        GraphicsDeviceManager GraphicsMan;
        ContentManager ContentMan;
        TextureManager TexMan;
        private SoundBank soundBank;
        /// <summary>
        /// Owning player. CheckCollision(craft) compares its Name with the craft owner's to choose
        /// between buoy service and missile detonation.
        /// </summary>
        public PlayerClass Owner;
        /// <summary>
        /// Absolute game time in milliseconds after which Update expires the object. The
        /// constructor sets it 120000 ms (two minutes) after creation.
        /// </summary>
        double LifeSpan;
        GameUtils gameFuncs = new GameUtils();

        int CraftModel;

        string BodyName;
        /// <summary>
        /// Distance moved per Update along the BodyRotation.Y heading. Only missiles keep their
        /// speed; it decays to zero for every other type.
        /// </summary>
        public float Speed;

        int TextureIDNormal;
        int TextureIDHit;
        int NumNormalTextures;
        /// <summary>
        /// Frame index added to TextureIDNormal in Draw, advanced by Update and wrapped at
        /// NumNormalTextures.
        /// </summary>
        int CurrentTexture;
        int NextTextureUpdate;
        public Matrix TurretMatrix1;
        public Matrix TurretMatrix2;
        public Matrix BodyMatrix;
        Vector3 BodyScale;
        public Vector3 BodyRotation;
        public Vector3 BodyPosition;

        /// <summary>
        /// Bobbing state for Update. Y steps by 0.1 between MinHeight and MaxHeight, and
        /// CurFloatDirection true means upward. The counters pace each step to every sixth Update.
        /// </summary>
        bool Floats;
        float MaxHeight;
        float MinHeight;
        bool CurFloatDirection;
        int FloatCounter;
        bool CurRotDirection;
        int RotCounter;




        /// <summary>
        /// Sized to the model's bone count in each recognised Type branch and refilled by Draw on
        /// every call.
        /// </summary>
        Matrix[] boneTransforms;

        public int Type;
        bool Pickup;
        bool Collides;
        bool Destructable;
        bool OverrideTexture;
        bool PlaySound;
        public string TypeName;
        /// <summary>
        /// Only X is read or changed here, as current health, and both parts start equal. X at or
        /// below zero sends Update into the sink branch unless the object is indestructible.
        /// </summary>
        Vector2 Health;
        bool Sunk;
        /// <summary>
        /// Updates left to show the hit texture. A projectile hit sets it to 10 and Update counts
        /// it down.
        /// </summary>
        int HitCounter;

        /// <summary>
        /// Read through Detonated and Splashed. Terrain or enemy contact sets Explode; falling
        /// below Y 3 without terrain sets Splash.
        /// </summary>
        bool Explode;
        bool Splash;
        public TerrainClass Terrain;
        public bool CollidesWithTerrain;
        public int BombDamageAmount;
        public int BombRadius;


        // Special Power Ups
        bool BonusPowerUp;

        /// <summary>
        /// Set by a fatal projectile hit or a pickup, so that the sink branch of Update plays the
        /// Sink cue once. CheckCollision(craft) also uses it to credit a pickup only once.
        /// </summary>
        bool NeedToPlaySinkSound;

        // Initialize Class
        public PowerUpClass(int Type, ModelManager ModelMan, GraphicsDeviceManager GraphicsMan, ContentManager ContentMan, TextureManager TexMan, SoundBank sbank, PlayerClass Owner, Vector3 BodyPosition, TerrainClass terref, GameTime gtime)
        {
            LifeSpan = gtime.TotalGameTime.TotalMilliseconds + 120000;
            BonusPowerUp = false;
            BombDamageAmount = 0;
            CollidesWithTerrain = false;
            Terrain = terref;
            Floats = true;
            Explode = false;
            this.Owner = Owner;
            PlaySound = false;
            Destructable = true;
            OverrideTexture = true;
            Pickup = false;
            Collides = false;
            Sunk = false;

            this.Type = Type;
            this.ModelMan = ModelMan;
            this.GraphicsMan = GraphicsMan;
            this.ContentMan = ContentMan;
            this.soundBank = sbank;
            
            BodyScale = new Vector3(1, 1, 1);
            BodyRotation = new Vector3(0, 0, 0);

            this.TexMan = TexMan;

                        
            Speed = 0;
            this.BodyPosition = BodyPosition;
            HitCounter = 0;


            NumNormalTextures = 0;
            NextTextureUpdate = 0;
            CurrentTexture = 0;

            Splash = false;




            MaxHeight = 3;
            MinHeight = 2;
            CurFloatDirection = true;
            FloatCounter = 0;

            CurRotDirection = true;
            RotCounter = 0;


            NeedToPlaySinkSound = false;

            // Package related Variables
            Random rand = new Random();



            // Pocket CrateClass
            if (Type == 0) // CRATE
            {
                // Types 0 to 4 are collectable crates that share one model and a texture override.
                // They differ in TypeName and TextureIDNormal, and type 4 also has a fixed heading
                // of 45.
                Pickup = true;
              
                TypeName = "Crate";
                CraftModel = 68;

                BodyName = "crate";


                // rand.Next(180) gives a heading of 0 to 179 degrees, which Update and
                // CheckCollisionWithTerrain use as the direction of travel.
                BodyRotation = new Vector3(0, rand.Next(180), 0);


                this.boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];


                // Two projectile hits destroy a crate: CheckCollision takes X from 2 to 1, then to
                // 0.
                Health = new Vector2(2, 2);

                    TextureIDNormal = 37;
                    NumNormalTextures = 1;

                    TextureIDHit = 38;


                

            }

            // Pocket Bomb
            else if (Type == 1)
            {
                Pickup = true;
                
                // This "Bomb" is a pickup; Update tells it apart from type 8 by the Pickup flag.
                TypeName = "Bomb";
                CraftModel = 68;

                BodyName = "crate";

                BodyRotation = new Vector3(0, rand.Next(180), 0);


                this.boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];


                Health = new Vector2(2, 2);
              
                    TextureIDNormal = 39;
                    NumNormalTextures = 1;

                    TextureIDHit = 38;
                


            }

            // Gold
            else if (Type == 2)
            {
                Pickup = true;

                TypeName = "Gold";
                CraftModel = 68;

                BodyName = "crate";

                BodyRotation = new Vector3(0, rand.Next(180), 0);


                this.boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];


                Health = new Vector2(2, 2);

                    TextureIDNormal = 40;
                    NumNormalTextures = 1;
                  

                    TextureIDHit = 38;
              


            }

            // Silver
            else if (Type == 3)
            {
                Pickup = true;

                TypeName = "Silver";
                CraftModel = 68;

                BodyName = "crate";

                BodyRotation = new Vector3(0, rand.Next(180), 0);


                this.boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];


                Health = new Vector2(2, 2);


                   TextureIDNormal = 41;
                    NumNormalTextures = 1;

                    TextureIDHit = 38;
               
            }

            // Radioactive
            else if (Type == 4)
            {
                Pickup = true;

                TypeName = "Radioactive";
                CraftModel = 68;

                BodyName = "crate";

                BodyRotation = new Vector3(0, 45, 0);


                this.boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];


                Health = new Vector2(2, 2);

                TextureIDNormal = 42;
                    NumNormalTextures = 1;

                    TextureIDHit = 38;
               
            }

            // Buoy

            else if (Type == 5)
            {
                // A buoy keeps the model's own textures and collides instead of being picked up.
                // In CheckCollision(craft) it serves its owner's boats.
                OverrideTexture = false;
                Collides = true;
                Pickup = false;

                TypeName = "Buoy";
                CraftModel = 72;

                BodyName = "flag";

                BodyRotation = new Vector3(0, rand.Next(180), 0);


                this.boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];


                // With 200 health a buoy needs 200 projectile hits to sink.
                Health = new Vector2(200, 200);

              

                MaxHeight = 2.5f;
                MinHeight = 1.5f;

            }

            // Mine
            else if (Type == 6)
            {
                Destructable = true;
                OverrideTexture = false;
                Pickup = false;

                TypeName = "Mine";
                CraftModel = 73;

                BodyName = "mine";

                Collides = true;

                BodyRotation = new Vector3(0, rand.Next(180), 0);


                this.boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];


                // Fifty projectile hits destroy a mine.
                Health = new Vector2(50, 50);

               

                MaxHeight = 2.5f;
                MinHeight = 1.5f;

            }

            // Star

            else if (Type == 7)
            {
                // The star does not bob and is not destructible, so CheckCollision(projectile)
                // ignores it; Update spins it one degree per call.
                Floats = false;
                Pickup = true;

                TypeName = "Star";
                CraftModel = 82;

                BodyName = "Star";

                BodyRotation = new Vector3(0, 0, 0);


                this.boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];

                Destructable = false;
                OverrideTexture = false;

                Health = new Vector2(50, 50);
            }

            // Bomb
            else if (Type == 8)
            {
                // Types 8 to 12 are dropped ordnance. Update lowers them one unit per call until
                // they meet terrain (detonate) or fall below Y 3 (splash). BombDamageAmount and
                // BombRadius are public and not read here.
                BombDamageAmount = 75;
                BombRadius = 25;
                CollidesWithTerrain = true;

                Pickup = false;
                Floats = false;
                Destructable = true;
                OverrideTexture = false;
                Pickup = false;

                TypeName = "Bomb";
                CraftModel = 84;

                BodyName = "Bomb";

                Collides = true;

                BodyRotation = new Vector3(0, rand.Next(180), 0);


                this.boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                Health = new Vector2(50, 50);
                MaxHeight = 45;
                MinHeight = -10;

            }

            // Missile
            else if (Type == 9)
            {              

                BombDamageAmount = 75;
                BombRadius = 25;
                CollidesWithTerrain = true;

                Pickup = false;
                Floats = false;
                Destructable = true;
                OverrideTexture = false;
                Pickup = false;

                TypeName = "Missile";
                CraftModel = 84;

                BodyName = "Missile";

                // The missile is the only type given a starting speed, and Update skips the speed
                // decay for it, so it keeps moving along its heading.
                Speed = 5;

                Collides = true;

                BodyRotation = new Vector3(0, rand.Next(180), 0);


                this.boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                Health = new Vector2(50, 50);
                MaxHeight = 45;
                MinHeight = -10;

            }

            // NUKE
            else if (Type == 10)
            {

                BombDamageAmount = 1000;
                BombRadius = 100;
                CollidesWithTerrain = true;

                Pickup = false;
                Floats = false;
                Destructable = true;
                OverrideTexture = false;
                Pickup = false;

                TypeName = "NUKE";
                CraftModel = 84;

                BodyName = "NUKE";

                Collides = true;

                BodyRotation = new Vector3(0, rand.Next(180), 0);


                this.boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                Health = new Vector2(50, 50);
                MaxHeight = 45;
                MinHeight = -10;

            }
            
            // EMP
            else if (Type == 11)
            {
                // EMP deals no damage but has the widest radius of the ordnance types, 250.
                BombDamageAmount = 0;
                BombRadius = 250;
                CollidesWithTerrain = true;

                Pickup = false;
                Floats = false;
                Destructable = true;
                OverrideTexture = false;
                Pickup = false;

                TypeName = "EMP";
                CraftModel = 84;

                BodyName = "EMP";

                Collides = true;

                BodyRotation = new Vector3(0, rand.Next(180), 0);


                this.boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                Health = new Vector2(50, 50);
                MaxHeight = 45;
                MinHeight = -10;

            }

            // Plasma
            else if (Type == 12)
            {
                BombDamageAmount = 250;
                BombRadius = 100;
                CollidesWithTerrain = true;

                Pickup = false;
                Floats = false;
                Destructable = true;
                OverrideTexture = false;
                Pickup = false;

                TypeName = "PLASMA";
                CraftModel = 84;

                BodyName = "PLASMA";

                Collides = true;

                BodyRotation = new Vector3(0, rand.Next(180), 0);


                this.boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];
                Health = new Vector2(50, 50);
                MaxHeight = 45;
                MinHeight = -10;

            }

            // Shield
            else if (Type == 32)
            {
                // Types 32 to 36 are bonus pickups that cannot be shot and bob from their spawn
                // height up to three units above it. For example, spawned at Y 10 one moves
                // between 10 and about 13.1.
                BonusPowerUp = true;
                OverrideTexture = false;
                Floats = true;
                MaxHeight = BodyPosition.Y + 3;
                MinHeight = BodyPosition.Y;
                Pickup = true;
                Destructable = false;
                CollidesWithTerrain = false;
                Collides = false;

                TypeName = "ShieldBonus";
                CraftModel = 93;

                BodyName = "ShieldBonus";

                BodyRotation = new Vector3(0, rand.Next(180), 0);


                this.boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];


                Health = new Vector2(50, 50);

            }

            // TripleFire
            else if (Type == 33)
            {
                BonusPowerUp = true;
                OverrideTexture = false;
                Floats = true;
                MaxHeight = BodyPosition.Y + 3;
                MinHeight = BodyPosition.Y;
                Pickup = true;
                Destructable = false;
                CollidesWithTerrain = false;
                Collides = false;

                TypeName = "TripleFire";
                CraftModel = 94;

                BodyName = "TripleFire";

                BodyRotation = new Vector3(0, rand.Next(180), 0);


                this.boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];


                Health = new Vector2(50, 50);

            }

            // QuadFire
            else if (Type == 34)
            {
                BonusPowerUp = true;
                OverrideTexture = false;
                Floats = true;
                MaxHeight = BodyPosition.Y + 3;
                MinHeight = BodyPosition.Y;
                Pickup = true;
                Destructable = false;
                CollidesWithTerrain = false;
                Collides = false;

                TypeName = "QuadFire";
                CraftModel = 95;

                BodyName = "QuadFire";

                BodyRotation = new Vector3(0, rand.Next(180), 0);


                this.boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];


                Health = new Vector2(50, 50);

            }

            // SideFire
            else if (Type == 35)
            {
                BonusPowerUp = true;
                OverrideTexture = false;
                Floats = true;
                MaxHeight = BodyPosition.Y + 3;
                MinHeight = BodyPosition.Y;
                Pickup = true;
                Destructable = false;
                CollidesWithTerrain = false;
                Collides = false;

                TypeName = "SideFire";
                CraftModel = 96;

                BodyName = "SideFire";

                BodyRotation = new Vector3(0, rand.Next(180), 0);


                this.boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];


                Health = new Vector2(50, 50);

            }

            // RapidFire
            else if (Type == 36)
            {
                BonusPowerUp = true;
                OverrideTexture = false;
                Floats = true;
                MaxHeight = BodyPosition.Y + 3;
                MinHeight = BodyPosition.Y;
                Pickup = true;
                Destructable = false;
                CollidesWithTerrain = false;
                Collides = false;

                TypeName = "RapidFire";
                // RapidFire reuses the same model index as SideFire, 96.
                CraftModel = 96;

                BodyName = "RapidFire";

                BodyRotation = new Vector3(0, rand.Next(180), 0);


                this.boneTransforms = new Matrix[ModelMan.myModel[CraftModel].Bones.Count];


                Health = new Vector2(50, 50);

            }

        }

        /// <summary>
        /// Query Functions
        /// </summary>

        public bool Detonated()
        {
            return Explode;
        }

        public bool Splashed()
        {
            return Splash;
        }

        /// <summary>
        /// Zeroes health along with setting Explode, so the next Update moves the object into the
        /// sink branch.
        /// </summary>
        public void Detonate()
        {
            Explode = true;
            Health.X = 0;


        }

        /// <summary>
        /// True when ScreenVect lies inside the viewport widened by 100 pixels on each side. With
        /// an 800-pixel-wide viewport, X must fall between -100 and 900. Only X and Y of the
        /// projection are checked.
        /// </summary>
        public bool IsVisible()
        {
            if (ScreenVect.X > -100)
            {
                if (ScreenVect.X < GraphicsMan.GraphicsDevice.Viewport.Width + 100)
                {
                    if (ScreenVect.Y > -100)
                    {
                        if (ScreenVect.Y < GraphicsMan.GraphicsDevice.Viewport.Height + 100)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public bool CanBePickedUp()
        {

            return Pickup;
        }

        // Check for collisions with a projectile 
        public bool CheckCollision(ProjectileClass.Particle p)
        {
            // Applies a hit only to a destructible, living object at or above Y 0, and returns
            // true only when a hit was applied.
            if (Destructable)
            {
                if (Health.X > 0)
                {
                    if (BodyPosition.Y >= 0)
                    {

                        // The projectile's 2D Location maps X to world X and Y to world Z at
                        // height 0, while BodyPosition keeps its own Y. An object at Y 2 hit by a
                        // projectile with Size.X 5 therefore needs a horizontal gap under about
                        // 4.6.
                        float Dist = Vector3.Distance(new Vector3(p.Location.X, 0, p.Location.Y), BodyPosition);
                        if (Dist < p.Size.X)
                        {
                            Health.X--;
                            HitCounter = 10;
                            if (Health.X <= 0)
                            {
                                // Speed is zeroed so the wreck stops drifting. The explosion cue
                                // plays now, and the flag makes Update play Sink once on its next
                                // call.
                                NeedToPlaySinkSound = true;
                                Speed = 0;
                                if (IsVisible() == true)
                                {
                                    soundBank.PlayCue("explosion");
                                }
                            }
                            else
                            {
                                if (IsVisible() == true)
                                {
                                    soundBank.PlayCue("ShipHit");
                                }
                            }
                            return true;
                        }
                    }
                }
            }

            return false;
        }



        // Check for collision between a pickup and a craft
        public bool CheckCollision(CraftClass craft)
        {
            // Both the object and the craft must be alive and the object at or above Y 0. A
            // collected pickup is moved to Y -20, so later calls stop here.
            if (Health.X > 0)
            {
                if (BodyPosition.Y >= 0)
                {
                    if (craft.CurrentHealth() > 0)
                    {
                        // Pickups react only to crafts whose owner's type is not "AI", within 20
                        // units measured on the X-Z plane.
                        if (Pickup && craft.Owner.GetPlayerType() != "AI")
                        {

                            if (Vector3.Distance(new Vector3(craft.BodyPosition.X, 0, craft.BodyPosition.Z), new Vector3(BodyPosition.X, 0, BodyPosition.Z)) < 20)
                            {
                                // The guard credits a crate once; if the flag is already set, the
                                // method still returns true without crediting again.
                                if (NeedToPlaySinkSound == false)
                                {
                                    if (IsVisible() == true)
                                    {
                                        soundBank.PlayCue("pickupcrate2");
                                    }
                                    

                                    // Moving below zero takes the crate out of further collision
                                    // checks and marks it Sunk, while Health.X is left unchanged.
                                    BodyPosition.Y = -20;
                                    Sunk = true;
                                    NeedToPlaySinkSound = true;
                                    craft.Owner.CratesRecovered++;
                                } 
                                

                                return true;
                            }


                        }

                        if (Collides)
                        {

                            // Same-owner contact within 10 units matters only for buoys;
                            // other-owner contact within 10 units only detonates missiles.
                            if (craft.Owner.Name == Owner.Name)
                            {

                                if (Vector3.Distance(new Vector3(craft.BodyPosition.X, 0, craft.BodyPosition.Z), new Vector3(BodyPosition.X, 0, BodyPosition.Z)) < 10)
                                {
                                    if (TypeName == "Buoy")
                                    {
                                        if (craft.IsBoat())
                                        {
                                            // RemoveCargo returns -1 when nothing is removed, so
                                            // the cue plays only on a removal, but healing happens
                                            // on every contact.
                                            int Found = craft.RemoveCargo();
                                            if (Found != -1)
                                            {
                                                if (IsVisible())
                                                {
                                                    soundBank.PlayCue("PickupVibes");
                                                }
                                            }

                                            // Boats can only be healed at a buoy
                                            craft.HealWithResources();                                          

                                            return true;
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // Destroy Enemy Missile
                                if (Vector3.Distance(new Vector3(craft.BodyPosition.X, 0, craft.BodyPosition.Z), new Vector3(BodyPosition.X, 0, BodyPosition.Z)) < 10)
                                {
                                    if (TypeName == "Missile")
                                    {
                                        Detonate();
                                        return true;
                                    }
                                    
                                }
                               
                            }
                            
                        }
                    }
                }
            }    

            return false;
        }

        // 
        public bool IsSunk()
        {
            return Sunk;
        }

        /// <summary>
        /// Looks one step ahead along the heading at the current Speed and turns that point into a
        /// height-map cell by dividing by 6; XX 31 and ZZ 62 give cell (5, 10). It reports a hit
        /// when the terrain there, scaled by the same 6, is at or above the body's Y. Cells in row
        /// or column 0 or off the map return false.
        /// </summary>
        public bool CheckCollisionWithTerrain()
        {

            if (CollidesWithTerrain == true)
            {
                float XX = BodyPosition.X + (float)(Math.Cos((MathHelper.ToRadians(BodyRotation.Y))) * Speed);
                float ZZ = BodyPosition.Z + (float)(Math.Sin((MathHelper.ToRadians(BodyRotation.Y))) * Speed);

                int x = (int)(XX / 6);
                int y = (int)(ZZ / 6);

                if (x < Terrain.heightMap.Width && y < Terrain.heightMap.Height && x > 0 && y > 0)
                {
                    float TerrainHeight = Terrain.heightDataRaw[x, y] / 6;
                    if (TerrainHeight >= BodyPosition.Y)
                    {

                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Advances one frame. While alive or indestructible, the object gets expiry, falling,
        /// spinning, bobbing, texture cycling, hit flash and drift; otherwise it sinks. Either way
        /// ScreenVect is refreshed last, so call this before IsVisible, the collision checks that
        /// play sounds, and Draw.
        /// </summary>
        public void Update(GameTime gameTime, Camera camera)
        {
            // Indestructible objects stay in this branch even at zero health, so an expired star
            // keeps spinning here while flagged Sunk.
            if (Health.X > 0 || Destructable == false)
            {
                // On expiry, health drops to zero and Sunk is set at once, without waiting for the
                // sink animation.
                if (gameTime.TotalGameTime.TotalMilliseconds > LifeSpan)
                {
                    Health.X = 0;
                    Sunk = true;
                }

                // TypeName "Bomb" is shared by type 1 (the crate) and type 8. Pickups are excluded
                // here, so only the falling bomb drops.
                if ((TypeName == "Bomb" && !Pickup) || TypeName == "NUKE" || TypeName == "EMP" || TypeName == "PLASMA")
                {
                    if (Detonated() == false)
                    {
                        // Falls one unit per Update. Dropped at Y 45 over open water, it splashes
                        // on the 43rd call, when Y reaches 2.
                        BodyPosition.Y--;

                        if (CheckCollisionWithTerrain())
                        {
                            Detonate();
                        }
                        else
                        {

                            // Below Y 3 with no terrain underneath counts as water: Splashed
                            // reports true and health is zeroed.
                            if (BodyPosition.Y < 3)
                            {
                                Health.X = 0;
                                Splash = true;
                            }
                        }
                      
                    }
                }

                if (TypeName == "Missile")
                {
                    if (Detonated() == false)
                    {
                        // The missile also moves horizontally, which the terrain check anticipates
                        // by looking ahead along its heading.
                        BodyPosition.Y--;

                        if (CheckCollisionWithTerrain())
                        {
                            Detonate();
                        }
                        else
                        {

                            if (BodyPosition.Y < 3)
                            {
                                Health.X = 0;
                                Splash = true;
                            }
                        }

                    }
                }


                if (TypeName == "Star" || TypeName == "ShieldBonus" || TypeName == "TripleFire" || TypeName == "QuadFire" || TypeName == "SideFire")
                {
                    // Spins one degree per Update and wraps at 360, keeping the angle below 360.
                    this.BodyRotation.Y += 1;

                    if (this.BodyRotation.Y >= 360)
                    {
                        this.BodyRotation.Y -= 360;
                    }
                }



                // Float Mines
                if (Floats == true)
                {
                    // A counter above 5 gives one step every sixth Update. Downward steps clamp to
                    // MinHeight. Upward steps only flip direction once Y passes MaxHeight, so Y
                    // can overshoot by up to 0.1.
                    FloatCounter++;
                    if (FloatCounter > 5)
                    {
                        FloatCounter = 0;
                        if (CurFloatDirection == false)
                        {
                            BodyPosition.Y -= 0.1f;

                            if (BodyPosition.Y < MinHeight)
                            {
                                BodyPosition.Y = MinHeight;
                                CurFloatDirection = true;
                            }
                        }
                        else
                        {
                            BodyPosition.Y += 0.1f;
                            if (BodyPosition.Y > MaxHeight)
                            {
                                CurFloatDirection = false;
                            }
                        }
                    }

                    // Rocks around X by 0.2 degrees every sixth Update between about -5 and 5,
                    // clamped at the low end like the height.
                    RotCounter++;

                    if (RotCounter > 5)
                    {
                        RotCounter = 0;
                        if (CurRotDirection == false)
                        {
                            BodyRotation.X -= 0.20f;

                            if (BodyRotation.X < -5)
                            {
                                BodyRotation.X = -5;
                                CurRotDirection = true;
                            }

                        }
                        else
                        {
                            BodyRotation.X += 0.20f;
                            if (BodyRotation.X > 5)
                            {
                                CurRotDirection = false;
                            }

                        }
                    }
                }

                // Overide texture for cycling

                if (OverrideTexture == true)
                {
                    // Advances the frame every 21 Updates and wraps at NumNormalTextures; with the
                    // single frame set for crates, CurrentTexture stays 0.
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
                }

                if (HitCounter > 0)
                {
                    HitCounter--;
                }

                // Heading cosine moves X and sine moves Z, with BodyRotation.Y in degrees.
                // Non-missiles lose 0.025 per Update, so a speed of 1 stops after 40 Updates.
                if (Speed != 0)
                {

                    BodyPosition.X += (float)(Math.Cos((MathHelper.ToRadians(BodyRotation.Y))) * Speed);

                    BodyPosition.Z += (float)(Math.Sin((MathHelper.ToRadians(BodyRotation.Y))) * Speed);

                    if (TypeName != "Missile")
                    {
                        Speed -= 0.025f;
                        if (Speed < 0)
                        {
                            Speed = 0;

                        }
                    }

                }

            }
            else
            {
                // Sink branch: rolls around Z by 0.5 degrees per Update until exactly 90, sinking
                // 0.05 per Update meanwhile and 0.1 afterwards. Sunk is set once Y reaches -15.
                // From Y 2, the 180-Update roll ends at -7, and 80 more Updates reach -15.
                float SinkSpeed = 0.1f;
                // Sink Animation
                HitCounter = 0;

                if (NeedToPlaySinkSound == true)
                {
                    if (IsVisible() == true)
                    {
                        soundBank.PlayCue("Sink");
                    }
                    NeedToPlaySinkSound = false;
                }

                if (BodyRotation.Z != 90)
                {
                    BodyRotation.Z += 0.5f;
                    SinkSpeed = 0.05f;
                }


                if (BodyPosition.Y > -15)
                {
                    BodyPosition.Y -= SinkSpeed;
                }
                else
                {
                    Sunk = true;
                }


            }

            // Projects the world position with the camera matrices; IsVisible reads X and Y of the
            // result.
            ScreenVect = GraphicsMan.GraphicsDevice.Viewport.Project(BodyPosition, camera.projection, camera.view, Matrix.Identity);

        }

        // Render Class Visuals

        public void Draw(Camera camera)
        {

            // Draws each mesh of the model. Its world transform is the bone's absolute transform,
            // then scale, then rotations about X, negated Y and Z in degrees, then translation.
            // Nothing is drawn when the model slot is null or the object is off screen.
            Matrix WorldMatrix = Matrix.Identity;
            if (ModelMan.myModel[CraftModel] == null) { return; }

            // Fills the array that the constructor sized from this same model's bone count.
            ModelMan.myModel[CraftModel].CopyAbsoluteBoneTransformsTo(boneTransforms);

            foreach (ModelMesh mesh in ModelMan.myModel[CraftModel].Meshes)
            {

                Matrix view = camera.view;
                Matrix projection = camera.projection;

                WorldMatrix = Matrix.Identity;

                WorldMatrix = boneTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(BodyScale);
                WorldMatrix *= (Matrix.CreateRotationX(MathHelper.ToRadians(BodyRotation.X)));
                WorldMatrix *= (Matrix.CreateRotationY(MathHelper.ToRadians(-(BodyRotation.Y))));
                WorldMatrix *= (Matrix.CreateRotationZ(MathHelper.ToRadians(BodyRotation.Z)));
                WorldMatrix *= (Matrix.CreateTranslation(BodyPosition));

                // Set Visual Effects and Render Visuals
                if (IsVisible())
                {


                    foreach (BasicEffect effect in mesh.Effects)
                    {



                        effect.DiffuseColor = new Vector3(1, 1, 1);

                        // Effects belong to the model held by ModelMan, which every object of that
                        // model shares. Lighting is configured the first time an effect is found
                        // unlit and then persists.
                        if (effect.LightingEnabled == false)
                        {
                            effect.LightingEnabled = true;

                            effect.AmbientLightColor = new Vector3(0, 0, 0);

                            effect.DirectionalLight0.Enabled = true;
                            effect.DirectionalLight0.DiffuseColor = new Vector3(.7f, .7f, .7f);
                            effect.DirectionalLight0.Direction = new Vector3(0, -1, -1);

                            effect.DirectionalLight1.Enabled = true;
                            effect.DirectionalLight1.DiffuseColor = new Vector3(.7f, .7f, .7f);
                            effect.DirectionalLight1.Direction = new Vector3(-1, -1, -1);

                        }

                        // With the texture override, the hit texture shows while HitCounter is
                        // nonzero (10 Updates after a projectile hit); otherwise the current
                        // cycling frame shows.
                        if (OverrideTexture == true)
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
                        // Alpha and the matrices are reassigned on every draw because the same
                        // effect instances serve each object that shares this model.
                        effect.Alpha = 1;
                        effect.World = WorldMatrix;
                        effect.View = view;
                        effect.Projection = projection;

                    }


                    mesh.Draw();
                }
            }


        }


    }
    }
