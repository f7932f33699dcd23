namespace Galdetia.Common.Constants
{
    /// <summary>
    /// Filter for which order lines to show; starts at 1.
    /// </summary>
    public enum OrderLineStatus
    {                        
        Remaining = 1,
        // The pick list cycles through 1 to 4 in this order. Allocated comes before All, its
        // equal, so that 2 is named Allocated on the pick list's mode button.
        Allocated = 2,
        All = 2,
        Picked = 3,
        AllOrderLines = 4
    }
}
