/*
 * Holds one purchase order line: its identifiers, the ordered, line and receipted quantities, item
 * code and description, and the quantity entered for this receipt.
 */
namespace Galdetia.Common.DTO
{
    public class POLineDTO
    {
        public long POPOrderReturnLineID { get; set; }
        public long? ItemID { get; set; }
        public long? WarehouseItemID { get; set; }
        public long POPOrderReturnID { get; set; }
        public decimal OnOrderQuantity { get; set; }
        public string SupplierPartRef { get; set; }
        public decimal LineQuantity { get; set; }
        public decimal ReceiptReturnQuantity { get; set; }
        public long WarehouseID { get; set; }

        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        /// <summary>
        /// Nullable unlike the other quantities, so a line may carry no outstanding figure; nothing
        /// here computes it from the other quantities.
        /// </summary>
        public decimal? Outstanding { get; set; }
        public decimal ThisReceipt { get; set; }
        public long BinItemID { get; set; }
        public long LineTypeID { get; set; }
    }
}
