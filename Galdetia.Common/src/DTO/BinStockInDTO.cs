using System;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A bin that stock can be put into.
    /// </summary>
    public class BinStockInDTO
    {
        public long BinItemID { get; set; }
        public string BinName { get; set; }
        public long WareHouseItemID { get; set; }
        public string WareHouseName { get; set; }
        public DateTime? DateOfLastStockCount { get; set; }
    }
}
