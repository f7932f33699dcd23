namespace Galdetia.Common.DTO
{
    /// <summary>
    /// The quantity of a grouped pick given to one order.
    /// </summary>
    public class SOPickQuantityDTO
    {
        public long SOPOrderReturnID { get; set; }
        public string DocumentNumber { get; set; }
        public string CustomerAccount { get; set; }
        public string CustomerName { get; set; }
        public string CustomerAccountShortName { get; set; }
        public decimal AllocatedQty { get; set; }
        public decimal RequestedQty { get; set; }
        public decimal PickQty { get; set; }
    }
}
