/*
 * Builds and draws a flat ocean grid, shaded by an ocean effect that uses a cube-map reflection
 * and a wave normal map. LoadGraphics loads the map that sizes the grid, the two textures and the
 * effect. SetUpTerrain then fills vertex and index buffers for the grid and sets the effect's
 * fixed wave, Fresnel and colour parameters. On every call, Draw rebuilds the world, world-view,
 * world-view-projection and inverse-view matrices from the camera, advances the effect's time, and
 * swaps the water colours for missions 3 and 7. Draw relies on the buffers and on WIDTH and HEIGHT
 * from SetUpTerrain, so SetUpTerrain must run first.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Runtime.InteropServices;
using CameraClass;

namespace EnvironmentClassNamespace
{
    public class WaterClass
    {
        #region graphics variable declaration
     
        /// <summary>
        /// Same 72-byte vertex layout as the terrain's. This grid fills only Position, Normal and
        /// TextureCoordinate, so TexWeights and TextureCoordinate2 stay zero.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct VertexMultitextured
        {
            public Vector3 Position;
            public Vector3 Normal;
            public Vector4 TextureCoordinate;
            public Vector4 TexWeights;
            public Vector4 TextureCoordinate2;


            public static int SizeInBytes = (3 + 3 + 4 + 4 + 4) * sizeof(float);
            public static VertexElement[] VertexElements = new VertexElement[]
{
        new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0 ),
        new VertexElement(sizeof(float)*3, VertexElementFormat.Vector3, VertexElementUsage.Normal, 0 ),
        new VertexElement(sizeof(float)*6, VertexElementFormat.Vector4, VertexElementUsage.TextureCoordinate, 0),
        new VertexElement(sizeof(float)*10, VertexElementFormat.Vector4, VertexElementUsage.TextureCoordinate, 1),
        new VertexElement(sizeof(float)*14, VertexElementFormat.Vector4, VertexElementUsage.TextureCoordinate, 2)
};
        }

        DynamicVertexBuffer terrainVertexBuffer;
        DynamicIndexBuffer terrainIndexBuffer;
        VertexDeclaration myVertexDecl;

        Texture2D heightMap;
        int WIDTH;
        int HEIGHT;
        /// <summary>
        /// Freshly allocated in SetUpTerrain, so every entry is 0 and the grid is built flat at Z =
        /// 0.
        /// </summary>
        public float[,] heightData;

        /// <summary>
        /// Handles into the ocean effect, cached in SetUpTerrain. ViewParam receives the world-view
        /// matrix and ProjParam the world-view-projection matrix.
        /// </summary>
        Effect effect2;
        EffectParameter TimeParam;
        EffectParameter WorldParam;
        EffectParameter ViewParam;
        EffectParameter ProjParam;
        EffectParameter InvParam;
     
        #endregion

        #region Texture variable declaration
        TextureCube cubeTexture;
        Texture2D waterTexture;
        /// <summary>
        /// Advanced by 0.0025 on each Draw call and passed to the effect's time parameter.
        /// </summary>
        float ftime;
        #endregion

        /// <summary>
        /// Horizontal placement of the ocean: Draw uses X as world X and Y as world Z.
        /// </summary>
        Vector2 offsets = new Vector2(-2384f, -2384f);
        Matrix World;
        Matrix View;
        Matrix Projection;
        Matrix ViewInverse;
        Matrix WorldView;
        Matrix WorldViewProj;
        int ipass;
        /// <summary>
        /// Added to the red, green and blue of the deep and shallow colours; all three are 0 as
        /// declared.
        /// </summary>
        float r = 0;
        float g = 0;
        float b = 0;
        #region Graphics Loading Section
        public void LoadGraphics(ContentManager contentman)
        {
            // In SetUpTerrain, only this map's width and height shape the grid.
            heightMap = contentman.Load<Texture2D>("Content\\Textures\\oceanmap");
            cubeTexture = contentman.Load<TextureCube>("Content\\Textures\\CloudyHillsCubemap2");
            waterTexture = contentman.Load<Texture2D>("Content\\Textures\\waves");
            effect2 = contentman.Load<Effect>("Content\\Fx\\Ocean");
        }
        #endregion

        #region Terrain set up and other functions
        public void SetUpTerrain(GraphicsDeviceManager graphics)
        {
            // The texture repeats every 256 world units, slightly less than one 288-unit cell, so
            // its coordinate grows by 1.125 per vertex.
            float width = 256;
            float size = 256f + 32f;

            WIDTH = (int)heightMap.Width;
            HEIGHT = (int)heightMap.Height;
            int x;
            int z;
            Color[] heightMapColors = new Color[WIDTH * HEIGHT];

            heightMap.GetData(heightMapColors);

            heightData = new float[WIDTH, HEIGHT];
            
            VertexMultitextured[] terrainVertices = new VertexMultitextured[WIDTH * HEIGHT];
            for (x = 0; x < WIDTH; x++)
            {
                for (z = 0; z < HEIGHT; z++)
                {
                    terrainVertices[x + z * WIDTH].Position = new Vector3(x * size, z * size, heightData[x, z]);
                    terrainVertices[x + z * WIDTH].Normal = new Vector3(0, 0, 1);
                    terrainVertices[x + z * WIDTH].TextureCoordinate.X = (float)(x * size) / width;
                    terrainVertices[x + z * WIDTH].TextureCoordinate.Y = (float)(z * size) / width;
                }
            }

            // Same central-difference normals as the terrain. With all heights 0, both vectors are
            // (0, 0, 1), so every normal ends as (0, 0, 1).
            for (x = 1; x < WIDTH - 1; x++)
            {
                for (z = 1; z < HEIGHT - 1; z++)
                {
                    Vector3 v1 = new Vector3((terrainVertices[(x - 1) + z * WIDTH].Position.Z - terrainVertices[(x + 1) + z * WIDTH].Position.Z) / 2.0f, 0, 1);
                    Vector3 v2 = new Vector3(0, (terrainVertices[x + (z - 1) * WIDTH].Position.Z - terrainVertices[x + (z + 1) * WIDTH].Position.Z) / 2.0f, 1);
                    terrainVertices[x + z * WIDTH].Normal = v1 + v2;
                    terrainVertices[x + z * WIDTH].Normal.Normalize();
                }
            }

            terrainVertexBuffer = new DynamicVertexBuffer(graphics.GraphicsDevice, new VertexDeclaration(VertexMultitextured.VertexElements), WIDTH * HEIGHT, BufferUsage.WriteOnly);

            terrainVertexBuffer.SetData(terrainVertices);

            int[] terrainIndices = new int[(WIDTH - 1) * (HEIGHT - 1) * 6];

            for (x = 0; x < WIDTH - 1; x++)
            {
                for (z = 0; z < HEIGHT - 1; z++)
                {
                    // Two triangles per cell with the terrain's winding: d, b, a and then d, a, c,
                    // for corners a = (x, z), b = (x+1, z), c = (x, z+1) and d = (x+1, z+1).
                    terrainIndices[(x + z * (WIDTH - 1)) * 6] = (x + 1) + (z + 1) * WIDTH;
                    terrainIndices[(x + z * (WIDTH - 1)) * 6 + 1] = (x + 1) + z * WIDTH;
                    terrainIndices[(x + z * (WIDTH - 1)) * 6 + 2] = x + z * WIDTH;
                    terrainIndices[(x + z * (WIDTH - 1)) * 6 + 3] = (x + 1) + (z + 1) * WIDTH;
                    terrainIndices[(x + z * (WIDTH - 1)) * 6 + 4] = x + z * WIDTH;
                    terrainIndices[(x + z * (WIDTH - 1)) * 6 + 5] = x + (z + 1) * WIDTH;
                }
            }

            // 32-bit indices allow grids larger than 65,536 vertices.
            terrainIndexBuffer = new DynamicIndexBuffer(graphics.GraphicsDevice, IndexElementSize.ThirtyTwoBits, (WIDTH - 1) * (HEIGHT - 1) * 6, BufferUsage.WriteOnly);
            
            terrainIndexBuffer.SetData(terrainIndices);

            myVertexDecl = new VertexDeclaration(VertexMultitextured.VertexElements);
            // The technique and the wave, Fresnel and reflection settings are set once here and
            // keep their values across Draw calls.
            effect2.CurrentTechnique = effect2.Techniques["OceanWater"];
            effect2.Parameters["cubeMap"].SetValue(cubeTexture);
            effect2.Parameters["normalMap"].SetValue(waterTexture);
            effect2.Parameters["bumpHeight"].SetValue(0.3f);
            effect2.Parameters["textureScale"].SetValue(new Vector2(1.5f, 1.5f));
            effect2.Parameters["bumpSpeed"].SetValue(new Vector2(-0.02f, 0.05f));
            effect2.Parameters["fresnelBias"].SetValue(0.1f);
            effect2.Parameters["fresnelPower"].SetValue(4f);
            effect2.Parameters["hdrMultiplier"].SetValue(10.77f);
            effect2.Parameters["reflectionAmount"].SetValue(0.35f);
            effect2.Parameters["waterAmount"].SetValue(0.75f);
            effect2.Parameters["waveAmp"].SetValue(1.2f);
            effect2.Parameters["waveFreq"].SetValue(0.5f);

            WorldParam = effect2.Parameters["worldMatrix"];
            TimeParam = effect2.Parameters["time"];
            ViewParam = effect2.Parameters["worldViewMatrix"];
            ProjParam = effect2.Parameters["wvpMatrix"];
            InvParam = effect2.Parameters["viewInverseMatrix"];
            // Default water colours. Draw overwrites them for missions 3 and 7, and because effect
            // parameters keep their last value, any later mission still shows those overrides
            // until SetUpTerrain runs again.
            effect2.Parameters["deepColor"].SetValue(new Vector4(0.0f + r, 0.15f + g, 0.25f + b, 1.0f));
            effect2.Parameters["shallowColor"].SetValue(new Vector4(0.25f + r, 0.75f + g, 0.85f + b, 1.0f));
            effect2.Parameters["reflectionColor"].SetValue(new Vector4(1f, 1f, 1f, 1.0f));
        }

        public void Draw(GameTime gameTime, GraphicsDeviceManager graphics, Camera camera, int mission, Vector3 PlayerPosition)
        {
            World = Matrix.Identity;
            // Same upright rotation as the terrain: the grid's +Z becomes +Y, the mesh turns about
            // Y, and then it moves by offsets on X and Z with its height kept at 0.
            World *= Matrix.CreateRotationX(MathHelper.ToRadians(-90));
            World *= Matrix.CreateRotationY(MathHelper.ToRadians(-90));
            World *= Matrix.CreateTranslation(new Vector3(offsets.X, 0, offsets.Y));

            View = camera.view;
            Projection = camera.projection;

            // Row-vector order applies world, then view, then projection. The inverse view maps
            // camera space back to world space, so its translation row is the camera's world
            // position.
            WorldView = World * View;
            WorldViewProj = WorldView * Projection;
            ViewInverse = Matrix.Invert(View);

            if (WorldParam != null) WorldParam.SetValue(World);
            if (ViewParam != null) ViewParam.SetValue(WorldView);
            if (InvParam != null) InvParam.SetValue(ViewInverse);
            if (ProjParam != null) ProjParam.SetValue(WorldViewProj);
            
            // Time grows by a fixed step per call rather than from gameTime, so the wave speed
            // follows the frame rate.
            if (TimeParam != null) TimeParam.SetValue(ftime += 0.0025f);
            
            // Mission 3 darkens both colours and mission 7 turns them green; any other mission
            // leaves whatever colours were last set.
            if (mission == 3)
            {
                effect2.Parameters["deepColor"].SetValue(new Vector4(0.0f + r, 0.05f + g, 0.15f + b, 1.0f));
                effect2.Parameters["shallowColor"].SetValue(new Vector4(0.05f + r, 0.25f + g, 0.45f + b, 1.0f));
                effect2.Parameters["reflectionColor"].SetValue(new Vector4(1f, 1f, 1f, 1.0f));
            }
            else if (mission == 7)
            {
                effect2.Parameters["deepColor"].SetValue(new Vector4(0.01f, 0.25f, 0.15f, 1.0f));
                effect2.Parameters["shallowColor"].SetValue(new Vector4(0.25f, 0.65f, 0.45f, 1.0f));
                effect2.Parameters["reflectionColor"].SetValue(new Vector4(1, 1, 1, 1.0f));
            }


            effect2.Begin();
            // The stride comes from this class's own struct, which has the same 72 bytes as the
            // terrain's.
            graphics.GraphicsDevice.Vertices[0].SetSource(terrainVertexBuffer, 0, VertexMultitextured.SizeInBytes);
            graphics.GraphicsDevice.Indices = terrainIndexBuffer;
            graphics.GraphicsDevice.VertexDeclaration = myVertexDecl;
            for (ipass = 0; ipass < effect2.CurrentTechnique.Passes.Count; ipass++)
            {
                effect2.CurrentTechnique.Passes[ipass].Begin();
                // Draws (WIDTH-1)*(HEIGHT-1)*2 triangles over all WIDTH*HEIGHT vertices, matching
                // the index buffer.
                graphics.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, WIDTH * HEIGHT, 0, (WIDTH - 1) * (HEIGHT - 1) * 2);
                effect2.CurrentTechnique.Passes[ipass].End();
            }
            // Stream 0 is cleared after the passes, the same way the terrain's Draw clears it.
            graphics.GraphicsDevice.Vertices[0].SetSource(null, 0, 0);
            effect2.End();
        }

        #endregion

    }
}
