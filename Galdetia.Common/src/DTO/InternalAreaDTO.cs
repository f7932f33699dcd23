namespace Galdetia.Common.DTO
{
    /// <summary>
    /// An internal area that stock is issued to or returned from.
    /// </summary>
    public class InternalAreaDTO
    {
        public long InternalAreaID { get; set; }
        public string InternalAreaName { get; set; }
    }
}
