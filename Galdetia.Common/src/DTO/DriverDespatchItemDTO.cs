namespace Galdetia.Common.DTO
{
    /// <summary>
    /// One order on a driver's despatch.
    /// </summary>
    public class DriverDespatchItemDTO
    {
        public long SOPOrderReturnID { get; set; }
        public string DocumentNo { get; set; }
        public string CustomerAccountName { get; set; }
    }
}
