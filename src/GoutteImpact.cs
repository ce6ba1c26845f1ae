/*
 * Plays a single 8-frame sprite animation at a point. Activate places it and restarts at frame 0,
 * Update moves to the next frame every 0.05 seconds and shifts it left while the scene scrolls,
 * and Draw renders the current frame only while it is active. After the last frame the object
 * resets itself to inactive, so the same instance can be activated again.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion
namespace JimmyVsZombies
{
    public class GoutteImpact
    {
        // Pour représenter des chif au pif
        static Random rndGen = new Random();

        // Largeur Image
        int Width;
        int Height;

        /// <summary>
        /// Number of equal-width frames laid side by side in the texture; each frame is Width /
        /// FrameCount pixels wide.
        /// </summary>
        int FrameCount = 8;
        int CurrentFrame;
        /// <summary>
        /// Seconds since the last frame change; it keeps growing while inactive, which is why
        /// Activate sets it back to zero.
        /// </summary>
        float fTimer;
        float elapsed;

        // Position
        public int X;
        public int Y;
        public bool IsActive;
        public int AlphaMove = 255;

        public GoutteImpact() 
        {
            
        }

        public Rectangle GetSourceRect()
        {
            // Example: a 640-pixel-wide texture gives 80-pixel frames, so frame 3 starts at x =
            // 240 and spans the full texture height.
            return new Rectangle((Width/FrameCount) * CurrentFrame, 0, Width/FrameCount, Height);
        }

        public void Activate(int x, int y)
        {
            X = x;
            Y = y;
            IsActive = true;
            AlphaMove = 255;

            // Reset fTimer + Frame
            fTimer = 0f;
            CurrentFrame = 0;
            
        }

        public void Reset()
        {
            X = 0;
            Y = 0;
            IsActive = false;
            AlphaMove = 255;

            // Reset fTimer + Frame
            fTimer = 0f;
            CurrentFrame = 0;
        }

        public void Update(GameTime gametime, bool IsScrolling, int ScrollingSpeed)
        {
            elapsed = (float)gametime.ElapsedGameTime.TotalSeconds;

            fTimer += elapsed;

            if (IsActive == true)
            {
                if (IsScrolling == true)
                {
                    // The shift is in pixels per Update call, not per second.
                    X -= ScrollingSpeed;
                }

                // Gestion Timer Animation
                if (fTimer >= 0.05f)
                {
                    // Each frame lasts 0.05s; the impact resets after the last of its 8 frames.
                    CurrentFrame += 1;

                    fTimer = 0f;
                    if (CurrentFrame > 7)
                    {
                        Reset();
                    }
                }

            }
        }


        public void Draw(SpriteBatch sb, Texture2D Texture1, int CameraPositionX)
        {
            // Width and Height are read from the texture here, before GetSourceRect uses them;
            // nothing else in this class sets them.
            if (IsActive == true)
            {
                // Get the width/Height of the texture
                Width = Texture1.Width;
                Height = Texture1.Height;

                // Draw the current frame without rotation
                sb.Draw(Texture1,
                    new Vector2(X + CameraPositionX, Y + Width / FrameCount),
                    GetSourceRect(),
                    new Color(255, 255, 255, AlphaMove),
                    MathHelper.ToRadians(0),
                    new Vector2(Width / FrameCount / 2, Height / 2),
                    1.0f,
                    SpriteEffects.None, 0);
            }
        }


    }

}
