/*
 * Gives a stock search two fields to match, 0 for the stock code and 1 for the description; every
 * other member is an alias of one of them.
 */
namespace Galdetia.Common.Constants
{
    /// <summary>
    /// Which field a stock search matches against.
    /// </summary>
    public enum StockSearchMode
    {
         StockCode = 0,
         Description = 1,
         Code = StockCode,
         ByCode = StockCode,
         ItemCode = StockCode,
         StockItemID = StockCode,
         /// <summary>
         /// Barcode has value 0, so a barcode search matches against the stock code field.
         /// </summary>
         Barcode = StockCode,
         ByDescription = Description,
         ItemDescription = Description,
         StockDescription = Description,
         StockItemDescription = Description
    }
}
