namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A sales order and the user who locks or unlocks it.
    /// </summary>
    public class SOLockDTO
    {
        public long SOPOrderReturnID { get; set; }
        public long BSMUserID { get; set; }
    }
}
