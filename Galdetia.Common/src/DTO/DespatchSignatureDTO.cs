namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A signature taken for a despatch.
    /// </summary>
    public class DespatchSignatureDTO
    {
        public long SOPOrderReturnID { get; set; }
        public long? SOPDespatchReceiptID { get; set; }
        public string PrintedName { get; set; }
        public byte[] Signature { get; set; }
    }
}
