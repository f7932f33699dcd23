namespace Galdetia.Data.Models
{
    /// <summary>
    /// An internal area that stock can be issued to.
    /// </summary>
    public class BSMInternalArea
    {
        public long InternalAreaID { get; set; }
        public string InternalAreaName { get; set; }
    }
}
