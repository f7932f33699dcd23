namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A user of the handheld.
    /// </summary>
    public class UserDTO
    {
        public long Id { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// The PIN is text, so leading zeros are kept.
        /// </summary>
        public string PIN { get; set; }
        public bool Deleted { get; set; }
        public bool AllWarehouses { get; set; }
        public long DefaultWarehouseId { get; set; }
        public bool Split { get; set; }
    }
}
