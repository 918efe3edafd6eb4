using System.IO;
using System.Xml.Serialization;

namespace Physics_Playground
{
    /// <summary>
    /// A saved scene, written with XmlSerializer to "slotN.xml" in the save container. Joints and
    /// springs index Objects, so Objects must load first and in order.
    /// </summary>
    public class SceneInfo
    {
        public ObjectInfo[] Objects;
        public JointInfo[] Joints;
        public SpringInfo[] Springs;

        static XmlSerializer serializer = new XmlSerializer(typeof(SceneInfo));

        static string FileName(int slot)
        {
            // TODO container from StorageDeviceManager
            return Path.Combine(Path.GetTempPath(), "slot" + slot + ".xml");
        }

        public void Save(int slot)
        {
            using (Stream stream = File.Create(FileName(slot)))
                serializer.Serialize(stream, this);
        }

        /// <summary>
        /// Returns null for an empty slot.
        /// </summary>
        public static SceneInfo Load(int slot)
        {
            if (!File.Exists(FileName(slot)))
                return null;
            using (Stream stream = File.OpenRead(FileName(slot)))
                return (SceneInfo)serializer.Deserialize(stream);
        }
    }
}
