namespace Galdetia.Data.Models
{
    /// <summary>
    /// Links an analysis code to a user.
    /// </summary>
    public class BSMNominalAnalysisUsers
    {
        public long AnalysisID { get; set; }
        public long UserID { get; set; }
    }
}
