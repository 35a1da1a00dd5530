/*
 * Configures the pulse cannon's shot particles: the "bullet3" texture, at most 5000 particles, a
 * lifetime near two seconds, grey-to-white tints, rotate speeds from -25 to 25 and additive
 * blending.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Particle3DSample
{
    /// <summary>
    /// Custom particle system for the pulse cannon effect.
    /// </summary>
    public class PulseCanonParticleSystem : ParticleSystem
    {
        public PulseCanonParticleSystem(Game game, ContentManager content) : base(game, content)
        { }


        /// <summary>
        /// Sets the particle system properties for the pulse cannon shots.
        /// </summary>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "bullet3";

            settings.MaxParticles = 5000;

            settings.Duration = TimeSpan.FromSeconds(2);
            settings.DurationRandomness = 0.25f;

            settings.MinHorizontalVelocity = -3;
            settings.MaxHorizontalVelocity = 3;

            // Both vertical limits are 0, so vertical velocity has no spread; only the horizontal
            // range of -3 to 3 varies.
            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;

            settings.EndVelocity = 1;

            settings.MinColor = Color.Gray;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -25;
            settings.MaxRotateSpeed = 25;

            // The start size limits are equal, so every particle begins at size 9, then ends
            // between 12 and 15.
            settings.MinStartSize = 9;
            settings.MaxStartSize = 9;

            settings.MinEndSize = 12;
            settings.MaxEndSize = 15;


            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.One;

        }
    }
}
