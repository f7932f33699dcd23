namespace Galdetia.Data.Models
{
    /// <summary>
    /// A bay where customers collect their orders.
    /// </summary>
    public class BSMCollectionBay
    {
        public long ID { get; set; }
        public bool Deleted { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
