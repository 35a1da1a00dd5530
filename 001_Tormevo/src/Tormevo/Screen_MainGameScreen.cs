/*
 * Holds main-game screen values and a helper that finds a screen position for a target. The six
 * vectors start at the origin, and the constructor calls Reset to set them there.
 * CalculateScreenPos projects the target with the camera. If the projected point lies inside the
 * viewport less a 64-pixel margin, it is returned as is. Otherwise the helper walks from the start
 * point toward the target until the projection leaves that margin.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Particle3DSample;
using System.Xml.Linq;
using CameraClass;

namespace Tormevo
{
    public partial class GameMain : Microsoft.Xna.Framework.Game
    {
        class Screen_MainGameScreen
        {
            public Vector3 ReturnToBase = new Vector3(0, 0, 0);
            public Vector3 ReturnToBase2 = new Vector3(0, 0, 0);
            public Vector3 HQTarget = new Vector3(0, 0, 0);
            public Vector3 HQTarget2 = new Vector3(0, 0, 0);
            public Vector3 HQTarget3 = new Vector3(0, 0, 0);
            public Vector3 HQTarget4 = new Vector3(0, 0, 0);

            public Screen_MainGameScreen()
            {
                Reset();
            }

            public void Reset()
            {
                ReturnToBase = new Vector3(0, 0, 0);
                ReturnToBase2 = new Vector3(0, 0, 0);
                HQTarget = new Vector3(0, 0, 0);
                HQTarget2 = new Vector3(0, 0, 0);
                HQTarget3 = new Vector3(0, 0, 0);
                HQTarget4 = new Vector3(0, 0, 0);
            }

            public Vector3 CalculateScreenPos(Viewport view, Vector3 start, Vector3 targetpos, Camera camera, GraphicsDeviceManager GraphicsMan)
            {
                Vector3 screenpos = new Vector3(0, 0, 0);

                // dir points from the target back to start; dir2 becomes its unit-length negation,
                // so each step moves curPos one world unit toward the target.
                Vector3 dir = start - targetpos;
                Vector3 dir2 = dir;
                Vector3 curPos = start;

                dir2.Normalize();
                dir2 = Vector3.Negate(dir2);


                screenpos = view.Project(targetpos, camera.projection, camera.view, Matrix.Identity);
                // The Y bounds are tested against 64 and view.Height - 64 with no view.Y offset,
                // which is why only X is made relative when returning.
                if (screenpos.X < view.X + view.Width - 64 && screenpos.X > 64 + view.X && screenpos.Y < view.Height - 64 && screenpos.Y > 64)
                {
                    // screen pos only needs X made relative to the viewport
                    screenpos.X = screenpos.X - view.X;
                    return screenpos;
                }

                // As a do-while loop, it always takes at least one step. It stops at the first
                // projected point outside the margin, or once the distance walked reaches the
                // start-to-target distance. For example, a target 100 units away takes at most
                // about 100 projections.
                do
                {
                    curPos = curPos + dir2;
                    screenpos = view.Project(curPos, camera.projection, camera.view, Matrix.Identity);

                }
                while (screenpos.X < view.X + view.Width - 64 && screenpos.X > 64 + view.X && screenpos.Y < view.Height - 64 && screenpos.Y > 64 && (curPos - start).Length() < dir.Length());


                // If the loop ended on distance rather than on leaving the margin, this is the
                // last step's projection, which can still lie inside the margin.
                screenpos.X = screenpos.X - view.X;
                return screenpos;
            }

        }
    }
}
