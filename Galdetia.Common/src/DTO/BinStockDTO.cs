namespace Galdetia.Common.DTO
{
    /// <summary>
    /// Stock of an item in one bin.
    /// </summary>
    public class BinStockDTO
    {
        public long BinItemId { get; set; }
        public string Code { get; set; }
        public string BinName { get; set; }
        public long WarehouseId { get; set; }
        public string WarehouseName { get; set; }
        public decimal BinQtyInStock { get; set; }
        public decimal Allocated { get; set; }
    }
}
