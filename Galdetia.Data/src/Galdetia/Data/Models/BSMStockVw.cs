namespace Galdetia.Data.Models
{
    /// <summary>
    /// A view of the stock items in each bin.
    /// </summary>
    public class BSMStockVw
    {
        /// <summary>
        /// This class carries the bin columns of BSMBinItemVw plus the stock name, part number and
        /// batch flag. Keep the two in step.
        /// </summary>
        public long ItemID { get; set; }
        public string Code { get; set; }
        public string StockName { get; set; }
        public string PartNumber { get; set; }
        public bool SageBatchTracked { get; set; }
        public long BinItemID { get; set; }
        public string BinName { get; set; }
        public long WarehouseID { get; set; }
        public string WarehouseName { get; set; }
        public long WarehouseItemID { get; set; }
        public decimal BinQtyInStock { get; set; }
        public decimal Allocated { get; set; }
        public long AllocationPriority { get; set; }
    }
}
