using System;

namespace Galdetia.Data.Models
{
    /// <summary>
    /// A customer collection of an order.
    /// </summary>
    public class BSMSOCollection
    {
        public long ID { get; set; }
        public long SalesOrderID { get; set; }
        public long? BSMCollectionBayID { get; set; }
        public long BSMSOCollectionStatusID { get; set; }
        public long NumberOfParcels { get; set; }
        public string PrintedName { get; set; }
        public byte[] Signature { get; set; }
        public long? DespatchReceiptID { get; set; }
        public long? SOPDespatchReceiptID { get; set; }
        /// <summary>
        /// CollectedDate is the only nullable date. CreatedDate and LastUpdated read as
        /// DateTime.MinValue if never assigned.
        /// </summary>
        public DateTime? CollectedDate { get; set; }
        public DateTime LastUpdated { get; set; }
        public DateTime CreatedDate { get; set; }
        public string PreparedBy { get; set; }
    }
}
