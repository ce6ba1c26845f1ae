/*
 * Declares the delegate for a stream-based file operation and the completion callbacks for saving,
 * loading, deleting, checking existence and listing files, each taking the sender and typed event
 * arguments.
 */
using System.IO;
using Microsoft.Xna.Framework.GamerServices;

namespace JimmyVsZombies
{
    public delegate void FileAction(Stream stream);

    public delegate void SaveCompletedEventHandler(object sender, FileActionCompletedEventArgs args);
    public delegate void LoadCompletedEventHandler(object sender, FileActionCompletedEventArgs args);
    public delegate void DeleteCompletedEventHandler(object sender, FileActionCompletedEventArgs args);

    public delegate void FileExistsCompletedEventHandler(object sender, FileExistsCompletedEventArgs args);
    public delegate void GetFilesCompletedEventHandler(object sender, GetFilesCompletedEventArgs args);
}
