namespace Galdetia.Data.Models
{
    /// <summary>
    /// A view of the bins that may be removed.
    /// </summary>
    public class BSMRemovableBins
    {
        public long BinItemID { get; set; }
    }
}
