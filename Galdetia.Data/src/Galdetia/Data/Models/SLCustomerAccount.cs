namespace Galdetia.Data.Models
{
    /// <summary>
    /// An ERP customer account.
    /// </summary>
    public class SLCustomerAccount
    {
        public long SLCustomerAccountID { get; set; }
        public string CustomerAccountNumber { get; set; }
        public string CustomerAccountName { get; set; }
        public string CustomerAccountShortName { get; set; }
        /// <summary>
        /// Balance and limit are decimal, and the on-hold flag is kept apart from them.
        /// </summary>
        public decimal AccountBalance { get; set; }
        public decimal CreditLimit { get; set; }
        public bool AccountIsOnHold { get; set; }
    }
}
