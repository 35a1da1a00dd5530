/*
 * Describes a unit's arsenal as parallel arrays of 20 slots. One index ties together damage
 * against air and ground, ammo and its cap, availability, whether ammo is ignored, fire delay,
 * sound, name, and bullet speed, life, size and texture. The constructor fills slots 0 to 11, and
 * the two selectors split the slots into groups: primary choices come from 0 to 3 and secondary
 * choices from 4 to 8. Each selector moves to the next slot in its group that is active and either
 * has ammo or is infinite, wrapping back to the start of its group, and the name getters read the
 * current choice.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace GameUtility
{
    public class WeaponSystem
    {
        /// <summary>
        /// Every array below is indexed by the same weapon slot and has 20 entries. Slots 12 to 19
        /// keep the defaults: 0, false, null and a zero Vector2.
        /// </summary>
        public float[] WeaponDamageVersusAir;
        public float[] WeaponDamageVersusGround;
        public int[] WeaponAmmo;
        public int[] WeaponAmmoMax;
        public bool[] WeaponActive;
        public bool[] WeaponInfinite;
        public float[] FireDelay;
        public string[] WeaponSound;
        public string[] WeaponName;

        public float[] BulletSpeed;
        public int[] BulletLife;
        public Vector2[] BulletSize;
        public int[] BulletTexture;

        /// <summary>
        /// SelectedWeapon holds a primary slot and SelectedWeaponSecondary a secondary slot;
        /// SelectedWeapon2 and SelectedWeapon3 stay at 0 here.
        /// </summary>
        public int SelectedWeapon;
        public int SelectedWeapon2;
        public int SelectedWeapon3;
        public int SelectedWeaponSecondary;

        public WeaponSystem()
        {
            WeaponDamageVersusAir = new float[20];
            WeaponDamageVersusGround = new float[20];
            FireDelay = new float[20];
            BulletSpeed = new float[20];
            BulletLife = new int[20];
            BulletSize = new Vector2[20];
            WeaponAmmo = new int[20];
            WeaponAmmoMax = new int[20];
            WeaponActive = new bool[20];
            WeaponInfinite = new bool[20];
            WeaponSound = new string[20];
            WeaponName = new string[20];
            BulletTexture = new int[20];

            this.SelectedWeapon = 0;
            // Secondary starts on slot 4, which is active with 15 of 15 ammo, and primary starts
            // on slot 0, which is active and infinite, so both choices can be used from the start.
            this.SelectedWeaponSecondary = 4;

            int i = 0;

            // Slot 0 is the only primary slot active at start; because it is infinite, its ammo
            // count never blocks selection.
            this.WeaponDamageVersusAir[i] = 4f;
            this.WeaponDamageVersusGround[i] = 4f;
            BulletSpeed[i] = 3f;
            BulletSize[i] = new Vector2(4f, 4f);
            BulletLife[i] = 50;
            this.WeaponAmmo[i] = 99;
            this.WeaponAmmoMax[i] = 99;
            this.WeaponActive[i] = true;
            this.WeaponInfinite[i] = true;
            this.FireDelay[i] = 250f;
            this.WeaponSound[i] = "pulse";
            this.WeaponName[i] = "Cannon";
            this.BulletTexture[i] = 27;
            i++;
            // Slots 1 to 3 start inactive. Slot 2 is infinite but still cannot be picked until
            // WeaponActive[2] is set.
            this.WeaponDamageVersusAir[i] = 6f;
            this.WeaponDamageVersusGround[i] = 50f;
            BulletSpeed[i] = 2f;
            BulletSize[i] = new Vector2(6f, 6f);
            BulletLife[i] = 150;
            this.WeaponAmmo[i] = 0;
            this.WeaponAmmoMax[i] = 25;
            this.WeaponActive[i] = false;
            this.WeaponInfinite[i] = false;
            this.FireDelay[i] = 500f;
            this.WeaponSound[i] = "pulse";
            this.WeaponName[i] = "Heavy Cannon";
            this.BulletTexture[i] = 44;
            i++;
            this.WeaponDamageVersusAir[i] = 4f;
            this.WeaponDamageVersusGround[i] = 4f;
            BulletSpeed[i] = 3f;
            BulletSize[i] = new Vector2(2f, 2f);
            BulletLife[i] = 50;
            this.WeaponAmmo[i] = 0;
            this.WeaponAmmoMax[i] = 99;
            this.WeaponActive[i] = false;
            this.WeaponInfinite[i] = true;
            this.FireDelay[i] = 100f;
            this.WeaponSound[i] = "chaingun";
            this.WeaponName[i] = "Mini-gun";
            this.BulletTexture[i] = 25;
            i++;
            this.WeaponDamageVersusAir[i] = 10f;
            this.WeaponDamageVersusGround[i] = 20f;
            BulletSpeed[i] = 3f;
            BulletSize[i] = new Vector2(5f, 5f);
            BulletLife[i] = 50;
            this.WeaponAmmo[i] = 0;
            this.WeaponAmmoMax[i] = 40;
            this.WeaponActive[i] = false;
            this.WeaponInfinite[i] = false;
            this.FireDelay[i] = 150f;
            this.WeaponSound[i] = "pulse";
            this.WeaponName[i] = "Plasma";
            this.BulletTexture[i] = 43;
            i++;
            // Slots 4 to 8 leave BulletTexture at its default of 0.
            this.WeaponDamageVersusAir[i] = 0f;
            this.WeaponDamageVersusGround[i] = 100f;
            BulletSpeed[i] = 0f;
            BulletSize[i] = new Vector2(5f, 5f);
            BulletLife[i] = 50;
            this.WeaponAmmo[i] = 15;
            this.WeaponAmmoMax[i] = 15;
            this.WeaponActive[i] = true;
            this.WeaponInfinite[i] = false;
            this.FireDelay[i] = 250f;
            this.WeaponSound[i] = "pulse";
            this.WeaponName[i] = "Bombs";
            i++;
            this.WeaponDamageVersusAir[i] = 10f;
            this.WeaponDamageVersusGround[i] = 100f;
            BulletSpeed[i] = 3f;
            BulletSize[i] = new Vector2(5f, 5f);
            BulletLife[i] = 50;
            this.WeaponAmmo[i] = 0;
            this.WeaponAmmoMax[i] = 40;
            this.WeaponActive[i] = false;
            this.WeaponInfinite[i] = false;
            this.FireDelay[i] = 250f;
            this.WeaponSound[i] = "RocketsLo";
            this.WeaponName[i] = "Missiles";
            i++;
            this.WeaponDamageVersusAir[i] = 0f;
            this.WeaponDamageVersusGround[i] = 1000f;
            BulletSpeed[i] = 0f;
            BulletSize[i] = new Vector2(5f, 5f);
            BulletLife[i] = 50;
            this.WeaponAmmo[i] = 0;
            this.WeaponAmmoMax[i] = 3;
            this.WeaponActive[i] = false;
            this.WeaponInfinite[i] = false;
            this.FireDelay[i] = 150f;
            this.WeaponSound[i] = "pulse";
            this.WeaponName[i] = "NUKE";
            i++;
            this.WeaponDamageVersusAir[i] = 0f;
            this.WeaponDamageVersusGround[i] = 100f;
            BulletSpeed[i] = 0f;
            BulletSize[i] = new Vector2(5f, 5f);
            BulletLife[i] = 1;
            this.WeaponAmmo[i] = 0;
            this.WeaponAmmoMax[i] = 3;
            this.WeaponActive[i] = false;
            this.WeaponInfinite[i] = false;
            this.FireDelay[i] = 1000f;
            this.WeaponSound[i] = "pulse";
            this.WeaponName[i] = "EMP";
            i++;
            this.WeaponDamageVersusAir[i] = 0f;
            this.WeaponDamageVersusGround[i] = 100f;
            BulletSpeed[i] = 3f;
            BulletSize[i] = new Vector2(5f, 5f);
            BulletLife[i] = 50;
            this.WeaponAmmo[i] = 0;
            this.WeaponAmmoMax[i] = 3;
            this.WeaponActive[i] = false;
            this.WeaponInfinite[i] = false;
            this.FireDelay[i] = 150f;
            this.WeaponSound[i] = "pulse";
            this.WeaponName[i] = "Cluster";

            i++;

            // Slots 9 to 11 lie outside both selector ranges, so neither SelectNextWeapon nor
            // SelectNextWeaponSecondary ever chooses them. Slot 9 starts inactive despite its full
            // 99 ammo.
            this.WeaponDamageVersusAir[i] = 8f;
            this.WeaponDamageVersusGround[i] = 8f;
            BulletSpeed[i] = 3f;
            BulletSize[i] = new Vector2(4f, 4f);
            BulletLife[i] = 50;
            this.WeaponAmmo[i] = 99;
            this.WeaponAmmoMax[i] = 99;
            this.WeaponActive[i] = false;
            this.WeaponInfinite[i] = true;
            this.FireDelay[i] = 250f;
            this.WeaponSound[i] = "pulse";
            this.WeaponName[i] = "Cannon";
            this.BulletTexture[i] = 27;
            i++;
            this.WeaponDamageVersusAir[i] = 10f;
            this.WeaponDamageVersusGround[i] = 10f;
            BulletSpeed[i] = 2f;
            BulletSize[i] = new Vector2(6f, 6f);
            BulletLife[i] = 150;
            this.WeaponAmmo[i] = 0;
            this.WeaponAmmoMax[i] = 25;
            this.WeaponActive[i] = false;
            this.WeaponInfinite[i] = false;
            this.FireDelay[i] = 500f;
            this.WeaponSound[i] = "AIFire";
            this.WeaponName[i] = "Heavy Cannon";
            this.BulletTexture[i] = 44;
            i++;
            this.WeaponDamageVersusAir[i] = 20f;
            this.WeaponDamageVersusGround[i] = 5f;
            BulletSpeed[i] = 2f;
            BulletSize[i] = new Vector2(6f, 6f);
            BulletLife[i] = 150;
            this.WeaponAmmo[i] = 0;
            this.WeaponAmmoMax[i] = 25;
            this.WeaponActive[i] = false;
            this.WeaponInfinite[i] = false;
            this.FireDelay[i] = 250f;
            this.WeaponSound[i] = "AIFire";
            this.WeaponName[i] = "Heavy Cannon";
            this.BulletTexture[i] = 44;
            i++;
        }

        /// <summary>
        /// Searches upward from the current slot and then again from 0. On slot 0, with slot 1
        /// active but empty and slot 2 active and infinite, slot 1 is skipped and slot 2 is chosen.
        /// From slot 3, the upward scan finds nothing in 0 to 3, and the fallback returns to slot
        /// 0. If no slot qualifies, the selection is left unchanged, even when the current slot is
        /// empty.
        /// </summary>
        public void SelectNextWeapon()
        {
            bool bFound = false;
            // The scans cover indices 0 to 8 and filter by index, so they read the flags of
            // secondary slots but never select them. Starting from 8 restarts at 0, which gives
            // the same scan as the fallback below.
            if (this.SelectedWeapon == 8)
            {
                for (int i = 0; i < 9; ++i)
                {
                    if (this.WeaponActive[i])
                    {
                        if (this.WeaponAmmo[i] > 0 || this.WeaponInfinite[i])
                        {
                            if (i == 0 || i == 1 || i == 2 || i == 3)
                            {
                                this.SelectedWeapon = i;
                                bFound = true;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                for (int i = this.SelectedWeapon + 1; i < 9; ++i)
                {
                    if (this.WeaponActive[i])
                    {
                        if (this.WeaponAmmo[i] > 0 || this.WeaponInfinite[i])
                        {
                            if (i == 0 || i == 1 || i == 2 || i == 3)
                            {
                                this.SelectedWeapon = i;
                                bFound = true;
                                break;
                            }
                        }
                    }
                }
            }

            // Runs only when the upward scan found nothing, and can land back on the current slot
            // if it is the only one that qualifies.
            if (!bFound)
            {
                for (int i = 0; i < 9; ++i)
                {
                    if (this.WeaponActive[i])
                    {
                        if (this.WeaponAmmo[i] > 0 || this.WeaponInfinite[i])
                        {
                            if (i == 0 || i == 1 || i == 2 || i == 3)
                            {
                                this.SelectedWeapon = i;
                                bFound = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same search as SelectNextWeapon, over slots 4 to 8. On slot 4 with slot 5 active and
        /// holding 10 ammo, the next call picks 5. If 5 then runs out while 6 to 8 stay inactive,
        /// the following call falls back to 4 when slot 4 still has ammo; from 8, the scan restarts
        /// at 0 and the filter skips ahead to 4.
        /// </summary>
        public void SelectNextWeaponSecondary()
        {
            bool bFound = false;
            if (this.SelectedWeaponSecondary == 8)
            {
                for (int i = 0; i < 9; ++i)
                {
                    if (this.WeaponActive[i])
                    {
                        if (this.WeaponAmmo[i] > 0 || this.WeaponInfinite[i])
                        {
                            if (i == 4 || i == 5 || i == 6 || i == 7 || i == 8)
                            {
                                this.SelectedWeaponSecondary = i;
                                bFound = true;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                for (int i = this.SelectedWeaponSecondary + 1; i < 9; ++i)
                {
                    if (this.WeaponActive[i])
                    {
                        if (this.WeaponAmmo[i] > 0 || this.WeaponInfinite[i])
                        {
                            if (i == 4 || i == 5 || i == 6 || i == 7 || i == 8)
                            {
                                this.SelectedWeaponSecondary = i;
                                bFound = true;
                                break;
                            }
                        }
                    }
                }
            }

            if (!bFound)
            {
                for (int i = 0; i < 9; ++i)
                {
                    if (this.WeaponActive[i])
                    {
                        if (this.WeaponAmmo[i] > 0 || this.WeaponInfinite[i])
                        {
                            if (i == 4 || i == 5 || i == 6 || i == 7 || i == 8)
                            {
                                this.SelectedWeaponSecondary = i;
                                bFound = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        public int GetSelectedWeapon()
        {
            return this.SelectedWeapon;
        }

        public int GetSelectedWeaponSecondary()
        {
            return this.SelectedWeaponSecondary;
        }

        /// <summary>
        /// Returns null while SelectedWeapon points at slots 12 to 19, which have no name, and
        /// throws outside 0 to 19.
        /// </summary>
        public String GetSelectedWeaponName()
        {
            return this.WeaponName[this.SelectedWeapon];
        }

        public String GetSelectedWeaponNameSecondary()
        {
            return this.WeaponName[this.SelectedWeaponSecondary];
        }
    }



}
