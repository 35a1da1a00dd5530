/*
 * Per-frame update steps for three scripted screens: the mission intro, the game-over animation
 * and the mission-complete screen. Each method is a small state machine driven by flags, counters
 * and timers stored on its screen object (Screen_Mission, Screen_GameOver,
 * Screen_MissionComplete). It advances one step per call, so it has to be called once per frame
 * while its screen is active. The intro moves the current player's camera from the starting point
 * to the objective and then, in single player, adds the mission's events. The game-over screen
 * flies in eight pieces (G, A, M, E, O, V, EE, R) one after another and then scatters them, and
 * the mission-complete screen loops music, a jet flyby and a title animation.
 */
using Microsoft.Xna.Framework;

namespace Tormevo
{
    public partial class GameMain : Game
    {
        #region Mission Screen CS

        /// <summary>
        /// Advances the mission intro by one frame. Its phases run in order, each gated by a flag
        /// set in the previous one: place the camera over StartingPos, wait a quarter of Delay,
        /// show sprite 53 for Delay milliseconds, pan to ObjectivePos, show sprite 54 for Delay
        /// milliseconds, then set IntroDrawn. The waits are absolute TotalMilliseconds deadlines,
        /// so they expire by elapsed time regardless of how many frames pass.
        /// </summary>
        void UpdateMissionIntro(GameTime gameTime)
        {
            // Power-ups keep updating during the intro, using the same camera that the intro is
            // moving.
            pups = 0;
            while (pups < this.PowerUps.Count)
            {
                this.PowerUps[pups].Update(gameTime, this.myPlayerInfo.GetCurrentPlayer().Camera);
                pups++;
            }
            #region Initial Fade In

            // Alpha rises 10 per frame and is clamped at 255. From 0 it reads 10, 20 … 250, then
            // 260 is cut to 255, so a full fade takes 26 frames.
            if (this.Screen_Mission.DrawSprite)
            {
                if (this.Screen_Mission.Alpha < 255)
                {
                    this.Screen_Mission.Alpha += 10;
                    if (this.Screen_Mission.Alpha > 255)
                    {
                        this.Screen_Mission.Alpha = 255;
                    }
                }
            }
            #endregion
            // Runs once. It puts the camera 250 high and 75 further along Z than StartingPos, aims
            // it at a point just past StartingPos on -Z, and sets the first deadline. For example,
            // with Delay 4000 the starting sprite appears about 1000 ms later.
            if (!this.Screen_Mission.FirstPointDrawn)
            {
                this.myPlayerInfo.GetCurrentPlayer().Camera.position = new Vector3(this.Screen_Mission.StartingPos.X, 250, this.Screen_Mission.StartingPos.Z + 75);
                this.myPlayerInfo.GetCurrentPlayer().Camera.target = new Vector3(this.Screen_Mission.StartingPos.X, this.Screen_Mission.StartingPos.Y, this.Screen_Mission.StartingPos.Z - 1);
                this.Screen_Mission.FirstDelay = gameTime.TotalGameTime.TotalMilliseconds + this.Screen_Mission.Delay / 4;
                this.Screen_Mission.FirstPointDrawn = true;
                this.myPlayerInfo.GetCurrentPlayer().Camera.UpdateCamera(gameTime);
            }

            if (this.Screen_Mission.FirstPointDrawn)
            {
                // Once FirstDelay passes, sprite 53 is shown with a sound and its own Delay-long
                // timeout is set. StartingPointShown keeps this block from running again.
                if (gameTime.TotalGameTime.TotalMilliseconds > this.Screen_Mission.FirstDelay && !this.Screen_Mission.StartingPointShown)
                {
                    this.Screen_Mission.StartingPointTimeout = gameTime.TotalGameTime.TotalMilliseconds + this.Screen_Mission.Delay;
                    this.Screen_Mission.StartingPointShown = true;
                    this.Screen_Mission.DrawSprite = true;
                    this.Screen_Mission.SpriteID = 53;
                    this.myPlayerInfo.GetCurrentPlayer().Camera.UpdateCamera(gameTime);
                    this.soundBank.PlayCue("GainLife");
                }
            }
            if (this.Screen_Mission.StartingPointShown)
            {

                // Until StartingPointTimeout passes nothing changes here. Afterwards each frame
                // either pans the camera while the objective is not yet reached, or waits out
                // ObjectiveTimeout.
                if (gameTime.TotalGameTime.TotalMilliseconds > this.Screen_Mission.StartingPointTimeout)
                {
                    if (!this.Screen_Mission.ObjectiveShown)
                    {
                        // Hiding the sprite and zeroing Alpha on every frame of the pan means the
                        // fade-in above restarts from 0 when sprite 54 appears.
                        this.Screen_Mission.DrawSprite = false;
                        this.Screen_Mission.Alpha = 0;

                        // Each axis moves toward ObjectivePos by at most 4 per frame, clipped to
                        // the remaining gap so it lands exactly instead of passing. For example, X
                        // at 106 heading for 100 moves by 4 to 102, then by 2 to 100. Because the
                        // target moves by the same step, the view direction and the height of 250
                        // stay fixed while the camera slides.
                        if (this.myPlayerInfo.GetCurrentPlayer().Camera.position.X > this.Screen_Mission.ObjectivePos.X)
                        {
                            float step = MathHelper.Min(4.0f, this.myPlayerInfo.GetCurrentPlayer().Camera.position.X - this.Screen_Mission.ObjectivePos.X);
                            this.myPlayerInfo.GetCurrentPlayer().Camera.position.X -= step;
                            this.myPlayerInfo.GetCurrentPlayer().Camera.target.X -= step;
                        }
                        if (this.myPlayerInfo.GetCurrentPlayer().Camera.position.Z > this.Screen_Mission.ObjectivePos.Z)
                        {
                            float step = MathHelper.Min(4.0f, this.myPlayerInfo.GetCurrentPlayer().Camera.position.Z - this.Screen_Mission.ObjectivePos.Z);
                            this.myPlayerInfo.GetCurrentPlayer().Camera.position.Z -= step;
                            this.myPlayerInfo.GetCurrentPlayer().Camera.target.Z -= step;
                        }

                        if (this.myPlayerInfo.GetCurrentPlayer().Camera.position.X < this.Screen_Mission.ObjectivePos.X)
                        {
                            float step = MathHelper.Min(4.0f, this.Screen_Mission.ObjectivePos.X - this.myPlayerInfo.GetCurrentPlayer().Camera.position.X);
                            this.myPlayerInfo.GetCurrentPlayer().Camera.position.X += step;
                            this.myPlayerInfo.GetCurrentPlayer().Camera.target.X += step;
                        }
                        if (this.myPlayerInfo.GetCurrentPlayer().Camera.position.Z < this.Screen_Mission.ObjectivePos.Z)
                        {
                            float step = MathHelper.Min(4.0f, this.Screen_Mission.ObjectivePos.Z - this.myPlayerInfo.GetCurrentPlayer().Camera.position.Z);
                            this.myPlayerInfo.GetCurrentPlayer().Camera.position.Z += step;
                            this.myPlayerInfo.GetCurrentPlayer().Camera.target.Z += step;
                        }

                        this.myPlayerInfo.GetCurrentPlayer().Camera.UpdateCamera(gameTime);

                        // Only the ground plane counts here, because the camera stays at height
                        // 250 while the objective's height can differ. Each step is at most 4 and
                        // never passes the objective on an axis, so the threshold of 5 catches
                        // arrival.
                        float Dist = Vector3.Distance(new Vector3(this.myPlayerInfo.GetCurrentPlayer().Camera.position.X, 0, this.myPlayerInfo.GetCurrentPlayer().Camera.position.Z), new Vector3(this.Screen_Mission.ObjectivePos.X, 0, this.Screen_Mission.ObjectivePos.Z));

                        // On arrival, sprite 54 is shown for Delay milliseconds with a sound.
                        // Setting ObjectiveShown sends later frames to the waiting branch below
                        // instead of the pan.
                        if (Dist < 5)
                        {
                            this.Screen_Mission.ObjectiveShown = true;
                            this.Screen_Mission.DrawSprite = true;
                            this.Screen_Mission.SpriteID = 54;
                            this.Screen_Mission.ObjectiveTimeout = gameTime.TotalGameTime.TotalMilliseconds + this.Screen_Mission.Delay;
                            this.soundBank.PlayCue("GainBonus");
                        }
                    }
                    else if (this.Screen_Mission.ObjectiveShown)
                    {
                        // After the objective sprite's time runs out, the sprite is hidden and
                        // IntroDrawn is set. The mission's events are added only when GameType is
                        // single player.
                        if (gameTime.TotalGameTime.TotalMilliseconds > this.Screen_Mission.ObjectiveTimeout)
                        {
                            this.Screen_Mission.DrawSprite = false;
                            this.Screen_Mission.IntroDrawn = true;

                            if (this.GameType == (int)SinglePlayerOrMultiplayer.SinglePlayer)
                            {
                                AddSinglePlayerEvents();
                            }
                        }
                    }
                }
            }
        }

