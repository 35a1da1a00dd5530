/*
 * Configures a hit effect that uses the "energyball" texture, allows up to 10000 particles and
 * gives each a lifetime around one second. Particles are grey and grow from a start size of 3 to 5
 * to an end size of 10 to 20.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Particle3DSample
{
    class HitFXParticleSystem : ParticleSystem
    {
        public HitFXParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "energyball";

            settings.MaxParticles = 10000;

            settings.Duration = TimeSpan.FromSeconds(1);
            settings.DurationRandomness = 1;

            settings.MinHorizontalVelocity = 5;
            settings.MaxHorizontalVelocity = 6;

            settings.MinVerticalVelocity = -5;
            settings.MaxVerticalVelocity = 5;

            settings.EndVelocity = 0;

            settings.MinColor = Color.DarkGray;
            settings.MaxColor = Color.Gray;

            settings.MinStartSize = 3;
            settings.MaxStartSize = 5;

            settings.MinEndSize = 10;
            settings.MaxEndSize = 20;

            // SourceAlpha over One is additive blending: each particle's colour, scaled by its
            // alpha, is added to what is already drawn, so overlapping particles brighten the
            // spot.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.One;
        }
    }
}
