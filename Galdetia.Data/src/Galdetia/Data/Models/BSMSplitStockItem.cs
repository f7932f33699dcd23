namespace Galdetia.Data.Models
{
    /// <summary>
    /// How one item splits into another (break bulk).
    /// </summary>
    public class BSMSplitStockItem
    {
        public long ID { get; set; }
        public long GivingStockItemID { get; set; }
        public long ReceivingStockItemID { get; set; }
        public decimal GivingQuantity { get; set; }
        public decimal ReceivingQuantity { get; set; }
        public bool StickerRequired { get; set; }
        public int NumberOfStickers { get; set; }
    }
}
