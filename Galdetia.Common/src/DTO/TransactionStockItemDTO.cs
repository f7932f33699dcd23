namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A stock item of a batch, and how much of it the batch moves.
    /// </summary>
    public class TransactionStockItemDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal? Quantity { get; set; }
        public long? BinItemId { get; set; }
    }
}
