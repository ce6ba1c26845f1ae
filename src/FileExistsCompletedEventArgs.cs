using System;

namespace JimmyVsZombies
{
    /// <summary>
    /// Arguments of the event raised when a file-exists check has finished.
    /// </summary>
    public sealed class FileExistsCompletedEventArgs : EventArgs
    {
    }
}
