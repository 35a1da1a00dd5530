/*
 * Runs two end-of-game screens, one step per call: a game-over sequence and a mission-complete
 * sequence. On game over, the eight letters fly in one after another along Z, the background then
 * darkens, and the letters burst apart on random fixed drifts for up to 400 steps. On mission
 * complete, intro music is kept playing, the background fades in, a jet makes random passes, and
 * then the title slides up, the box scales and unrotates, and the target fades in. Both methods
 * keep all their progress in fields of Screen_GameOver and Screen_MissionComplete, so those fields
 * must be reset before a sequence can run again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Tormevo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
        #region GameOver State
        /// <summary>
        /// Does nothing unless GameOver is set. Each call moves every active stage forward by
        /// exactly one step, so every speed below is measured per call.
        /// </summary>
        private void UpdateGameOver(GameTime gameTime)
        {
            // if game over screen is supposed to be displayed,
            if (GameOver)
            {
                // play game over sound
                if (!Screen_GameOver.PlayedGameOverMusic)
                {
                    // Setting this flag makes the block a one-time setup. The rotations are zeroed
                    // and the engines turned off only on the first game-over call.
                    Screen_GameOver.PlayedGameOverMusic = true;

                    // All eight rotations start at zero, so the explosion spin later builds up
                    // from upright letters.
                    Screen_GameOver.GRot = new Vector3(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(0));
                    Screen_GameOver.ARot = new Vector3(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(0));
                    Screen_GameOver.MRot = new Vector3(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(0));
                    Screen_GameOver.ERot = new Vector3(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(0));
                    Screen_GameOver.ORot = new Vector3(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(0));
                    Screen_GameOver.VRot = new Vector3(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(0));
                    Screen_GameOver.EERot = new Vector3(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(0));
                    Screen_GameOver.RRot = new Vector3(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(0));

                    TurnOffEngines();
                }

                // anim G
                if (!Screen_GameOver.GAnimated)
                {
                    // The letter stops only when its whole position equals the end position
                    // exactly. The start must therefore differ from G_EndPos only in Z, by a
                    // positive multiple of 5. For example, Z 100 to end 0 lands after 20 steps.
                    Screen_GameOver.G_Pos.Z -= 5;
                    Screen_GameOver.G_AnimCount++;
                    // When G lands, G_AnimCount stops growing and the low rocket cue plays once.
                    if (Screen_GameOver.G_Pos == Screen_GameOver.G_EndPos)
                    {
                        Screen_GameOver.GAnimated = true;

                        soundBank.PlayCue("RocketsLo");
                    }
                }


                // anim A
                if (!Screen_GameOver.AAnimated && Screen_GameOver.G_AnimCount >= 15)
                {
                    Screen_GameOver.A_Pos.Z -= 5;
                    Screen_GameOver.A_AnimCount++;
                    if (Screen_GameOver.A_Pos == Screen_GameOver.A_EndPos)
                    {
                        Screen_GameOver.AAnimated = true;

                        soundBank.PlayCue("RocketsLo");
                    }
                }

                // anim M
                if (!Screen_GameOver.MAnimated && Screen_GameOver.A_AnimCount >= 15)
                {
                    Screen_GameOver.M_Pos.Z -= 5;
                    Screen_GameOver.M_AnimCount++;
                    if (Screen_GameOver.M_Pos == Screen_GameOver.M_EndPos)
                    {
                        Screen_GameOver.MAnimated = true;

                        soundBank.PlayCue("RocketsLo");
                    }
                }

                // anim E
                if (!Screen_GameOver.EAnimated && Screen_GameOver.M_AnimCount >= 15)
                {
                    Screen_GameOver.E_Pos.Z -= 5;
                    Screen_GameOver.E_AnimCount++;
                    if (Screen_GameOver.E_Pos == Screen_GameOver.E_EndPos)
                    {
                        Screen_GameOver.EAnimated = true;

                        soundBank.PlayCue("RocketsLo");
                    }
                }

                // anim O
                if (!Screen_GameOver.OAnimated && Screen_GameOver.E_AnimCount >= 15)
                {
                    Screen_GameOver.O_Pos.Z -= 5;
                    Screen_GameOver.O_AnimCount++;
                    if (Screen_GameOver.O_Pos == Screen_GameOver.O_EndPos)
                    {
                        Screen_GameOver.OAnimated = true;

                        soundBank.PlayCue("RocketsLo");
                    }
                }

                // anim V
                if (!Screen_GameOver.VAnimated && Screen_GameOver.O_AnimCount >= 15)
                {
                    Screen_GameOver.V_Pos.Z -= 5;
                    Screen_GameOver.V_AnimCount++;
                    if (Screen_GameOver.V_Pos == Screen_GameOver.V_EndPos)
                    {
                        Screen_GameOver.VAnimated = true;
                        soundBank.PlayCue("RocketsLo");
                    }
                }

                // anim E
                if (!Screen_GameOver.EEAnimated && Screen_GameOver.V_AnimCount >= 15)
                {
                    Screen_GameOver.EE_Pos.Z -= 5;
                    Screen_GameOver.EE_AnimCount++;
                    if (Screen_GameOver.EE_Pos == Screen_GameOver.EE_EndPos)
                    {
                        Screen_GameOver.EEAnimated = true;

                        soundBank.PlayCue("RocketsLo");
                    }
                }

                // anim R
                if (!Screen_GameOver.RAnimated && Screen_GameOver.EE_AnimCount >= 15)
                {
                    Screen_GameOver.R_Pos.Z -= 5;
                    Screen_GameOver.R_AnimCount++;
                    if (Screen_GameOver.R_Pos == Screen_GameOver.R_EndPos)
                    {
                        Screen_GameOver.RAnimated = true;

                        soundBank.PlayCue("RocketsLo");
                    }
                }

                // start darkening background
                if (Screen_GameOver.RAnimated && !Screen_GameOver.BackgroundDarkened)
                {
                    // Alpha rises 10 per step and is clamped at 255. Starting from 0 it goes 250,
                    // then 260, which is clamped to 255, so darkening takes 26 steps.
                    Screen_GameOver.OverlayAlpha += 10;
                    if (Screen_GameOver.OverlayAlpha > 255)
                    {
                        Screen_GameOver.OverlayAlpha = 255;
                        Screen_GameOver.BackgroundDarkened = true;
                    }
                }

                // explosion effects
                if (Screen_GameOver.BackgroundDarkened && !Screen_GameOver.ExplodeText)
                {
                    // The ExplodeText flag set below keeps the explosion cue and the drift setup
                    // to a single run.
                    soundBank.PlayCue("ExplosionChorus");

                    Screen_GameOver.ExplodeText = true;

                    // random.Next(-2, 2) excludes the upper bound, so each component is -2, -1, 0
                    // or 1. Each vector is picked once and then added every step, so a letter
                    // keeps a straight path and a steady spin. A zero vector leaves that letter in
                    // place.
                    Screen_GameOver.GExplodeMove = new Vector3(random.Next(-2, 2), random.Next(-2, 2), random.Next(-2, 2));
                    Screen_GameOver.GExplodeRot = new Vector3(random.Next(-2, 2), random.Next(-2, 2), random.Next(-2, 2));

                    Screen_GameOver.AExplodeMove = new Vector3(random.Next(-2, 2), random.Next(-2, 2), random.Next(-2, 2));
                    Screen_GameOver.AExplodeRot = new Vector3(random.Next(-2, 2), random.Next(-2, 2), random.Next(-2, 2));

                    Screen_GameOver.MExplodeMove = new Vector3(random.Next(-2, 2), random.Next(-2, 2), random.Next(-2, 2));
                    Screen_GameOver.MExplodeRot = new Vector3(random.Next(-2, 2), random.Next(-2, 2), random.Next(-2, 2));

                    Screen_GameOver.EExplodeMove = new Vector3(random.Next(-2, 2), random.Next(-2, 2), random.Next(-2, 2));
                    Screen_GameOver.EExplodeRot = new Vector3(random.Next(-2, 2), random.Next(-2, 2), random.Next(-2, 2));

                    Screen_GameOver.OExplodeMove = new Vector3(random.Next(-2, 2), random.Next(-2, 2), random.Next(-2, 2));
                    Screen_GameOver.OExplodeRot = new Vector3(random.Next(-2, 2), random.Next(-2, 2), random.Next(-2, 2));

                    Screen_GameOver.VExplodeMove = new Vector3(random.Next(-2, 2), random.Next(-2, 2), random.Next(-2, 2));
                    Screen_GameOver.VExplodeRot = new Vector3(random.Next(-2, 2), random.Next(-2, 2), random.Next(-2, 2));

                    Screen_GameOver.EEExplodeMove = new Vector3(random.Next(-2, 2), random.Next(-2, 2), random.Next(-2, 2));
                    Screen_GameOver.EEExplodeRot = new Vector3(random.Next(-2, 2), random.Next(-2, 2), random.Next(-2, 2));

                    Screen_GameOver.RExplodeMove = new Vector3(random.Next(-2, 2), random.Next(-2, 2), random.Next(-2, 2));
                    Screen_GameOver.RExplodeRot = new Vector3(random.Next(-2, 2), random.Next(-2, 2), random.Next(-2, 2));

                    Screen_GameOver.ExplodeText = true;
                }

                // move exploded letters apart
                else if (Screen_GameOver.ExplodeText)
                {
                    // Letters move on counts 1 through 400. From count 401 on, the method returns
                    // early every call, leaving the letters where they stopped while the count
                    // keeps rising.
                    Screen_GameOver.ExplodeCount++;
                    if (Screen_GameOver.ExplodeCount > 400)
                    {
                        return;
                    }
                    // Each step adds the fixed drift to the position and the fixed spin to the
                    // rotation, so the distance covered grows linearly with the count.
                    Screen_GameOver.G_Pos = Screen_GameOver.G_Pos + Screen_GameOver.GExplodeMove;
                    Screen_GameOver.GRot = Screen_GameOver.GRot + Screen_GameOver.GExplodeRot;

                    Screen_GameOver.A_Pos = Screen_GameOver.A_Pos + Screen_GameOver.AExplodeMove;
                    Screen_GameOver.ARot = Screen_GameOver.ARot + Screen_GameOver.AExplodeRot;

                    Screen_GameOver.M_Pos = Screen_GameOver.M_Pos + Screen_GameOver.MExplodeMove;
                    Screen_GameOver.MRot = Screen_GameOver.MRot + Screen_GameOver.MExplodeRot;

                    Screen_GameOver.E_Pos = Screen_GameOver.E_Pos + Screen_GameOver.EExplodeMove;
                    Screen_GameOver.ERot = Screen_GameOver.ERot + Screen_GameOver.EExplodeRot;

                    Screen_GameOver.O_Pos = Screen_GameOver.O_Pos + Screen_GameOver.OExplodeMove;
                    Screen_GameOver.ORot = Screen_GameOver.ORot + Screen_GameOver.OExplodeRot;

                    Screen_GameOver.V_Pos = Screen_GameOver.V_Pos + Screen_GameOver.VExplodeMove;
                    Screen_GameOver.VRot = Screen_GameOver.VRot + Screen_GameOver.VExplodeRot;

                    Screen_GameOver.EE_Pos = Screen_GameOver.EE_Pos + Screen_GameOver.EEExplodeMove;
                    Screen_GameOver.EERot = Screen_GameOver.EERot + Screen_GameOver.EEExplodeRot;

                    Screen_GameOver.R_Pos = Screen_GameOver.R_Pos + Screen_GameOver.RExplodeMove;
                    Screen_GameOver.RRot = Screen_GameOver.RRot + Screen_GameOver.RExplodeRot;
                }
            }
        }
        #endregion

        #region MissionComplete State
        /// <summary>
        /// Unlike UpdateGameOver, there is no guard flag. Every call advances the music, fade, jet
        /// and title animation.
        /// </summary>
        private void UpdateMissionComplete(GameTime gameTime)
        {
            // start intro song if it's not already playing
            if (cueIntroMusic == null)
            {
                // The first call creates and starts the intro cue.
                cueIntroMusic = soundBank.GetCue("intro");
                cueIntroMusic.Play();
            }
            else
            {
                // IsDisposed is checked before IsPlaying. Once the cue has ended or been disposed,
                // a fresh cue is fetched, so the music restarts and loops for as long as this
                // screen is updated.
                if (cueIntroMusic.IsDisposed || !cueIntroMusic.IsPlaying)
                {
                    cueIntroMusic = soundBank.GetCue("intro");
                    cueIntroMusic.Play();
                }
            }

            // Called on every step here, not only once as on the game-over screen.
            TurnOffEngines();

            // fade ingame background
            Screen_MissionComplete.BackgroundFade += 1;
            // The fade rises 1 per step. From 0 it reaches 255 after 255 steps and stays there.
            if (Screen_MissionComplete.BackgroundFade >= 255)
            {
                Screen_MissionComplete.BackgroundFade = 255;
            }

            // effects: jets flying in background
            Screen_MissionComplete.JetPosition.Z += 5;
            if (Screen_MissionComplete.JetPosition.Z >= 100)
            {
                // Next(0, 10000) gives 0 to 9999, and only the 49 values from 9951 up pass. Each
                // step past Z 100 therefore has a 0.49% chance of starting a new pass, and until
                // then the jet keeps drifting further.
                if (random.Next(0, 10000) > 9950)
                {
                    // After a reset to -1500, the jet reaches -500 after 200 steps and 100 after
                    // another 120.
                    Screen_MissionComplete.JetPosition.Z = -1500;   // reset far away
                }
            }
            else if (Screen_MissionComplete.JetPosition.Z == -500)
            {
                // Only an exact -500 plays the flyby cue, once per pass. That needs a Z that is a
                // multiple of 5 away from -500, which the -1500 reset gives.
                soundBank.PlayCue("JetFlybyFast");
            }




            // mission complete animation
            if (!Screen_MissionComplete.MissionBriefingAnimated)
            {
                // title
                if (Screen_MissionComplete.MissionBriefingTitlePos.Y > 30)
                {
                    // The title rises 1 per step and stops at Y 30, where the homing cue plays
                    // once.
                    Screen_MissionComplete.MissionBriefingTitlePos.Y -= 1;
                    if (Screen_MissionComplete.MissionBriefingTitlePos.Y == 30)
                    {
                        soundBank.PlayCue("Homing");
                    }
                }
                else
                {
                    // box
                    if (Screen_MissionComplete.boxscale < .7f)
                    {
                        // The box grows 0.05 per step until it is at least 0.7. From 0 that takes
                        // about 14 steps, and float rounding can decide the exact count.
                        Screen_MissionComplete.boxscale += 0.05f;
                    }
                    else if (Screen_MissionComplete.boxrot > 0)
                    {
                        // The box then unrotates 4 per step until it is zero or below, and only
                        // after that is the animation marked done.
                        Screen_MissionComplete.boxrot -= 4;
                    }
                    else
                    {
                        Screen_MissionComplete.MissionBriefingAnimated = true;

                        soundBank.PlayCue("Homing");
                    }
                }
            }
            else
            {
                // if target alpha not 1, increase it
                if (Screen_MissionComplete.targetalpha < 1f)
                    Screen_MissionComplete.targetalpha += 0.01f;
            }

        }
        #endregion
    }
}
