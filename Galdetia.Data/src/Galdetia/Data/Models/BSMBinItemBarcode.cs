namespace Galdetia.Data.Models
{
    /// <summary>
    /// Links a bin label barcode to the item it holds.
    /// </summary>
    public class BSMBinItemBarcode
    {
        public long StockItemID { get; set; }
        public long BinItemID { get; set; }
    }
}
