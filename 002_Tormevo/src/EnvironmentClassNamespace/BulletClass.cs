using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EnvironmentClassNamespace
{
    /// <summary>
    /// A craft's pool of bullets. Slots below iLastActiveBullet may be in flight; bActive tells
    /// which are. Each bullet moves by its velocity once per Update until its life, counted in
    /// updates, runs out or it is deactivated by a hit.
    /// </summary>
    public class BulletClass
    {
        public struct Bullet
        {
            public Vector3 Position;
            public Vector3 Velocity;
            public int Life;
        }

        public Bullet[] SpriteArray;
        public bool[] bActive;
        public int iNumActiveBullets;
        /// <summary>
        /// One past the highest slot in flight, so a loop up to it visits every active bullet.
        /// </summary>
        public int iLastActiveBullet;

        PointSpriteClass sprites;
        Vector3[] positions;

        public BulletClass(GraphicsDeviceManager graphics)
        {
            sprites = new PointSpriteClass(graphics);
        }

        /// <summary>
        /// Makes maxBullets empty slots. All bullets of a pool look and behave the same, so the
        /// bullet type is not used.
        /// </summary>
        public void Init(int maxBullets, int bulletType)
        {
            SpriteArray = new Bullet[maxBullets];
            bActive = new bool[maxBullets];
            positions = new Vector3[maxBullets];
            iNumActiveBullets = 0;
            iLastActiveBullet = 0;
        }

        /// <summary>
        /// Puts a bullet in the first free slot; when every slot is in flight the shot is lost.
        /// </summary>
        public void AddBullet(Vector3 position, Vector3 velocity, int life)
        {
            for (int i = 0; i < SpriteArray.Length; i++)
            {
                if (!bActive[i])
                {
                    SpriteArray[i].Position = position;
                    SpriteArray[i].Velocity = velocity;
                    SpriteArray[i].Life = life;
                    bActive[i] = true;
                    iNumActiveBullets++;
                    if (i >= iLastActiveBullet)
                    {
                        iLastActiveBullet = i + 1;
                    }
                    return;
                }
            }
        }

        public void Deactivate(int index)
        {
            if (bActive[index])
            {
                bActive[index] = false;
                iNumActiveBullets--;
            }
        }

        public void Update()
        {
            int last = 0;
            for (int i = 0; i < iLastActiveBullet; i++)
            {
                if (!bActive[i])
                {
                    continue;
                }
                SpriteArray[i].Position += SpriteArray[i].Velocity;
                SpriteArray[i].Life--;
                if (SpriteArray[i].Life <= 0)
                {
                    Deactivate(i);
                }
                else
                {
                    last = i + 1;
                }
            }
            iLastActiveBullet = last;
        }

        public void Draw(GameTime gameTime, CameraClass.Camera camera, Texture2D texture, Effect effect, float size)
        {
            int count = 0;
            for (int i = 0; i < iLastActiveBullet; i++)
            {
                if (bActive[i])
                {
                    positions[count++] = SpriteArray[i].Position;
                }
            }
            sprites.DrawPoints(positions, count, camera, texture, effect, size);
        }
    }
}
