using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Storage;

namespace Physics_Playground
{
    /// <summary>
    /// A saved scene, written with XmlSerializer to "SlotN.xml" in the save container. Joints and
    /// springs index Objects, so Objects must load first and in order.
    /// </summary>
    public class SceneInfo
    {
        public ObjectInfo[] Objects;
        public JointInfo[] Joints;
        public SpringInfo[] Springs;

        static XmlSerializer serializer = new XmlSerializer(typeof(SceneInfo));

        public void Save(int slot)
        {
            using (StorageContainer container = Global.DeviceManager.OpenContainer())
            using (Stream stream = File.Create(StorageDeviceManager.SlotPath(container, slot)))
                serializer.Serialize(stream, this);
        }

        /// <summary>
        /// Returns null for an empty slot.
        /// </summary>
        public static SceneInfo Load(int slot)
        {
            using (StorageContainer container = Global.DeviceManager.OpenContainer())
            {
                string path = StorageDeviceManager.SlotPath(container, slot);
                if (!File.Exists(path))
                    return null;
                using (Stream stream = File.OpenRead(path))
                    return (SceneInfo)serializer.Deserialize(stream);
            }
        }
    }
}
