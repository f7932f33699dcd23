namespace Galdetia.Common.DTO
{
    /// <summary>
    /// An allocation of a stock item to a sales order.
    /// </summary>
    public class AllocationDTO
    {
        public string DocumentNo { get; set; }
        public string CustomerAccountNumber { get; set; }
        public decimal AllocatedQuantity { get; set; }
    }
}
