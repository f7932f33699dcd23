namespace Galdetia.Data.Models
{
    /// <summary>
    /// An ERP internal area.
    /// </summary>
    public class InternalArea
    {
        public long InternalAreaID { get; set; }
        public string InternalAreaName { get; set; }
    }
}
