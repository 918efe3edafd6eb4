// Stands in for XNA 3.1's Microsoft.Xna.Framework.Storage (StorageDevice, StorageContainer), which
// MonoGame lacks: the one local device, whose containers are folders on disk.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    /// <summary>
    /// The local disk. Containers live under $PHYSICS_PLAYGROUND_SAVE_DIR, or, when it is unset,
    /// under PhysicsPlayground in the user's local data folder.
    /// </summary>
    public sealed class StorageDevice
    {
        internal StorageDevice() { }

        public bool IsConnected
        {
            get { return true; }
        }

        /// <summary>
        /// Opens (creating it if needed) the folder titleName under the containers' root.
        /// </summary>
        public StorageContainer OpenContainer(string titleName)
        {
            string root = Environment.GetEnvironmentVariable("PHYSICS_PLAYGROUND_SAVE_DIR");
            if (string.IsNullOrEmpty(root))
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PhysicsPlayground");
            return new StorageContainer(Path.Combine(root, titleName));
        }
    }

    /// <summary>
    /// A folder that the game reads and writes its files in.
    /// </summary>
    public sealed class StorageContainer : IDisposable
    {
        private readonly string path;

        internal StorageContainer(string path)
        {
            this.path = path;
            Directory.CreateDirectory(path);
        }

        public string Path
        {
            get { return path; }
        }

        /// <summary>
        /// The game's own folder; its files are read-only.
        /// </summary>
        public static string TitleLocation
        {
            get { return AppContext.BaseDirectory; }
        }

        // Files go straight to disk, so there is nothing to flush.
        public void Dispose() { }
    }
}
