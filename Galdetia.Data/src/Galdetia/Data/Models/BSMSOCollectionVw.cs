using System;

namespace Galdetia.Data.Models
{
    /// <summary>
    /// A view of collections with their order and customer.
    /// </summary>
    public class BSMSOCollectionVw
    {
        /// <summary>
        /// This class holds the columns of BSMSOCollection plus bay code, document number, delivery
        /// note and customer name. A column changed in one should be matched in the other.
        /// </summary>
        public long ID { get; set; }
        public long SalesOrderID { get; set; }
        public long? BSMCollectionBayID { get; set; }
        public string CollectionBayCode { get; set; }
        public long BSMSOCollectionStatusID { get; set; }
        public long NumberOfParcels { get; set; }
        public string PrintedName { get; set; }
        public byte[] Signature { get; set; }
        public long? DespatchReceiptID { get; set; }
        public long? SOPDespatchReceiptID { get; set; }
        public string DocumentNo { get; set; }
        public string DeliveryNote { get; set; }
        public string CustomerAccountName { get; set; }
        public string PreparedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime LastUpdated { get; set; }
        public DateTime? CollectedDate { get; set; }
    }
}
