namespace Physics_Playground
{
    public class StorageDeviceManager
    {
    }
}
