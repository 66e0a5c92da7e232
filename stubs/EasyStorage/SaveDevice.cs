// A small working replacement for EasyStorage's save devices (IAsyncSaveDevice, SaveDevice,
// SharedSaveDevice). There is one device, the machine's disk: prompting selects it on the next
// update, and files go to a folder per container under the user's data folder (see
// Microsoft.Xna.Framework.Storage.StorageDevice), so that saves survive a restart.
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;

namespace EasyStorage
{
    /// <summary>
    /// Reads or writes one file through the stream it is given.
    /// </summary>
    public delegate void FileAction(Stream stream);

    /// <summary>
    /// How a save device answers a cancelled selector or a lost device.
    /// </summary>
    public enum SaveDeviceEventResponse
    {
        Nothing,
        Prompt,
        Force
    }

    /// <summary>
    /// Arguments of DeviceSelectorCanceled and DeviceDisconnected.
    /// </summary>
    public class SaveDeviceEventArgs : EventArgs
    {
        public SaveDeviceEventResponse Response { get; set; }
    }

    /// <summary>
    /// A save device whose saves may run in the background.
    /// </summary>
    public interface IAsyncSaveDevice
    {
        bool IsReady { get; }
        bool FileExists(string containerName, string fileName);
        void Load(string containerName, string fileName, FileAction loadAction);
        void SaveAsync(string containerName, string fileName, FileAction saveAction);
    }

    /// <summary>
    /// A game component that selects the storage device when prompted and then reads and
    /// writes files in its containers.
    /// </summary>
    public abstract class SaveDevice : IGameComponent, IUpdateable, IAsyncSaveDevice
    {
        private StorageDevice device;
        private bool promptPending;

        /// <summary>
        /// Raised when the selector is cancelled; the disk's selector never is.
        /// </summary>
        public event EventHandler<SaveDeviceEventArgs> DeviceSelectorCanceled { add { } remove { } }

        /// <summary>
        /// Raised when the device is removed; the disk never is.
        /// </summary>
        public event EventHandler<SaveDeviceEventArgs> DeviceDisconnected { add { } remove { } }

        /// <summary>
        /// Raised on the update after PromptForDevice, once the device is selected.
        /// </summary>
        public event EventHandler DeviceSelected;

        /// <summary>
        /// True once a device has been selected.
        /// </summary>
        public bool IsReady
        {
            get { return device != null; }
        }

        public bool Enabled
        {
            get { return true; }
        }

        public int UpdateOrder
        {
            get { return 0; }
        }

        event EventHandler<EventArgs> IUpdateable.EnabledChanged { add { } remove { } }
        event EventHandler<EventArgs> IUpdateable.UpdateOrderChanged { add { } remove { } }

        public void Initialize()
        {
        }

        /// <summary>
        /// Asks for a device; the selection happens on the next update.
        /// </summary>
        public void PromptForDevice()
        {
            promptPending = true;
        }

        public void Update(GameTime gameTime)
        {
            if (promptPending)
            {
                promptPending = false;
                device = new StorageDevice();
                if (DeviceSelected != null)
                    DeviceSelected(this, EventArgs.Empty);
            }
        }

        public bool FileExists(string containerName, string fileName)
        {
            return File.Exists(GetPath(containerName, fileName));
        }

        public void Load(string containerName, string fileName, FileAction loadAction)
        {
            using (Stream stream = File.OpenRead(GetPath(containerName, fileName)))
                loadAction(stream);
        }

        /// <summary>
        /// Writes the file before returning; nothing waits on a completion event.
        /// </summary>
        public void SaveAsync(string containerName, string fileName, FileAction saveAction)
        {
            using (Stream stream = File.Create(GetPath(containerName, fileName)))
                saveAction(stream);
        }

        private string GetPath(string containerName, string fileName)
        {
            using (StorageContainer container = device.OpenContainer(containerName))
                return Path.Combine(container.Path, fileName);
        }
    }

    /// <summary>
    /// A save device shared by all players.
    /// </summary>
    public class SharedSaveDevice : SaveDevice
    {
    }
}
