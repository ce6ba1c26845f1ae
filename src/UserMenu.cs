using Microsoft.Xna.Framework;

namespace JimmyVsZombies
{
    /// <summary>
    /// Centres of the menu rows. Rows are a tenth of the height apart; the columns sit at 3/8,
    /// 1/2 and 5/8 of the width (1/4 and 3/4 for the 12-item grid). Callers halve GameHeight to
    /// get rows half as far apart, and pass a doubled column X as GameWidth.
    /// </summary>
    public static class UserMenu
    {
        /// <summary>
        /// Text rows: at 1280x720 row 0 is at 132, row 5 at 492 (behind "player 1" on the
        /// character screens) and row 6 at 564; with the half height row 1 is at 150.
        /// </summary>
        public static Vector2 vCenterMenuText(int GameWidth, int GameHeight, int index)
        {
            return new Vector2(GameWidth / 2, 96 + GameHeight * (2 * index + 1) / 20);
        }

        /// <summary>
        /// Rows with a slot container: at 720 high row 0 is at 180, so the 7 play modes (rows -1
        /// to 5) run from 108 to 540.
        /// </summary>
        public static Vector2 vCenterMenuTextWithSlot(int GameWidth, int GameHeight, int index)
        {
            return new Vector2(GameWidth / 2, GameHeight / 4 + index * GameHeight / 10);
        }

        /// <summary>
        /// Right column on a slot row (the volume squares start here).
        /// </summary>
        public static Vector2 vRightMenuTextWithWlot(int GameWidth, int GameHeight, int index)
        {
            return new Vector2(GameWidth * 5 / 8, vCenterMenuTextWithSlot(GameWidth, GameHeight, index).Y);
        }

        /// <summary>
        /// Two columns of 8 (entries 1 to 8 left, 9 to 16 right), rows 108 to 612 at 720 high.
        /// </summary>
        public static Vector2 vRightLeftMenuText(int GameWidth, int GameHeight, int index)
        {
            if (index <= 8)
            {
                return new Vector2(GameWidth * 3 / 8, GameHeight * 3 / 20 + (index - 1) * GameHeight / 10);
            }
            return new Vector2(GameWidth * 5 / 8, GameHeight * 3 / 20 + (index - 9) * GameHeight / 10);
        }

        /// <summary>
        /// Two columns of 6 (entries 1 to 6 left, 7 to 12 right), rows 120 to 480 at 720 high,
        /// clear of the description drawn at 10/12 of the height.
        /// </summary>
        public static Vector2 vRightLeftMenuText12(int GameWidth, int GameHeight, int index)
        {
            if (index <= 6)
            {
                return new Vector2(GameWidth / 4, GameHeight / 6 + (index - 1) * GameHeight / 10);
            }
            return new Vector2(GameWidth * 3 / 4, GameHeight / 6 + (index - 7) * GameHeight / 10);
        }

        /// <summary>
        /// Icon of a 12-grid entry, on the outer side of its label: 1/8 and 7/8 of the width.
        /// </summary>
        public static Vector2 vRightLeftMenuText12Icons(int GameWidth, int GameHeight, int index)
        {
            if (index <= 6)
            {
                return new Vector2(GameWidth / 8, vRightLeftMenuText12(GameWidth, GameHeight, index).Y);
            }
            return new Vector2(GameWidth * 7 / 8, vRightLeftMenuText12(GameWidth, GameHeight, index).Y);
        }

        public static Vector2 vLeftMenuText(int GameWidth, int GameHeight, int index)
        {
            return new Vector2(GameWidth * 3 / 8, vCenterMenuText(GameWidth, GameHeight, index).Y);
        }

        public static Vector2 vRightMenuText(int GameWidth, int GameHeight, int index)
        {
            return new Vector2(GameWidth * 5 / 8, vCenterMenuText(GameWidth, GameHeight, index).Y);
        }
    }
}
