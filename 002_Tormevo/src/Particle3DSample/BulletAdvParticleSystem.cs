using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace Particle3DSample
{
    /// <summary>
    /// Trails of the upgraded pulse bullets (firepower 24 and up): the bullet settings, in blue.
    /// </summary>
    public class BulletAdvParticleSystem : BulletParticleSystem
    {
        public BulletAdvParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            base.InitializeSettings(settings);
            settings.MinColor = Color.LightBlue;
            settings.MaxColor = Color.Cyan;
        }
    }
}
