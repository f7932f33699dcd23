namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A customer found by a search.
    /// </summary>
    public class CustomerSearchDTO
    {
        public string CustomerAccountNumber { get; set; }
        public string CustomerAccountName { get; set; }
    }
}
