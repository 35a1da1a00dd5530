/*
 * Prepares the mission briefing screen through Reset, which takes a mission number and a game
 * type. Reset returns the jet, title, timers, sprite, sound and box values to their starting
 * states. The game type decides whether the objective still has to be shown, and the mission
 * number picks the starting and objective positions. Delay and the field initializers are not
 * touched by Reset.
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
        partial class Screen_MissionScreen
        {
            public Vector3 JetPosition = new Vector3(-140, 80, -200);
            public Vector3 MissionBriefingTitlePos = new Vector3(0, 0, 0);

            public bool PlayerSound = true;
            public string SoundName = "";

            public double Delay = 2000;
            public float boxrot = 90.0f;

            public void Reset(int mission, int gametype)
            {
                helpscreen = 0;
                JetPosition = new Vector3(-140, 80, -200);
                MissionBriefingAnimated = false;
                MissionBriefingTitlePos = new Vector3(0, 25, 0);
                rotation = 0.0f;
                FirstPointDrawn = false;
                FirstDelay = 0;
                IntroDrawn = false;
                StartingPointShown = false;
                // With game type 0, the objective is marked not yet shown; any other game type
                // marks it as already shown, so it is treated as done from the start.
                if (gametype == 0)
                {
                    ObjectiveShown = false;
                }
                else
                {
                    ObjectiveShown = true;
                }
                // Both timeouts are cleared here as well, so each briefing starts its waits at
                // zero.
                StartingPointTimeout = 0;
                ObjectiveTimeout = 0;
                DrawSprite = false;
                PlayerSound = false;
                SoundName = "";
                Alpha = 0;
                boxrot = 90.0f;
                boxscale = 0.0f;
                targetalpha = 0.0f;

                // Only missions 0 and 1 assign positions. Any other mission value leaves
                // StartingPos and ObjectivePos as they were. For mission 1, the objective lies
                // about 1073 units from the start along x and 1136 along z.
                if (mission == 0)
                {
                    StartingPos = new Vector3(215, 0, 220);
                    ObjectivePos = new Vector3(660, 5, 690);
                }
                else if (mission == 1)
                {
                    StartingPos = new Vector3(400, 5, 369);
                    ObjectivePos = new Vector3(1473, 5, 1505);
                }
            }
        }
    }
}