        #endregion
        #region Game Over CS

        /// <summary>
        /// Advances the game-over animation by one frame and does nothing until GameOver is set.
        /// The order is a one-time reset, then the pieces fly in one after another, then the
        /// overlay darkens, then the pieces scatter for 400 frames.
        /// </summary>
        void UpdateGameOver(GameTime gameTime)
        {
            if (!GameOver)
                return;

            // PlayedGameOverMusic is the run-once flag for this setup. All eight rotations start
            // at zero and the engines are turned off a single time.
            if (!this.Screen_GameOver.PlayedGameOverMusic)
            {
                this.Screen_GameOver.PlayedGameOverMusic = true;
                this.Screen_GameOver.GRot = new Vector3(0, 0, 0);
                this.Screen_GameOver.ARot = new Vector3(0, 0, 0);
                this.Screen_GameOver.MRot = new Vector3(0, 0, 0);
                this.Screen_GameOver.ERot = new Vector3(0, 0, 0);
                this.Screen_GameOver.ORot = new Vector3(0, 0, 0);
                this.Screen_GameOver.VRot = new Vector3(0, 0, 0);
                this.Screen_GameOver.EERot = new Vector3(0, 0, 0);
                this.Screen_GameOver.RRot = new Vector3(0, 0, 0);
                TurnOffEngines();
            }

            // Each piece moves 5 along -Z per frame until its position equals its end position
            // exactly, then plays a cue. A piece starts once the previous piece's counter reaches
            // 15, which is 15 frames or 75 units after that piece began. The counters only grow
            // while their piece moves, so this chain relies on each piece having at least 15 steps
            // to travel. Because the test is exact equality, start and end must differ only in Z,
            // and by a multiple of 5.
            if (!this.Screen_GameOver.GAnimated) { this.Screen_GameOver.G_Pos.Z -= 5; this.Screen_GameOver.G_AnimCount++; if (this.Screen_GameOver.G_Pos == this.Screen_GameOver.G_EndPos) { this.Screen_GameOver.GAnimated = true; soundBank.PlayCue("RocketsLo"); } }
            if (!this.Screen_GameOver.AAnimated && this.Screen_GameOver.G_AnimCount >= 15) { this.Screen_GameOver.A_Pos.Z -= 5; this.Screen_GameOver.A_AnimCount++; if (this.Screen_GameOver.A_Pos == this.Screen_GameOver.A_EndPos) { this.Screen_GameOver.AAnimated = true; soundBank.PlayCue("RocketsLo"); } }
            if (!this.Screen_GameOver.MAnimated && this.Screen_GameOver.A_AnimCount >= 15) { this.Screen_GameOver.M_Pos.Z -= 5; this.Screen_GameOver.M_AnimCount++; if (this.Screen_GameOver.M_Pos == this.Screen_GameOver.M_EndPos) { this.Screen_GameOver.MAnimated = true; soundBank.PlayCue("RocketsLo"); } }
            if (!this.Screen_GameOver.EAnimated && this.Screen_GameOver.M_AnimCount >= 15) { this.Screen_GameOver.E_Pos.Z -= 5; this.Screen_GameOver.E_AnimCount++; if (this.Screen_GameOver.E_Pos == this.Screen_GameOver.E_EndPos) { this.Screen_GameOver.EAnimated = true; soundBank.PlayCue("RocketsLo"); } }
            if (!this.Screen_GameOver.OAnimated && this.Screen_GameOver.E_AnimCount >= 15) { this.Screen_GameOver.O_Pos.Z -= 5; this.Screen_GameOver.O_AnimCount++; if (this.Screen_GameOver.O_Pos == this.Screen_GameOver.O_EndPos) { this.Screen_GameOver.OAnimated = true; soundBank.PlayCue("RocketsLo"); } }
            if (!this.Screen_GameOver.VAnimated && this.Screen_GameOver.O_AnimCount >= 15) { this.Screen_GameOver.V_Pos.Z -= 5; this.Screen_GameOver.V_AnimCount++; if (this.Screen_GameOver.V_Pos == this.Screen_GameOver.V_EndPos) { this.Screen_GameOver.VAnimated = true; soundBank.PlayCue("RocketsLo"); } }
            if (!this.Screen_GameOver.EEAnimated && this.Screen_GameOver.V_AnimCount >= 15) { this.Screen_GameOver.EE_Pos.Z -= 5; this.Screen_GameOver.EE_AnimCount++; if (this.Screen_GameOver.EE_Pos == this.Screen_GameOver.EE_EndPos) { this.Screen_GameOver.EEAnimated = true; soundBank.PlayCue("RocketsLo"); } }
            if (!this.Screen_GameOver.RAnimated && this.Screen_GameOver.EE_AnimCount >= 15) { this.Screen_GameOver.R_Pos.Z -= 5; this.Screen_GameOver.R_AnimCount++; if (this.Screen_GameOver.R_Pos == this.Screen_GameOver.R_EndPos) { this.Screen_GameOver.RAnimated = true; soundBank.PlayCue("RocketsLo"); } }

            // After the last piece lands, OverlayAlpha rises 10 per frame. Starting from 0 it
            // passes 255 on the 26th frame, is clamped, and marks the background dark.
            if (this.Screen_GameOver.RAnimated && !this.Screen_GameOver.BackgroundDarkened)
            {
                this.Screen_GameOver.OverlayAlpha += 10;

                if (this.Screen_GameOver.OverlayAlpha > 255)
                {
                    this.Screen_GameOver.OverlayAlpha = 255;
                    this.Screen_GameOver.BackgroundDarkened = true;
                }
            }
            // Runs once: it plays the explosion cue and picks a random drift and spin for each
            // piece. Random.Next(-2, 2) excludes its upper bound, so each component is -2, -1, 0
            // or 1, and the scatter leans toward negative values.
            if (this.Screen_GameOver.BackgroundDarkened && !this.Screen_GameOver.ExplodeText)
            {
                soundBank.PlayCue("ExplosionChorus");
                this.Screen_GameOver.ExplodeText = true;
                this.Screen_GameOver.GExplodeMove = new Vector3((float)random.Next(-2, 2), (float)random.Next(-2, 2), (float)random.Next(-2, 2));
                this.Screen_GameOver.GExplodeRot = new Vector3((float)random.Next(-2, 2), (float)random.Next(-2, 2), (float)random.Next(-2, 2));
                this.Screen_GameOver.AExplodeMove = new Vector3((float)random.Next(-2, 2), (float)random.Next(-2, 2), (float)random.Next(-2, 2));
                this.Screen_GameOver.AExplodeRot = new Vector3((float)random.Next(-2, 2), (float)random.Next(-2, 2), (float)random.Next(-2, 2));
                this.Screen_GameOver.MExplodeMove = new Vector3((float)random.Next(-2, 2), (float)random.Next(-2, 2), (float)random.Next(-2, 2));
                this.Screen_GameOver.MExplodeRot = new Vector3((float)random.Next(-2, 2), (float)random.Next(-2, 2), (float)random.Next(-2, 2));
                this.Screen_GameOver.EExplodeMove = new Vector3((float)random.Next(-2, 2), (float)random.Next(-2, 2), (float)random.Next(-2, 2));
                this.Screen_GameOver.EExplodeRot = new Vector3((float)random.Next(-2, 2), (float)random.Next(-2, 2), (float)random.Next(-2, 2));
                this.Screen_GameOver.OExplodeMove = new Vector3((float)random.Next(-2, 2), (float)random.Next(-2, 2), (float)random.Next(-2, 2));
                this.Screen_GameOver.OExplodeRot = new Vector3((float)random.Next(-2, 2), (float)random.Next(-2, 2), (float)random.Next(-2, 2));
                this.Screen_GameOver.VExplodeMove = new Vector3((float)random.Next(-2, 2), (float)random.Next(-2, 2), (float)random.Next(-2, 2));
                this.Screen_GameOver.VExplodeRot = new Vector3((float)random.Next(-2, 2), (float)random.Next(-2, 2), (float)random.Next(-2, 2));
                this.Screen_GameOver.EEExplodeMove = new Vector3((float)random.Next(-2, 2), (float)random.Next(-2, 2), (float)random.Next(-2, 2));
                this.Screen_GameOver.EEExplodeRot = new Vector3((float)random.Next(-2, 2), (float)random.Next(-2, 2), (float)random.Next(-2, 2));
                this.Screen_GameOver.RExplodeMove = new Vector3((float)random.Next(-2, 2), (float)random.Next(-2, 2), (float)random.Next(-2, 2));
                this.Screen_GameOver.RExplodeRot = new Vector3((float)random.Next(-2, 2), (float)random.Next(-2, 2), (float)random.Next(-2, 2));
                this.Screen_GameOver.ExplodeText = true;
            }
            else if (this.Screen_GameOver.ExplodeText)
            {
                // Because this is the else branch, movement starts on the frame after the drift is
                // chosen. Each frame adds the drift to position and the spin to rotation. After
                // 400 such frames the count keeps rising but the pieces stay where they are.
                this.Screen_GameOver.ExplodeCount++;
                if (this.Screen_GameOver.ExplodeCount > 400)
                {
                    return;
                }
                this.Screen_GameOver.G_Pos += this.Screen_GameOver.GExplodeMove;
                this.Screen_GameOver.GRot += this.Screen_GameOver.GExplodeRot;
                this.Screen_GameOver.A_Pos += this.Screen_GameOver.AExplodeMove;
                this.Screen_GameOver.ARot += this.Screen_GameOver.AExplodeRot;
                this.Screen_GameOver.M_Pos += this.Screen_GameOver.MExplodeMove;
                this.Screen_GameOver.MRot += this.Screen_GameOver.MExplodeRot;
                this.Screen_GameOver.E_Pos += this.Screen_GameOver.EExplodeMove;
                this.Screen_GameOver.ERot += this.Screen_GameOver.EExplodeRot;
                this.Screen_GameOver.O_Pos += this.Screen_GameOver.OExplodeMove;
                this.Screen_GameOver.ORot += this.Screen_GameOver.OExplodeRot;
                this.Screen_GameOver.V_Pos += this.Screen_GameOver.VExplodeMove;
                this.Screen_GameOver.VRot += this.Screen_GameOver.VExplodeRot;
                this.Screen_GameOver.EE_Pos += this.Screen_GameOver.EEExplodeMove;
                this.Screen_GameOver.EERot += this.Screen_GameOver.EEExplodeRot;
                this.Screen_GameOver.R_Pos += this.Screen_GameOver.RExplodeMove;
                this.Screen_GameOver.RRot += this.Screen_GameOver.RExplodeRot;
            }
        }

