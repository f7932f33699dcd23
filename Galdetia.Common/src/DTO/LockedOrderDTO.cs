using System;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A lock held on an order, and who holds it.
    /// </summary>
    public class LockedOrderDTO
    {
        public long Id { get; set; }
        public string Source { get; set; }
        public string DocumentNo { get; set; }
        public string UserName { get; set; }
        public string Workstation { get; set; }
        public DateTime? DateTimeCreated { get; set; }
    }
}
