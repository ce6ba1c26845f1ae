using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace JimmyVsZombies
{
    /// <summary>
    /// Save icon: blinks in the bottom right corner for a fixed number of frames after a save or a
    /// load starts.
    /// </summary>
    public class FloppyDiskAnim
    {
        public bool IsActive;
        public int FrameCounter;
        public int FrameDuration = 120;
        public int BlinkFrames = 10;
        public int Margin = 32;

        public void Activate()
        {
            this.IsActive = true;
            this.FrameCounter = 0;
        }

        /// <summary>
        /// Counted in frames, not time: 120 frames are two seconds at 60 frames a second.
        /// </summary>
        public void Update()
        {
            if (this.IsActive)
            {
                this.FrameCounter++;
                if (this.FrameCounter >= this.FrameDuration)
                {
                    this.IsActive = false;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch, Texture2D t2dFloppyDisk, int UIWidth, int UIHeight)
        {
            // Shown for BlinkFrames frames, hidden for the next BlinkFrames.
            if (this.IsActive && (this.FrameCounter / this.BlinkFrames) % 2 == 0)
            {
                spriteBatch.Draw(t2dFloppyDisk, new Vector2(UIWidth - t2dFloppyDisk.Width - this.Margin, UIHeight - t2dFloppyDisk.Height - this.Margin), Color.White);
            }
        }
    }
}
