namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A barcode recorded against a stock item, with the pack multiplier it stands for.
    /// </summary>
    public class BarcodeDTO
    {
        public long ItemId { get; set; }
        public string GTIN { get; set; }
        public long? UnitId { get; set; }
        public decimal Multiplier { get; set; }
        public bool Deleted { get; set; }
        public bool IsGS1Gtin { get; set; }
    }
}
