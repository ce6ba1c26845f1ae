using System;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework;

namespace JimmyVsZombies
{
    /// <summary>
    /// A class that holds information about a save device event (in the "guide UI closed" event).
    /// </summary>
    public sealed class SaveDeviceEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the <see cref="SaveDeviceEventResponse"/> to the event.
        /// </summary>
        public SaveDeviceEventResponse Response
        {
            // The response is read by whoever raised the event after the handlers run.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a player to prompt for a new <see cref="StorageDevice"/>.
        /// </summary>
        public PlayerIndex? PlayerToPrompt
        {
            // Nullable: the default null means no player was set.
            get;
            set;
        }
    }
}
