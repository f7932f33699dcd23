using System;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// What the stock-in screen is opened with.
    /// </summary>
    public class StockInPageDataDTO
    {
        public long WarehouseID { get; set; }
        public string WarehouseName { get; set; }
        public long AnalysisId { get; set; }
        public DateTime IssueDate { get; set; }
    }
}
