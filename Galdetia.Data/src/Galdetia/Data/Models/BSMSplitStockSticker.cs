namespace Galdetia.Data.Models
{
    /// <summary>
    /// A sticker for split stock and how much of it has been picked.
    /// </summary>
    public class BSMSplitStockSticker
    {
        public long ID { get; set; }
        public long ItemID { get; set; }
        public decimal QuantityPicked { get; set; }
        public string PickedBatchReference { get; set; }
    }
}
