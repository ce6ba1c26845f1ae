using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace JimmyVsZombies
{
    /// <summary>
    /// Message in the middle of the screen: it zooms in, stays, then keeps growing while it fades
    /// out and deactivates itself.
    /// </summary>
    public class BigZoomingText
    {
        private SpriteFont spriteFontBig;
        private SpriteFont spriteFontSmall;
        private SpriteFont spriteFont;
        public string Str = "";
        public bool IsActive;
        public float fScale = 1f;
        public int Alphapercent = 255;
        private float elapsed;
        private float fTimer;
        private float fZoomTime = 0.2f;
        private float fFadeTime = 0.5f;
        private float fDuration = 2f;

        public BigZoomingText(SpriteFont sfBig, SpriteFont sfSmall)
        {
            this.spriteFontBig = sfBig;
            this.spriteFontSmall = sfSmall;
            this.spriteFont = sfBig;
        }

        /// <summary>
        /// Big font, for the combo milestones.
        /// </summary>
        public void PrintText(string StrToPrint)
        {
            this.Activate(StrToPrint, this.spriteFontBig);
        }

        /// <summary>
        /// Small font, for the wave and stage messages.
        /// </summary>
        public void PrintSmallText(string StrToPrint)
        {
            this.Activate(StrToPrint, this.spriteFontSmall);
        }

        // A new message replaces the one on screen.
        private void Activate(string StrToPrint, SpriteFont sf)
        {
            this.Str = StrToPrint;
            this.spriteFont = sf;
            this.IsActive = true;
            this.fTimer = 0f;
            this.fScale = 0f;
            this.Alphapercent = 255;
        }

        public void Reset()
        {
            this.IsActive = false;
            this.Str = "";
            this.fTimer = 0f;
            this.fScale = 1f;
            this.Alphapercent = 255;
        }

        public void Update(GameTime gameTime)
        {
            if (this.IsActive)
            {
                this.elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
                this.fTimer += this.elapsed;
                // 0 to 1 in fZoomTime, then 1 until the fade, then up to 1.5 while fading.
                if (this.fTimer < this.fZoomTime)
                {
                    this.fScale = this.fTimer / this.fZoomTime;
                }
                else if (this.fTimer < this.fDuration - this.fFadeTime)
                {
                    this.fScale = 1f;
                    this.Alphapercent = 255;
                }
                else
                {
                    this.fScale = 1f + 0.5f * (this.fTimer - (this.fDuration - this.fFadeTime)) / this.fFadeTime;
                    this.Alphapercent = (int)(255 * (this.fDuration - this.fTimer) / this.fFadeTime);
                }
                if (this.fTimer >= this.fDuration)
                {
                    this.Reset();
                }
            }
        }

        /// <summary>
        /// Centred on the middle of the UI frame, with a shadow two pixels down-right.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, int UIWidth, int UIHeight)
        {
            if (this.IsActive && this.Alphapercent > 0)
            {
                Vector2 origin = this.spriteFont.MeasureString(this.Str) / 2;
                spriteBatch.DrawString(this.spriteFont, this.Str, new Vector2(UIWidth / 2 + 2, UIHeight / 2 + 2), new Color(0, 0, 0, this.Alphapercent), 0f, origin, this.fScale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(this.spriteFont, this.Str, new Vector2(UIWidth / 2, UIHeight / 2), new Color(this.Alphapercent, this.Alphapercent, this.Alphapercent, this.Alphapercent), 0f, origin, this.fScale, SpriteEffects.None, 0f);
            }
        }
    }
}
