namespace Galdetia.Data.Models
{
    /// <summary>
    /// Links an internal area to a user.
    /// </summary>
    public class BSMInternalAreasUser
    {
        public long InternalAreaID { get; set; }
        public long UserID { get; set; }
    }
}
