using System;
using Microsoft.Xna.Framework.Storage;

namespace JimmyVsZombies
{
    /// <summary>
    /// A shared save device, which implements <see cref="SaveDevice"/>.
    /// </summary>
    public sealed class SharedSaveDevice : SaveDevice
    {
        /// <summary>
        /// Gets a <see cref="StorageDevice"/>.
        /// </summary>
        protected override void GetStorageDevice(AsyncCallback callback)
        {
            // This uses the selector overload without a player index and passes null as the async
            // state.
            StorageDevice.BeginShowSelector(callback, null);
        }
    }
}
