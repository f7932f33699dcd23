using System;

namespace Galdetia.Data.Models
{
    /// <summary>
    /// A view of the live sales orders.
    /// </summary>
    public class BSMSalesOrdersLiveVw
    {
        public long SOPOrderReturnID { get; set; }
        public long CustomerID { get; set; }
        public string DocumentNo { get; set; }
        public long DocumentStatusID { get; set; }
        public string DocumentCreatedBy { get; set; }
        public bool PartShip { get; set; }
        /// <summary>
        /// BackOrder is a nullable count. WarehouseID is nullable, as in the outstanding purchase
        /// order view.
        /// </summary>
        public int? BackOrder { get; set; }
        public DateTime? DocumentDate { get; set; }
        public long? WarehouseID { get; set; }
    }
}
