/*
 * Holds one menu entry's label and two colours, and draws the label centred on a given point,
 * either faded with an optional slot picture behind it or as plain white text.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

namespace JimmyVsZombies
{
    public class MenuButton
    {
        public string Str = "";
        public Color Selected;
        public Color Unselected;

        // Screens that never set the colours (the title) still show white text.
        public MenuButton()
        {
            Selected = Color.White;
            Unselected = Color.White;
        }

        /// <summary>
        /// Slot (if any) then label, both centred on position; alpha fades both.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, SpriteFont font, Vector2 position, Texture2D slot, int alpha, bool selected)
        {
            if (slot != null)
            {
                // All four channels equal alpha, so at 128 the slot is drawn at half strength,
                // like the label's color * (alpha / 255f).
                spriteBatch.Draw(slot, position, null, new Color(alpha, alpha, alpha, alpha), 0, new Vector2(slot.Width / 2, slot.Height / 2), 1.0f, SpriteEffects.None, 0);
            }
            Color color = selected ? Selected : Unselected;
            // The origin at half the measured size centres the text, so a 100x20 label at (640,
            // 300) spans x 590 to 690.
            spriteBatch.DrawString(font, Str, position, color * (alpha / 255f), 0, font.MeasureString(Str) / 2, 1.0f, SpriteEffects.None, 0);
        }

        public void DrawWhiteText(SpriteBatch spriteBatch, SpriteFont font, Vector2 position)
        {
            // Ignores Selected, Unselected and alpha: always opaque white.
            spriteBatch.DrawString(font, Str, position, Color.White, 0, font.MeasureString(Str) / 2, 1.0f, SpriteEffects.None, 0);
        }
    }
}
