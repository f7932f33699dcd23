namespace Galdetia.Common.Constants
{
    /// <summary>
    /// Bin transaction type IDs under the names the bin screen uses; the values are those of
    /// TransactionType.
    /// </summary>
    public enum TransactionTypes
    {
        Create_Bin = TransactionType.CreateBin,
        Update_Bin = TransactionType.UpdateBin
    }
}
