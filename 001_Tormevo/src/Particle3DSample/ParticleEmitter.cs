using System;
using Microsoft.Xna.Framework;

namespace Particle3DSample
{
    /// <summary>
    /// Emits particles at a steady rate along the path of a moving point, independent of frame
    /// rate.
    /// </summary>
    public class ParticleEmitter
    {
        ParticleSystem particleSystem;

        float timeBetweenParticles;

        Vector3 previousPosition;

        /// <summary>
        /// Time carried over from earlier frames that was not yet enough for another particle.
        /// </summary>
        float timeLeftOver;

        public ParticleEmitter(ParticleSystem particleSystem,
                               float particlesPerSecond, Vector3 initialPosition)
        {
            this.particleSystem = particleSystem;

            // For example, 20 particles per second gives 0.05 s. particlesPerSecond must be
            // positive: zero makes the interval infinite, so nothing is ever emitted.
            timeBetweenParticles = 1 / particlesPerSecond;

            previousPosition = initialPosition;
        }

        public void Update(GameTime gameTime, Vector3 newPosition)
        {
            if (gameTime == null)
                throw new ArgumentNullException("gameTime");
            float elapsedTime = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Skipping zero-length frames avoids dividing by zero in both the velocity and mu.
            if (elapsedTime > 0)
            {
                // Work out the average velocity of the emitter over the last time interval.
                Vector3 velocity = (newPosition - previousPosition) / elapsedTime;

                // Starting at minus the carried-over time places the first particle exactly one
                // interval after the last one emitted. For example, with an interval of 0.05, a
                // leftover of 0.02 and an elapsed time of 0.1, particles fall at 0.03 and 0.08 (mu
                // 0.3 and 0.8), and 0.02 carries over again.
                float currentTime = -timeLeftOver;
                timeLeftOver += elapsedTime;

                // A strict comparison means that when the remainder exactly equals the interval,
                // that particle waits for the next frame.
                while (timeLeftOver > timeBetweenParticles)
                {
                    currentTime += timeBetweenParticles;
                    timeLeftOver -= timeBetweenParticles;

                    // As we create each particle, it is given an initial position
                    // somewhere in between the previous and current emitter positions.
                    float mu = currentTime / elapsedTime;

                    Vector3 pos = Vector3.Lerp(previousPosition, newPosition, mu);

                    particleSystem.AddParticle(pos, velocity);
                }
            }

            // This runs even when no time elapsed, so a jump made during a zero-length frame is
            // not smeared across the next frame's particles.
            previousPosition = newPosition;
        }

    }

}
