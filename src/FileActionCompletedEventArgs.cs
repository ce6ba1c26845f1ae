using System;

namespace JimmyVsZombies
{
    /// <summary>
    /// Arguments of the event raised when a save, load or delete has finished.
    /// </summary>
    public sealed class FileActionCompletedEventArgs : EventArgs
    {
    }
}
