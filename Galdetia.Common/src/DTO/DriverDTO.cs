namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A delivery driver.
    /// </summary>
    public class DriverDTO
    {
        public long ID { get; set; }
        public string DriverName { get; set; }
    }
}
