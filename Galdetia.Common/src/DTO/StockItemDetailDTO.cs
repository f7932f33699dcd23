namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A stock item with its stock, allocated and on-order quantities at one warehouse and at the
    /// others.
    /// </summary>
    public class StockItemDetailDTO : StockItemDTO
    {
        public string WarehouseName { get; set; }
        public string SupplierCode { get; set; }
        public decimal StockLevel { get; set; }
        public decimal Allocated { get; set; }
        public decimal OnOrder { get; set; }
        public decimal OtherStockLevel { get; set; }
        public decimal OtherAllocated { get; set; }
        public decimal OtherOnOrder { get; set; }

        /// <summary>
        /// Takes the item fields of the given stock item and keeps the quantities; returns this
        /// object.
        /// </summary>
        public StockItemDetailDTO CopyFromStockItem(StockItemDTO source)
        {
            if (source != null)
            {
                ItemID = source.ItemID;
                Code = source.Code;
                Name = source.Name;
                PartNumber = source.PartNumber;
                SageBatchTracked = source.SageBatchTracked;
                ScanType = source.ScanType;
                Multiplier = source.Multiplier;
                BinItemID = source.BinItemID;
                BinItems = source.BinItems;
                Pallet = source.Pallet;
                Production = source.Production;
            }
            return this;
        }
    }
}
