/*
 * Gives three response options for a storage device selector: None, Prompt and Force.
 */
namespace Physics_Playground
{
    public enum StorageDeviceSelectorEventResponse
    {
        None,
        Prompt,
        Force
    }
}
