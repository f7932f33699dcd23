using System;

namespace Galdetia.Data.Models
{
    /// <summary>
    /// A pick lock on an order: open while LockedEndTime is null.
    /// </summary>
    public class BSMOrderReturn
    {
        public long ID { get; set; }
        public long SOPOrderReturnID { get; set; }
        public long BSMUserID { get; set; }
        public DateTime LockedStartTime { get; set; }
        public DateTime? LockedEndTime { get; set; }
    }
}
