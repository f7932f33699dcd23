namespace Galdetia.Data.Models
{
    /// <summary>
    /// A delivery driver.
    /// </summary>
    public class BSMDriver
    {
        public long ID { get; set; }
        public string Driver { get; set; }
        public bool? Deleted { get; set; }
    }
}
