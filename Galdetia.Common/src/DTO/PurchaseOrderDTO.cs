/*
 * Carries a purchase order header: document, status and supplier identifiers, supplier names and
 * references, an optional warehouse and delivery date, and a line count.
 */
using Galdetia.Common.Attributes;
using Galdetia.Common.Constants;
using System;

namespace Galdetia.Common.DTO
{
    public class PurchaseOrderDTO
    {

        public long ID { get; set; }
        public long DocumentTypeID { get; set; }

        /// <summary>
        /// Only DocumentNo, DocumentDate and NoOfLines carry DraradorGridColumn, each giving a
        /// caption, its own property name and a ColumnType that matches the property's type.
        /// </summary>
        [DraradorGridColumn("Order Ref", "DocumentNo", ColumnType.Text, true, true, 2)]
        public string DocumentNo { get; set; }

        [DraradorGridColumn("Date", "DocumentDate", ColumnType.Date, true, true, 2)]
        public DateTime? DocumentDate { get; set; }

        public long DocumentStatusID { get; set; }
        public long DocumentPrintStatusID { get; set; }
        public long SupplierAccountID { get; set; }
        public string SupplierAccountNumber { get; set; }
        public string SupplierAccountName { get; set; }
        public string SupplierDocumentNo { get; set; }
        public long? WarehouseID { get; set; }

        public DateTime? RequestedDeliveryDate { get; set; }

        [DraradorGridColumn("Items", "NoOfLines", ColumnType.Number, true, true, 1)]
        public int NoOfLines { get; set; }
    }
}
