namespace Galdetia.Common.Constants
{
    /// <summary>
    /// Filter values for despatch lines; numbering starts at 1.
    /// </summary>
    public enum DespatchLineStatus
    {
        All = 1,
        ToDespatch = 2,
        Unpicked = 3,
        NotPicked = 4,
        Confirmed = 5,
        Waiting = 6,
        // The same filters under the names the despatch screens use
        Ordered = All,
        ToBePicked = Unpicked,
        ToPick = Unpicked,
        NotAllocated = NotPicked,
        Picked = Confirmed,
        Confirm = Waiting,
        ToConfirm = Waiting
    }
}
