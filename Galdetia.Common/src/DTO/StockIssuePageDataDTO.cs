using System;
using Galdetia.Common.Constants;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// What the issue and return screens pass between them.
    /// </summary>
    public class StockIssuePageDataDTO
    {
        public IssueReturnPageMode PageMode { get; set; }
        public WarehouseDTO Warehouse { get; set; }
        public InternalAreaDTO InternalArea { get; set; }
        public AnalysisDTO Analysis { get; set; }
        /// <summary>
        /// IssueDate is not nullable, so a page whose date was never set carries DateTime.MinValue.
        /// </summary>
        public DateTime IssueDate { get; set; }
        public string AdditionalReference { get; set; }
        public string BatchReference { get; set; }
        public string PageColorHex { get; set; }
        public TransactionStockItemDTO TransactionItem { get; set; }
        public bool HasChanges { get; set; }
    }
}
