/*
 * Builds and draws a textured terrain mesh from a grayscale height map. LoadBaseGraphics must run
 * first to load the terrain effect and cache its matrix and time parameters. LoadMissionGraphics
 * then picks the height map and ground texture set for a mission. SetUpTerrain turns the map's red
 * channel into scaled heights, per-vertex blend weights and normals, and uploads them into vertex
 * and index buffers. Draw reuses WIDTH, HEIGHT and those buffers on every call, so it must not run
 * before setup, and the scaled heights stay public in heightData.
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
    #region System Variable definition
    public class TerrainClass
    {
        #region graphics variable declaration
        /// <summary>
        /// Parameter handles are looked up once in LoadBaseGraphics, so Draw can set them each
        /// frame without name lookups.
        /// </summary>
        Effect effect;
        EffectParameter TimeParam;
        EffectParameter WorldParam;
        EffectParameter ViewParam;
        EffectParameter ProjParam;
        
        /// <summary>
        /// Vertex layout of 18 floats (72 bytes): position, normal, a tiling texture coordinate,
        /// four blend weights and a whole-map coordinate. Sequential layout keeps the fields at the
        /// byte offsets 0, 12, 24, 40 and 56 that VertexElements describes, so SetData copies them
        /// in the order the shader reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct VertexMultitextured
        {
            public Vector3 Position;
            public Vector3 Normal;
            public Vector4 TextureCoordinate;
            public Vector4 TexWeights;
            public Vector4 TextureCoordinate2;


            /// <summary>
            /// Stride passed to SetSource in Draw; it has to change together with any field added
            /// to the struct.
            /// </summary>
            public static int SizeInBytes = (3 + 3 + 4 + 4 + 4) * sizeof(float);
            /// <summary>
            /// TexWeights travels as texture coordinate channel 1 and TextureCoordinate2 as channel
            /// 2.
            /// </summary>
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

        public Texture2D heightMap;
        int WIDTH;
        int HEIGHT;
        /// <summary>
        /// Heights rescaled to the range 0..30 by SetUpTerrain, indexed [x, z].
        /// </summary>
        public float[,] heightData;
        /// <summary>
        /// Unscaled red values read from row-major texel x + z*WIDTH, whereas heightData reads
        /// texel z + x*HEIGHT. For a square map the two arrays are transposes of each other, apart
        /// from the scaling.
        /// </summary>
        public float[,] heightDataRaw;
        #endregion

        #region Texture variable declaration
        Texture2D sandTexture;
        Texture2D grassTexture;
        Texture2D rockTexture;
        Texture2D snowTexture;
        Texture2D gridTexture;

        #endregion

        /// <summary>
        /// Advanced by a fixed 0.0001 on each Draw call, so the shader's time follows the number of
        /// frames rather than elapsed game time.
        /// </summary>
        float time = 0.0f;
        /// <summary>
        /// Translation applied last in Draw's world matrix; SetUpTerrain resets it to zero.
        /// </summary>
        public Vector3 Offset = new Vector3(0, 0, 0);
        Matrix World;
         int ipass;
        #endregion

        #region Graphics Loading Section
        public void LoadBaseGraphics(ContentManager contentman)
        {
            effect = contentman.Load<Effect>("Content\\Fx\\Terrain");
            

            WorldParam = effect.Parameters["xWorld"];
            TimeParam = effect.Parameters["fTime"];
            ViewParam = effect.Parameters["xView"];
            ProjParam = effect.Parameters["xProjection"];
            // The lighting constants are set only here; SetUpTerrain and Draw leave them alone.
            effect.Parameters["xEnableLighting"].SetValue(true);
            effect.Parameters["xLightDirection"].SetValue(new Vector3(-0.5f, -0.5f, -1f));
            effect.Parameters["xAmbient"].SetValue(0.1f);
        }

        public void UnloadMissionGraphics(ContentManager contentman)
        {
            // ContentManager.Unload releases every asset this manager has loaded. If the same
            // manager loaded the effect in LoadBaseGraphics, the effect goes too, and
            // LoadBaseGraphics must run again.
            contentman.Unload();
        }

        public void LoadMissionGraphics(ContentManager contentman, int mission)
        {
            // The mission number selects the height map asset, so each mission needs its own
            // heightmap asset.
            heightMap = contentman.Load<Texture2D>("Content\\Textures\\heightmap" + mission);

            // Mission 3 uses the snow texture set and every other mission number uses the ground
            // set; the four fields keep their sand/grass/rock/snow names either way.
            if (mission != 3)
            {
                sandTexture = contentman.Load<Texture2D>("Content\\Textures\\ground1");
                grassTexture = contentman.Load<Texture2D>("Content\\Textures\\ground2");
                rockTexture = contentman.Load<Texture2D>("Content\\Textures\\ground3");
                snowTexture = contentman.Load<Texture2D>("Content\\Textures\\ground4");
            }
            else if (mission == 3)
            {
                sandTexture = contentman.Load<Texture2D>("Content\\Textures\\snow1");
                grassTexture = contentman.Load<Texture2D>("Content\\Textures\\snow2");
                rockTexture = contentman.Load<Texture2D>("Content\\Textures\\snow3");
                snowTexture = contentman.Load<Texture2D>("Content\\Textures\\snow4");
            }

            gridTexture = contentman.Load<Texture2D>("Content\\Textures\\grid");
        }
        #endregion

        #region Terrain set up and other functions
        public void SetUpTerrain(GraphicsDeviceManager graphics, int mission)
        {
            // Requires both load methods to have run, since the effect and textures bound here
            // come from them.
            effect.CurrentTechnique = effect.Techniques["MultiTextured"];

            effect.Parameters["xSandTexture"].SetValue(sandTexture);
            effect.Parameters["xGrassTexture"].SetValue(grassTexture);
            effect.Parameters["xRockTexture"].SetValue(rockTexture);
            effect.Parameters["xSnowTexture"].SetValue(snowTexture);
            effect.Parameters["xGridTexture"].SetValue(gridTexture);

            Offset = new Vector3(0, 0, 0);

            // width is the world distance over which the tiling texture repeats. s is the top of
            // the height range and the centre of the W weight. g and r are the centres of the Z
            // and Y weights, and size is the spacing between grid vertices.
            float width = 80;
            int s = 30;
            int g = 20;
            int r = 12;
            // Min starts at 255 and max at 0, the two ends of the byte range, so the first sample
            // replaces both.
            float minHeight = 255;
            float maxHeight = 0;
            float size = 6f;
           
            WIDTH = (int)heightMap.Width;
            HEIGHT = (int)heightMap.Height;
            int x;
            int z;
            Color[] heightMapColors = new Color[WIDTH * HEIGHT];
            heightMap.GetData(heightMapColors);

            heightData = new float[WIDTH, HEIGHT];
            heightDataRaw = new float[WIDTH, HEIGHT];
            for (x = 0; x < WIDTH; x++)
            {
                for (z = 0; z < HEIGHT; z++)
                {
                    heightData[x, z] = heightMapColors[z + x * HEIGHT].R;
                    heightDataRaw[x, z] = heightMapColors[x + z * WIDTH].R;

                    if (heightData[x, z] < minHeight)
                    {
                        minHeight = heightData[x, z];
                    }
                    if (heightData[x, z] > maxHeight)
                    {
                        maxHeight = heightData[x, z];
                    }
                }
            }

            for (x = 0; x < WIDTH; x++)
            {
                for (z = 0; z < HEIGHT; z++)
                {
                    // Stretches the map's used range onto 0..s. With min 10, max 210 and s 30, a
                    // red value of 110 becomes (100 / 200) * 30 = 15.
                    heightData[x, z] = (heightData[x, z] - minHeight) / (maxHeight - minHeight) * s;
                }
            }

            VertexMultitextured[] terrainVertices = new VertexMultitextured[WIDTH * HEIGHT];
            for (x = 0; x < WIDTH; x++)
            {
                for (z = 0; z < HEIGHT; z++)
                {
                    // Z carries the height, so the grid is built Z-up and turned upright by the
                    // world matrix in Draw.
                    terrainVertices[x + z * WIDTH].Position = new Vector3(x * size, z * size, heightData[x, z]);
                    terrainVertices[x + z * WIDTH].Normal = new Vector3(0, 0, 1);
                    // With size 6 and width 80, the tiling coordinate grows by 0.075 per vertex,
                    // so the texture repeats about every 13.3 vertices.
                    terrainVertices[x + z * WIDTH].TextureCoordinate.X = (float)(x * size) / width;
                    terrainVertices[x + z * WIDTH].TextureCoordinate.Y = (float)(z * size) / width;
                    // TextureCoordinate2 spans the whole map once, with z feeding its X and x
                    // feeding its Y.
                    terrainVertices[x + z * WIDTH].TextureCoordinate2.X = (float)z / (float)heightMap.Height;
                    terrainVertices[x + z * WIDTH].TextureCoordinate2.Y = (float)x / (float)heightMap.Width;

                    // Each weight falls linearly from 1 at its band centre (0, 12, 20 or 30) to 0
                    // at 8 or 6 units away. Because the bands overlap, every height in 0..30 gets
                    // at least one positive weight, so total below is never zero.
                    terrainVertices[x + z * WIDTH].TexWeights.X = MathHelper.Clamp(1.0f - Math.Abs(heightData[x, z] - 0) / 8.0f, 0, 1);
                    terrainVertices[x + z * WIDTH].TexWeights.Y = MathHelper.Clamp(1.0f - Math.Abs(heightData[x, z] - r) / 6.0f, 0, 1);
                    terrainVertices[x + z * WIDTH].TexWeights.Z = MathHelper.Clamp(1.0f - Math.Abs(heightData[x, z] - g) / 6.0f, 0, 1);
                    terrainVertices[x + z * WIDTH].TexWeights.W = MathHelper.Clamp(1.0f - Math.Abs(heightData[x, z] - s) / 6.0f, 0, 1);

                    // Dividing by the total makes the four weights sum to 1. At height 15, Y = 0.5
                    // and Z ≈ 0.167 give a total of 0.667, leaving Y = 0.75 and Z = 0.25.
                    float total = terrainVertices[x + z * WIDTH].TexWeights.X;

                    total += terrainVertices[x + z * WIDTH].TexWeights.Y;

                    total += terrainVertices[x + z * WIDTH].TexWeights.Z;

                    total += terrainVertices[x + z * WIDTH].TexWeights.W;

                    terrainVertices[x + z * WIDTH].TexWeights.X /= total;
                    terrainVertices[x + z * WIDTH].TexWeights.Y /= total;
                    terrainVertices[x + z * WIDTH].TexWeights.Z /= total;
                    terrainVertices[x + z * WIDTH].TexWeights.W /= total;
                }
            }

            // Interior vertices get a normal from central height differences along x and z. The
            // border ring keeps the (0, 0, 1) set above, because it lacks a neighbour on one side.
            for (x = 1; x < WIDTH - 1; x++)
            {
                for (z = 1; z < HEIGHT - 1; z++)
                {
                    Vector3 v1 = new Vector3((terrainVertices[(x - 1) + z * WIDTH].Position.Z - terrainVertices[(x + 1) + z * WIDTH].Position.Z) / 2.0f, 0, 1);
                    Vector3 v2 = new Vector3(0, (terrainVertices[x + (z - 1) * WIDTH].Position.Z - terrainVertices[x + (z + 1) * WIDTH].Position.Z) / 2.0f, 1);
                    // Summing (hx, 0, 1) and (0, hz, 1) gives (hx, hz, 2), which Normalize scales
                    // to unit length.
                    terrainVertices[x + z * WIDTH].Normal = v1 + v2;
                    terrainVertices[x + z * WIDTH].Normal.Normalize();
                }
            }

            terrainVertexBuffer = new DynamicVertexBuffer(graphics.GraphicsDevice, new VertexDeclaration(VertexMultitextured.VertexElements), WIDTH * HEIGHT, BufferUsage.WriteOnly);

            terrainVertexBuffer.SetData(terrainVertices);

            // Each cell yields two triangles that share its diagonal.
            int[] terrainIndices = new int[(WIDTH - 1) * (HEIGHT - 1) * 6];

            for (x = 0; x < WIDTH - 1; x++)
            {
                for (z = 0; z < HEIGHT - 1; z++)
                {
                    // For corners a = (x, z), b = (x+1, z), c = (x, z+1) and d = (x+1, z+1), the
                    // six indices are d, b, a and then d, a, c. For WIDTH 4 and cell (1, 2), the
                    // slot starts at 42 and holds 14, 10, 9, 14, 9, 13.
                    terrainIndices[(x + z * (WIDTH - 1)) * 6] = (x + 1) + (z + 1) * WIDTH;
                    terrainIndices[(x + z * (WIDTH - 1)) * 6 + 1] = (x + 1) + z * WIDTH;
                    terrainIndices[(x + z * (WIDTH - 1)) * 6 + 2] = x + z * WIDTH;
                    terrainIndices[(x + z * (WIDTH - 1)) * 6 + 3] = (x + 1) + (z + 1) * WIDTH;
                    terrainIndices[(x + z * (WIDTH - 1)) * 6 + 4] = x + z * WIDTH;
                    terrainIndices[(x + z * (WIDTH - 1)) * 6 + 5] = x + (z + 1) * WIDTH;
                }
            }

            // 16-bit indices reach only 65,536 vertices, and a 257 by 257 map already has 66,049,
            // so 32-bit indices are used.
            terrainIndexBuffer = new DynamicIndexBuffer(graphics.GraphicsDevice, IndexElementSize.ThirtyTwoBits, (WIDTH - 1) * (HEIGHT - 1) * 6, BufferUsage.WriteOnly);
            
            terrainIndexBuffer.SetData(terrainIndices);

            // Draw binds this declaration, which describes the same layout as the one given to the
            // vertex buffer.
            myVertexDecl = new VertexDeclaration(VertexMultitextured.VertexElements);
        }

        public void Draw(GameTime gameTime, GraphicsDeviceManager graphics, Camera camera)
        {
            // XNA multiplies row vectors, so the rotations apply before the translation. The X
            // rotation turns the grid's +Z height axis into +Y, the Y rotation turns the mesh
            // about that vertical axis, and Offset positions it last.
            World = Matrix.Identity;
            World *= Matrix.CreateRotationX(MathHelper.ToRadians(-90));
            World *= Matrix.CreateRotationY(MathHelper.ToRadians(-90));
            World *= Matrix.CreateTranslation(new Vector3(Offset.X, Offset.Y, Offset.Z));


            // Each parameter is set only when its handle was found in LoadBaseGraphics.
            if (TimeParam != null) TimeParam.SetValue(time += 0.0001f);
            if (WorldParam != null) WorldParam.SetValue(World);
            if (ViewParam != null) ViewParam.SetValue(camera.view);
            if (ProjParam != null) ProjParam.SetValue(camera.projection);


            effect.Begin();
            // Stream 0 reads the buffer with the 72-byte stride of VertexMultitextured.
            graphics.GraphicsDevice.Vertices[0].SetSource(terrainVertexBuffer, 0, VertexMultitextured.SizeInBytes);
            graphics.GraphicsDevice.Indices = terrainIndexBuffer;
            graphics.GraphicsDevice.VertexDeclaration = myVertexDecl;
            for (ipass = 0; ipass < effect.CurrentTechnique.Passes.Count; ipass++)
            {
                effect.CurrentTechnique.Passes[ipass].Begin();
                // Draws all WIDTH*HEIGHT vertices as (WIDTH-1)*(HEIGHT-1)*2 triangles, the count
                // the index buffer was built for.
                graphics.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, WIDTH * HEIGHT, 0, (WIDTH - 1) * (HEIGHT - 1) * 2);
                effect.CurrentTechnique.Passes[ipass].End();
            }
            // Unbinding stream 0 after the passes leaves the device holding no reference to this
            // buffer when the next draw starts.
            graphics.GraphicsDevice.Vertices[0].SetSource(null, 0, 0);
            effect.End();
        }

        #endregion

    }
}
