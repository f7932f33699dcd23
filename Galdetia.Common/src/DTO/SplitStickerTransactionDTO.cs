namespace Galdetia.Common.DTO
{
    /// <summary>
    /// The quantity of a split sticker taken by a transaction.
    /// </summary>
    public class SplitStickerTransactionDTO
    {
        public long ID { get; set; }
        public decimal Quantity { get; set; }
    }
}
