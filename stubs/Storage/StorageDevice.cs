// A small working replacement for XNA 3.1's Microsoft.Xna.Framework.Storage: the one device is
// the machine's disk, and each container is a real folder under the user's data folder
// (LocalApplicationData, which is XDG_DATA_HOME or ~/.local/share on Linux), in SavedGames.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    /// <summary>
    /// The machine's disk.
    /// </summary>
    public sealed class StorageDevice
    {
        internal StorageDevice()
        {
        }

        /// <summary>
        /// The disk is always there.
        /// </summary>
        public bool IsConnected
        {
            get { return true; }
        }

        /// <summary>
        /// Opens the container of the given title, creating its folder if needed.
        /// </summary>
        public StorageContainer OpenContainer(string titleName)
        {
            string path = System.IO.Path.Combine(Environment.GetFolderPath(
                Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
                "SavedGames", titleName);
            Directory.CreateDirectory(path);
            return new StorageContainer(path);
        }
    }

    /// <summary>
    /// A folder on disk; files written there are already committed.
    /// </summary>
    public sealed class StorageContainer : IDisposable
    {
        internal StorageContainer(string path)
        {
            Path = path;
        }

        /// <summary>
        /// The container's folder.
        /// </summary>
        public string Path { get; private set; }

        public void Dispose()
        {
        }
    }
}
