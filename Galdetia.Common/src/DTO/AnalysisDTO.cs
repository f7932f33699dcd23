namespace Galdetia.Common.DTO
{
    /// <summary>
    /// An analysis code used as a reason or reference on stock movements.
    /// </summary>
    public class AnalysisDTO
    {
        public long ID { get; set; }
        public string Description { get; set; }
        public long NLIssueID { get; set; }
        public long NLStockID { get; set; }
        public string Narrative { get; set; }
    }
}
