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
        Waiting = 6
    }
}
