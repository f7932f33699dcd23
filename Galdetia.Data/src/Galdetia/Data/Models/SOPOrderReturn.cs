namespace Galdetia.Data.Models
{
    /// <summary>
    /// An ERP sales order.
    /// </summary>
    public class SOPOrderReturn
    {
        /// <summary>
        /// This class holds only the order's identity and its two status columns.
        /// </summary>
        public long SOPOrderReturnID { get; set; }
        public string DocumentNo { get; set; }
        public long DocumentStatusID { get; set; }
        public long DocumentPrintStatusID { get; set; }
    }
}
