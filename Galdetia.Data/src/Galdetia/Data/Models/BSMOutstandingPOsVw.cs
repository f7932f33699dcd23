using System;

namespace Galdetia.Data.Models
{
    /// <summary>
    /// A view of the purchase orders still to be received.
    /// </summary>
    public class BSMOutstandingPOsVw
    {
        public long POPOrderReturnID { get; set; }
        public long PLSupplierAccountID { get; set; }
        public string SupplierAccountName { get; set; }
        public string SupplierAccountNumber { get; set; }
        /// <summary>
        /// NoOfItems, WarehouseID and both dates are nullable. An order may come without a count, a
        /// warehouse or a delivery date.
        /// </summary>
        public int? NoOfItems { get; set; }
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
