using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace JimmyVsZombies
{
    /// <summary>
    /// Shot fired by an enemy in a straight line toward its target: bulletType 1 spitters, 2 Nat.
    /// </summary>
    public class EnemyBullet
    {
        private float fX;
        private float fY;
        private float fRotation;
        public int X;
        public int Y;
        public float speedX;
        public float speedY;
        public int bulletType;
        public bool IsActive;
        // Side of the square hit box
        public int Size = 12;

        /// <summary>
        /// Leaves (x, y) toward (targetX, targetY); Nat's bullets fly faster than a spitter's.
        /// </summary>
        public void Fire(int x, int y, int targetX, int targetY, int type)
        {
            float fSpeed = 3f;
            if (type == 2)
            {
                fSpeed = 4f;
            }
            this.fRotation = (float)Math.Atan2(targetY - y, targetX - x);
            this.speedX = (float)Math.Cos(this.fRotation) * fSpeed;
            this.speedY = (float)Math.Sin(this.fRotation) * fSpeed;
            this.fX = x;
            this.fY = y;
            this.X = x;
            this.Y = y;
            this.bulletType = type;
            this.IsActive = true;
        }

        /// <summary>
        /// X and Y are kept, so an impact can still be placed after the reset.
        /// </summary>
        public void Reset()
        {
            this.IsActive = false;
        }

        public Rectangle BoundingBox()
        {
            return new Rectangle(this.X - this.Size / 2, this.Y - this.Size / 2, this.Size, this.Size);
        }

        public void Update()
        {
            if (this.IsActive)
            {
                // Whole pixels are kept in X/Y so the multi-plane draw can match the row.
                this.fX += this.speedX;
                this.fY += this.speedY;
                this.X = (int)this.fX;
                this.Y = (int)this.fY;
            }
        }

        public void Draw(SpriteBatch spriteBatch, Texture2D bullet, Texture2D light, int CameraPositionX)
        {
            if (this.IsActive)
            {
                // The glow goes under the bullet, half transparent.
                spriteBatch.Draw(light, new Vector2(this.X + CameraPositionX, this.Y), null, Color.White * 0.5f, 0f, new Vector2(light.Width / 2, light.Height / 2), 1f, SpriteEffects.None, 0f);
                spriteBatch.Draw(bullet, new Vector2(this.X + CameraPositionX, this.Y), null, Color.White, this.fRotation, new Vector2(bullet.Width / 2, bullet.Height / 2), 1f, SpriteEffects.None, 0f);
            }
        }
    }
}
