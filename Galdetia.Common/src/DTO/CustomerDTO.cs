namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A customer account.
    /// </summary>
    public class CustomerDTO
    {
        public long SLCustomerAccountID { get; set; }
        public string CustomerAccountNumber { get; set; }
        public string CustomerAccountName { get; set; }
        public string CustomerAccountShortName { get; set; }
        /// <summary>
        /// Balance and limit are decimal, so sums of money keep exact decimal places.
        /// </summary>
        public decimal AccountBalance { get; set; }
        public decimal CreditLimit { get; set; }
        public bool AccountIsOnHold { get; set; }
    }
}
