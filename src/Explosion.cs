using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace JimmyVsZombies
{
    /// <summary>
    /// One-shot burst played once over an 8-frame horizontal strip: type 0 explosion, 1 blood,
    /// 2 bullet impact. The big variant is drawn at twice the size.
    /// </summary>
    public class Explosion
    {
        private Texture2D texture;
        private SpriteEffects Side;
        private float elapsed;
        private float fTimer;
        private float fAnimationTimerDelay = 0.05f;
        public int X;
        public int Y;
        public int Type;
        public float fScale = 1f;
        public bool IsActive;
        public int FrameCount = 8;
        public int CurrentFrame;
        public int FrameWidth;
        public int FrameHeight;

        public void ActivateSingle(int X, int Y, int bulletSens, Texture2D tex, int type)
        {
            this.Activate(X, Y, bulletSens, tex, type, 1f);
        }

        public void ActivateBig(int X, int Y, int bulletSens, Texture2D tex, int type)
        {
            this.Activate(X, Y, bulletSens, tex, type, 2f);
        }

        private void Activate(int X, int Y, int bulletSens, Texture2D tex, int type, float scale)
        {
            this.X = X;
            this.Y = Y;
            this.texture = tex;
            this.Type = type;
            this.fScale = scale;
            this.FrameWidth = this.texture.Width / this.FrameCount;
            this.FrameHeight = this.texture.Height;
            this.CurrentFrame = 0;
            this.fTimer = 0f;
            this.IsActive = true;
            // The art sprays to the right; a negative sens (back toward the shooter) flips it.
            if (bulletSens < 0)
            {
                this.Side = SpriteEffects.FlipHorizontally;
            }
            else
            {
                this.Side = SpriteEffects.None;
            }
        }

        public void Reset()
        {
            this.IsActive = false;
            this.CurrentFrame = 0;
            this.fTimer = 0f;
        }

        public Rectangle GetSourceRect()
        {
            return new Rectangle(this.FrameWidth * this.CurrentFrame, 0, this.FrameWidth, this.FrameHeight);
        }

        /// <summary>
        /// The drawn frame, centred on X/Y: the area a bazooka blast clears.
        /// </summary>
        public Rectangle BurstRect()
        {
            int width = (int)(this.FrameWidth * this.fScale);
            int height = (int)(this.FrameHeight * this.fScale);
            return new Rectangle(this.X - width / 2, this.Y - height / 2, width, height);
        }

        public void Update(GameTime gameTime, bool IsScrolling)
        {
            if (this.IsActive)
            {
                this.elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
                this.fTimer += this.elapsed;
                // Carried back with a scrolling road (no speed is given, 4 is the slowest road).
                if (IsScrolling)
                {
                    this.X -= 4;
                }
                // 0.05 s a frame: the burst lasts 0.4 s.
                if (this.fTimer >= this.fAnimationTimerDelay)
                {
                    this.CurrentFrame++;
                    this.fTimer = 0f;
                    if (this.CurrentFrame >= this.FrameCount)
                    {
                        this.Reset();
                    }
                }
            }
        }

        /// <summary>
        /// Only the blood burst sags, a third as fast as falling bodies (fGravity is negative).
        /// </summary>
        public void applyGravity(float fGravity)
        {
            if (this.IsActive && this.Type == 1)
            {
                this.Y -= (int)(fGravity / 3f);
            }
        }

        public void Draw(SpriteBatch spriteBatch, int CameraPositionX)
        {
            if (this.IsActive)
            {
                spriteBatch.Draw(this.texture, new Vector2(this.X + CameraPositionX, this.Y), this.GetSourceRect(), Color.White, 0f, new Vector2(this.FrameWidth / 2, this.FrameHeight / 2), this.fScale, this.Side, 0f);
            }
        }
    }
}
