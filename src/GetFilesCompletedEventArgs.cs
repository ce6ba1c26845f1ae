using System;

namespace JimmyVsZombies
{
    /// <summary>
    /// Arguments of the event raised when a file listing has finished.
    /// </summary>
    public sealed class GetFilesCompletedEventArgs : EventArgs
    {
    }
}
