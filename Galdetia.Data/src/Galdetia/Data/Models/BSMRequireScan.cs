namespace Galdetia.Data.Models
{
    /// <summary>
    /// The items and bins that must be scanned when picked.
    /// </summary>
    public class BSMRequireScan
    {
        public string ItemCode { get; set; }
        public string BinName { get; set; }
    }
}
