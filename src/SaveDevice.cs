using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;

namespace JimmyVsZombies
{
    /// <summary>
    /// A game component that gets a StorageDevice and saves and loads files on it. PromptForDevice
    /// only asks for the selector; it is shown on the next Update, so handlers added after the
    /// call still see the result.
    /// </summary>
    public abstract class SaveDevice : GameComponent, IAsyncSaveDevice
    {
        private StorageDevice storageDevice;
        private SaveDevicePromptState state = SaveDevicePromptState.None;

        /// <summary>
        /// Raised when a device has been chosen.
        /// </summary>
        public event EventHandler DeviceSelected;

        /// <summary>
        /// Raised when the selector was closed without a device; handlers set e.Response.
        /// </summary>
        public event EventHandler<SaveDeviceEventArgs> DeviceSelectorCanceled;

        /// <summary>
        /// Raised when the chosen device is gone; handlers set e.Response.
        /// </summary>
        public event EventHandler<SaveDeviceEventArgs> DeviceDisconnected;

        protected SaveDevice()
            : base(null)
        {
        }

        public bool IsReady
        {
            get { return storageDevice != null && storageDevice.IsConnected; }
        }

        /// <summary>
        /// Shows the device selector; the callback must be handed on to the selector.
        /// </summary>
        protected abstract void GetStorageDevice(AsyncCallback callback);

        public void PromptForDevice()
        {
            state = SaveDevicePromptState.ShowSelector;
        }

        public override void Update(GameTime gameTime)
        {
            // A device that was ready and is no longer connected.
            if (storageDevice != null && !storageDevice.IsConnected)
            {
                storageDevice = null;
                SaveDeviceEventArgs args = new SaveDeviceEventArgs();
                if (DeviceDisconnected != null)
                    DeviceDisconnected(this, args);

                if (args.Response == SaveDeviceEventResponse.Prompt)
                    state = SaveDevicePromptState.PromptForDisconnected;
                else if (args.Response == SaveDeviceEventResponse.Force)
                    state = SaveDevicePromptState.ForceDisconnectedReselection;
            }

            // There is no message box to ask with, so a prompt shows the selector again as a
            // forced reselection does.
            if (state != SaveDevicePromptState.None)
            {
                state = SaveDevicePromptState.None;
                GetStorageDevice(StorageDeviceSelected);
            }

            base.Update(gameTime);
        }

        private void StorageDeviceSelected(IAsyncResult result)
        {
            storageDevice = StorageDevice.EndShowSelector(result);

            if (storageDevice != null)
            {
                if (DeviceSelected != null)
                    DeviceSelected(this, EventArgs.Empty);
            }
            else
            {
                SaveDeviceEventArgs args = new SaveDeviceEventArgs();
                if (DeviceSelectorCanceled != null)
                    DeviceSelectorCanceled(this, args);

                if (args.Response == SaveDeviceEventResponse.Prompt)
                    state = SaveDevicePromptState.PromptForCanceled;
                else if (args.Response == SaveDeviceEventResponse.Force)
                    state = SaveDevicePromptState.ForceCanceledReselection;
            }
        }

        /// <summary>
        /// Done at once: the file is written before this returns.
        /// </summary>
        public void SaveAsync(string containerName, string fileName, FileAction saveAction)
        {
            using (StorageContainer container = OpenContainer(containerName))
            using (Stream stream = container.CreateFile(fileName))
            {
                saveAction(stream);
            }
        }

        public void Load(string containerName, string fileName, FileAction loadAction)
        {
            using (StorageContainer container = OpenContainer(containerName))
            using (Stream stream = container.OpenFile(fileName, FileMode.Open))
            {
                loadAction(stream);
            }
        }

        public bool FileExists(string containerName, string fileName)
        {
            using (StorageContainer container = OpenContainer(containerName))
            {
                return container.FileExists(fileName);
            }
        }

        private StorageContainer OpenContainer(string containerName)
        {
            return storageDevice.EndOpenContainer(storageDevice.BeginOpenContainer(containerName, null, null));
        }
    }
}