        #endregion
        #region Mission Complete CS

        /// <summary>
        /// Advances the mission-complete screen by one frame. It keeps the intro cue playing, fades
        /// the background, flies a jet past at random intervals, and animates the title and box
        /// before fading in the target.
        /// </summary>
        void UpdateMissionComplete(GameTime gameTime)
        {
            // A new cue is fetched and played when none exists yet, when the previous one was
            // disposed, or when it has stopped. This loops the music for as long as this screen
            // updates.
            if (this.cueIntroMusic == null)
            {
                this.cueIntroMusic = this.soundBank.GetCue("intro");
                this.cueIntroMusic.Play();
            }
            else if (this.cueIntroMusic.IsDisposed || this.cueIntroMusic.IsPlaying == false)
            {
                this.cueIntroMusic = this.soundBank.GetCue("intro");
                this.cueIntroMusic.Play();
            }
            // TurnOffEngines is called on every frame of this screen, not once.
            TurnOffEngines();
            // BackgroundFade rises 1 per frame and is held at 255, so starting from 0 it takes 255
            // frames.
            this.Screen_MissionComplete.BackgroundFade++;
            if (this.Screen_MissionComplete.BackgroundFade >= 255)
            {
                this.Screen_MissionComplete.BackgroundFade = 255;
            }
            // The jet moves 5 along +Z every frame and keeps moving past 100. Once it is at 100 or
            // beyond, each frame has a 49 in 10000 chance (rand from 9951 to 9999) of sending it
            // back to -1500.
            this.Screen_MissionComplete.JetPosition.Z += 5;
            if (this.Screen_MissionComplete.JetPosition.Z >= 100)
            {
                int rand = random.Next(0, 10000);

                if (rand > 9950)
                {
                    this.Screen_MissionComplete.JetPosition.Z = -1500;
                }
            }
            else if (this.Screen_MissionComplete.JetPosition.Z == -500)
            {
                // Starting from -1500, steps of 5 hit -500 exactly after 200 frames, which plays
                // the flyby sound once per pass. The equality only holds because -1500 and -500
                // differ by a multiple of 5.
                soundBank.PlayCue("JetFlybyFast");
            }
            if (!this.Screen_MissionComplete.MissionBriefingAnimated)
            {
                // The title slides up 1 per frame until its Y is 30, with a cue on reaching it.
                // The equality test relies on Y starting a whole number of steps above 30.
                if (this.Screen_MissionComplete.MissionBriefingTitlePos.Y > 30)
                {
                    this.Screen_MissionComplete.MissionBriefingTitlePos.Y -= 1;
                    if (this.Screen_MissionComplete.MissionBriefingTitlePos.Y == 30)
                    {
                        this.soundBank.PlayCue("Homing");
                    }
                }
                else
                {
                    // After the title stops, the box grows by 0.05 per frame to at least 0.7. Then
                    // boxrot falls by 4 per frame until it is 0 or below; for example, from 10 it
                    // goes to 6, 2, -2. Only then is the animation marked done, with a second cue.
                    if (this.Screen_MissionComplete.boxscale < 0.7f)
                    {
                        this.Screen_MissionComplete.boxscale += 0.05f;
                    }
                    else
                    {
                        if (this.Screen_MissionComplete.boxrot > 0)
                        {
                            this.Screen_MissionComplete.boxrot -= 4;
                        }
                        else
                        {
                            this.Screen_MissionComplete.MissionBriefingAnimated = true;
                            this.soundBank.PlayCue("Homing");
                        }
                    }
                }
            }
            else
            {
                // With the intro animation finished, targetalpha rises 0.01 per frame, taking
                // about 100 frames to go from 0 to 1. Since there is no clamp, float rounding can
                // leave it slightly above 1.
                if (this.Screen_MissionComplete.targetalpha < 1.0f)
                {
                    this.Screen_MissionComplete.targetalpha += 0.01f;
                }
            }
        }
        #endregion
    }
}
