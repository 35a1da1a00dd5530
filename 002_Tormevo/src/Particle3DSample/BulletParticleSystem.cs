/*
 * Configures a particle system for bullets by overriding only the settings hook of the base
 * ParticleSystem. It uses the "bullet" texture in white, with a small sideways spread, no vertical
 * spread and one fixed size, drawn additively.
 */
#region Using
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

#endregion

namespace Particle3DSample
{
    /// <summary>
    /// Custom particle system for tweaking and testing different settings.
    /// </summary>
    public class BulletParticleSystem : ParticleSystem
    {
        #region Constructor

        /// <summary>
        /// Hands the game and content manager straight to the base and keeps no state of its own.
        /// </summary>
        public BulletParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }

        #endregion

        #region Initialization

        /// <summary>
        /// Set the properties that control the appearance of this particle system.
        /// </summary>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "bullet";
            settings.MaxParticles = 5000;


            settings.Duration = TimeSpan.FromSeconds(2);

            settings.DurationRandomness = 0.25f;

            settings.MinHorizontalVelocity = -3;
            settings.MaxHorizontalVelocity = 3;



            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;
            settings.EndVelocity =  1;
            settings.MinColor = Color.White;
            settings.MaxColor = Color.White;


            settings.MinRotateSpeed = -1;
            settings.MaxRotateSpeed = 1;

            // With start and end bounds all set to 6, the settings leave no range for the size to
            // vary.
            settings.MinStartSize = 6;
            settings.MaxStartSize = 6;
            settings.MinEndSize = 6;
            settings.MaxEndSize = 6;

            
            // Use additive blending.
            settings.SourceBlend = Blend.SourceAlpha;
            // With SourceAlpha as the source factor and One as the destination factor, each pixel
            // adds its alpha-weighted colour to what is already drawn, so overlapping sprites
            // brighten and their drawing order does not change the result.
            settings.DestinationBlend = Blend.One;
        }


        #endregion
    }
}
