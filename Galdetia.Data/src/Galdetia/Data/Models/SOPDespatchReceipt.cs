namespace Galdetia.Data.Models
{
    /// <summary>
    /// An ERP despatch note of an order.
    /// </summary>
    public class SOPDespatchReceipt
    {
        public long SOPDespatchReceiptID { get; set; }
        public long SOPOrderID { get; set; }
        public string DocumentNo { get; set; }
    }
}
