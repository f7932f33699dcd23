namespace Galdetia.Data.Models
{
    /// <summary>
    /// An ERP customer delivery address.
    /// </summary>
    public class CustDeliveryAddress
    {
        public long CustDeliveryAddressID { get; set; }
        public long CustomerID { get; set; }
        public string Description { get; set; }
        public string PostalName { get; set; }
        /// <summary>
        /// There are four free address lines plus a post code. This class requires none of them, so
        /// any may be null.
        /// </summary>
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public string PostCode { get; set; }
    }
}
