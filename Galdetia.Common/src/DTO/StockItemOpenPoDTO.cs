namespace Galdetia.Common.DTO
{
    /// <summary>
    /// An open purchase order for a stock item.
    /// </summary>
    public class StockItemOpenPoDTO
    {
        public string DocumentNo { get; set; }
        public string DocumentDate { get; set; }
        public decimal? Outstanding { get; set; }
    }
}
