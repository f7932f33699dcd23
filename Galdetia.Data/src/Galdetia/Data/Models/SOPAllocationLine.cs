namespace Galdetia.Data.Models
{
    /// <summary>
    /// An ERP allocation of an order line to a bin.
    /// </summary>
    public class SOPAllocationLine
    {
        public long SOPAllocationLineID { get; set; }
        public long SOPOrderReturnLineID { get; set; }
        public long BinItemID { get; set; }
        public decimal QuantityPicked { get; set; }
    }
}
