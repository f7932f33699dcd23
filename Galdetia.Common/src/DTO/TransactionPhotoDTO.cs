namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A photo taken with a transaction.
    /// </summary>
    public class TransactionPhotoDTO
    {
        public long ID { get; set; }
        public long BSMTransactionID { get; set; }
        public byte[] Photo { get; set; }
    }
}
