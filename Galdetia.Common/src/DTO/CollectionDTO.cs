namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A collection record for a sales order, as the collection screens show it.
    /// </summary>
    public class CollectionDTO
    {
        public long ID { get; set; }
        public long? SalesOrderID { get; set; }
        public string DocumentNo { get; set; }
        public string CustomerAccountName { get; set; }
        public long? BSMCollectionBayID { get; set; }
        public string CollectionBayCode { get; set; }
        public long? BSMSOCollectionStatusID { get; set; }
        public long NumberOfParcels { get; set; }
        public string PrintedName { get; set; }
        public byte[] Signature { get; set; }
        public long? DespatchReceiptID { get; set; }
        public long? SOPDespatchReceiptID { get; set; }
    }
}
