namespace Galdetia.Data.Models
{
    /// <summary>
    /// An ERP item stocked in a warehouse.
    /// </summary>
    public class WarehouseItem
    {
        public long WarehouseItemID { get; set; }
        public long WarehouseID { get; set; }
        public long ItemID { get; set; }
    }
}
