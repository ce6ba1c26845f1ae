/*
 * Holds a view rectangle with a movable top-left corner and a size, which ViewBox returns. The
 * constructor sets the first size, and Reset moves the corner back to the origin without changing
 * the size.
 */
#region Using Statements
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
    public class Camera
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public void Reset()
        {
            X = 0;
            Y = 0;
        }
        public Camera(int GameWidth, int GameHeight)
        {
            Width = GameWidth;
            Height = GameHeight;
        }
        public void setSingle()
        {
            Width = 640;
            Height = 360;
        }

        /// <summary>
        /// Both presets keep the height at 360, the height of the gameplay render target; only the
        /// width doubles, from 640 to 1280.
        /// </summary>
        public void setDouble()
        {
            Width = 1280;
            Height = 360;
        }

        public Rectangle ViewBox()
        {
            return new Rectangle(X, Y, Width, Height);
        }

    }

}
