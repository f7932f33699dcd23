namespace Galdetia.Common.Constants
{
    /// <summary>
    /// Filter for which order lines to show; starts at 1.
    /// </summary>
    public enum OrderLineStatus
    {                        
        Remaining = 1,
        All = 2
    }
}
