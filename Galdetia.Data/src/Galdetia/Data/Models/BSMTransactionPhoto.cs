namespace Galdetia.Data.Models
{
    /// <summary>
    /// A photo taken with a handheld transaction.
    /// </summary>
    public class BSMTransactionPhoto
    {
        public long ID { get; set; }
        public long BSMTransactionID { get; set; }
        public byte[] Photo { get; set; }
    }
}
