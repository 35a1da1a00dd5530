using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EnvironmentClassNamespace
{
    /// <summary>
    /// Flat textured quads lying on the water, such as the flash under a craft that is hit. A
    /// particle's Location is (X, Z, height): the quad runs from X to X + Size.X and from Z to
    /// Z + Size.Y at that height. Particles move by Velocity on X and Z each Update and live for
    /// Life updates.
    /// </summary>
    public class ProjectileClass
    {
        public class Particle
        {
            public Vector3 Location;
            public Vector2 Velocity;
            public Vector2 Size;
            /// <summary>
            /// Degrees about X, Y and Z, turning the quad about its centre.
            /// </summary>
            public Vector3 Rotation;
            public int Life;
            public bool Active;

            public Particle(Vector3 Location, Vector2 Velocity, Vector2 Size, Vector3 Rotation, int Life, bool Active)
            {
                this.Location = Location;
                this.Velocity = Velocity;
                this.Size = Size;
                this.Rotation = Rotation;
                this.Life = Life;
                this.Active = Active;
            }
        }

        internal Particle[] Particles;
        Effect effect;
        VertexPositionColorTexture[] quad = new VertexPositionColorTexture[4];
        static readonly short[] quadIndices = { 0, 1, 2, 0, 2, 3 };

        /// <summary>
        /// Makes room for maxParticles at once; they are drawn with effect's Particles technique.
        /// </summary>
        public void Init(GraphicsDeviceManager graphics, ContentManager content, int maxParticles, Effect effect)
        {
            Particles = new Particle[maxParticles];
            this.effect = effect;
        }

        /// <summary>
        /// Takes the first free slot; when all are in use the particle is dropped.
        /// </summary>
        public void AddParticle(Particle particle)
        {
            for (int i = 0; i < Particles.Length; i++)
            {
                if (Particles[i] == null || !Particles[i].Active)
                {
                    Particles[i] = particle;
                    return;
                }
            }
        }

        public void Update()
        {
            foreach (Particle p in Particles)
            {
                if (p != null && p.Active)
                {
                    p.Location.X += p.Velocity.X;
                    p.Location.Y += p.Velocity.Y;
                    p.Life--;
                    if (p.Life <= 0)
                    {
                        p.Active = false;
                    }
                }
            }
        }

        public void Draw(GameTime gameTime, GraphicsDeviceManager graphics, CameraClass.Camera camera, Texture2D texture)
        {
            effect.CurrentTechnique = effect.Techniques["Particles"];
            effect.Parameters["xTexture"].SetValue(texture);
            effect.Parameters["xView"].SetValue(camera.view);
            effect.Parameters["xProjection"].SetValue(camera.projection);
            foreach (Particle p in Particles)
            {
                if (p == null || !p.Active)
                {
                    continue;
                }
                Vector3 centre = new Vector3(p.Location.X + p.Size.X / 2, p.Location.Z, p.Location.Y + p.Size.Y / 2);
                Matrix world = Matrix.CreateRotationX(MathHelper.ToRadians(p.Rotation.X))
                    * Matrix.CreateRotationY(MathHelper.ToRadians(p.Rotation.Y))
                    * Matrix.CreateRotationZ(MathHelper.ToRadians(p.Rotation.Z))
                    * Matrix.CreateTranslation(centre);
                float x = p.Size.X / 2;
                float z = p.Size.Y / 2;
                quad[0] = new VertexPositionColorTexture(new Vector3(-x, 0, -z), Color.White, new Vector2(0, 0));
                quad[1] = new VertexPositionColorTexture(new Vector3(x, 0, -z), Color.White, new Vector2(1, 0));
                quad[2] = new VertexPositionColorTexture(new Vector3(x, 0, z), Color.White, new Vector2(1, 1));
                quad[3] = new VertexPositionColorTexture(new Vector3(-x, 0, z), Color.White, new Vector2(0, 1));
                effect.Parameters["xWorld"].SetValue(world);
                foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                {
                    pass.Apply();
                    graphics.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, quad, 0, 4, quadIndices, 0, 2);
                }
            }
        }
    }
}
