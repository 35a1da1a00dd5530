/*
 * Supplies the settings for an explosion particle effect: the "explosion" texture, up to 10000
 * particles with a one-second base duration, gray tones and additive blending.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Particle3DSample
{
    class ExplosionParticleSystem : ParticleSystem
    {
        public ExplosionParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }


        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "explosion";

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

            settings.MinRotateSpeed = -1;
            settings.MaxRotateSpeed = 1;

            settings.MinStartSize = 3;
            settings.MaxStartSize = 5;

            settings.MinEndSize = 10;
            // 5 * 4 is 20, so end sizes range from 10 to 20, all larger than the 3 to 5 start
            // sizes.
            settings.MaxEndSize = 5 * 4;


            // SourceAlpha with One adds each particle's alpha-weighted color to what is already
            // drawn, so overlaps brighten.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.One;


        }

    }

}
