namespace Galdetia.Common.DTO
{
    /// <summary>
    /// How a stock item is split into another, smaller one.
    /// </summary>
    public class SplitItemDTO
    {
        public long ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public long GivingStockItemID { get; set; }
        public long ReceivingStockItemID { get; set; }
        public decimal GivingQuantity { get; set; }
        public decimal ReceivingQuantity { get; set; }
        public bool StickerRequired { get; set; }
        public int NumberOfStickers { get; set; }
    }
}
