using System;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// Header details of a sales order being despatched.
    /// </summary>
    public class DespatchDetailsDTO
    {
        public long SOPOrderReturnID { get; set; }
        public string DocumentNo { get; set; }
        public DateTime? DocumentDate { get; set; }
        public long DocumentStatusID { get; set; }
        public string DocumentCreatedBy { get; set; }
        public long CustomerID { get; set; }
        public string CustomerAccountNumber { get; set; }
        public string CustomerAccountName { get; set; }
        /// <summary>
        /// The line counts are nullable so that a count not given stays null rather than reading as
        /// zero.
        /// </summary>
        public int? NoOfLines { get; set; }
        public int? UnPickedLines { get; set; }
        public int? BackOrderLines { get; set; }
    }
}
