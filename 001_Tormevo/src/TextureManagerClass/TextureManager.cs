/*
 * Holds the game's textures and effects in fixed-size arrays addressed by slot number, plus two
 * standalone loading-screen textures. The constructor allocates the arrays through m_vReset.
 * LoadTextureData then fills them one numbered block at a time from a ContentManager, and each
 * block writes a fixed, contiguous range of slots, so blocks can be loaded in any order or spread
 * across frames. The arrays are public, so a texture is reached by its slot index.
 * LoadLoadingGraphicData fills the loading fields on its own, and CreateMiniMap builds a new
 * solid-blue texture that it returns without storing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TextureManagerClass
{
    public class TextureManager
    {
        /// <summary>
        /// Blocks 0 to 8 of LoadTextureData fill slots 0 to 118: block 0 fills 0 to 8, 1 fills 9 to
        /// 17, 2 fills 18 to 26, 3 fills 27 to 37, 4 fills 38 to 48, 5 fills 49 to 60, 6 fills 61
        /// to 74, 7 fills 75 to 88 and 8 fills 89 to 118. No block writes slots 119 to 127. A slot
        /// is null until its block has been loaded.
        /// </summary>
        public Texture2D[] myTextures;
        /// <summary>
        /// Filled only by block 8, which writes 21 textures into slots 0 to 20; slots 21 to 31 stay
        /// null.
        /// </summary>
        public Texture2D[] myRibbonTextures;   
        /// <summary>
        /// Filled only by block 9, which writes six effects into slots 0 to 5 of the 16.
        /// </summary>
        public Effect[] myEffects;
        /// <summary>
        /// Null until LoadLoadingGraphicData runs.
        /// </summary>
        public Texture2D LoadingTexture;       
        public Texture2D LoadingTexture1;        
        
        public TextureManager()
        { 
            // Allocating here lets LoadTextureData write to any slot straight after construction
            // without meeting a null array.
            m_vReset();
        }

        /// <summary>
        /// Replaces all three arrays with new, empty ones of the same sizes. Assets loaded before
        /// are no longer reachable through this object, so every block that is read from must be
        /// loaded again after a reset. The two loading textures are not touched.
        /// </summary>
        public void m_vReset()
        {
            myTextures = new Texture2D [128];
            myRibbonTextures = new Texture2D[32];
            myEffects = new Effect[16];            
        }       
	
        /// <summary>
        /// Builds a new width-by-height texture with one mip level in Color format on the given
        /// manager's device and paints every pixel blue. Nothing here keeps a reference to it, so
        /// the caller holds the returned texture.
        /// </summary>
        public Texture2D CreateMiniMap(GraphicsDeviceManager graphics,int width,int height)
        {
            Texture2D pnew = new Texture2D (graphics.GraphicsDevice, width, height, 1, TextureUsage.None, SurfaceFormat.Color);
            // The buffer is row-major: row i, column j sits at i * width + j. With width 4 and
            // height 2 the buffer has 8 entries, and row 1, column 3 is entry 7.
            Color[] newTexture = new Color[width * height];         
            for (int i = 0; i < height; i++)            
                for (int j = 0; j < width; j++)
                    newTexture[(i * width) + j] = Color.Blue;                
            // The buffer length, width * height, equals the pixel count of the texture's single
            // level, so the whole texture is covered in one call.
            pnew.SetData<Color>(newTexture);          
            return pnew;
        }

        public void LoadLoadingGraphicData(ContentManager contentman, GraphicsDeviceManager graphics)
        {
            // These go into their own fields rather than the arrays, so they can be loaded before
            // any LoadTextureData block and they survive m_vReset.
            LoadingTexture = contentman.Load<Texture2D>("content\\textures\\loading");
            LoadingTexture1 = contentman.Load<Texture2D>("content\\textures\\loading_0");
        }


        /// <summary>
        /// Loads one numbered block of assets per call. Blocks 0 to 7 fill consecutive ranges of
        /// myTextures, block 8 fills the last range of myTextures and all of myRibbonTextures,
        /// block 9 fills myEffects, and any other value loads nothing. Each block sets its own
        /// start index instead of continuing from an earlier call. Every start constant must
        /// therefore equal the total number of loads in the blocks before it: adding or removing a
        /// load in one block shifts every later slot, and later starts must move with it or ranges
        /// overlap or leave gaps.
        /// </summary>
        public void LoadTextureData(ContentManager contentman,GraphicsDeviceManager graphics,int block)
        {  
            // increment this up so each graphics file gets loaded to a new index point
            int n = 0;
            // n2 and n3 restart at 0 on every call, so loading block 8 or 9 again overwrites the
            // same slots instead of appending.
            int n2 = 0;
            int n3 = 0;
            
            // Calling a block that was already loaded writes into the same slots again and
            // replaces the references there.
            if(block == 0)
            {   
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\island_nologo");
                // A ContentManager returns its cached instance when an asset name is loaded again.
                // When every block comes through the same manager, slots 1, 8, 15, 16, 23, 24, 26,
                // 55 and 57 all hold one black_bar Texture2D.
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\black_bar");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\white_bar");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\lives_left");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\retry_mission");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\scorebar_notimer");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\newscorebar");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weapon_circles");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\black_bar");                
            }

            else if (block == 1)
            {
                // Block 0 fills slots 0 to 8, so this block starts at 9 and its nine loads fill 9
                // to 17.
                n = 9;       
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\smoke");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\metl4");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\main_play");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\main_achievements");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\main_help");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\main_returntoarcade");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\black_bar");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\black_bar");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\a_next");                                
            }

            else if (block == 2)
            {
                // Starts just after block 1's last slot, 17, and its nine loads fill 18 to 26.
                n = 18;
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\help_repair");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\help_dropbombs");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\help_attackobjective");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\help_afterburner");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\help_rearm");                
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\black_bar");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\black_bar");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\bullet_shell");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\black_bar");
                                
            }

            else if (block == 3)
            {
                // Eleven loads fill 27 to 37.
                n = 27;
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\bullet2");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\rain");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\snow");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\naval-01");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\naval-01b");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\naval-01_hit");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\flash");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\naval-01_1");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\naval-01_2");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\naval-01_3");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\crate");
               
            }

            else if (block == 4)
            {
                // Eleven loads fill 38 to 48.
                n = 38;
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\crate_hit");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\crate_bomb");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\crate_gold");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\crate_silver");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\crate_radiation");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\bullet_red");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\bullet_purple");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\type_standard");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\type_sandbox");    
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\type_rankchallenge");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\type_multiplayer");                                
            }

            else if (block == 5)
            {
                // Twelve loads fill 49 to 60.
                n = 49;            
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\x_buyweapons");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weaponstore_help");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\white_16x16");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\shockwave");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\mission1_objective");                
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\mission1_start");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\black_bar");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\reconnect");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\black_bar");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\returntobase");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\objectivestar");                
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\naval-01c");
            }

            else if (block == 6)
            {
                // Fourteen loads fill 61 to 74. weapon_0 to weapon_8 land in 66 to 74, so weapon_k
                // sits at 66 + k.
                n = 61;         
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\healthbubble");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\shieldbubble");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\missionbubble");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\a_button");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\x_button");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weapon_0");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weapon_1");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weapon_2");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weapon_3");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weapon_4");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weapon_5");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weapon_6");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weapon_7");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weapon_8");
                
                                
            }

            else if (block == 7)
            {
                // Fourteen loads fill 75 to 88. powerupcircle_k sits at 75 + k and brief_k at 80 +
                // k, and leave_game ends the block at 88.
                n = 75;
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\powerupcircle_0"); 
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\powerupcircle_1");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\powerupcircle_2");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\powerupcircle_3");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\powerupcircle_4");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\brief_0");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\brief_1");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\brief_2");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\brief_3");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\brief_4");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\brief_5");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\brief_6");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\brief_7");   
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\leave_game");    
            }

            else if (block == 8)
            {
                // Thirty loads fill 89 to 118, the last range any block writes in the 128-slot
                // array. Within it sandboxbrief_k is at 93 + k, pvp_brief_0 at 101, weaponbuy_k at
                // 102 + k and shieldbonus at 118.
                n = 89;         
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\instructions0");                
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\instructions1");                
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\instructions2");                
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\instructions3");                                
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\sandboxbrief_0");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\sandboxbrief_1");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\sandboxbrief_2");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\sandboxbrief_3");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\sandboxbrief_4");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\sandboxbrief_5");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\sandboxbrief_6");              
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\sandboxbrief_7");

                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\pvp_brief_0"); 

                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weaponbuy_0");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weaponbuy_1");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weaponbuy_2");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weaponbuy_3");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weaponbuy_4");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weaponbuy_5");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weaponbuy_6");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weaponbuy_7");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weaponbuy_8");

                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\instructions4");

                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\wrench");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\bullet_shell_small");

                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weaponbox");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weaponbox_top");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\weaponbox_bottom");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\radarbonus");
                myTextures[n++] = contentman.Load<Texture2D>("content\\textures\\shieldbonus");
                           
                // Ribbons go in groups of three, so ribbonG_V lands at index 3 * G + V. For
                // example, ribbon4_1 is at 13, and the seven groups fill 0 to 20.
                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon0_0");
                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon0_1");
                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon0_2");

                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon1_0");
                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon1_1");
                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon1_2");

                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon2_0");
                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon2_1");
                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon2_2");

                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon3_0");
                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon3_1");
                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon3_2");

                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon4_0");
                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon4_1");
                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon4_2");

                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon5_0");
                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon5_1");
                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon5_2");

                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon6_0");
                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon6_1");
                myRibbonTextures[n2++] = contentman.Load<Texture2D>("content\\textures\\ribbon6_2");   
            }

            else if (block == 9)
            {                 
                // Effects use their own counter, so they land in slots 0 to 5. Particles is loaded
                // into slots 0 and 3, and through ContentManager caching both slots refer to one
                // Effect, so a parameter set through either slot is seen through the other.
                myEffects[n3++] = contentman.Load<Effect>("Content\\Fx\\Particles"); 
                myEffects[n3++] = contentman.Load <Effect>("Content\\Fx\\Terrain");
                myEffects[n3++] = contentman.Load<Effect>("Content\\Fx\\PointSpriteFX");
                myEffects[n3++] = contentman.Load<Effect>("Content\\Fx\\Particles");
                myEffects[n3++] = contentman.Load<Effect>("Content\\Fx\\Ocean");
                myEffects[n3++] = contentman.Load<Effect>("Content\\Fx\\Billboard");             
            }
            
            
            
        }
    }
}
