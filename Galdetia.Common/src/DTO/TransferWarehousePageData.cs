using System;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// What the transfer screen is opened with.
    /// </summary>
    public class TransferWarehousePageData
    {
        public long WarehouseFromID { get; set; }
        public string WarehouseFromName { get; set; }
        public long WarehouseToID { get; set; }
        public string WarehouseToName { get; set; }
        public DateTime TransferDate { get; set; }
        public string Reference { get; set; }
    }
}
