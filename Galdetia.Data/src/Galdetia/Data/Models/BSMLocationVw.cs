namespace Galdetia.Data.Models
{
    /// <summary>
    /// A view of every warehouse.
    /// </summary>
    public class BSMLocationVw
    {
        public long WarehouseID { get; set; }
        public string Name { get; set; }
    }
}
