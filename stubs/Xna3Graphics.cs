// XNA 3.x graphics members that the game calls and MonoGame (the XNA 4.0 API) does not have,
// written as extension members and enums in the XNA namespaces. Each does the same job with
// MonoGame's state objects: RenderState setters set the device's BlendState, DepthStencilState
// and RasterizerState, and the Begin of an effect pass applies it.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum SpriteBlendMode
    {
        None,
        AlphaBlend,
        Additive,
    }

    // MonoGame's SpriteBatch sets its states at Begin and cannot put the old ones back at End;
    // the game sets the states its 3D drawing needs before each frame's scene.
    public enum SaveStateMode
    {
        None,
        SaveState,
    }

    public enum ShaderProfile
    {
        PS_2_0,
    }

    /// <summary>
    /// The XNA 3 render states of one device. Every MonoGame device meets the states the game
    /// asks for except alpha testing and point sprites, which MonoGame has no fixed-function
    /// form of: those two are only kept, and the game's sprites are drawn as quads.
    /// </summary>
    public class RenderState
    {
        static readonly ConditionalWeakTable<GraphicsDevice, RenderState> states = new ConditionalWeakTable<GraphicsDevice, RenderState>();
        readonly Dictionary<(Blend, Blend), BlendState> blends = new Dictionary<(Blend, Blend), BlendState>();

        readonly GraphicsDevice device;
        bool alphaBlendEnable;
        Blend sourceBlend = Blend.One;
        Blend destinationBlend = Blend.Zero;
        bool depthBufferEnable = true;
        bool depthBufferWriteEnable = true;

        RenderState(GraphicsDevice device)
        {
            this.device = device;
        }

        internal static RenderState Of(GraphicsDevice device)
        {
            return states.GetValue(device, d => new RenderState(d));
        }

        public bool AlphaBlendEnable
        {
            get { return alphaBlendEnable; }
            set { alphaBlendEnable = value; ApplyBlend(); }
        }

        public Blend SourceBlend
        {
            get { return sourceBlend; }
            set { sourceBlend = value; ApplyBlend(); }
        }

        public Blend DestinationBlend
        {
            get { return destinationBlend; }
            set { destinationBlend = value; ApplyBlend(); }
        }

        public bool DepthBufferEnable
        {
            get { return depthBufferEnable; }
            set { depthBufferEnable = value; ApplyDepth(); }
        }

        public bool DepthBufferWriteEnable
        {
            get { return depthBufferWriteEnable; }
            set { depthBufferWriteEnable = value; ApplyDepth(); }
        }

        public CullMode CullMode
        {
            get { return device.RasterizerState.CullMode; }
            set
            {
                device.RasterizerState = value == CullMode.None ? RasterizerState.CullNone
                    : value == CullMode.CullClockwiseFace ? RasterizerState.CullClockwise
                    : RasterizerState.CullCounterClockwise;
            }
        }

        public bool AlphaTestEnable { get; set; }

        public bool PointSpriteEnable { get; set; }

        public float PointSize { get; set; }

        void ApplyBlend()
        {
            if (!alphaBlendEnable)
            {
                device.BlendState = BlendState.Opaque;
                return;
            }
            if (!blends.TryGetValue((sourceBlend, destinationBlend), out BlendState state))
            {
                state = new BlendState();
                state.ColorSourceBlend = state.AlphaSourceBlend = sourceBlend;
                state.ColorDestinationBlend = state.AlphaDestinationBlend = destinationBlend;
                blends[(sourceBlend, destinationBlend)] = state;
            }
            device.BlendState = state;
        }

        void ApplyDepth()
        {
            device.DepthStencilState = !depthBufferEnable ? DepthStencilState.None
                : depthBufferWriteEnable ? DepthStencilState.Default
                : DepthStencilState.DepthRead;
        }
    }

    /// <summary>
    /// Stream 0 of GraphicsDevice.Vertices: SetSource binds a vertex buffer, whose own
    /// declaration MonoGame draws with.
    /// </summary>
    public class VertexStream
    {
        readonly GraphicsDevice device;

        internal VertexStream(GraphicsDevice device)
        {
            this.device = device;
        }

        public void SetSource(VertexBuffer vertexBuffer, int offsetInBytes, int vertexStride)
        {
            if (vertexBuffer == null)
                device.SetVertexBuffer(null);
            else
                device.SetVertexBuffer(vertexBuffer, offsetInBytes / vertexStride);
        }
    }

    public static class Xna3GraphicsExtensions
    {
        // The pass begun last, which CommitChanges applies again.
        static EffectPass activePass;

        extension(GraphicsDevice device)
        {
            public RenderState RenderState => RenderState.Of(device);

            public VertexStream[] Vertices => new[] { new VertexStream(device) };

            // MonoGame reads the vertex declaration from the bound vertex buffer, or from the
            // vertex type of a user-primitive draw, so nothing needs to be set here.
            public VertexDeclaration VertexDeclaration
            {
                set { }
            }
        }

        extension(SpriteBatch spriteBatch)
        {
            public void Begin(SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode)
            {
                // XNA 3's alpha blending was not premultiplied: a colour's alpha fades the sprite.
                BlendState blend = blendMode == SpriteBlendMode.AlphaBlend ? BlendState.NonPremultiplied
                    : blendMode == SpriteBlendMode.Additive ? BlendState.Additive
                    : BlendState.Opaque;
                spriteBatch.Begin(sortMode, blend);
            }
        }

        extension(Effect effect)
        {
            public void Begin()
            {
            }

            public void End()
            {
            }

            // Sends parameters changed inside a pass to the device by applying the pass again.
            public void CommitChanges()
            {
                foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                {
                    if (pass == activePass)
                        pass.Apply();
                }
            }
        }

        extension(EffectPass pass)
        {
            public void Begin()
            {
                activePass = pass;
                pass.Apply();
            }

            public void End()
            {
            }
        }

        extension(VertexPositionColor)
        {
            public static VertexElement[] VertexElements => VertexPositionColor.VertexDeclaration.GetVertexElements();
        }

        extension(GraphicsDeviceManager graphics)
        {
            // XNA 3 gave a device that met the minimum shader model all of its hardware's
            // features, 32-bit indices among them; MonoGame's profile for that is HiDef.
            public ShaderProfile MinimumPixelShaderProfile
            {
                set { graphics.GraphicsProfile = GraphicsProfile.HiDef; }
            }
        }

        // In XNA 3 a model mesh held one vertex and index buffer for all its parts; MonoGame
        // gives each part its own, which the parts of a mesh share.
        extension(ModelMesh mesh)
        {
            public VertexBuffer VertexBuffer => mesh.MeshParts[0].VertexBuffer;

            public IndexBuffer IndexBuffer => mesh.MeshParts[0].IndexBuffer;
        }

        extension(ModelMeshPart part)
        {
            public VertexDeclaration VertexDeclaration => part.VertexBuffer.VertexDeclaration;

            public int VertexStride => part.VertexBuffer.VertexDeclaration.VertexStride;

            public int StreamOffset => 0;

            public int BaseVertex => part.VertexOffset;
        }
    }
}

namespace Microsoft.Xna.Framework
{
    public static class Xna3GameTimeExtensions
    {
        extension(GameTime gameTime)
        {
            // MonoGame keeps one clock; with a fixed time step it is the real time between frames.
            public System.TimeSpan ElapsedRealTime => gameTime.ElapsedGameTime;
        }
    }
}
