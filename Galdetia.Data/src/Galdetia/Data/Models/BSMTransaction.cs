using System;

namespace Galdetia.Data.Models
{
    /// <summary>
    /// A handheld transaction: one line of a batch sent by a device, waiting to be posted to the ERP.
    /// </summary>
    public class BSMTransaction
    {
        public long ID { get; set; }
        public long? TransactionTypeID { get; set; }
        public string TranDescription { get; set; }
        /// <summary>
        /// BatchReference groups the lines one device sent together.
        /// </summary>
        public string BatchReference { get; set; }
        public string Reference { get; set; }
        public long? StockItemID { get; set; }
        public long? BinItemID { get; set; }
        public long? BinItemIDFrom { get; set; }
        public long? BinItemIDTo { get; set; }
        public bool? DeleteBin { get; set; }
        public string NewBin { get; set; }
        public long? WarehouseID { get; set; }
        public long? WarehouseIDTo { get; set; }
        public long? WarehouseItemID { get; set; }
        public long? UserID { get; set; }
        public decimal? Quantity { get; set; }
        public string LotNumber { get; set; }
        /// <summary>
        /// ExpDate is a string here, unlike the DateTime? in BSMTraceableTransaction, so it must be
        /// parsed before any date use.
        /// </summary>
        public string ExpDate { get; set; }
        public DateTime? TransactionDate { get; set; }
        public long? InternalAreaID { get; set; }
        public long? AnalysisID { get; set; }
        public long? SalesOrderID { get; set; }
        public long? SalesOrderLineID { get; set; }
        public long? SOPAllocationLineID { get; set; }
        public long? PurchaseOrderLineID { get; set; }
        public long? PurchaseOrderID { get; set; }
        public long? SupplierID { get; set; }
        public long? CustomerID { get; set; }
        public long? BSMSplitStockStickerID { get; set; }
        public long? LinkedTransactionID { get; set; }
        public long? PalletID { get; set; }
        public decimal? ShortFall { get; set; }
        public decimal? StockLevel { get; set; }
        /// <summary>
        /// Confirmed, Deleted, HasError, Archived and Posted are separate flags, so more than one
        /// can be set at once.
        /// </summary>
        public bool Confirmed { get; set; }
        public bool Deleted { get; set; }
        public bool HasError { get; set; }
        public bool Archived { get; set; }
        public bool Posted { get; set; }
        public int? NumberOfParcels { get; set; }
        public decimal? DespatchWeight { get; set; }
        public string DespatchCourierCode { get; set; }
        /// <summary>
        /// The four file flags are independent, so one transaction may ask for several files.
        /// </summary>
        public bool GenerateDPDFile { get; set; }
        public bool GenerateFastWayFile { get; set; }
        public bool GenerateTNTFile { get; set; }
        public bool GenerateEcoFile { get; set; }
        public bool ForCollection { get; set; }
        public decimal? BinMaximumLevel { get; set; }
        public decimal? BinMinimumLevel { get; set; }
        public bool? IsPickFace { get; set; }
        /// <summary>
        /// AllocationPriority is int? here, but it is long in the views and int in BinItem. Convert
        /// with care.
        /// </summary>
        public int? AllocationPriority { get; set; }
    }
}
