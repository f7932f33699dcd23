using System;

namespace Galdetia.Data.Models
{
    /// <summary>
    /// An ERP purchase order.
    /// </summary>
    public class POPOrderReturn
    {
        /// <summary>
        /// BSMOutstandingPOsVw carries the same columns, plus the supplier's name and number.
        /// </summary>
        public long POPOrderReturnID { get; set; }
        public long SupplierID { get; set; }
        public string DocumentNo { get; set; }
        public DateTime? DocumentDate { get; set; }
        public long DocumentTypeID { get; set; }
        public long DocumentStatusID { get; set; }
        public long DocumentPrintStatusID { get; set; }
        public string SupplierDocumentNo { get; set; }
        public long? WarehouseID { get; set; }
        public DateTime? RequestedDeliveryDate { get; set; }
    }
}
