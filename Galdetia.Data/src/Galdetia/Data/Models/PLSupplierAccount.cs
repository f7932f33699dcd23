namespace Galdetia.Data.Models
{
    /// <summary>
    /// An ERP supplier account.
    /// </summary>
    public class PLSupplierAccount
    {
        /// <summary>
        /// This ID is the PLSupplierAccountID that BSMOutstandingPOsVw carries.
        /// </summary>
        public long PLSupplierAccountID { get; set; }
        public string SupplierAccountNumber { get; set; }
        public string SupplierAccountName { get; set; }
        public string SupplierAccountShortName { get; set; }
    }
}
