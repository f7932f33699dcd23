namespace Galdetia.Common.Constants
{
    /// <summary>
    /// Which field a stock search matches against.
    /// </summary>
    public enum StockSearchMode
    {
         StockCode = 0,
         Description = 1
    }
}
