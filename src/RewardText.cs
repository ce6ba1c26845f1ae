/*
 * Floating score or text popups that rise and fade after being spawned. A Print overload activates
 * the popup at a position with either a number or a string. Each Update then moves it up and dims
 * it until it deactivates itself through Reset. Draw renders an active popup horizontally centred
 * on X, with a black drop shadow underneath.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace JimmyVsZombies
{
    public class RewardText
    {
        public int CurrentFrame;
        public int Score;
        public bool IsText;
        public float fElapsed;
        public int FrameHeight = 40;
        public int FrameWidth = 40;
        public int X;
        public int Y;
        public bool IsActive;
        public string Str = "";
        /// <summary>
        /// Starts at 255 and serves as both the alpha and the grey level of the foreground text.
        /// </summary>
        public int Alphapercent = 255;

        public void Print(int x, int y, int iScore)
        {
            CurrentFrame = 0;
            X = x;
            Y = y;
            Score = iScore;
            IsActive = true;
            Alphapercent = 255;
            Str = "";
            IsText = false;
        }

        public void Print(int x, int y, string StrToPrint)
        {
            CurrentFrame = 0;
            X = x;
            Y = y;
            Str = StrToPrint;
            IsActive = true;
            Alphapercent = 255;
            IsText = true;
        }

        public void Reset()
        {
            CurrentFrame = 0;
            Score = 0;
            IsActive = false;
            Str = "";
            IsText = false;
        }

        public Rectangle GetSourceRect()
        {
            // Frames sit side by side in one row, so frame 2 gives a 40x40 rectangle starting at x
            // = 80.
            return new Rectangle(FrameWidth * CurrentFrame, 0,
                FrameWidth, FrameHeight);
        }

        public void Draw(SpriteBatch sb, SpriteFont sf, IntStrings intStrings)
        {
            if (IsActive)
            {
                if (IsText)
                {
                    // The shadow is drawn first, offset 2 pixels right and down, so the foreground
                    // drawn next covers it.
                    sb.DrawString(sf, Str, new Vector2(X + 2 - (int)sf.MeasureString(Str).X / 2, Y + 2), new Color(0, 0, 0, Alphapercent));
                    sb.DrawString(sf, Str, new Vector2(X - (int)sf.MeasureString(Str).X / 2, Y), new Color(Alphapercent, Alphapercent, Alphapercent, Alphapercent));
                }
                else
                {
                    // Score is used as an index into StringInt, so it must be within that array's
                    // range. Centering measures Str, which Update fills with the score's digits.
                    sb.DrawString(sf, intStrings.StringInt[Score] + "0", new Vector2(X + 2 - (int)sf.MeasureString(Str).X / 2, Y + 2), new Color(0, 0, 0, Alphapercent));
                    sb.DrawString(sf, intStrings.StringInt[Score] + "0", new Vector2(X - (int)sf.MeasureString(Str).X / 2, Y), new Color(Alphapercent, Alphapercent, Alphapercent, Alphapercent));
                }
                
            }
        }

        public void Update(GameTime gameTime)
        {
            if (IsActive)
            {
                if (Score != 0)
                {
                    Str = Score.ToString();
                }
                fElapsed += (float)gameTime.ElapsedGameTime.TotalSeconds;
                Y -= 2;
                // From 255, alpha falls by 5 per update and reaches exactly 0 after 51 updates, by
                // which time the popup has risen 102 pixels.
                Alphapercent -= 5;

                if(Alphapercent == 0)
                {
                    // Reset leaves Alphapercent at 0, and Print restores it to 255 before reuse.
                    Reset();
                }
            }
        }
    }
}
