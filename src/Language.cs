/*
 * Lists six languages. Their order sets the underlying values, from German = 0 to English = 5.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace JimmyVsZombies
{
    public enum Language
    {
        German,
        Spanish,
        French,
        Italian,
        Japanese,
        English
    }
}
