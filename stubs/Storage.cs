// Stand-in for XNA 4's Microsoft.Xna.Framework.Storage, which MonoGame does not have. The one
// device is the user's local data folder, as a PC with one drive: the selector picks it at once.
// A container is the folder <LocalApplicationData>/<container name>, its files are real files.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        private static readonly StorageDevice device = new StorageDevice();

        private StorageDevice()
        {
        }

        /// <summary>
        /// Always true: the local data folder does not go away.
        /// </summary>
        public bool IsConnected
        {
            get { return true; }
        }

        /// <summary>
        /// Completes at once with the one device; the callback is called before this returns.
        /// </summary>
        public static IAsyncResult BeginShowSelector(AsyncCallback callback, object state)
        {
            return Completed(device, callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }

        /// <summary>
        /// Completes at once; the folder is created if missing.
        /// </summary>
        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            return Completed(new StorageContainer(Path.Combine(root, displayName)), callback, state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return ((Task<StorageContainer>)result).Result;
        }

        private static IAsyncResult Completed<T>(T value, AsyncCallback callback, object state)
        {
            TaskCompletionSource<T> source = new TaskCompletionSource<T>(state);
            source.SetResult(value);
            if (callback != null)
                callback(source.Task);
            return source.Task;
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        private string path;

        internal StorageContainer(string path)
        {
            this.path = path;
            Directory.CreateDirectory(path);
        }

        public bool FileExists(string file)
        {
            return File.Exists(Path.Combine(path, file));
        }

        /// <summary>
        /// Creates the file, or empties it if it exists.
        /// </summary>
        public Stream CreateFile(string file)
        {
            return File.Create(Path.Combine(path, file));
        }

        public Stream OpenFile(string file, FileMode mode)
        {
            return File.Open(Path.Combine(path, file), mode);
        }

        /// <summary>
        /// Holds nothing open; the streams are closed by whoever uses them.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
