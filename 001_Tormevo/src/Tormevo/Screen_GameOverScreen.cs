/*
 * Holds the state of the game-over screen as a nested class of GameMain. It tracks overlay and
 * music flags, explosion counters, and one group of fields for each letter: start, end and current
 * position, an animated flag, a frame count, explosion movement and rotation, and a resting
 * rotation. Reset clears the flags and counters and places all eight letters back at their start
 * positions. Reset does not touch CycleCount, PlayedAnimation, the explosion vectors or the
 * resting rotations, so those keep their earlier values across resets.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Particle3DSample;

namespace Tormevo
{
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Each letter has its own set of fields instead of an array, so a change to one letter's
        /// motion has to be repeated across all eight groups by hand.
        /// </summary>
        class Screen_GameOverScreen
        {
            /// <summary>
            /// Reset sets this back to false, together with ExplodeCount.
            /// </summary>
            public bool ExplodeText;

            /// <summary>
            /// An int rather than a float, and Reset sets it back to 0 so each showing starts with
            /// no overlay.
            /// </summary>
            public int OverlayAlpha;
            public bool BackgroundDarkened;

            public int ExplodeCount;
            public int CycleCount;

            public bool PlayedGameOverMusic;
            public bool PlayedAnimation;

            public Vector3 G_StartPos;
            public Vector3 G_EndPos;
            public Vector3 G_Pos;
            public bool GAnimated;
            public int G_AnimCount;

            public Vector3 A_StartPos;
            public Vector3 A_EndPos;
            public Vector3 A_Pos;
            public bool AAnimated;
            public int A_AnimCount;

            public Vector3 M_StartPos;
            public Vector3 M_EndPos;
            public Vector3 M_Pos;
            public bool MAnimated;
            public int M_AnimCount;

            public Vector3 E_StartPos;
            public Vector3 E_EndPos;
            public Vector3 E_Pos;
            public bool EAnimated;
            public int E_AnimCount;

            public Vector3 O_StartPos;
            public Vector3 O_EndPos;
            public Vector3 O_Pos;
            public bool OAnimated;
            public int O_AnimCount;

            public Vector3 V_StartPos;
            public Vector3 V_EndPos;
            public Vector3 V_Pos;
            public bool VAnimated;
            public int V_AnimCount;

            /// <summary>
            /// The EE fields belong to the second E; the plain E fields are already used by the
            /// fourth letter, which Reset places at x = -12, while EE sits at x = 53.
            /// </summary>
            public Vector3 EE_StartPos;
            public Vector3 EE_EndPos;
            public Vector3 EE_Pos;
            public bool EEAnimated;
            public int EE_AnimCount;

            public Vector3 R_StartPos;
            public Vector3 R_EndPos;
            public Vector3 R_Pos;
            public bool RAnimated;
            public int R_AnimCount;

            // Explosion stuff
            public Vector3 GExplodeMove; public Vector3 GExplodeRot;
            /// <summary>
            /// These explosion fields follow the same letter order as the position groups above.
            /// </summary>
            public Vector3 AExplodeMove; public Vector3 AExplodeRot;
            public Vector3 MExplodeMove; public Vector3 MExplodeRot;
            public Vector3 EExplodeMove; public Vector3 EExplodeRot;
            public Vector3 OExplodeMove; public Vector3 OExplodeRot;
            public Vector3 VExplodeMove; public Vector3 VExplodeRot;
            public Vector3 EEExplodeMove; public Vector3 EEExplodeRot;
            public Vector3 RExplodeMove; public Vector3 RExplodeRot;
            // resting rotations
            public Vector3 GRot;
            public Vector3 ARot;
            public Vector3 MRot;
            public Vector3 ERot;
            public Vector3 ORot;
            public Vector3 VRot;
            public Vector3 EERot;
            public Vector3 RRot;

            /// <summary>
            /// Every letter starts at z = 125 and ends at z = -50, a 175-unit travel with y fixed
            /// at 0. The x values run -71, -51, -31, -12, 17, 35, 53, 71: steps of 18 to 20, apart
            /// from a 29-unit gap between E and O. The layout is symmetric about x = 0. Each
            /// current position is copied from its start, so the first draw shows every letter at
            /// its start point.
            /// </summary>
            public void Reset()
            {
                ExplodeText = false;
                ExplodeCount = 0;
                BackgroundDarkened = false;
                OverlayAlpha = 0;
                // Clearing this lets the game-over music be triggered again on the next showing.
                PlayedGameOverMusic = false;

                G_StartPos = new Vector3(-71, 0, 125);
                G_Pos = G_StartPos;
                G_EndPos = new Vector3(-71, 0, -50);
                GAnimated = false;
                G_AnimCount = 0;

                A_StartPos = new Vector3(-51, 0, 125);
                A_Pos = A_StartPos;
                A_EndPos = new Vector3(-51, 0, -50);
                AAnimated = false;
                A_AnimCount = 0;

                M_StartPos = new Vector3(-31, 0, 125);
                M_Pos = M_StartPos;
                M_EndPos = new Vector3(-31, 0, -50);
                MAnimated = false;
                M_AnimCount = 0;

                E_StartPos = new Vector3(-12, 0, 125);
                E_Pos = E_StartPos;
                E_EndPos = new Vector3(-12, 0, -50);
                EAnimated = false;
                E_AnimCount = 0;

                O_StartPos = new Vector3(17, 0, 125);
                O_Pos = O_StartPos;
                O_EndPos = new Vector3(17, 0, -50);
                OAnimated = false;
                O_AnimCount = 0;

                V_StartPos = new Vector3(35, 0, 125);
                V_Pos = V_StartPos;
                V_EndPos = new Vector3(35, 0, -50);
                VAnimated = false;
                V_AnimCount = 0;

                EE_StartPos = new Vector3(53, 0, 125);
                EE_Pos = EE_StartPos;
                EE_EndPos = new Vector3(53, 0, -50);
                EEAnimated = false;
                EE_AnimCount = 0;

                R_StartPos = new Vector3(71, 0, 125);
                R_Pos = R_StartPos;
                R_EndPos = new Vector3(71, 0, -50);
                RAnimated = false;
                R_AnimCount = 0;
            }
        }
    }
}
