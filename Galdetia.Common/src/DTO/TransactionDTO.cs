using System;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// One handheld transaction: a pick, receipt, count, movement or despatch line of a batch.
    /// </summary>
    public class TransactionDTO
    {
        /// <summary>
        /// Null until the transaction has been saved.
        /// </summary>
        public long? ID { get; set; }
        public long TransactionTypeID { get; set; }
        public string TranDescription { get; set; }
        public string BatchReference { get; set; }
        public string Reference { get; set; }
        public DateTime TransactionDate { get; set; }
        public long UserID { get; set; }
        public long WarehouseID { get; set; }
        public long? WarehouseToID { get; set; }
        public long? WarehouseItemID { get; set; }
        public long? StockItemID { get; set; }
        public long? BinItemID { get; set; }
        /// <summary>
        /// BinItemIDFrom and BinItemIDTo are not nullable, so a side not used reads as 0, unlike
        /// BinItemID, which can be null.
        /// </summary>
        public long BinItemIDFrom { get; set; }
        public long BinItemIDTo { get; set; }
        public string NewBin { get; set; }
        public bool DeleteBin { get; set; }
        public decimal BinMaximumLevel { get; set; }
        public decimal BinMinimumLevel { get; set; }
        public bool IsPickFace { get; set; }
        public int AllocationPriority { get; set; }
        public decimal Quantity { get; set; }
        /// <summary>
        /// ShortFall stays null when none is given, apart from a shortfall of 0.
        /// </summary>
        public decimal? ShortFall { get; set; }
        public decimal StockLevel { get; set; }
        public string LotNumber { get; set; }
        public long AnalysisID { get; set; }
        public long InternalAreaID { get; set; }
        public long SupplierID { get; set; }
        public long PurchaseOrderID { get; set; }
        public long PurchaseOrderLineID { get; set; }
        public long CustomerID { get; set; }
        public long SalesOrderID { get; set; }
        public long SalesOrderLineID { get; set; }
        public long SOPAllocationLineID { get; set; }
        public long? BSMSplitStockStickerID { get; set; }
        public long? LinkedTransactionID { get; set; }
        public long? PalletID { get; set; }
        /// <summary>
        /// Confirmed, Posted and Deleted are separate flags, so one row can have more than one of
        /// them set.
        /// </summary>
        public bool Confirmed { get; set; }
        public bool Posted { get; set; }
        public bool Deleted { get; set; }
        public bool HasError { get; set; }
        public int? NumberOfParcels { get; set; }
        public decimal? DespatchWeight { get; set; }
        /// <summary>
        /// The Courier chosen for the despatch.
        /// </summary>
        public short Courier { get; set; }
        public string ServiceCode { get; set; }
    }
}
