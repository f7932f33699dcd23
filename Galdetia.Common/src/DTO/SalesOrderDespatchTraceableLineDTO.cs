/*
 * Holds one lot or serial tracked quantity against a sales order line, with an optional traceable
 * item link and expiry date.
 */
using System;

namespace Galdetia.Common.DTO
{
    public class SalesOrderDespatchTraceableLineDTO
    {
        public long SOPOrderReturnLineID { get; set; }
        public long ItemNumber { get; set; }
        public long? BSMTraceableItemID { get; set; }
        public decimal Quantity { get; set; }
        public string LotNumber { get; set; }
        public string SerialNumber { get; set; }
        public DateTime? ExpiryDate { get; set; }
    }
}
