namespace Galdetia.Data.Models
{
    /// <summary>
    /// Links a user to a warehouse they may work in.
    /// </summary>
    public class BSMUserWarehouse
    {
        public long UserID { get; set; }
        public long WarehouseID { get; set; }
    }
}
