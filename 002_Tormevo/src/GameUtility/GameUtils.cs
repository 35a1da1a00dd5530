/*
 * Stateless helpers for unit control and the HUD: scaling a value into a bar length, turning a
 * stick or target position into a heading in degrees, limiting how far a unit may turn per call,
 * placing an inset screen rectangle and grouping score digits with commas. The three heading
 * methods share one conversion: an atan2 result in the X/Z ground plane is shifted by 180 to give
 * 0 up to 360. The two turn methods then compare that heading with the unit's angle through
 * getAngleDifference and clamp the result.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace GameUtility
{
    class GameUtils
    {
        /// <summary>
        /// Maps current out of max onto 0 to relmax, truncating toward zero: max 200, current 50,
        /// relmax 120 gives 0.25 * 120 = 30. Zero or negative current returns 0 before any
        /// division, and values above max are not clamped, so 300 of 200 gives 180.
        /// </summary>
        public int GetRelativeSize(int max, int current, int relmax)
        {
            if (current <= 0)
            {
                return 0;
            }

            float percent = (float)current / (float)max;
            int value = (int)((float)relmax * percent);

            return value;
        }

        /// <summary>
        /// Returns the signed turn from baseAngle to targetAngle, both 0 to 360 degrees, taking the
        /// short way across the wrap. Base 350, target 10: target is below 170, so it is lifted by
        /// 360 and the change is 370 - 350 = 20. Base 10, target 350: target exceeds 190, so it is
        /// lowered by 360 and the change is -10 - 10 = -20.
        /// </summary>
        public float getAngleDifference(float baseAngle, float targetAngle)
        {
            float change;

            if (baseAngle + 180f > 360f)
            {
                if (targetAngle > 180f)
                {
                    change = targetAngle - baseAngle;
                }
                else if (targetAngle < baseAngle - 180f)
                {
                    change = (targetAngle + 360f) - baseAngle;
                }
                else
                {
                    change = targetAngle - baseAngle;
                }
            }
            else
            {
                if (targetAngle > 180f + baseAngle)
                {
                    change = (targetAngle - 360f) - (baseAngle);
                }
                else
                {
                    change = targetAngle - baseAngle;
                }
            }

            return change;
        }

        /// <summary>
        /// The target is the unit's X/Z position offset by the stick, with thumbY subtracted so
        /// that positive stick Y points toward decreasing Z. The heading from unit to target is
        /// then compared with unitAngle, and the difference is clamped to plus or minus maxChange.
        /// </summary>
        public float getAngleChange(float thumbX, float thumbY, Vector3 UnitPosition, float unitAngle, float maxChange)
        {
            Vector2 targetPosition;
            Vector2 shootPosition;

            shootPosition = new Vector2(UnitPosition.X, UnitPosition.Z);
            targetPosition = new Vector2(UnitPosition.X, UnitPosition.Z);
            targetPosition.X += thumbX;
            targetPosition.Y -= thumbY;

            //calculte angle value
            double angleradians = Math.Atan2(shootPosition.Y - targetPosition.Y, shootPosition.X - targetPosition.X);
            // atan2 gives the direction from target to unit; adding 180 reverses it into 0 to 360.
            // Stick (1, 0) gives 180 + 180 = 360, folded to 0 below; stick (0, 1) gives 270; a
            // centred stick gives atan2(0, 0) = 0, so 180.
            float angle = (float)(180 + (angleradians * (180 / Math.PI)));

            if (angle == 360f)
            {
                angle = 0f;
            }

            if (angle > 360f)
            {
                angle -= 360f;
            }

            float amove = getAngleDifference(unitAngle, angle);

            float fSendAngle = 0f;

            // amove -30 with maxChange 5 gives -5, and amove 3 gives 3. An amove of exactly 0
            // leaves the result at 0.
            if (amove < 0f)
            {
                fSendAngle = (float)Math.Max(-maxChange, amove);
            }
            else if (amove > 0f)
            {
                fSendAngle = (float)Math.Min(maxChange, amove);
            }

            //do not let this exceed maximum rate of change
            if (fSendAngle > maxChange)
            {
                fSendAngle = maxChange;
            }

            //turn off moves less than 2 degrees
            if (Math.Abs(fSendAngle) < 2f)
            {
                // amove 1.5 becomes 0 here. With maxChange below 2, every turn ends as 0, because
                // the clamped value never reaches 2.
                fSendAngle = 0f;
            }

            return fSendAngle;
        }

        /// <summary>
        /// Same clamp and dead zone as getAngleChange, but thumbX and thumbY form an absolute X/Z
        /// point and thumbY is added, not subtracted. A point directly at +X from the unit gives
        /// heading 0.
        /// </summary>
        public float getTargetAngleChange(float thumbX, float thumbY, Vector3 UnitPosition, float unitAngle, float maxChange)
        {
            Vector2 targetPosition;
            Vector2 shootPosition;

            shootPosition = new Vector2(UnitPosition.X, UnitPosition.Z);
            targetPosition = new Vector2(0, 0);
            targetPosition.X += thumbX;
            targetPosition.Y += thumbY;

            //calculte angle value
            double angleradians = Math.Atan2(shootPosition.Y - targetPosition.Y, shootPosition.X - targetPosition.X);
            float angle = (float)(180 + (angleradians * (180 / Math.PI)));

            if (angle == 360f)
            {
                angle = 0f;
            }

            if (angle > 360f)
            {
                angle -= 360f;
            }

            float amove = getAngleDifference(unitAngle, angle);

            float fSendAngle = 0f;

            if (amove < 0f)
            {
                fSendAngle = (float)Math.Max(-maxChange, amove);
            }
            else if (amove > 0f)
            {
                fSendAngle = (float)Math.Min(maxChange, amove);
            }

            //do not let this exceed maximum rate of change
            if (fSendAngle > maxChange)
            {
                fSendAngle = maxChange;
            }

            //turn off moves less than 2 degrees
            if (Math.Abs(fSendAngle) < 2f)
            {
                fSendAngle = 0f;
            }

            return fSendAngle;
        }

        /// <summary>
        /// Heading from the unit to the absolute point (thumbX, thumbY), computed as in
        /// getTargetAngleChange and then negated, so the result lies from -360 to 0. A point at +Z
        /// gives atan2(-d, 0) = -90, heading 90, returned as -90.
        /// </summary>
        public float getTargetAngle(float thumbX, float thumbY, Vector3 UnitPosition)
        {
            Vector2 targetPosition;
            Vector2 shootPosition;

            shootPosition = new Vector2(UnitPosition.X, UnitPosition.Z);
            targetPosition = new Vector2(0, 0);
            targetPosition.X += thumbX;
            targetPosition.Y += thumbY;

            //calculte angle value
            double angleradians = Math.Atan2(shootPosition.Y - targetPosition.Y, shootPosition.X - targetPosition.X);
            float angle = (float)(180 + (angleradians * (180 / Math.PI)));

            if (angle == 360f)
            {
                angle = 0f;
            }

            if (angle > 360f)
            {
                angle -= 360f;
            }

            angle = -angle;

            return angle;
        }

        /// <summary>
        /// Offsets are 5% of the viewport width and height, and the size is 90% of each; a 1280 by
        /// 720 viewport starts at (64, 36). The viewport's own X and Y are not added.
        /// </summary>
        public Rectangle GetTitleSafeArea(float percent, GraphicsDeviceManager graphics)
        {
            Rectangle retval = new Rectangle(
                   graphics.GraphicsDevice.Viewport.X,
                   graphics.GraphicsDevice.Viewport.Y,
                   graphics.GraphicsDevice.Viewport.Width,
                   graphics.GraphicsDevice.Viewport.Height);
           return new Rectangle(
              (int)(.05f * graphics.GraphicsDevice.Viewport.Width),
              (int)(.05f * graphics.GraphicsDevice.Viewport.Height),
              (int)(.9f * graphics.GraphicsDevice.Viewport.Width),
              (int)(.9f * graphics.GraphicsDevice.Viewport.Height));
        }

        /// <summary>
        /// Inserts commas at fixed positions for string lengths 4 to 9. For 1234567, the first
        /// insert gives 1,234567 and the insert at 5 counts that comma, giving 1,234,567. Shorter
        /// strings, and strings of 10 or more characters, are returned unchanged; the length
        /// includes any minus sign.
        /// </summary>
        public string AddCommas(int value)
        {
            string strValue = value.ToString();
            if (strValue.Length == 4)
            {
                strValue = strValue.Insert(1, ",");
            }
            else if (strValue.Length == 5)
            {
                strValue = strValue.Insert(2, ",");
            }
            else if (strValue.Length == 6)
            {
                strValue = strValue.Insert(3, ",");
            }
            else if (strValue.Length == 7)
            {
                strValue = strValue.Insert(1, ",");
                strValue = strValue.Insert(5, ",");
            }
            else if (strValue.Length == 8)
            {
                strValue = strValue.Insert(2, ",");
                strValue = strValue.Insert(6, ",");
            }
            else if (strValue.Length == 9)
            {
                strValue = strValue.Insert(3, ",");
                strValue = strValue.Insert(7, ",");
            }
            return strValue;
        }
    }
}
