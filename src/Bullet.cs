using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace JimmyVsZombies
{
    /// <summary>
    /// Player bullet: flies straight along X. Type 1 normal (blue, pink for Nat, orange for Granny
    /// and Grandpa), 2 yellow, 3 green (knocks back), 4 bazooka rocket (blast).
    /// </summary>
    public class Bullet
    {
        // 0 blue, 1 pink, 2 orange, 3 yellow, 4 green, 5 rocket
        private Texture2D[] textures = new Texture2D[6];
        private Texture2D texture1;
        private SpriteEffects spriteEffect;
        public int X;
        public int Y;
        public int speedX;
        public int bulletType = 1;
        public int BulletPower;
        public bool IsActive;

        /// <summary>
        /// Every bullet loads the same textures; the content manager hands back the cached ones.
        /// </summary>
        public Bullet(Game game)
        {
            ContentManager content = game.Content;
            this.textures[0] = content.Load<Texture2D>(@"Textures\Players\Bullets\BulletBlue");
            this.textures[1] = content.Load<Texture2D>(@"Textures\Players\Bullets\BulletPink");
            this.textures[2] = content.Load<Texture2D>(@"Textures\Players\Bullets\BulletOrange");
            this.textures[3] = content.Load<Texture2D>(@"Textures\Players\Bullets\BulletYellow");
            this.textures[4] = content.Load<Texture2D>(@"Textures\Players\Bullets\BulletGreen");
            this.textures[5] = content.Load<Texture2D>(@"DLC1\Textures\Players\Bullets\Rocket");
            this.texture1 = this.textures[0];
        }

        /// <summary>
        /// Starts the bullet at (x, y) going in directionX (1 right, -1 left).
        /// </summary>
        public void Fire(int x, int y, int type, int directionX, int playerType)
        {
            this.X = x;
            this.Y = y;
            this.bulletType = type;
            this.IsActive = true;
            if (type == 2)
            {
                this.texture1 = this.textures[3];
                this.speedX = 12 * directionX;
                this.BulletPower = 20;
            }
            else if (type == 3)
            {
                this.texture1 = this.textures[4];
                this.speedX = 10 * directionX;
                this.BulletPower = 30;
            }
            else if (type == 4)
            {
                this.texture1 = this.textures[5];
                this.speedX = 8 * directionX;
                this.BulletPower = 50;
            }
            else
            {
                // The normal bullet takes the colour of its player.
                if (playerType == 3)
                {
                    this.texture1 = this.textures[1];
                }
                else if (playerType == 4 || playerType == 5)
                {
                    this.texture1 = this.textures[2];
                }
                else
                {
                    this.texture1 = this.textures[0];
                }
                this.speedX = 10 * directionX;
                this.BulletPower = 10;
            }
            // The art points right.
            if (directionX == -1)
            {
                this.spriteEffect = SpriteEffects.FlipHorizontally;
            }
            else
            {
                this.spriteEffect = SpriteEffects.None;
            }
        }

        /// <summary>
        /// A turret shoots the same bullet as its owner, from the owner's pool.
        /// </summary>
        public void FireTurret(int x, int y, int type, int directionX, int playerType)
        {
            this.Fire(x, y, type, directionX, playerType);
        }

        public void Reset()
        {
            this.IsActive = false;
            this.speedX = 0;
        }

        public Rectangle CollisionBox()
        {
            return new Rectangle(this.X - this.texture1.Width / 2, this.Y - this.texture1.Height / 2, this.texture1.Width, this.texture1.Height);
        }

        public void Update()
        {
            if (this.IsActive)
            {
                this.X += this.speedX;
            }
        }

        public void Draw(SpriteBatch spriteBatch, int CameraPositionX)
        {
            if (this.IsActive)
            {
                spriteBatch.Draw(this.texture1, new Vector2(this.X + CameraPositionX, this.Y), null, Color.White, 0f, new Vector2(this.texture1.Width / 2, this.texture1.Height / 2), 1f, this.spriteEffect, 0f);
            }
        }
    }
}
