namespace Galdetia.Data.Models
{
    /// <summary>
    /// A stock list row joined with one of its bins from the stock view, built in memory so it
    /// maps to both a stock item and a bin item.
    /// </summary>
    public class BSMStockListExtendedVw
    {
        public BSMStockListExtendedVw(BSMStockListVw list, BSMStockVw stock)
        {
            ItemID = list.ItemID;
            Code = list.Code;
            Name = list.Name;
            PartNumber = list.PartNumber;
            SageBatchTracked = list.SageBatchTracked;
            BinItemID = stock.BinItemID;
            BinName = stock.BinName;
            WarehouseID = stock.WarehouseID;
            WarehouseName = stock.WarehouseName;
            WarehouseItemID = stock.WarehouseItemID;
            Qty = stock.BinQtyInStock;
            AllocationPriority = stock.AllocationPriority;
        }

        public long ItemID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string PartNumber { get; set; }
        public bool SageBatchTracked { get; set; }
        public long BinItemID { get; set; }
        public string BinName { get; set; }
        public long WarehouseID { get; set; }
        public string WarehouseName { get; set; }
        public long WarehouseItemID { get; set; }
        public decimal Qty { get; set; }
        public long AllocationPriority { get; set; }
    }
}
