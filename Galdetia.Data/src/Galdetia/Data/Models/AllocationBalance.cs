namespace Galdetia.Data.Models
{
    /// <summary>
    /// An ERP allocation balance row; the raw bin check counts rows by BinItemID.
    /// </summary>
    public class AllocationBalance
    {
        public long AllocationID { get; set; }
        public long WarehouseID { get; set; }
        public long BinItemID { get; set; }
    }
}
