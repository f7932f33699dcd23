namespace Galdetia.Data.Models
{
    /// <summary>
    /// A view of the warehouses of each user.
    /// </summary>
    public class BSMUserWarehouseVw
    {
        public long UserID { get; set; }
        public long WarehouseID { get; set; }
        public string Name { get; set; }
    }
}
