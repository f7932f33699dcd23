namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A photo taken with a transaction.
    /// </summary>
    public class TransactionPhotoDTO
    {
    }
}
