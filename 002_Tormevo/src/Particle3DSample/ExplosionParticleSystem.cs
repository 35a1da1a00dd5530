/*
 * Configures an explosion particle system by overriding the settings hook of the base
 * ParticleSystem. It uses the "explosion" texture in grey tones, spreads particles outward, sets
 * small start sizes and larger end sizes, and draws additively.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Particle3DSample
{
    /// <summary>
    /// Custom particle system for creating an explosion effect.
    /// </summary>
    public class ExplosionParticleSystem : ParticleSystem
    {
        public ExplosionParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }

        /// <summary>
        /// Set the properties that control the appearance of an explosion.
        /// </summary>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "explosion";
            // The 10000 cap is twice the bullet system's 5000.
            settings.MaxParticles = 10000;

            settings.Duration = TimeSpan.FromSeconds(1);

            settings.DurationRandomness = 1;

            // Both horizontal bounds are positive, 5 to 6, unlike the bullet system's symmetric -3
            // to 3; the vertical bounds, -5 to 5, are symmetric.
            settings.MinHorizontalVelocity = 5;
            settings.MaxHorizontalVelocity = 6;

            settings.MinVerticalVelocity =-5;
            settings.MaxVerticalVelocity = 5;

            settings.EndVelocity = 0;

            settings.MinColor = Color.DarkGray;
            settings.MaxColor = Color.Gray;

            // The start sizes of 3 to 5 sit well below the end sizes of 10 to 20, and the end
            // range is the wider of the two.
            settings.MinStartSize = 3;
            settings.MaxStartSize = 5;

            settings.MinEndSize = 10;
            settings.MaxEndSize = 20;

            // Use additive blending.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.One;
        }
    }
}
