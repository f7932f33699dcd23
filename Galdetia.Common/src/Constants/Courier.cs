namespace Galdetia.Common.Constants
{
    /// <summary>
    /// The courier chosen for a despatch, sent as a short; 0 means none.
    /// </summary>
    public enum Courier : short
    {
        DPD = 1,
        FASTWAY = 2,
        TNT = 3,
        ECOPARCEL = 4,
        CUSTOMERCOLLECTION = 5
    }
}
