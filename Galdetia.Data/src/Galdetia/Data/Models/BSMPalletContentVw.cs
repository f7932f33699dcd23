using System;

namespace Galdetia.Data.Models
{
    /// <summary>
    /// A view of what each pallet holds.
    /// </summary>
    public class BSMPalletContentVw
    {
        public long BSMPalletContentID { get; set; }
        public long BSMPalletID { get; set; }
        public long StockItemID { get; set; }
        public long BSMProductionID { get; set; }
        public long BSMPalletTypeID { get; set; }
        public long BSMPalletStatusID { get; set; }
        public long BSMProductionStatusID { get; set; }
        public long BSMProductionTypeID { get; set; }
        public string PalletTypeName { get; set; }
        public string PalletTypeDescription { get; set; }
        /// <summary>
        /// These case counts are separate columns: the capacity of the pallet type, the cases on
        /// this pallet, and the cases left of the production.
        /// </summary>
        public int PalletTypeCaseCapacity { get; set; }
        public int NumberOfCases { get; set; }
        public int PalletNumberOfCases { get; set; }
        public string LotNumber { get; set; }
        public int ProductionNumberOfCases { get; set; }
        public int RemainingCases { get; set; }
        /// <summary>
        /// Every date here may be null, so compare with HasValue first.
        /// </summary>
        public DateTime? ProductionDate { get; set; }
        public DateTime? BestBeforeDate { get; set; }
        public DateTime? PackagingDate { get; set; }
        public DateTime? SellByDate { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public string Description1 { get; set; }
        public string Description2 { get; set; }
        public string Description3 { get; set; }
        public string Description4 { get; set; }
        /// <summary>
        /// The bin location, bin item, traceable item and reason are all nullable, so a pallet row
        /// can exist without any of them.
        /// </summary>
        public long? BSMBinLocationID { get; set; }
        public long? BinItemID { get; set; }
        public bool BulkBreak { get; set; }
        public long? TraceableItemID { get; set; }
        public long? BSMFailedQCReasonID { get; set; }
    }
}
