/*
 * Holds the animation and sound state of the mission-complete screen. Reset puts back the jet
 * position, title position, rotation, fade, alpha and box values for a fresh showing. Some field
 * initializers differ from Reset: the title starts at y = 0 but Reset moves it to y = 50, and
 * PlayerSound starts true but Reset sets it false. SpriteID is left as it was by Reset.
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
        class Screen_MissionCompleteScreen
        {
            public Vector3 JetPosition = new Vector3(-140, 80, -200);
            public bool MissionBriefingAnimated = false;
            public Vector3 MissionBriefingTitlePos = new Vector3(0, 0, 0);
            public float rotation = 0.0f;
            public bool IntroDrawn = false;
            public bool PlayerSound = true;
            public string SoundName = "";
            public int SpriteID;
            public int Alpha = 0;
            public int BackgroundFade = 0;

            /// <summary>
            /// boxscale and boxrot are reset together, to 0 and 90, so the box begins unscaled and
            /// turned by 90.
            /// </summary>
            public float boxscale = 0.0f;
            public float boxrot = 90.0f;

            public float targetalpha = 0.0f;

            /// <summary>
            /// Reset clears this to 0.
            /// </summary>
            public int RoundTime = 0;

            public void Reset()
            {
                BackgroundFade = 0;
                JetPosition = new Vector3(-140, 80, -200);
                MissionBriefingAnimated = false;
                MissionBriefingTitlePos = new Vector3(0, 50, 0);
                rotation = 0.0f;
                IntroDrawn = false;
                PlayerSound = false;
                SoundName = "";
                Alpha = 0;
                boxrot = 90.0f;
                boxscale = 0.0f;
                targetalpha = 0.0f;
                RoundTime = 0;
            }
        }
    }
}
