namespace Galdetia.Data.Models
{
    /// <summary>
    /// A barcode of an item in the local barcode table, with its pack multiplier.
    /// </summary>
    public class BSMBarcode
    {
        public long ID { get; set; }
        public long ItemID { get; set; }
        public string GTIN { get; set; }
        public long? UnitID { get; set; }
        public decimal Multiplier { get; set; }
        public bool Deleted { get; set; }
        public bool IsGS1Gtin { get; set; }
    }
}
