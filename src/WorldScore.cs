/*
 * A plain data holder for a record shared across the world: the best score, the player behind it,
 * and a total kill count.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

namespace JimmyVsZombies
{
    public class WorldScore
    {
        public int BestScore;
        public int TotalZombiesKilled;
        public string BestPlayer = "";
    }
}
