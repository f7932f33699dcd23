using Galdetia.Common.Constants;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A page of a stock search.
    /// </summary>
    public class StockQueryParams
    {
        public StockSearchMode SearchMode { get; set; }
        public string FilterString { get; set; }
        public int PageNumber { get; set; }
    }
}
