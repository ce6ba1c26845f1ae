/*
 * A short animated sprite that is activated at a point, then updated and drawn until its
 * eight-frame animation ends and it resets itself to inactive. Activate and Reset restore the
 * animation state, so one instance can be reused.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace JimmyVsZombies
{
    public class SpeedParticle
    {
        private Texture2D Texture1;
        private static Random rndGen = new Random();
        public int X;
        public int Y;
        public bool IsActive = false;
        public int FrameCount = 8;
        public int CurrentFrame = 0;
        private float fTimer = 0f;
        public int AlphaMove = 255;
        private float elapsed;

        public SpeedParticle(Texture2D texture)
        {
            Texture1 = texture;
        }

        /// <summary>
        /// Frames sit side by side in one strip: a 160-pixel-wide texture with 8 frames gives
        /// 20-pixel frames, and frame 3 starts at x 60.
        /// </summary>
        public Rectangle GetSourceRect()
        {
            return new Rectangle((Texture1.Width / FrameCount) * CurrentFrame, 0, Texture1.Width / FrameCount, Texture1.Height);
        }

        public void Activate(int x, int y)
        {
            X = x;
            Y = y;
            IsActive = true;
            AlphaMove = 255;
            fTimer = 0f;
            CurrentFrame = 0;
        }

        public void Reset()
        {
            X = 0;
            Y = 0;
            IsActive = false;
            AlphaMove = 255;
            fTimer = 0f;
            CurrentFrame = 0;
        }

        /// <summary>
        /// Moves left 1 pixel per call, plus twice the scrolling speed when scrolling. The timer
        /// also runs while inactive, which is why Activate clears it. At 60 updates per second each
        /// call adds about 0.0167 s, more than 0.005 s, so the frame advances on every call and the
        /// particle stays active for 8 calls.
        /// </summary>
        public void Update(GameTime gametime, bool IsScrolling, int ScrollingSpeed)
        {
            elapsed = (float)gametime.ElapsedGameTime.TotalSeconds;
            fTimer += elapsed;
            if (IsActive)
            {
                X--;
                if (IsScrolling)
                {
                    X -= ScrollingSpeed*2;
                }
                if (fTimer >= 0.005f)
                {
                    CurrentFrame++;
                    fTimer = 0f;
                    // The limit is fixed at 7 and does not follow FrameCount.
                    if (CurrentFrame > 7)
                    {
                        Reset();
                    }
                }
            }
        }
        /// <summary>
        /// Drawn rotated 90 degrees about the bottom centre of its frame and shifted by the camera
        /// x.
        /// </summary>
        public void Draw(SpriteBatch sb, int CameraPositionX)
        {
            if (IsActive)
            {
                sb.Draw(Texture1, new Vector2((X + CameraPositionX), Y), GetSourceRect(), new Color(255, 255, 255, AlphaMove), MathHelper.ToRadians(90), new Vector2(Texture1.Width / FrameCount / 2, Texture1.Height), 1, SpriteEffects.None, 0);
            }
        }
    }
}
