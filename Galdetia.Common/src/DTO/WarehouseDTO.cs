namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A warehouse.
    /// </summary>
    public class WarehouseDTO
    {
        public long WarehouseID { get; set; }
        public string Name { get; set; }
    }
}
