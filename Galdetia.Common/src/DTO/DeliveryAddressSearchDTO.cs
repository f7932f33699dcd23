namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A delivery address found by a search.
    /// </summary>
    public class DeliveryAddressSearchDTO
    {
        public string PostalName { get; set; }
    }
}
