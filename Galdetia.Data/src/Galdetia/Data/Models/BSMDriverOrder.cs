namespace Galdetia.Data.Models
{
    /// <summary>
    /// Assigns an order to a driver.
    /// </summary>
    public class BSMDriverOrder
    {
        public long ID { get; set; }
        public long SOPOrderReturnID { get; set; }
        public long DriverID { get; set; }
    }
}
