/*
 * Configures a smoke plume: this override of InitializeSettings fills the settings object it is
 * given with the texture, a 6000-particle cap, a four-second lifetime and the ranges that
 * velocity, rotation and size are drawn from.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;


namespace Particle3DSample
{
    class SmokePlumeParticleSystem : ParticleSystem
    {
        public SmokePlumeParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }


        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "smoke";

            settings.MaxParticles = 6000;

            settings.Duration = TimeSpan.FromSeconds(4);

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 15;

            settings.MinVerticalVelocity = 10;
            settings.MaxVerticalVelocity = 20;

            // Gravity pulls toward -X as well as down, so the plume leans sideways as it rises.
            settings.Gravity = new Vector3(-30, -5, 0);
            settings.EndVelocity = .75f;

            settings.MinRotateSpeed = -1;
            settings.MaxRotateSpeed = 1;

            settings.MinStartSize = 5;
            settings.MaxStartSize = 10;

            // End sizes (50 to 200) far exceed start sizes (5 to 10), so each puff spreads wide by
            // the end of its life.
            settings.MinEndSize = 50;
            settings.MaxEndSize = 200;
        }
    }
}
