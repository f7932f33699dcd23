namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A stock item moved in a batch, and how much.
    /// </summary>
    public class TransactionActivityDTO
    {
        public long ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal? Quantity { get; set; }
        public long? BinItemId { get; set; }
    }
}
