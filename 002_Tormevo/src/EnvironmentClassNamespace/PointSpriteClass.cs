using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EnvironmentClassNamespace
{
    /// <summary>
    /// Point sprites drawn through the PointSpriteFX effect: each point is a square that faces the
    /// camera and is size pixels across on screen. It holds the weather (rain and snow falling in
    /// a box that follows the player's unit) and draws the bullets of BulletClass.
    /// </summary>
    public class PointSpriteClass
    {
        GraphicsDeviceManager graphics;
        Vector3[] weather;
        Vector3[] positions;
        VertexPositionColorTexture[] vertices;
        short[] indices;
        Random random = new Random();

        // The weather box around the unit: WeatherArea wide on X and Z, WeatherHeight tall.
        const float WeatherArea = 300;
        const float WeatherHeight = 100;

        public PointSpriteClass(GraphicsDeviceManager graphics)
        {
            this.graphics = graphics;
        }

        /// <summary>
        /// Scatters numPoints weather points through the box.
        /// </summary>
        public void Init(int numPoints)
        {
            weather = new Vector3[numPoints];
            positions = new Vector3[numPoints];
            for (int i = 0; i < numPoints; i++)
            {
                weather[i] = new Vector3(((float)random.NextDouble() - 0.5f) * WeatherArea,
                    (float)random.NextDouble() * WeatherHeight,
                    ((float)random.NextDouble() - 0.5f) * WeatherArea);
            }
        }

        /// <summary>
        /// One frame of weather: type 1 is rain, falling fast and straight; type 2 is snow,
        /// falling slowly and drifting. A point that reaches the ground starts again at the top.
        /// </summary>
        public void UpdateWeather(int weatherType)
        {
            for (int i = 0; i < weather.Length; i++)
            {
                if (weatherType == 1)
                {
                    weather[i].Y -= 3.0f;
                }
                else if (weatherType == 2)
                {
                    weather[i].Y -= 0.3f;
                    weather[i].X += ((float)random.NextDouble() - 0.5f) * 0.5f;
                    weather[i].Z += ((float)random.NextDouble() - 0.5f) * 0.5f;
                }
                if (weather[i].Y < 0)
                {
                    weather[i].Y += WeatherHeight;
                }
            }
        }

        /// <summary>
        /// Draws the weather around center, the position of the unit it follows.
        /// </summary>
        public void Draw(GameTime gameTime, Vector3 center, CameraClass.Camera camera, Texture2D texture, Effect effect, float size)
        {
            for (int i = 0; i < weather.Length; i++)
            {
                positions[i] = new Vector3(center.X + weather[i].X, weather[i].Y, center.Z + weather[i].Z);
            }
            DrawPoints(positions, weather.Length, camera, texture, effect, size);
        }

        /// <summary>
        /// Draws the first count points as camera-facing squares through effect's PointSprites
        /// technique. The world size of each square is worked out from its distance, so that it
        /// covers size pixels, as a point sprite of that size did.
        /// </summary>
        public void DrawPoints(Vector3[] points, int count, CameraClass.Camera camera, Texture2D texture, Effect effect, float size)
        {
            if (count == 0)
            {
                return;
            }
            if (vertices == null || vertices.Length < count * 4)
            {
                vertices = new VertexPositionColorTexture[count * 4];
                indices = new short[count * 6];
            }
            GraphicsDevice device = graphics.GraphicsDevice;
            Matrix inverseView = Matrix.Invert(camera.view);
            Vector3 right = inverseView.Right;
            Vector3 up = inverseView.Up;
            // Half the world size per unit of distance that size pixels take on screen.
            float perDistance = size / (camera.projection.M22 * device.Viewport.Height);

            for (int i = 0; i < count; i++)
            {
                float half = Vector3.Distance(points[i], inverseView.Translation) * perDistance;
                Vector3 x = right * half;
                Vector3 y = up * half;
                int v = i * 4;
                vertices[v] = new VertexPositionColorTexture(points[i] - x + y, Color.White, new Vector2(0, 0));
                vertices[v + 1] = new VertexPositionColorTexture(points[i] + x + y, Color.White, new Vector2(1, 0));
                vertices[v + 2] = new VertexPositionColorTexture(points[i] + x - y, Color.White, new Vector2(1, 1));
                vertices[v + 3] = new VertexPositionColorTexture(points[i] - x - y, Color.White, new Vector2(0, 1));
                int n = i * 6;
                indices[n] = (short)v; indices[n + 1] = (short)(v + 1); indices[n + 2] = (short)(v + 2);
                indices[n + 3] = (short)v; indices[n + 4] = (short)(v + 2); indices[n + 5] = (short)(v + 3);
            }

            effect.CurrentTechnique = effect.Techniques["PointSprites"];
            effect.Parameters["xTexture"].SetValue(texture);
            effect.Parameters["xWorld"].SetValue(Matrix.Identity);
            effect.Parameters["xView"].SetValue(camera.view);
            effect.Parameters["xProjection"].SetValue(camera.projection);
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Apply();
                device.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, vertices, 0, count * 4, indices, 0, count * 2);
            }
        }
    }
}
