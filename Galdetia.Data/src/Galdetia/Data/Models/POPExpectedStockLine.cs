using Galdetia.Common.Interfaces;

namespace Galdetia.Data.Models
{
    /// <summary>
    /// The columns shared by the four views of purchase order lines expected in.
    /// </summary>
    public abstract class POPExpectedStockLine : IPOPOrderReturnLine
    {
        public long POPOrderReturnLineID { get; set; }
        public long POPOrderReturnID { get; set; }
        /// <summary>
        /// ItemID, WarehouseItemID and BinItemID are nullable, so a line need not point at stock.
        /// </summary>
        public long? ItemID { get; set; }
        public long? WarehouseItemID { get; set; }
        public long WarehouseID { get; set; }
        public long? BinItemID { get; set; }
        public decimal OnOrderQuantity { get; set; }
        public string SupplierPartRef { get; set; }
        public decimal LineQuantity { get; set; }
        public decimal ReceiptReturnQuantity { get; set; }
        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        /// <summary>
        /// Outstanding is nullable while ThisReceipt is not, so a new line starts with ThisReceipt
        /// at 0.
        /// </summary>
        public decimal? Outstanding { get; set; }
        public decimal ThisReceipt { get; set; }
        public long LineTypeID { get; set; }
    }
}
