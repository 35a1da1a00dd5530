using System;
using Microsoft.Xna.Framework;

namespace Particle3DSample
{
    /// <summary>
    /// Helper for objects that want to leave particles in their wake.
    /// </summary>
    public class ParticleEmitter
    {
        /// <summary>
        /// Spawns particles along the path between successive positions at a steady rate,
        /// independent of frame rate.
        /// </summary>
        ParticleSystem particleSystem;


        float timeBetweenParticles;
        Vector3 previousPosition;

        float timeLeftOver;


        /// <summary>
        /// Constructs a new particle trail helper.
        /// </summary>
        public ParticleEmitter(ParticleSystem particleSystem,
                               float particlesPerSecond, Vector3 initialPosition)
        {
            this.particleSystem = particleSystem;

            // Seconds between particles: 50 per second gives 0.02. A rate of 0 makes this float
            // division infinite, so no particle is ever emitted.
            this.timeBetweenParticles = 1 / particlesPerSecond;
            this.previousPosition = initialPosition;
        }


        /// <summary>
        /// Updates an object's particle trail, given its new position.
        /// </summary>
        public void Update(GameTime gameTime, Vector3 newPosition)
        {
            if (gameTime == null)
                throw new ArgumentNullException("gameTime");


            float dt = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Skips a zero-length frame to avoid dividing by zero. previousPosition is still
            // updated below.
            if (dt > 0)
            {
                // One average velocity for the frame, given to every particle spawned in it.
                Vector3 velocity = (newPosition - previousPosition) / dt;


                // If we have enough time for at least one particle
                float timeToSpend = timeLeftOver + dt;
                // Starts negative so the first particle lands where the unfinished interval from
                // the last frame completes. Example: leftover 0.01, dt 0.05, interval 0.02 gives
                // particles at 0.01 and 0.03 (mu 0.2 and 0.6) and carries 0.02 forward.
                float currentTime = -timeLeftOver;

                // Strict comparison: time exactly equal to one interval is carried forward instead
                // of spent.
                while (timeToSpend > this.timeBetweenParticles)
                {
                    currentTime += timeBetweenParticles;
                    timeToSpend -= timeBetweenParticles;

                    float mu = currentTime / dt;
                    Vector3 position = Vector3.Lerp(previousPosition, newPosition, mu);

                    particleSystem.AddParticle(position, velocity);
                }

                timeLeftOver = timeToSpend;
            }

            previousPosition = newPosition;



        }
    }
}
