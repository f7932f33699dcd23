namespace Galdetia.Common.Constants
{
    /// <summary>
    /// Filter for which order lines to show; starts at 1.
    /// </summary>
    public enum OrderLineStatus
    {                        
        Remaining = 1,
        All = 2,
        // The pick list cycles through 1 to 4 in this order.
        Allocated = 2,
        Picked = 3,
        AllOrderLines = 4
    }
}
