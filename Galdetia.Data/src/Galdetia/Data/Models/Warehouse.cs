namespace Galdetia.Data.Models
{
    /// <summary>
    /// An ERP warehouse.
    /// </summary>
    public class Warehouse
    {
        public long WarehouseID { get; set; }
        public string Name { get; set; }
    }
}
