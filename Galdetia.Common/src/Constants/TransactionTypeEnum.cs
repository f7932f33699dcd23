namespace Galdetia.Common.Constants
{
    /// <summary>
    /// Transaction type IDs under the names the bin and stock-take queries use; the values are
    /// those of TransactionType.
    /// </summary>
    public enum TransactionTypeEnum
    {
        StockTake = TransactionType.StockCount,
        StockTakeCount = TransactionType.StockCount,
        ChangePriority = TransactionType.CreateBin
    }
}
