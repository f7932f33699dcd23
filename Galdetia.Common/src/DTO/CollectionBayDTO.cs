namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A bay where orders wait for the customer to collect them.
    /// </summary>
    public class CollectionBayDTO
    {
        public long ID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
