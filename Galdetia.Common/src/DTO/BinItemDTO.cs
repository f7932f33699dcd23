using System;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A bin holding a stock item in a warehouse, with its stock and bin settings.
    /// </summary>
    public class BinItemDTO
    {
        public long BinItemID { get; set; }
        public string BinName { get; set; }
        public long ItemID { get; set; }
        public long WarehouseItemID { get; set; }
        public string WarehouseName { get; set; }
        public decimal Qty { get; set; }
        public decimal ConfirmedQtyInStock { get; set; }
        public decimal QuantityAllocatedSOP { get; set; }
        public DateTime? DateOfLastStockCount { get; set; }
        public long? TransactionID { get; set; }
        public decimal BinMaximumLevel { get; set; }
        public decimal BinMinimumLevel { get; set; }
        public bool IsPickFace { get; set; }
        public int AllocationPriority { get; set; }
    }
}
