/*
 * Builds a look-at camera. UpdateCamera turns the public position, target, up vector, field of
 * view, clip planes and aspectRatio into view and projection matrices, and FollowObject places the
 * eye at an offset around an object. StartShake sets a game-time deadline; until it passes,
 * UpdateCamera jitters eye and target. aspectRatio has no default here, so it must be set before a
 * projection is built.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace CameraClass
{  
    public class Camera
    {
        /*  VARIABLES AND CONSTANTS  */

        /* MATRICES FOR CAMERA  */

        // Camera view matrix
        public Matrix view;
        // Camera projection matrix
        public Matrix projection;


        // Position of the camera in world space 
        public Vector3 position = new Vector3(0, 30, 120);
        // Target Postion, where the camera is looking 
        public Vector3 target = new Vector3(0, 0, 0);
        // Up vector in world space 
        public Vector3 upVector = new Vector3(0, 1, 0);

        /// <summary>
        /// Jitter for eye and target, refreshed on each update; Y stays zero, so shake is
        /// horizontal only.
        /// </summary>
        Vector3 shakepos = new Vector3(0, 0, 0);
        Vector3 shaketar = new Vector3(0, 0, 0);

        private double TimeTillShakeStops = 0.0d;
        public bool ShakeActive = false;
        private int ShakeExtent = 0;

        public float near = 0.5f;
        public float far = 500;

        public float fov = MathHelper.ToRadians(45f);

        public float aspectRatio;

        public void StopShake()
        {
            ShakeActive = false;
        }

        public void StartShake(GameTime gtime, int timeout, int shakeextent = 0)
        {
            ShakeActive = true;
            // The deadline is absolute: a call at 10000 ms with timeout 500 gives 10500, and the
            // frame that first passes it still shakes.
            TimeTillShakeStops = gtime.TotalGameTime.TotalMilliseconds + timeout;
            ShakeExtent = shakeextent;
        }

        public void UpdateCamera(GameTime gtime)
        {
            Random RandomNumGen = new Random();

            // Next excludes its upper bound, so each offset lies in [-ShakeExtent, ShakeExtent-1];
            // an extent of 0 gives all zeros.
            shakepos.X = RandomNumGen.Next(-ShakeExtent, ShakeExtent);
            shakepos.Z = RandomNumGen.Next(-ShakeExtent, ShakeExtent);
            shaketar.X = RandomNumGen.Next(-ShakeExtent, ShakeExtent);
            shaketar.Z = RandomNumGen.Next(-ShakeExtent, ShakeExtent);

            if (ShakeActive)
            {
                view = Matrix.CreateLookAt(position + shakepos, target + shaketar, upVector);
                if (gtime.TotalGameTime.TotalMilliseconds > TimeTillShakeStops)
                {
                    ShakeActive = false;
                }
            }
            else
                view = Matrix.CreateLookAt(position, target, upVector);

            projection = Matrix.CreatePerspectiveFieldOfView(fov,
                aspectRatio, near, far);


        }
        public void FollowObject(Vector3 Offset, Vector3 Loc, float Angle)
        {
            // Angle arrives in degrees. An offset of (0,10,-30) at 90 degrees rotates to
            // (-30,10,0), and Loc (5,0,5) then moves it to (-25,10,5); the view still looks at the
            // target field, which this method leaves unchanged.
            Angle = MathHelper.ToRadians(Angle);

            Matrix rotationMatrix = Matrix.CreateRotationY(Angle);

            position = Vector3.Transform(Offset, rotationMatrix);
            position = Vector3.Transform(position, Matrix.CreateTranslation(Loc));

            view = Matrix.CreateLookAt(position, target, new Vector3(0.0f, 1.0f, 0.0f));
            projection = Matrix.CreatePerspectiveFieldOfView(fov, aspectRatio, near, far);
        }
    }
}
