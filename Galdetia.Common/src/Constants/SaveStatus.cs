/*
 * Four save outcomes, 0 to 3. Every other name is an alias, so Ok, SaveSuccess and Saved are one
 * value.
 */
namespace Galdetia.Common.Constants
{
    public enum SaveStatus
    {
        Saved=0,
        Unsaved=1,
        InvalidData=2,
        NothingToSave=3,
        Ok = Saved,
        SaveSuccess = Saved,
        Failed = Unsaved,
        SaveFailure = Unsaved,
        InvalidInput = InvalidData
    }
}
