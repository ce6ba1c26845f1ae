/*
 * Runs a full-screen overlay that fades in and then back out. Alphapercent moves by 5 on each
 * Update call: up until it reaches 255, then down until it reaches 0, when IsActive turns false.
 * Activate starts a white thunder flash and ActivateBlack a black-out. flashType decides which of
 * the two draw methods paints anything. Both draw methods call SpriteBatch.Draw, so they must run
 * between Begin and End.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace JimmyVsZombies
{
    public class FlashEffect
    {
        public Texture2D t2dWhitePixel;
        public Texture2D t2dBlackPixel;
        public bool IsActive;
        /// <summary>
        /// When true, Update counts Alphapercent down toward 0 instead of up toward 255.
        /// </summary>
        private bool bDeactivation;
        public int Alphapercent;
        private int flashType = 1; // 1 = ThunderFlash | 2 = BlackOut

        public FlashEffect(Game game)
        {
            ContentManager cmContent = game.Content;
            t2dWhitePixel = cmContent.Load<Texture2D>("Textures\\UI\\WhitePixel");
            t2dBlackPixel = cmContent.Load<Texture2D>("Textures\\UI\\BlackPixel");
        }
        public void Activate()
        {
            IsActive = true;
            bDeactivation = false;
            // Starting from 200, the flash reaches 255 after 11 updates and then takes 51 more to
            // fade out.
            Alphapercent = 200;
            flashType = 1;
        }
        public void ActivateBlack()
        {
            IsActive = true;
            bDeactivation = false;
            // Starting from 255, the first Update only switches to fading, so the black-out lasts
            // 52 updates.
            Alphapercent = 255;
            flashType = 2;
        }
        public void Deactivate()
        {
            // This only starts the fade-out. IsActive stays true until Alphapercent reaches 0.
            bDeactivation = true;
        }
        public void Update()
        {
            if (IsActive == true)
            {
                if (bDeactivation == false)
                {
                    if (Alphapercent < 255)
                    {
                        Alphapercent += 5;
                    }
                    // This is a separate test, not an else branch, so the update that reaches 255
                    // also switches to fading.
                    if (Alphapercent >= 255)
                    {
                        bDeactivation = true;
                    }
                }
                else
                {
                    if (Alphapercent > 0)
                    {
                        Alphapercent -= 5;
                    }
                    if (Alphapercent <= 0)
                    {
                        IsActive = false;
                    }
                }
            }
        }
        public void DrawThunder(SpriteBatch spriteBatch, int Width, int Height)
        {
            if (IsActive == true)
            {
                if (flashType == 1)
                {
                    // All four channels take the same value, so at 255 the white cover is full and
                    // at 0 it disappears.
                    spriteBatch.Draw(t2dWhitePixel, new Rectangle(0, 0, Width, Height), new Color(Alphapercent, Alphapercent, Alphapercent, Alphapercent));
                }
            }
        }
        public void DrawFadeToBlack(SpriteBatch spriteBatch, int Width, int Height)
        {
            if (IsActive == true)
            {
                if (flashType == 2)
                {
                    spriteBatch.Draw(t2dBlackPixel, new Rectangle(0, 0, Width, Height), new Color(Alphapercent, Alphapercent, Alphapercent, Alphapercent));
                }
            }
        }
    }
}
