/*
 * Sets up the smoke trail behind a projectile through the InitializeSettings override: up to 1000
 * particles living about three seconds, with slow drift, random spin and growth.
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
    /// Custom particle system for creating the trail that follows the projectile.
    /// </summary>
    class ProjectileTrailParticleSystem : ParticleSystem
    {
        public ProjectileTrailParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }


        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Content/smoke";

            settings.MaxParticles = 1000;

            settings.Duration = TimeSpan.FromSeconds(3);

            settings.DurationRandomness = 1.5f;

            settings.EmitterVelocitySensitivity = 0.1f;

            settings.MinHorizontalVelocity = 0;

            settings.MaxHorizontalVelocity = 1;

            settings.MinVerticalVelocity = -1;

            settings.MaxVerticalVelocity = 1;

            // Colours range from opaque blue-grey (64,96,128) to half-transparent white, so each
            // puff varies in tint and opacity.
            settings.MinColor = new Color(64, 96, 128, 255);

            settings.MaxColor = new Color(255, 255, 255, 128);

            // The rotation speed range is symmetric around zero, so puffs spin either way.
            settings.MinRotateSpeed = -4;

            settings.MaxRotateSpeed = 4;

            settings.MinStartSize = 2;

            settings.MaxStartSize = 4;

            // End sizes of 5 to 15 against start sizes of 2 to 4 let the smoke spread out as it
            // ages.
            settings.MinEndSize = 5;

            settings.MaxEndSize = 15;
        }
    }
}
