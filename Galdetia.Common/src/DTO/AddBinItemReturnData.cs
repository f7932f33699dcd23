namespace Galdetia.Common.DTO
{
    /// <summary>
    /// What the add-bin screen hands back.
    /// </summary>
    public class AddBinItemReturnData
    {
        public bool IsAdded { get; set; }
        public long? TransactionID { get; set; }
    }
}
