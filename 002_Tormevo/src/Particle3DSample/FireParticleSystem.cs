/*
 * Configures the fire effect through the InitializeSettings override: a "fire" texture, a pool of
 * 2400 particles, upward gravity, faint colours and additive blending.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
#endregion

namespace Particle3DSample
{
    /// <summary>
    /// Custom particle system for creating a flaming fire effect.
    /// </summary>
    class FireParticleSystem : ParticleSystem
    {
        public FireParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }


        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"fire";

            settings.MaxParticles = 2400;

            settings.Duration = TimeSpan.FromSeconds(2);

            settings.DurationRandomness = 1;

            settings.MinHorizontalVelocity = 0;

            settings.MaxHorizontalVelocity = 15;

            settings.MinVerticalVelocity = -10;

            settings.MaxVerticalVelocity = 10;

            // Set gravity upside down, so the flames will 'fall' upward.
            settings.Gravity = new Vector3(0, 15, 0);

            // Alpha stays between 10 and 40 of 255, so each particle is faint on its own.
            // SourceAlpha/One blending adds the source times its alpha to what is already drawn,
            // so overlapping flames build up brightness.
            settings.MinColor = new Color(255, 255, 255, 10);

            settings.MaxColor = new Color(255, 255, 255, 40);

            settings.MinStartSize = 5;

            settings.MaxStartSize = 10;

            // End sizes of 10 to 40 exceed start sizes of 5 to 10, leaving room for flames to grow
            // over their life.
            settings.MinEndSize = 10;

            settings.MaxEndSize = 40;

            // Use additive blending.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.One;
        }
    }
}
