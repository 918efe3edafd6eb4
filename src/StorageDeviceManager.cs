using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;

namespace Physics_Playground
{
    /// <summary>
    /// Gets a storage device through the guide and opens the container that scenes are saved in.
    /// </summary>
    public class StorageDeviceManager
    {
        private PlayerIndex player;
        private StorageDevice device;

        public StorageDeviceManager(PlayerIndex player)
        {
            this.player = player;
        }

        public StorageDevice Device
        {
            get { return device; }
        }

        /// <summary>
        /// Shows the guide's device selector; Device is set when it completes.
        /// </summary>
        public void PromptForDevice()
        {
            Guide.BeginShowStorageDeviceSelector(player, result => device = Guide.EndShowStorageDeviceSelector(result), null);
        }

        /// <summary>
        /// The container of saved scenes, asking for a device first if there is none ready.
        /// Dispose it when done.
        /// </summary>
        public StorageContainer OpenContainer()
        {
            if (device == null || !device.IsConnected)
                PromptForDevice();
            return device.OpenContainer("Scenes");
        }

        /// <summary>
        /// The file in container that holds the scene of slot 1 to 7.
        /// </summary>
        public static string SlotPath(StorageContainer container, int slot)
        {
            return Path.Combine(container.Path, "Slot" + slot + ".xml");
        }
    }
}
