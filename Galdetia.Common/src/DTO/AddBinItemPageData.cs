namespace Galdetia.Common.DTO
{
    /// <summary>
    /// What the add-bin screen is opened with.
    /// </summary>
    public class AddBinItemPageData
    {
        public long ItemID { get; set; }
        public string Code { get; set; }
        public long WarehouseId { get; set; }
        public long WarehouseItemId { get; set; }
        public string BinName { get; set; }
    }
}
