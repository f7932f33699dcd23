using System;

namespace Galdetia.Data.Models
{
    /// <summary>
    /// An ERP bin holding one item in one warehouse.
    /// </summary>
    public class BinItem
    {
        public long BinItemID { get; set; }
        public long ItemID { get; set; }
        public long WarehouseItemID { get; set; }
        public string BinName { get; set; }
        /// <summary>
        /// Stock is held as confirmed and unconfirmed quantities. Allocation is held as three
        /// separate quantities, with a reserved quantity apart from them.
        /// </summary>
        public decimal ConfirmedQtyInStock { get; set; }
        public decimal UnconfirmedQtyInStock { get; set; }
        public decimal QuantityAllocatedSOP { get; set; }
        public decimal QuantityAllocatedStock { get; set; }
        public decimal QuantityAllocatedBOM { get; set; }
        public decimal QuantityReserved { get; set; }
        /// <summary>
        /// AllocationPriority is int here, but it is long in the bin and stock views.
        /// </summary>
        public int AllocationPriority { get; set; }
        public DateTime? DateOfLastStockCount { get; set; }
    }
}
