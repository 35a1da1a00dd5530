/*
 * Sets up the particle system used for hit effects by overriding the ParticleSystem settings hook;
 * the constructor only forwards the game and content manager to the base class, so all of the
 * tuning happens in InitializeSettings.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Particle3DSample
{
    // Custom particle system for hit effect
    class HitFXParticleSystem : ParticleSystem
    {
        public HitFXParticleSystem(Game game, Microsoft.Xna.Framework.Content.ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "energyball";

            settings.MaxParticles = 10000;

            settings.Duration = TimeSpan.FromSeconds(1);
            settings.DurationRandomness = 1;

            settings.MinHorizontalVelocity = 5;
            settings.MaxHorizontalVelocity = 6;

            // The vertical range straddles zero, from -5 to 5, so particles can leave moving up or
            // down, while horizontal speed stays in the narrow 5 to 6 band.
            settings.MinVerticalVelocity = -5;
            settings.MaxVerticalVelocity = 5;
            settings.EndVelocity = 0;

            settings.MinColor = Color.DarkGray;
            settings.MaxColor = Color.Gray;

            settings.MinRotateSpeed = -1;
            settings.MaxRotateSpeed = 1;

            settings.MinStartSize = 3;
            settings.MaxStartSize = 5;

            settings.MinEndSize = 10;
            settings.MaxEndSize = 20;

            // SourceAlpha with One gives additive blending: each particle's alpha-weighted colour
            // is added to what is already drawn, so overlapping particles brighten rather than
            // hide each other.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.One;

        }
    }
}
