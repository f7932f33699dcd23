using System;

namespace Galdetia.Data.Models
{
    /// <summary>
    /// A view of an order's despatch details.
    /// </summary>
    public class BSMOrderLineDespatchVw
    {
        public long SOPOrderReturnID { get; set; }
        public string DocumentNo { get; set; }
        public string CustomerAccountNumber { get; set; }
        public string DocumentCreatedBy { get; set; }
        /// <summary>
        /// The line counts are nullable. A null count is not the same as 0, so check HasValue
        /// before adding counts up.
        /// </summary>
        public int? NoOfLines { get; set; }
        public string CustomerAccountName { get; set; }
        public DateTime? DocumentDate { get; set; }
        public long CustomerID { get; set; }
        public int? UnPickedLines { get; set; }
        public int? BackOrderLines { get; set; }
        public long DocumentStatusID { get; set; }
    }
}
