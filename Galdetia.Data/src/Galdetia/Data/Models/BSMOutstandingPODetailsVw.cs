namespace Galdetia.Data.Models
{
    /// <summary>
    /// A view of the purchase order lines still to be received.
    /// </summary>
    public class BSMOutstandingPODetailsVw
    {
        public long POPOrderReturnID { get; set; }
        public long ItemID { get; set; }
        public long WarehouseID { get; set; }
        public decimal? LineQuantity { get; set; }
        public decimal? ReceiptReturnQuantity { get; set; }
    }
}
