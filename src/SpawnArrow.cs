/*
 * Bobs an arrow sprite up and down above a point that the caller passes in on every Update, and
 * hides it after a fixed number of bobs. ArrowMover swings between -5 and 5 by ArrowMoving on each
 * call. Each time it reaches +5, MoveCounter goes up by one, and the eighth count triggers Reset.
 * Draw places the arrow above Y by its texture height plus ArrowMover, shifted by a camera X
 * offset.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace JimmyVsZombies
{
    public class SpawnArrow
    {
        private Texture2D ArrowDown;
        public float X;
        public float Y;
        public int sens = 1;
        public int MoveCounter;
        /// <summary>
        /// Step of +1 or -1 added to ArrowMover on each Update.
        /// </summary>
        public int ArrowMoving = 1;
        public bool IsActive;
        public int FrameWidth;
        public int FrameHeight;
        public int Type;
        /// <summary>
        /// Vertical offset in pixels. It stays within -5..5 because it moves by one and reverses at
        /// either end.
        /// </summary>
        public int ArrowMover;
        private float elapsed;
        private float fAnimationTimer = 0.01f;
        public Color cTinting = Color.White;

        public SpawnArrow(Texture2D t2dArrowDown)
        {

            this.ArrowDown = t2dArrowDown;

            this.MoveCounter = 0;
        }

        public void Activate(int X, int Y)
        {
            this.IsActive = true;
            this.MoveCounter = 0;
            this.X = X;
            this.Y = Y;
            this.FrameWidth = 64;
            this.FrameHeight = 64;
            this.ArrowMover = 0;
            this.ArrowMoving = 1;

        }

        public void Reset()
        {
            this.IsActive = false;
            this.ArrowMover = 0;
            this.ArrowMoving = 1;
            this.MoveCounter = 0;
        }

        public void Draw(SpriteBatch spriteBatch, int CameraPositionX)
        {
            if (this.IsActive)
            {
                // The origin is the texture centre, so a larger ArrowMover lifts the arrow higher
                // above Y.
                spriteBatch.Draw(this.ArrowDown, new Vector2((int)this.X + CameraPositionX, (int)this.Y - this.ArrowDown.Height - this.ArrowMover), new Rectangle(0, 0, this.ArrowDown.Width, this.ArrowDown.Height), Color.White, MathHelper.ToRadians(0f), new Vector2(this.ArrowDown.Width / 2, this.ArrowDown.Height / 2), 1f, SpriteEffects.None, 0f);
            }
        }

        public void Update(GameTime gameTime, int X, int Y)
        {
            if (this.IsActive)
            {
                this.elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
                this.fAnimationTimer += this.elapsed;
                this.X = X;
                this.Y = Y;
                // Trace from Activate: the offset reaches 5 after 5 updates, and the count rises
                // on update 6. After that it rises every 20 updates, so it reaches 8 on update
                // 146.
                if (this.ArrowMover == 5)
                {
                    this.ArrowMoving = -1;
                    this.MoveCounter++;
                }
                else if (this.ArrowMover == -5)
                {
                    this.ArrowMoving = 1;
                }
                this.ArrowMover += this.ArrowMoving;
                // Reset clears IsActive, so Update and Draw do nothing until the next Activate.
                if (this.MoveCounter == 8)
                {
                    this.Reset();
                }
            }
        }
    }
}
