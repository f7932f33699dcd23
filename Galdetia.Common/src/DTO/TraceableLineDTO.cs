namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A lot or serial number allocated to a sales order line.
    /// </summary>
    public class TraceableLineDTO
    {
        public long SOPOrderReturnID { get; set; }
        public long SOPOrderReturnLineID { get; set; }
        public long BinItemID { get; set; }
        public long StockItemID { get; set; }
        public string IdentificationNo { get; set; }
    }
}
