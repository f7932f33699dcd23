namespace Galdetia.Data.Models
{
    /// <summary>
    /// The columns shared by the two views of order lines to despatch.
    /// </summary>
    public abstract class SODespatchLine
    {
        public long SOPOrderReturnLineID { get; set; }
        public long SOPOrderReturnID { get; set; }
        public long BSMUserID { get; set; }
        public long? ItemTypeID { get; set; }
        public short PrintSequenceNumber { get; set; }
        public long LineTypeID { get; set; }
        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        /// <summary>
        /// The quantities of one line, each a separate column. None is worked out from the others
        /// here.
        /// </summary>
        public decimal LineQuantity { get; set; }
        public decimal AllocatedQuantity { get; set; }
        public decimal DespatchReceiptQuantity { get; set; }
        public decimal PickedQuantity { get; set; }
        public decimal BackOrderQuantity { get; set; }
        public long ItemID { get; set; }
        public decimal SOPDespatchReceiptQuantity { get; set; }
        /// <summary>
        /// The three tracking flags are separate, so an item may be lot or serial tracked without
        /// tracking on despatch.
        /// </summary>
        public bool LotTracked { get; set; }
        public bool SerialTracked { get; set; }
        public bool TrackOnDespatch { get; set; }
        public long WarehouseItemID { get; set; }
        public long WarehouseID { get; set; }
        public decimal StockLevel { get; set; }
        public decimal TotalCartons { get; set; }
        public decimal TotalSqauredMetres { get; set; }
        public decimal TotalWeight { get; set; }
        public decimal TotalCubicMeters { get; set; }
    }
}
