namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A stock item held at a warehouse.
    /// </summary>
    public class WarehouseItemDTO
    {
        public long WarehouseItemID { get; set; }
        public long WarehouseID { get; set; }
        public long ItemID { get; set; }
    }
}
