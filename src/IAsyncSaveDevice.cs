namespace JimmyVsZombies
{
    /// <summary>
    /// A save device the game saves to and loads from by container and file name.
    /// </summary>
    public interface IAsyncSaveDevice
    {
        /// <summary>
        /// True once a storage device is chosen and still connected.
        /// </summary>
        bool IsReady { get; }

        void SaveAsync(string containerName, string fileName, FileAction saveAction);

        void Load(string containerName, string fileName, FileAction loadAction);

        bool FileExists(string containerName, string fileName);
    }
}
