namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A supplier account.
    /// </summary>
    public class SupplierDTO
    {
        public long ID { get; set; }
        /// <summary>
        /// The account number is text, so leading zeros are kept.
        /// </summary>
        public string SupplierAccountNumber { get; set; }
        public string SupplierAccountName { get; set; }
        public string SupplierAccountShortName { get; set; }
    }
}
