using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace JimmyVsZombies
{
    /// <summary>
    /// Land mine dropped by a player: falls to the ground and blows up the enemies around it when
    /// one steps on it.
    /// </summary>
    public class LandMine
    {
        private Texture2D texture1;
        public float X;
        public float Y;
        public bool IsOnFloor;
        public bool IsActive;
        public bool IsOwned;
        public bool IsOnOccluder;

        public LandMine(Texture2D tex1)
        {
            this.texture1 = tex1;
        }

        public void Activate(int X, int Y)
        {
            this.IsActive = true;
            this.IsOnFloor = false;
            this.IsOnOccluder = false;
            this.X = X;
            this.Y = Y;
        }

        /// <summary>
        /// The mine is used up. X and Y are kept: the explosion is placed with them after Reset.
        /// </summary>
        public void Reset()
        {
            this.IsActive = false;
            this.IsOwned = false;
            this.IsOnFloor = false;
            this.IsOnOccluder = false;
        }

        /// <summary>
        /// The mine itself: trigger and floor box.
        /// </summary>
        public Rectangle CollisionBoxPhysic()
        {
            return new Rectangle((int)this.X - this.texture1.Width / 2, (int)this.Y - this.texture1.Height / 2, this.texture1.Width, this.texture1.Height);
        }

        /// <summary>
        /// Blast area: 192 x 192 centred on the mine.
        /// </summary>
        public Rectangle CollisionBoxForExplosion()
        {
            return new Rectangle((int)this.X - 96, (int)this.Y - 96, 192, 192);
        }

        public void Draw(SpriteBatch spriteBatch, int CameraPositionX)
        {
            if (this.IsActive)
            {
                spriteBatch.Draw(this.texture1, new Vector2(this.X + CameraPositionX, this.Y), null, Color.White, 0f, new Vector2(this.texture1.Width / 2, this.texture1.Height / 2), 1f, SpriteEffects.None, 0f);
            }
        }

        public void applyGravity(float fGravity, bool IsOnFloor)
        {
            if (!IsOnFloor)
            {
                this.Y -= fGravity;
            }
        }
    }
}
