namespace Galdetia.Data.Models
{
    /// <summary>
    /// A view of the allocation lines to pick, with their bin, item and quantities.
    /// </summary>
    public class BSMSOPAllocationVw
    {
        /// <summary>
        /// One row per allocation line, so one order line can appear more than once.
        /// </summary>
        public long SOPAllocationLineID { get; set; }
        public long SOPOrderReturnID { get; set; }
        public long SOPOrderReturnLineID { get; set; }
        public string DocumentNumber { get; set; }
        public long CustomerID { get; set; }
        public string CustomerAccount { get; set; }
        public string CustomerName { get; set; }
        public string CustomerAccountShortName { get; set; }
        public long StockItemTypeID { get; set; }
        public long LineTypeID { get; set; }
        /// <summary>
        /// BinItemID is not nullable, so every allocation row is tied to exactly one bin.
        /// </summary>
        public long BinItemID { get; set; }
        public string BinName { get; set; }
        public long ItemID { get; set; }
        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        public long WarehouseID { get; set; }
        public string WarehouseName { get; set; }
        public long WarehouseItemID { get; set; }
        /// <summary>
        /// PrintSequenceNumber is short, the same type as in SODespatchLine.
        /// </summary>
        public short PrintSequenceNumber { get; set; }
        public string SellingUnitDescription { get; set; }
        /// <summary>
        /// These five quantities belong to the order line. The three Bin columns below describe the
        /// bin's stock instead.
        /// </summary>
        public decimal AllocatedQty { get; set; }
        public decimal LineQty { get; set; }
        public decimal QuantityPicked { get; set; }
        public decimal OrderedQty { get; set; }
        public decimal DespatchedQty { get; set; }
        public decimal BinFreeOrderLine { get; set; }
        public decimal BinFreeStock { get; set; }
        public decimal BinStock { get; set; }
    }
}
