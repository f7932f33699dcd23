namespace Galdetia.Data.Models
{
    /// <summary>
    /// A proof-of-delivery signature for an order or a despatch receipt.
    /// </summary>
    public class BSMDespatchSignatures
    {
        public long ID { get; set; }
        public long SOPOrderReturnID { get; set; }
        public long? SOPDespatchReceiptID { get; set; }
        public byte[] Signature { get; set; }
        public string PrintedName { get; set; }
    }
}
