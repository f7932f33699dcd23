namespace Galdetia.Common.DTO
{
    /// <summary>
    /// What the single-line goods-in entry is opened with.
    /// </summary>
    public class POEntryPageDataDTO
    {
        public string ItemCode { get; set; }
        public decimal? ExpectedQty { get; set; }
    }
}
