/*
 * Keeps the state of several game screens in public fields of nested classes, and each class has a
 * Reset method that puts its colours, positions, flags and counters back to fixed starting values.
 * Two classes call Reset from their constructor; the others hold their initializer or default
 * values until Reset is called. Screen_MissionScreen.Reset also takes a mission and a game type
 * and picks map positions from them. Screen_MainGameScreen also maps a world-space target to a
 * screen position held inside a 64-pixel margin.
 */
using System;
using System.Resources;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Tormevo
{
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
        #region Structs

        partial class Screen_DifficultyClass
        {
            /// <summary>
            /// Alpha 0 makes the selection bar fully transparent at the start, while the four
            /// option colours are opaque white.
            /// </summary>
            public Color SelectionBar = new Color(255, 255, 255, 0);
            public Color Color_Play = new Color(255, 255, 255, 255);
            public Color Color_Achievements = new Color(255, 255, 255, 255);
            public Color Color_HelpAndOptions = new Color(255, 255, 255, 255);
            public Color Color_ReturnToArcade = new Color(255, 255, 255, 255);
            /// <summary>
            /// Play and HelpAndOptions start at x = -100, Achievements and ReturnToArcade at x =
            /// 100, and Position itself starts 100 units along z.
            /// </summary>
            public Vector3 Position = new Vector3(0f, 0f, 100f);
            public Vector3 Position_Play = new Vector3(-100f, 0f, 0f);
            public Vector3 Position_Achievements = new Vector3(100f, 0f, 0f);
            public Vector3 Position_HelpAndOptions = new Vector3(-100f, 0f, 0f);
            public Vector3 Position_ReturnToArcade = new Vector3(100f, 0f, 0f);

            public Color Color_DescBox = new Color(255, 255, 255, 0);
            public Color Color_DescText = new Color(255, 255, 255, 0);

            /// <summary>
            /// Calling Reset here gives a new instance the full state that Reset sets, not just the
            /// field initializers above.
            /// </summary>
            public Screen_DifficultyClass()
            {
                Reset();
            }

            /// <summary>
            /// Restores each named field to the same value as its initializer, plus the selection
            /// and transition state: ActiveSelection 0, no transition and every animation flag
            /// false. The selection bar's current and target positions are both set to (0, 7, 0),
            /// so they start equal.
            /// </summary>
            public void Reset()
            {
                Color_DescBox = new Color(255, 255, 255, 0);
                Color_DescText = new Color(255, 255, 255, 0);
                TransitionOut = false;
                TransitionOutCount = 0;
                Animated = false;
                Play_Animated = false;
                Achievements_Animated = false;
                HelpAndOptions_Animated = false;
                ReturnToArcade_Animated = false;
                SelectionBar = new Color(255, 255, 255, 0);
                Color_Play = new Color(255, 255, 255, 255);
                Color_Achievements = new Color(255, 255, 255, 255);
                Color_HelpAndOptions = new Color(255, 255, 255, 255);
                Color_ReturnToArcade = new Color(255, 255, 255, 255);
                Position = new Vector3(0f, 0f, 100f);
                Position_Play = new Vector3(-100f, 0f, 0f);
                Position_Achievements = new Vector3(100f, 0f, 0f);
                Position_HelpAndOptions = new Vector3(-100f, 0f, 0f);
                Position_ReturnToArcade = new Vector3(100f, 0f, 0f);
                ActiveSelection = 0;
                SelectionBarTarget = new Vector3(0f, 7f, 0f);
                SelectionBarPosition = new Vector3(0f, 7f, 0f);
                ActiveSelection = 0;
                TransitionOut = false;
                TransitionOutCount = 0;
            }
        }

        /// <summary>
        /// The constructor does nothing, so until Reset(mission, gametype) runs, fields keep their
        /// initializers: MissionBriefingTitlePos is (0, 0, 0) rather than Reset's (0, 25, 0), and
        /// PlayerSound is true rather than false. StartingPos and ObjectivePos stay zero until
        /// Reset is called with mission 0 or 1.
        /// </summary>
        class Screen_MissionScreen
        {
            public int helpscreen;

            /// <summary>
            /// Clears the briefing animation, timers and sprite state, then sets objective
            /// visibility from gametype and map positions from mission. Delay and SpriteID are not
            /// changed here.
            /// </summary>
            public void Reset(int mission, int gametype)
            {
                helpscreen = 0;
                JetPosition = new Vector3(-140f, 80f, -200f);
                MissionBriefingAnimated = false;
                MissionBriefingTitlePos = new Vector3(0f, 25f, 0f);
                rotation = 0f;
                FirstPointDrawn = false;
                FirstDelay = 0;
                IntroDrawn = false;
                StartingPointShown = false;
                // Only gametype 0 starts with the objective hidden; any other value, such as 1 or
                // -1, marks it as already shown.
                if (gametype != 0)
                {
                    ObjectiveShown = true;
                }
                else
                {
                    ObjectiveShown = false;
                }
                StartingPointTimeout = 0;
                ObjectiveTimeout = 0;
                DrawSprite = false;
                PlayerSound = false;
                SoundName = "";
                Alpha = 0;
                boxrot = 90;
                boxscale = 0;
                targetalpha = 0;
                // Only missions 0 and 1 have positions. Any other mission leaves StartingPos and
                // ObjectivePos as they were, so Reset(2, 0) after Reset(1, 0) keeps start (400, 5,
                // 369) and objective (1473, 5, 1505).
                if (mission == 0)
                {
                    StartingPos = new Vector3(215, 0, 220);
                    ObjectivePos = new Vector3(660, 5, 690);
                }
                else if (mission == 1)
                {
                    StartingPos = new Vector3(400,5,369);
                    ObjectivePos = new Vector3(1473,5,1505);
                }
            }

            public Screen_MissionScreen()
            {
            }

            public Vector3 JetPosition = new Vector3(-140f, 80f, -200f);
            
            public bool MissionBriefingAnimated;

            public Vector3 MissionBriefingTitlePos = new Vector3(0f, 0f, 0f);

            public float rotation;

            public bool IntroDrawn;

            public bool StartingPointShown;

            public bool ObjectiveShown;

            public double StartingPointTimeout;

            public double ObjectiveTimeout;

            public Vector3 ObjectivePos;

            public Vector3 StartingPos;

            public bool PlayerSound = true;

            public bool DrawSprite;

            public int SpriteID;

            public int Alpha;

            public bool FirstPointDrawn;
            public double FirstDelay;

            public string SoundName = "";

            /// <summary>
            /// Set only by this initializer; Reset leaves it at 2000.
            /// </summary>
            public double Delay = 2000;

            public float boxscale;

            public float targetalpha;

            public float boxrot = 90f;
        }

        /// <summary>
        /// Holds one group of fields per prefix, G, A, M, E, O, V, EE and R: start, end and current
        /// position, an animated flag and a counter, plus explode movement, explode rotation and
        /// rotation vectors. There is no constructor, so every field is zero or false until Reset
        /// runs.
        /// </summary>
        class Screen_GameOverScreen
        {
            public bool ExplodeText;

            public int OverlayAlpha;

            public bool BackgroundDarkened;

            public int ExplodeCount;

            public int CycleCount;

            public bool PlayedGameOverMusic;

            public bool PlayedAnimation;

            /// <summary>
            /// Puts every prefix at z = 125 with its end at z = -50 on the same x, spaced from x =
            /// -71 for G to x = 71 for R, and clears the flags and counters. CycleCount,
            /// PlayedAnimation and the explode and rotation vectors are not touched, so they keep
            /// their values from the previous run.
            /// </summary>
            public void Reset()
            {
                ExplodeText = false;
                ExplodeCount = 0;
                BackgroundDarkened = false;
                OverlayAlpha = 0;
                PlayedGameOverMusic = false;
                G_StartPos = new Vector3(-71f, 0f, 125f);
                // Vector3 is a struct, so this copies the start; later changes to G_Pos leave
                // G_StartPos intact for the next Reset. The same holds for every prefix below.
                G_Pos = G_StartPos;
                G_EndPos = new Vector3(-71f, 0f, -50f);
                GAnimated = false;
                G_AnimCount = 0;
                A_StartPos = new Vector3(-51f, 0f, 125f);
                A_Pos = A_StartPos;
                A_EndPos = new Vector3(-51f, 0f, -50f);
                AAnimated = false;
                A_AnimCount = 0;
                M_StartPos = new Vector3(-31f, 0f, 125f);
                M_Pos = M_StartPos;
                M_EndPos = new Vector3(-31f, 0f, -50f);
                MAnimated = false;
                M_AnimCount = 0;
                E_StartPos = new Vector3(-12f, 0f, 125f);
                E_Pos = E_StartPos;
                E_EndPos = new Vector3(-12f, 0f, -50f);
                EAnimated = false;
                E_AnimCount = 0;
                O_StartPos = new Vector3(17f, 0f, 125f);
                O_Pos = O_StartPos;
                O_EndPos = new Vector3(17f, 0f, -50f);
                OAnimated = false;
                O_AnimCount = 0;
                V_StartPos = new Vector3(35f, 0f, 125f);
                V_Pos = V_StartPos;
                V_EndPos = new Vector3(35f, 0f, -50f);
                VAnimated = false;
                V_AnimCount = 0;
                EE_StartPos = new Vector3(53f, 0f, 125f);
                EE_Pos = EE_StartPos;
                EE_EndPos = new Vector3(53f, 0f, -50f);
                EEAnimated = false;
                EE_AnimCount = 0;
                R_StartPos = new Vector3(71f, 0f, 125f);
                R_Pos = R_StartPos;
                R_EndPos = new Vector3(71f, 0f, -50f);
                RAnimated = false;
                R_AnimCount = 0;
            }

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

            public Vector3 GExplodeMove;
            public Vector3 GExplodeRot;
            public Vector3 AExplodeMove;
            public Vector3 AExplodeRot;
            public Vector3 MExplodeMove;
            public Vector3 MExplodeRot;
            public Vector3 EExplodeMove;
            public Vector3 EExplodeRot;
            public Vector3 OExplodeMove;
            public Vector3 OExplodeRot;
            public Vector3 VExplodeMove;
            public Vector3 VExplodeRot;
            public Vector3 EEExplodeMove;
            public Vector3 EEExplodeRot;
            public Vector3 RExplodeMove;
            public Vector3 RExplodeRot;

            public Vector3 GRot;
            public Vector3 ARot;
            public Vector3 MRot;
            public Vector3 ERot;
            public Vector3 ORot;
            public Vector3 VRot;
            public Vector3 EERot;
            public Vector3 RRot;
        }
        /// <summary>
        /// Like Screen_MissionScreen but without map points or timers. No constructor calls Reset,
        /// so MissionBriefingTitlePos starts at (0, 0, 0) and PlayerSound starts at true until
        /// Reset sets them to (0, 50, 0) and false.
        /// </summary>
        class Screen_MissionCompleteScreen
        {
            public Vector3 JetPosition = new Vector3(-140f, 80f, -200f);

            public bool MissionBriefingAnimated;

            public Vector3 MissionBriefingTitlePos = new Vector3(0f, 0f, 0f);

            public float rotation;

            public bool IntroDrawn;

            public bool PlayerSound = true;

            public int SpriteID;

            public int Alpha;

            public string SoundName = "";

            public int BackgroundFade;

            public float boxscale;

            public float targetalpha;

            public float boxrot = 90f;

            public int RoundTime;

            /// <summary>
            /// Also zeroes BackgroundFade and RoundTime; SpriteID is left as it was.
            /// </summary>
            public void Reset()
            {
                BackgroundFade = 0;
                JetPosition = new Vector3(-140f, 80f, -200f);
                MissionBriefingAnimated = false;
                MissionBriefingTitlePos = new Vector3(0f, 50f, 0f);
                rotation = 0f;
                IntroDrawn = false;
                PlayerSound = false;
                SoundName = "";
                Alpha = 0;
                boxrot = 90;
                boxscale = 0;
                targetalpha = 0;
                RoundTime = 0;
            }
        }

        /// <summary>
        /// The six vectors start at zero because the constructor calls Reset, and Reset can zero
        /// them again at any later point.
        /// </summary>
        class Screen_MainGameScreen
        {
            public Vector3 ReturnToBase;
            public Vector3 ReturnToBase2;
            public Vector3 HQTarget;
            public Vector3 HQTarget2;
            public Vector3 HQTarget3;
            public Vector3 HQTarget4;

            public Screen_MainGameScreen()
            {
                Reset();
            }

            public void Reset()
            {
                ReturnToBase = new Vector3(0f, 0, 0f);
                ReturnToBase2 = new Vector3(0f, 0f, 0f);
                HQTarget = new Vector3(0f,0f,0f);
                HQTarget2 = new Vector3(0f, 0f, 0f);
                HQTarget3 = new Vector3(0f, 0f, 0f);
                HQTarget4 = new Vector3(0f, 0f, 0f);
            }
            /// <summary>
            /// Projects targetpos with the camera's view and projection. If the result lies more
            /// than 64 pixels inside the viewport's left and right edges and between 64 and Height
            /// - 64 in Y, it is returned directly. Otherwise the method walks from start toward
            /// targetpos one world unit at a time. It returns the projection of the first step that
            /// leaves that margin, or of the step where the walked distance reaches the
            /// start-to-target distance. X in the result is relative to the viewport's left edge.
            /// </summary>
            public Vector3 CalculateScreenPos(Viewport view, Vector3 start, Vector3 targetpos, CameraClass.Camera camera, GraphicsDeviceManager GraphicsMan)
            {
                Vector3 ClampPos = new Vector3(0f,0f,0f);
                // ShortRay points from the target back to start, and its length is the total
                // distance the loop may walk; for example, start (0, 0, 0) and target (0, 0, 10)
                // give length 10.
                Vector3 ShortRay = start - targetpos;
                Vector3 Marker = ShortRay;
                Vector3 Ray = start;
                // get the direction
                Marker.Normalize();
                // reverse the direction
                Marker = Vector3.Negate(Marker);
                // project the targetpoint
                ClampPos = view.Project(targetpos, camera.projection, camera.view, Matrix.Identity);
                // In-bounds check with view.X, matching the loop condition below.
                if (ClampPos.X < view.X + view.Width-64 && ClampPos.X > 64+view.X && ClampPos.Y < view.Height-64 && ClampPos.Y > 64)
                {
                    // Only X is shifted by the viewport offset; Y is returned as projected.
                    ClampPos.X = ClampPos.X - view.X;
                    return ClampPos;   
                }
                else
                {
                    // Steps one world unit per pass. If start itself projects outside the margin
                    // the loop exits after a single step, and if the path never leaves the safe
                    // area the loop stops on reaching the target.
                    do
                    {
                        // Marker is a unit vector, so each pass moves exactly one unit. With start
                        // (0, 0, 0) and target (0, 0, 10), Ray goes to (0, 0, 1), then (0, 0, 2)
                        // and so on. If every point stays inside the margin, the loop ends at (0,
                        // 0, 10), where the walked length 10 is no longer below 10. For a distance
                        // of 10.5 it ends at 11, half a unit past the target.
                        Ray += Marker;
                        // The loop test below reads this projection, so the last point projected
                        // is the one returned.
                        ClampPos = view.Project(Ray,camera.projection, camera.view, Matrix.Identity); 
                    }
                    while (ClampPos.X < view.X + view.Width - 64 && ClampPos.X > 64+view.X && ClampPos.Y < view.Height - 64 && ClampPos.Y > 64 && (Ray - start).Length() < ShortRay.Length());
                    
                    // The viewport X offset is subtracted on both paths.
                    ClampPos.X = ClampPos.X - view.X;
                    // Z is the depth from Viewport.Project, between 0 and 1 for points between the
                    // near and far planes.
                    return ClampPos;
                }
            }
        }
        #endregion
    }
}
