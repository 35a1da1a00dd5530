/*
 * Declares the point-sprite particle vertex and the element table the graphics device reads it
 * through.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace Particle3DSample
{
    /// <summary>
    /// Custom vertex structure for drawing point sprite particles.
    /// </summary>
    struct ParticleVertex
    {
        /// <summary>
        /// Eight floats: three for Position, three for Velocity, one slot for the 4-byte Color and
        /// one for Time, giving 32 bytes.
        /// </summary>
        public const int SizeInBytes = 8 * sizeof(float);


        public Vector3 Position;
        public Vector3 Velocity;
        public Color Random;
        public float Time;


        /// <summary>
        /// Offsets follow field order: Velocity at 12 is tagged as Normal, Color at 24, and Time at
        /// 28 as TextureCoordinate. Reordering the fields means changing these offsets too.
        /// </summary>
        public static readonly VertexElement[] VertexElements =
        {
            new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0),
            new VertexElement(sizeof(float) * 3, VertexElementFormat.Vector3, VertexElementUsage.Normal, 0),
            new VertexElement(sizeof(float) * 6, VertexElementFormat.Color, VertexElementUsage.Color, 0),
            new VertexElement(sizeof(float) * 7, VertexElementFormat.Single, VertexElementUsage.TextureCoordinate, 0),
        };
    }
}
