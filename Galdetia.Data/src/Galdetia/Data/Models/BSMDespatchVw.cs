namespace Galdetia.Data.Models
{
    /// <summary>
    /// A view of the orders ready for despatch, with their driver, route and pool.
    /// </summary>
    public class BSMDespatchVw
    {
        public long DriverID { get; set; }
        public long WarehouseID { get; set; }
        public long SOPOrderReturnID { get; set; }
        public long? DriverPoolCarrierDealerID { get; set; }
        public long? CarrierPoolPoolID { get; set; }
        public long? DealerPoolDealerID { get; set; }
        public long? PoolID { get; set; }
        public string DespatchDocumentNo { get; set; }
        public string CustomerAccountNumber { get; set; }
    }
}
