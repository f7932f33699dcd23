namespace Galdetia.Data.Models
{
    /// <summary>
    /// A handheld user, who signs in with a PIN.
    /// </summary>
    public class BSMUser
    {
        public long ID { get; set; }
        public string PIN { get; set; }
        public bool Deleted { get; set; }
        public bool AllWarehouses { get; set; }
        public string UserName { get; set; }
        public long DefaultWarehouseID { get; set; }
        public bool Split { get; set; }
    }
}
