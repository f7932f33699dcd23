/*
 * Describes one content entry on a pallet: its pallet, production and stock item identifiers,
 * pallet type and status text, case counts, lot number, optional dates, free-text descriptions and
 * optional bin, traceable item and failed-QC references. PalletDTO takes a list of these entries
 * and carries largely the same fields at pallet level.
 */
using System;

namespace Galdetia.Common.DTO
{
    public class PalletContentDTO
    {
        public long BSMPalletContentID { get; set; }
        public long BSMPalletID { get; set; }
        public long BSMProductionID { get; set; }
        public long BSMPalletTypeID { get; set; }
        public long BSMPalletStatusID { get; set; }
        public long BSMProductionStatusID { get; set; }
        public long BSMProductionTypeID { get; set; }
        public long StockItemID { get; set; }

        public string PalletStatus { get; set; }
        public string PalletTypeName { get; set; }
        public string PalletTypeDescription { get; set; }
        public int PalletTypeCaseCapacity { get; set; }
        /// <summary>
        /// Case counts are plain int values with no checks, so nothing here keeps NumberOfCases
        /// within PalletTypeCaseCapacity or RemainingCases within NumberOfCases.
        /// </summary>
        public int NumberOfCases { get; set; }
        public string LotNumber { get; set; }
        public int ProductionNumberOfCases { get; set; }
        /// <summary>
        /// Each date is nullable, so a missing date stays null rather than defaulting to
        /// DateTime.MinValue.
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
        public long? BSMBinLocationID { get; set; }
        public long? BinItemID { get; set; }

        public bool BulkBreak { get; set; }
        public long? TraceableItemID { get; set; }
        public long? BSMFailedQCReasonID { get; set; }
        public int RemainingCases { get; set; }
    }
}
