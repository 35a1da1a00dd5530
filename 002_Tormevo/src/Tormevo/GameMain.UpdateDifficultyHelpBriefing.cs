#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
#if CK_INCLUDE_COMPLETE
using Microsoft.Xna.Framework.GamerServices;
#endif
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameUtility;
#endregion

namespace Tormevo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary> 
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
        private void UpdateDifficultySelection(GameTime gameTime)
        {
            if (Screen_Difficulty.TransitionOut)
            {
                Screen_Difficulty.Animated = true;
                Screen_Difficulty.TransitionOutCount++;

                if (Screen_Difficulty.TransitionOutCount > 60)
                {
                    CurrentMenu = 7;
                    Screen_Difficulty = new Screen_DifficultyClass();
                    if (GameType != 3)
                    {
                        NewSinglePlayerGame(gameTime);
                    }
                    else
                    {
                        NewMultiPlayerGame(gameTime);
                    }
                    Screen_Mission.Reset(myPlayerInfo.Players[0].MissionNumber, GameType);
                    CurrentMenu = 1;
                }
            }

            TurnOffEngines();


            if (Screen_Difficulty.SelectionBarPosition.Y < Screen_Difficulty.SelectionBarTarget.Y)
            {
                Screen_Difficulty.SelectionBarPosition.Y += 2;
            }
            else if (Screen_Difficulty.SelectionBarPosition.Y > Screen_Difficulty.SelectionBarTarget.Y)
            {
                Screen_Difficulty.SelectionBarPosition.Y -= 2;
            }

            if (Math.Abs(Screen_Difficulty.SelectionBarPosition.Y - Screen_Difficulty.SelectionBarTarget.Y) < 10)
            {
                Screen_Difficulty.SelectionBarPosition.Y = Screen_Difficulty.SelectionBarTarget.Y;

                if (Screen_Difficulty.ActiveSelection == 0)
                {
                    if (Screen_Difficulty.Color_Play.A < 255)
                    {
                        byte nextalpha = (byte)(Screen_Difficulty.Color_Play.A + 10);
                        Screen_Difficulty.Color_Play = new Color(255, 255, 255, (int)nextalpha);
                    }
                    if (Screen_Difficulty.Color_Achievements.A > 155)
                    {
                        byte nextalpha = (byte)(Screen_Difficulty.Color_Achievements.A - 10);
                        Screen_Difficulty.Color_Achievements = new Color(255, 255, 255, (int)nextalpha);

                    }
                    if (Screen_Difficulty.Color_HelpAndOptions.A > 155)
                    {
                        byte nextalpha = (byte)(Screen_Difficulty.Color_HelpAndOptions.A - 10);
                        Screen_Difficulty.Color_HelpAndOptions = new Color(255, 255, 255, (int)nextalpha);

                    }
                    if (Screen_Difficulty.Color_ReturnToArcade.A > 155)
                    {
                        byte nextalpha = (byte)(Screen_Difficulty.Color_ReturnToArcade.A - 10);
                        Screen_Difficulty.Color_ReturnToArcade = new Color(255, 255, 255, (int)nextalpha);
                    }
                }
                else if (Screen_Difficulty.ActiveSelection == 1)
                {
                    if (Screen_Difficulty.Color_Achievements.A < 255)
                    {
                        byte nextalpha = (byte)(Screen_Difficulty.Color_Achievements.A + 10);
                        Screen_Difficulty.Color_Achievements = new Color(255, 255, 255, (int)nextalpha);
                    }
                    if (Screen_Difficulty.Color_Play.A > 155)
                    {
                        byte nextalpha = (byte)(Screen_Difficulty.Color_Play.A - 10);
                        Screen_Difficulty.Color_Play = new Color(255, 255, 255, (int)nextalpha);
                    }
                    if (Screen_Difficulty.Color_HelpAndOptions.A > 155)
                    {
                        byte nextalpha = (byte)(Screen_Difficulty.Color_HelpAndOptions.A - 10);
                        Screen_Difficulty.Color_HelpAndOptions = new Color(255, 255, 255, (int)nextalpha);

                    }
                    if (Screen_Difficulty.Color_ReturnToArcade.A > 155)
                    {

                        byte nextalpha = (byte)(Screen_Difficulty.Color_ReturnToArcade.A - 10);
                        Screen_Difficulty.Color_ReturnToArcade = new Color(255, 255, 255, (int)nextalpha);
                    }
                }
                else if (Screen_Difficulty.ActiveSelection == 2)
                {
                    if (Screen_Difficulty.Color_HelpAndOptions.A < 255)
                    {
                        byte nextalpha = (byte)(Screen_Difficulty.Color_HelpAndOptions.A + 10);
                        Screen_Difficulty.Color_HelpAndOptions = new Color(255, 255, 255, (int)nextalpha);
                    }
                    if (Screen_Difficulty.Color_Play.A > 155)
                    {
                        byte nextalpha = (byte)(Screen_Difficulty.Color_Play.A - 10);
                        Screen_Difficulty.Color_Play = new Color(255, 255, 255, (int)nextalpha);
                    }
                    if (Screen_Difficulty.Color_Achievements.A > 155)
                    {
                        byte nextalpha = (byte)(Screen_Difficulty.Color_Achievements.A - 10);
                        Screen_Difficulty.Color_Achievements = new Color(255, 255, 255, (int)nextalpha);

                    }
                    if (Screen_Difficulty.Color_ReturnToArcade.A > 155)
                    {

                        byte nextalpha = (byte)(Screen_Difficulty.Color_ReturnToArcade.A - 10);
                        Screen_Difficulty.Color_ReturnToArcade = new Color(255, 255, 255, (int)nextalpha);
                    }
                }
                else if (Screen_Difficulty.ActiveSelection == 3)
                {
                    if (Screen_Difficulty.Color_ReturnToArcade.A < 255)
                    {
                        byte nextalpha = (byte)(Screen_Difficulty.Color_ReturnToArcade.A + 10);
                        Screen_Difficulty.Color_ReturnToArcade = new Color(255, 255, 255, (int)nextalpha);
                    }
                    if (Screen_Difficulty.Color_Play.A > 155)
                    {
                        byte nextalpha = (byte)(Screen_Difficulty.Color_Play.A - 10);
                        Screen_Difficulty.Color_Play = new Color(255, 255, 255, (int)nextalpha);
                    }
                    if (Screen_Difficulty.Color_Achievements.A > 155)
                    {
                        byte nextalpha = (byte)(Screen_Difficulty.Color_Achievements.A - 10);
                        Screen_Difficulty.Color_Achievements = new Color(255, 255, 255, (int)nextalpha);

                    }
                    if (Screen_Difficulty.Color_HelpAndOptions.A > 155)
                    {
                        byte nextalpha = (byte)(Screen_Difficulty.Color_HelpAndOptions.A - 10);
                        Screen_Difficulty.Color_HelpAndOptions = new Color(255, 255, 255, (int)nextalpha);

                    }
                }
            }
        }

        private void UpdateHelp(GameTime gameTime)
        {
            if (!Screen_Help.MissionBriefingAnimated)
            {
                if (Screen_Help.MissionBriefingTitlePos.Y > -12)
                {
                    Screen_Help.MissionBriefingTitlePos.Y -= 1;

                    if (Screen_Help.MissionBriefingTitlePos.Y == -12)
                    {
                        soundBank.PlayCue("Homing");
                    }
                }
                else
                {

                    if (Screen_Help.boxscale < .7f)
                    {
                        Screen_Help.boxscale += .05f;
                    }
                    else if (Screen_Help.boxrot > 0)
                    {
                        Screen_Help.boxrot -= 4;
                    }
                    else
                    {
                        Screen_Help.MissionBriefingAnimated = true;
                        soundBank.PlayCue("Homing");
                    }
                }


            }
            else
            {
                if (Screen_Help.targetalpha < 1)
                    Screen_Help.targetalpha += .01f;
            }
        }

        private void UpdateMissionBriefing(GameTime gameTime)
        {
            if (cueIntroMusic == null)
            {
                cueIntroMusic = soundBank.GetCue("alien");
                cueIntroMusic.Play();
            }
            else if (cueIntroMusic.IsDisposed || !cueIntroMusic.IsPlaying)
            {
                cueIntroMusic = soundBank.GetCue("alien");
                cueIntroMusic.Play();
            }

            Screen_Mission.JetPosition.Z += 5;
            if (Screen_Mission.JetPosition.Z >= 100)
            {
                if (random.Next(0, 10000) > 9950)
                {
                    Screen_Mission.JetPosition.Z = -1500;
                }
            }
            else if (Screen_Mission.JetPosition.Z == -500)
            {
                soundBank.PlayCue("JetFlybyFast");

            }



            if (!Screen_Mission.MissionBriefingAnimated)
            {
                if (Screen_Mission.MissionBriefingTitlePos.Y > -12)
                {
                    Screen_Mission.MissionBriefingTitlePos.Y -= 1;

                    if (Screen_Mission.MissionBriefingTitlePos.Y == -12)
                    {
                        soundBank.PlayCue("Homing");
                    }
                }
                else
                {

                    if (Screen_Mission.boxscale < .7f)
                    {
                        Screen_Mission.boxscale += .05f;
                    }
                    else if (Screen_Mission.boxrot > 0)
                    {
                        Screen_Mission.boxrot -= 4;
                    }
                    else
                    {
                        Screen_Mission.MissionBriefingAnimated = true;
                        soundBank.PlayCue("Homing");
                    }
                }


            }
            else
            {
                if (Screen_Mission.targetalpha < 1)
                    Screen_Mission.targetalpha += .01f;
            }
        }
    }
}
