using System;

namespace Galdetia.Data.Models
{
    /// <summary>
    /// A view of the lots and serials allocated to sales order lines.
    /// </summary>
    public class BSMSalesOrderTraceableLineVw
    {
        public long SOPOrderReturnID { get; set; }
        public long SOPOrderReturnLineID { get; set; }
        public long BinItemID { get; set; }
        public long StockItemID { get; set; }
        public string IdentificationNo { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public decimal Quantity { get; set; }
    }
}
