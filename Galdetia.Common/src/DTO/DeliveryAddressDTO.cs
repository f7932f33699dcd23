namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A delivery address of a customer.
    /// </summary>
    public class DeliveryAddressDTO
    {
        public long CustDeliveryAddressId { get; set; }
        public string Description { get; set; }
        public string PostalName { get; set; }
        /// <summary>
        /// The four address lines are kept apart as stored, and any of them may be null.
        /// </summary>
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public string PostCode { get; set; }
    }
}
