namespace Galdetia.Data.Models
{
    /// <summary>
    /// A view of bins and the stock they hold.
    /// </summary>
    public class BSMBinItemVw
    {
        /// <summary>
        /// BinItemID is the key of the row. WarehouseItemID ties the item to its warehouse.
        /// </summary>
        public long BinItemID { get; set; }
        public string BinName { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Quantities are decimal, so fractional stock carries through unrounded.
        /// </summary>
        public decimal BinQtyInStock { get; set; }
        public decimal Allocated { get; set; }
        public long ItemID { get; set; }
        public long WarehouseID { get; set; }
        public string WarehouseName { get; set; }
        public long WarehouseItemID { get; set; }
        public long AllocationPriority { get; set; }
    }
}
