/*
 * Loads the game's textures and effects and holds them in fixed-size arrays that other code reads
 * by slot number. LoadTextureData fills the arrays one numbered block per call, and each block
 * writes its own fixed, non-overlapping slot range, so blocks can be loaded in separate calls and
 * in any order. The two loading-screen textures live in their own fields and come from a separate
 * call. CreateMiniMap returns a fresh solid-blue texture instead of storing it. m_vReset, which
 * the constructor also runs, replaces all three arrays with empty ones.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;


namespace TextureManagerClass
{
    /// <summary>
    /// Its storage is exposed as public fields, so callers read slots directly and can also
    /// overwrite them. Nothing here checks that a block was loaded before its slots are read, and a
    /// slot that was never loaded is null.
    /// </summary>
    public class TextureManager
    {
        /// <summary>
        /// Has 128 slots. The blocks fill slots 0 to 123, with block 8 ending highest, so only four
        /// slots remain before an index past 127 throws IndexOutOfRangeException.
        /// </summary>
        public Texture2D[] myTextures;
        /// <summary>
        /// Has 32 slots, of which block 8 fills 0 to 20 as seven groups of three.
        /// </summary>
        public Texture2D[] myRibbonTextures;
        /// <summary>
        /// Has 16 slots, of which block 9 fills 0 to 5.
        /// </summary>
        public Effect[] myEffects;
        /// <summary>
        /// Set only by LoadLoadingGraphicData and not part of the arrays, so m_vReset leaves them
        /// untouched.
        /// </summary>
        public Texture2D LoadingTexture;
        public Texture2D LoadingTexture1;

        /// <summary>
        /// Names slot numbers in myTextures; only slot 0 has a name here.
        /// </summary>
        public enum TEXTURE
        {
            // The island picture of slot 0, the full-screen backdrop of the menus.
            INTROSCREEN = 0,
        }


        public TextureManager()
        {
            // Allocates the arrays so that LoadTextureData has somewhere to store; without this,
            // the first store would throw NullReferenceException.
            m_vReset();
        }

        /// <summary>
        /// Drops the old arrays without disposing their entries. ContentManager keeps loaded assets
        /// cached by name, so loading a block again afterwards puts the same instances back into
        /// the new arrays.
        /// </summary>
        public void m_vReset() {
            myTextures = new Texture2D[128];
            myRibbonTextures = new Texture2D[32];
            myEffects = new Effect[16];
        }

        /// <summary>
        /// Returns a new width-by-height texture with every pixel blue, without mipmaps and in
        /// Color format. It is stored nowhere here, so its lifetime rests with the caller.
        /// </summary>
        public Texture2D CreateMiniMap(GraphicsDeviceManager graphics, int width, int height) {
        Texture2D myTexture = new Texture2D(graphics.GraphicsDevice, width, height, false, SurfaceFormat.Color);
        
            // Holds one Color per pixel, sized to match the texture exactly, since SetData given a
            // whole array needs its length to equal the pixel count.
            Color[] texturearray = new Color[width * height];
            int iW;

            // The outer loop walks rows and the inner loop walks columns, matching the row-major
            // layout of the pixel array.
            for (int h = 0; h < height; h++)
                for (int w = 0; w < width; w++)
                {
                    
                    // Computes a row-major index: for width 4, the pixel at h=1, w=2 lands at
                    // 1*4+2 = 6.
                    iW = (h * width) + w;
                    texturearray[iW] = Color.Blue;


                }




            // Uploads the whole array in one call, filling the texture's single level.
            myTexture.SetData<Color>(texturearray);

            return myTexture;
        }


        /// <summary>
        /// Loads the two loading-screen images into their own fields instead of slots, so they do
        /// not depend on any block having been loaded.
        /// </summary>
        public void LoadLoadingGraphicData(ContentManager contentman, GraphicsDeviceManager graphics)
        {
            // Asset names are relative to the ContentManager's root directory, and a missing asset
            // makes Load throw ContentLoadException.
            LoadingTexture = contentman.Load<Texture2D>(@"content\textures\loading");
            LoadingTexture1 = contentman.Load<Texture2D>(@"content\textures\loading_0");
       
        }

        /// <summary>
        /// Loads the one block chosen by block. Values 0 to 8 fill myTextures, with block 8 also
        /// filling myRibbonTextures; 9 fills myEffects; any other value loads nothing. Each block
        /// sets its own starting slot, so a call writes only that block's range.
        /// </summary>
        public void LoadTextureData(ContentManager contentman, GraphicsDeviceManager graphics, int block)
        {
            // These are slot cursors for the three arrays. Each store post-increments its cursor,
            // so the order of loads within a block fixes the slot numbers.
            int i = 0;
            int r = 0;
            int f = 0;

            // Block 0 starts at slot 0 from the initial value of i and fills slots 0 to 8.
            if (block == 0)
            {
                //Load terrain1
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\island_nologo");

                //hudbartop
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");

                //hudbarbottom
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\white_bar");

                //liveslift
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\lives_left");

                //retry
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\retry_mission");

                // scorebar with no timer
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\scorebar_notimer");

                //scorebar with  timer
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\newscorebar");

                //time bar
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");

                //screenscroll loading effect
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");
                // Each block ends the call here, so no further block comparisons run.
                return;
            }
            if (block == 1)
            {

                 // Block 1 fills slots 9 to 17, starting right after block 0's last slot; one more
                 // load in block 0 would collide with slot 9.
                 i = 9;
            
                //smoke textures
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\smoke");

                //metl4 building for base!
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\metl4");

                //main_play
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\main_play");

                //screenscroll loading effect
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");

                //main_help
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\main_help");

                //main_returntoarcade
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\main_returntoarcade");

                //timerunningout
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\timerunningout");

                //timeisout
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\timeisout");

                //continuewithpurchase
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\a_next");
                return;
            }
            if (block == 2)
            {

                //help_repair
                i = 18;
                // Block 2 fills slots 18 to 26; three of its nine slots hold black_bar.
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\help_repair");

                //help_dropbombs
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\help_dropbombs");

                //help_attackobjective
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\help_attackobjective");

                //help_afterburner
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\help_afterburner");

                //help_rearm
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\help_rearm");

                //xwinbar_top
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");

                //xwinbar_bottom
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");

                //bullet_shell
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\bullet_shell");

                //hudbar
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");

                return;
            }
            if (block == 3)
            {
                // Block 3 fills slots 27 to 37 with eleven loads, starting with bullet2 at 27.
                i = 27;

                //someweather particulat effects
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\bullet2");

                // Rain and snow land in slots 28 and 29.
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\rain");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\snow");

                //naval_01
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\naval-01");

                //naval_01b
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\naval-01b");

                //naval_01_hit
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\naval-01_hit");

                //flash
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\flash");

                //for the explodingtank
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\naval-01_1");
                // Slots 34 to 36 hold naval-01_1 to naval-01_3 in order, and crate follows at 37.
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\naval-01_2");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\naval-01_3");

                //crate1
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\crate");
                return;
            }
            if (block == 4)
            {
                // Block 4 fills slots 38 to 48; type_standard at slot 45 is loaded again later at
                // slot 119.
                i = 38;
                
                //crate_hit
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\crate_hit");
            

                //crate_bomb
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\crate_bomb");

                //crate_gold
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\crate_gold");

                //crate_silver
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\crate_silver");

                //crate_radiation
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\crate_radiation");

                //bullet_red
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\bullet_red");

                //bullet_purple
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\bullet_purple");

                //type_standard
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\type_standard");

                //type_sandbox
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\type_sandbox");

                //black_bar for common bar in dev
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");

                //black_bar for common bar in dev
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");

                return;
            }
            if (block == 5)
            {
                //non content specific
                i = 49;
                // Block 5 fills slots 49 to 60. black_bar is requested in many slots across
                // blocks, and because ContentManager caches assets by name, every such slot refers
                // to the same Texture2D instance, so disposing one disposes them all.
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");

                // white_16x16 goes to slot 51 and shockwave to slot 52.
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\white_16x16");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\shockwave");

                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");

                // Slots 55 to 58 receive weapon_power, reconnect, weapon_power_bubble and
                // returntobase.
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\weapon_power");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\reconnect");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\weapon_power_bubble");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\returntobase");

                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\objectivestar");



                // naval-01c takes slot 60, the last slot of block 5.
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\naval-01c");

                return;
            }
            if (block == 6)
            {
                //non content specific
                i = 61;
                // Block 6 fills slots 61 to 74: the three bubbles at 61 to 63, the A and X buttons
                // at 64 and 65, and easy, medium and hard at 66 to 68.
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\healthbubble");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\shieldbubble");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\missionbubble");

                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\a_button");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\x_button");

                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\easy");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\medium");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\hard");

                // Slots 69 to 74 all hold the shared black_bar texture.
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");

                return;
            }

            if (block == 7)
            {

            //non content specific
                i = 75;
                // Block 7 fills slots 75 to 88. powerupcircle_n sits at slot 75 + n, for n from 0
                // to 4.
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\powerupcircle_0");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\powerupcircle_1");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\powerupcircle_2");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\powerupcircle_3");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\powerupcircle_4");

            // brief_n sits at slot 80 + n, for n from 0 to 7, and leave_game then takes slot 88.
            myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\brief_0");
            myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\brief_1");
            myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\brief_2");
            myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\brief_3");
            myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\brief_4");
            myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\brief_5");
            myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\brief_6");
            myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\brief_7");

                 myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\leave_game");
                return;
            }

            if (block == 8)
            {

                //non content specific
                i = 89;
                // Block 8 fills slots 89 to 123, the highest slots in use: instructions0 to
                // instructions3 at 89 to 92, then sandboxbrief_0 to sandboxbrief_7 at 93 to 100.
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\instructions0");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\instructions1");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\instructions2");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\instructions3");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\sandboxbrief_0");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\sandboxbrief_1");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\sandboxbrief_2");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\sandboxbrief_3");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\sandboxbrief_4");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\sandboxbrief_5");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\sandboxbrief_6");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\sandboxbrief_7");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");
                // weapon_power_barsn sits at slot 102 + n, for n from 0 to 6, filling slots 102 to
                // 108.
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\weapon_power_bars0");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\weapon_power_bars1");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\weapon_power_bars2");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\weapon_power_bars3");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\weapon_power_bars4");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\weapon_power_bars5");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\weapon_power_bars6");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\xtobuygame");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");
                // instructions4 lands at slot 111, apart from instructions0 to instructions3.
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\instructions4");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\wrench");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\bullet_shell_small");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\weaponbox");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\weaponbox_top");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\weaponbox_bottom");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\radarbonus");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\shieldbonus");
                // type_standard loads again into slot 119; through the ContentManager cache it is
                // the same texture as slot 45.
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\type_standard");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\type_sandbox_trial");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\black_bar");
                // buyme at slot 123 is the last texture slot written, leaving slots 124 to 127
                // empty.
                myTextures[i++] = contentman.Load<Texture2D>(@"content\textures\buyme");

                //Load it into a nice structure of as many things as you need!
                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon0_0");
                // r starts at 0, so ribbon group g, frame k sits at slot 3g + k: ribbon2_1 is at
                // 3*2+1 = 7, and ribbon6_2 is the last, at 20.
                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon0_1");
                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon0_2");

                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon1_0");
                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon1_1");
                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon1_2");

                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon2_0");
                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon2_1");
                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon2_2");

                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon3_0");
                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon3_1");
                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon3_2");

                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon4_0");
                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon4_1");
                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon4_2");

                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon5_0");
                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon5_1");
                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon5_2");

                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon6_0");
                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon6_1");
                myRibbonTextures[r++] = contentman.Load<Texture2D>(@"content\textures\ribbon6_2");

                return;
            }

            if (block == 9)
            {
                //effects
                myEffects[f++] = contentman.Load<Effect>(@"Content\Fx\Particles");
                // Block 9 fills effect slots 0 to 5 and, having no return, simply reaches the end
                // of the method.
                myEffects[f++] = contentman.Load<Effect>(@"Content\Fx\Terrain");
                myEffects[f++] = contentman.Load<Effect>(@"Content\Fx\PointSpriteFX");
                // Particles is loaded into both slot 0 and slot 3. The ContentManager cache makes
                // these one Effect instance, so parameters set through one slot also show through
                // the other.
                myEffects[f++] = contentman.Load<Effect>(@"Content\Fx\Particles");
                myEffects[f++] = contentman.Load<Effect>(@"Content\Fx\Ocean");
                myEffects[f++] = contentman.Load<Effect>(@"Content\Fx\Billboard");
            }
        }
    }
}
