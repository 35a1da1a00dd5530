using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Particle3DSample
{
    /// <summary>
    /// Base of the game's particle effects. A subclass fills in the settings; AddParticle starts a
    /// particle, Update ages and retires them, and Draw shows each live one as a textured quad
    /// that faces the camera set by SetCamera.
    /// </summary>
    public abstract class ParticleSystem : DrawableGameComponent
    {
        ParticleSettings settings = new ParticleSettings();
        ContentManager content;
        Texture2D texture;
        BasicEffect effect;
        BlendState blendState;

        /// <summary>
        /// Live particles in order of birth, kept as a ring: firstActive is the oldest, firstFree
        /// the next slot to fill. Position, Velocity and Time hold each particle's start;
        /// Random holds four random bytes that pick its life, size, spin and colour.
        /// </summary>
        ParticleVertex[] particles;
        int firstActive;
        int firstFree;

        float currentTime;
        Matrix view = Matrix.Identity;
        Matrix projection = Matrix.Identity;
        static Random random = new Random();

        VertexPositionColorTexture[] vertices;
        short[] indices;

        protected ParticleSystem(Game game, ContentManager content)
            : base(game)
        {
            this.content = content;
        }

        protected abstract void InitializeSettings(ParticleSettings settings);

        public override void Initialize()
        {
            InitializeSettings(settings);
            // One slot stays empty so that a full ring is told apart from an empty one.
            particles = new ParticleVertex[settings.MaxParticles + 1];
            base.Initialize();
        }

        protected override void LoadContent()
        {
            texture = content.Load<Texture2D>(settings.TextureName);
            effect = new BasicEffect(GraphicsDevice);
            effect.TextureEnabled = true;
            effect.VertexColorEnabled = true;
            blendState = new BlendState();
            blendState.ColorSourceBlend = blendState.AlphaSourceBlend = settings.SourceBlend;
            blendState.ColorDestinationBlend = blendState.AlphaDestinationBlend = settings.DestinationBlend;
        }

        internal int ActiveParticleCount
        {
            get { return (firstFree - firstActive + particles.Length) % particles.Length; }
        }

        public void SetCamera(Matrix view, Matrix projection)
        {
            this.view = view;
            this.projection = projection;
        }

        /// <summary>
        /// Starts a particle at position. It keeps EmitterVelocitySensitivity of velocity, plus a
        /// random horizontal speed in a random direction and a random vertical speed. When all
        /// MaxParticles are alive the new one is dropped.
        /// </summary>
        public void AddParticle(Vector3 position, Vector3 velocity)
        {
            int next = (firstFree + 1) % particles.Length;
            if (next == firstActive)
                return;

            velocity *= settings.EmitterVelocitySensitivity;
            float horizontal = MathHelper.Lerp(settings.MinHorizontalVelocity, settings.MaxHorizontalVelocity, (float)random.NextDouble());
            double angle = random.NextDouble() * MathHelper.TwoPi;
            velocity.X += horizontal * (float)Math.Cos(angle);
            velocity.Z += horizontal * (float)Math.Sin(angle);
            velocity.Y += MathHelper.Lerp(settings.MinVerticalVelocity, settings.MaxVerticalVelocity, (float)random.NextDouble());

            particles[firstFree].Position = position;
            particles[firstFree].Velocity = velocity;
            particles[firstFree].Random = new Color((byte)random.Next(256), (byte)random.Next(256), (byte)random.Next(256), (byte)random.Next(256));
            particles[firstFree].Time = currentTime;
            firstFree = next;
        }

        /// <summary>
        /// Seconds the particle lives: all of Duration, or less by up to DurationRandomness of it.
        /// </summary>
        float Lifetime(ref ParticleVertex p)
        {
            return (float)settings.Duration.TotalSeconds / (1 + settings.DurationRandomness * p.Random.R / 255f);
        }

        public override void Update(GameTime gameTime)
        {
            currentTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

            // The oldest particles are at the front; once one has outlived the longest possible
            // life, so has every particle born before it.
            while (firstActive != firstFree && currentTime - particles[firstActive].Time >= settings.Duration.TotalSeconds)
                firstActive = (firstActive + 1) % particles.Length;

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            int count = ActiveParticleCount;
            if (count == 0)
                return;
            if (vertices == null || vertices.Length < count * 4)
            {
                vertices = new VertexPositionColorTexture[particles.Length * 4];
                indices = new short[particles.Length * 6];
            }

            // The camera's right and up vectors are the first two columns of the view matrix.
            Vector3 right = new Vector3(view.M11, view.M21, view.M31);
            Vector3 up = new Vector3(view.M12, view.M22, view.M32);
            int quads = 0;
            for (int i = firstActive; i != firstFree; i = (i + 1) % particles.Length)
            {
                float age = currentTime - particles[i].Time;
                float life = Lifetime(ref particles[i]);
                if (age >= life)
                    continue;
                float normalizedAge = age / life;
                Color random = particles[i].Random;

                // The speed falls linearly from Velocity to EndVelocity times it over the life.
                Vector3 position = particles[i].Position
                    + particles[i].Velocity * (age + (settings.EndVelocity - 1) * age * age / (2 * life))
                    + settings.Gravity * (0.5f * age * age);

                float size = MathHelper.Lerp(
                    MathHelper.Lerp(settings.MinStartSize, settings.MaxStartSize, random.G / 255f),
                    MathHelper.Lerp(settings.MinEndSize, settings.MaxEndSize, random.G / 255f),
                    normalizedAge) * 0.5f;
                float rotation = MathHelper.Lerp(settings.MinRotateSpeed, settings.MaxRotateSpeed, random.B / 255f) * age;
                Color color = Color.Lerp(settings.MinColor, settings.MaxColor, random.A / 255f);
                color *= 1 - normalizedAge;

                float cos = (float)Math.Cos(rotation) * size;
                float sin = (float)Math.Sin(rotation) * size;
                Vector3 axisX = right * cos + up * sin;
                Vector3 axisY = up * cos - right * sin;
                int v = quads * 4;
                vertices[v] = new VertexPositionColorTexture(position - axisX + axisY, color, new Vector2(0, 0));
                vertices[v + 1] = new VertexPositionColorTexture(position + axisX + axisY, color, new Vector2(1, 0));
                vertices[v + 2] = new VertexPositionColorTexture(position + axisX - axisY, color, new Vector2(1, 1));
                vertices[v + 3] = new VertexPositionColorTexture(position - axisX - axisY, color, new Vector2(0, 1));
                int n = quads * 6;
                indices[n] = (short)v; indices[n + 1] = (short)(v + 1); indices[n + 2] = (short)(v + 2);
                indices[n + 3] = (short)v; indices[n + 4] = (short)(v + 2); indices[n + 5] = (short)(v + 3);
                quads++;
            }
            if (quads == 0)
                return;

            GraphicsDevice device = GraphicsDevice;
            device.BlendState = blendState;
            device.DepthStencilState = DepthStencilState.DepthRead;
            device.RasterizerState = RasterizerState.CullNone;
            effect.Texture = texture;
            effect.World = Matrix.Identity;
            effect.View = view;
            effect.Projection = projection;
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Apply();
                device.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, vertices, 0, quads * 4, indices, 0, quads * 2);
            }
            device.BlendState = BlendState.Opaque;
            device.DepthStencilState = DepthStencilState.Default;
            device.RasterizerState = RasterizerState.CullCounterClockwise;
        }
    }
}
