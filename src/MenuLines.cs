using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

namespace JimmyVsZombies
{
    /// <summary>
    /// One line of menu text with the colours it is drawn in when highlighted and when not.
    /// </summary>
    public class MenuLines
    {
        public string Str = "";
        public Color Selected;
        public Color Unselected;
    }
}
