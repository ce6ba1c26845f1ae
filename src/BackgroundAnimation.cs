/*
 * Plays a looping sprite-sheet animation at a fixed world position, drawn shifted horizontally by
 * the camera offset. Activate supplies the sheet, frame count and frame delay and picks a random
 * starting frame. Update accumulates elapsed time and steps the frame once the delay is passed,
 * wrapping back to zero. Draw cuts the current frame out of the sheet through GetSourceRect and
 * centres it on X,Y. Reset clears the position, the frame and the texture so the instance can be
 * reused.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

namespace JimmyVsZombies
{
    public class BackgroundAnimation
    {
        public int X;
        public int Y;
        public int CurrentFrame;
        public int FrameCount = 1;
        public bool IsActive;
        public Texture2D texture;
        float elapsed;
        public bool IsFront;

        /// <summary>
        /// Seconds gathered since the last frame change. It is compared against
        /// fAnimationTimerDelay, which defaults to 0.125 s and is overwritten by Activate.
        /// </summary>
        float fAnimationTimer;
        float fAnimationTimerDelay = 0.125f;

        /// <summary>
        /// One Random for all instances, so instances created together still start on different
        /// frames.
        /// </summary>
        public static System.Random rndGen = new System.Random();

        public BackgroundAnimation()
        {
            
        }


        /// <summary>
        /// Frames sit side by side in equal-width strips. With a 512-pixel sheet and FrameCount 4,
        /// frame 2 starts at 512/4*2 = 256 and is 128 wide. Integer division drops any leftover
        /// columns.
        /// </summary>
        public Rectangle GetSourceRect()
        {
            return new Rectangle(texture.Width / FrameCount * this.CurrentFrame,
                0,
                texture.Width / FrameCount,
                texture.Height);
        }
        public void Activate(int iX, int iY, Texture2D texture1, int iFrameCount, float AnimationTimerDelay, bool IsFront)
        {
            texture = texture1;
            fAnimationTimerDelay = AnimationTimerDelay;
            FrameCount = iFrameCount;
            // The upper bound of Next is exclusive, so the starting frame is 0 to iFrameCount-1.
            CurrentFrame = rndGen.Next(0, iFrameCount);
            this.IsFront = IsFront;
            IsActive = true;
            X = iX;
            Y = iY;
        }

        public void Reset()
        {
            IsActive = false;
            X = 0;
            Y = 0;
            CurrentFrame = 0;
            texture = null;
        }

        public void Draw(SpriteBatch spriteBatch, int CameraPositionX)
        {
            if (IsActive == true)
            {
                // The origin is half a frame wide and half the texture high, so X,Y marks the
                // centre of the frame. The camera offset applies to X only.
                spriteBatch.Draw(texture, new Vector2(this.X + CameraPositionX,this.Y), GetSourceRect(), Color.White,0, new Vector2(texture.Width/ FrameCount/ 2, texture.Height / 2), 1, SpriteEffects.None, 0);
            }
        }
        public void Update(GameTime gameTime)
        {

            elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (IsActive == true)
            {             
                fAnimationTimer += elapsed;

                if (fAnimationTimer > fAnimationTimerDelay)
                {
                    // CurrentFrame reaching FrameCount wraps to 0. With FrameCount 4 the sequence
                    // is 0,1,2,3,0. Zeroing the timer discards any overshoot past the delay.
                    if (CurrentFrame < FrameCount)
                    {
                        CurrentFrame++;
                    }

                    if (CurrentFrame == FrameCount)
                    {
                        CurrentFrame = 0;
                    }
                    fAnimationTimer = 0;
                }
            }
        }
    }
}
