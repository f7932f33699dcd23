namespace Galdetia.Data.Models
{
    /// <summary>
    /// An analysis code for stock movements; a null Deleted counts as live.
    /// </summary>
    public class BSMAnalysis
    {
        public long ID { get; set; }
        public bool? Deleted { get; set; }
        public string Description { get; set; }
        public long? NLIssueID { get; set; }
        public long? NLStockID { get; set; }
        public string Narrative { get; set; }
    }
}
