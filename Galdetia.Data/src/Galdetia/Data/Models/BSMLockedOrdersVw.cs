using System;

namespace Galdetia.Data.Models
{
    /// <summary>
    /// A view of the documents locked in the ERP, by whom and where.
    /// </summary>
    public class BSMLockedOrdersVw
    {
        public long ID { get; set; }
        public string Source { get; set; }
        public string DocumentNo { get; set; }
        public string UserName { get; set; }
        public string Workstation { get; set; }
        public DateTime? DateTimeCreated { get; set; }
    }
}
