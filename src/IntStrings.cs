using System;
using Microsoft.Xna.Framework;

namespace JimmyVsZombies
{
    //to avoid performance loss caused by ToString() method
    public class IntStrings
    {
        /// <summary>
        /// Holds 0 to 999 only, so callers must keep the index in that range.
        /// </summary>
        public String[] StringInt = new String[1000];

        public IntStrings()
        {
            for (int i = 0; i <= 999; i++)
            {
                StringInt[i] = i.ToString();
            }
        }
    }
}
