namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A despatch note raised for a sales order.
    /// </summary>
    public class DespatchReceiptDTO
    {
        public long SOPDespatchReceiptID { get; set; }
        public long SOPOrderID { get; set; }
        public string DocumentNo { get; set; }
    }
}
