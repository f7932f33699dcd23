namespace Galdetia.Data.Models
{
    /// <summary>
    /// A status a collection can have; the lowest ID is the default.
    /// </summary>
    public class BSMSOCollectionStatus
    {
        public long ID { get; set; }
        public string Description { get; set; }
    }
}
