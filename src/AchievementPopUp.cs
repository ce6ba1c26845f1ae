/*
 * Shows a fading box with an award title for a few seconds and queues titles that arrive while one
 * is on screen. Activate starts a title or queues it. Update moves the timer and alpha by game
 * time, and when the time is up it moves on to the next queued title. Draw uses the alpha to size
 * and paint the box above a given bottom edge, so Update must run each frame for the box to appear
 * and go away.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace JimmyVsZombies
{
    /// <summary>
    /// Small box showing the title of a newly unlocked award for a few seconds. Awards unlocked
    /// while one is shown wait their turn.
    /// </summary>
    public class AchievementPopUp
    {
        private Texture2D t2dWhitePixel;
        private SpriteFont spriteFont;
        /// <summary>
        /// Titles wait here in arrival order; Reset does not touch this queue.
        /// </summary>
        private Queue<string> WaitingTitles = new Queue<string>();
        public string Title = "";
        public string Header = "Award Unlocked !";
        public bool IsActive;
        public int Alphapercent;
        private float elapsed;
        private float fTimer;
        private float fFadeTime = 0.3f;
        private float fDuration = 4f;
        private int Margin = 8;

        public AchievementPopUp(Texture2D t2dWhitePixel, SpriteFont spriteFont)
        {
            this.t2dWhitePixel = t2dWhitePixel;
            this.spriteFont = spriteFont;
        }

        /// <summary>
        /// With a title on screen the new one is queued, otherwise it starts at once from alpha 0,
        /// so it fades in.
        /// </summary>
        public void Activate(string title)
        {
            if (this.IsActive)
            {
                this.WaitingTitles.Enqueue(title);
            }
            else
            {
                this.Title = title;
                this.IsActive = true;
                this.fTimer = 0f;
                this.Alphapercent = 0;
            }
        }

        public void Reset()
        {
            this.IsActive = false;
            this.Title = "";
            this.fTimer = 0f;
            this.Alphapercent = 0;
        }

        public void Update(GameTime gameTime)
        {
            if (this.IsActive)
            {
                // Real frame time, so the 0.3 s fades and the 4 s total do not depend on the frame
                // rate.
                this.elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
                this.fTimer += this.elapsed;
                // Fades in over fFadeTime, stays, and fades out over the last fFadeTime.
                if (this.fTimer < this.fFadeTime)
                {
                    // Fade in, for example fTimer 0.15 gives 255 * 0.15 / 0.3 = 127.
                    this.Alphapercent = (int)(255 * this.fTimer / this.fFadeTime);
                }
                else if (this.fTimer < this.fDuration - this.fFadeTime)
                {
                    this.Alphapercent = 255;
                }
                else
                {
                    // Fade out mirrors the fade in: 3.85 s gives 255 * 0.15 / 0.3 = 127; past
                    // fDuration the value goes negative, and Reset below sets it back to 0.
                    this.Alphapercent = (int)(255 * (this.fDuration - this.fTimer) / this.fFadeTime);
                }
                if (this.fTimer >= this.fDuration)
                {
                    // Reset must come before Activate, since Activate queues the title again while
                    // IsActive is still true.
                    this.Reset();
                    if (this.WaitingTitles.Count > 0)
                    {
                        this.Activate(this.WaitingTitles.Dequeue());
                    }
                }
            }
        }

        /// <summary>
        /// X is the left side and Bottom the bottom side of the box, in UI coordinates.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, int X, int Bottom)
        {
            if (this.IsActive && this.Alphapercent > 0)
            {
                // Fits the wider of the two lines plus a margin on each side, for example 120 and
                // 90 pixels give 136.
                int width = (int)Math.Max(this.spriteFont.MeasureString(this.Header).X, this.spriteFont.MeasureString(this.Title).X) + this.Margin * 2;
                int height = this.spriteFont.LineSpacing * 2 + this.Margin * 2;
                // The box grows upward from Bottom.
                int Y = Bottom - height;
                // Alphapercent runs 0 to 255, so this gives the 0 to 1 factor the colours are
                // multiplied by.
                float alpha = this.Alphapercent / 255f;
                // Dark box with a green line on top.
                spriteBatch.Draw(this.t2dWhitePixel, new Rectangle(X, Y, width, height), Color.Black * (0.7f * alpha));
                spriteBatch.Draw(this.t2dWhitePixel, new Rectangle(X, Y, width, 2), Color.LightGreen * alpha);
                spriteBatch.DrawString(this.spriteFont, this.Header, new Vector2(X + this.Margin, Y + this.Margin), Color.LightGreen * alpha);
                spriteBatch.DrawString(this.spriteFont, this.Title, new Vector2(X + this.Margin, Y + this.Margin + this.spriteFont.LineSpacing), Color.White * alpha);
            }
        }
    }
}
