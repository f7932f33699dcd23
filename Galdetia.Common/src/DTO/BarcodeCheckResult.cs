namespace Galdetia.Common.DTO
{
    /// <summary>
    /// Whether a barcode is already in use, and by which item.
    /// </summary>
    public class BarcodeCheckResult
    {
        public bool IsInUse { get; set; }
        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
    }
}
