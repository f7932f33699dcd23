/*
 * Represents a pallet and its contents. The constructor fixes the pallet and stock item
 * identifiers, and the remaining pallet, production, case-count and date fields are set
 * afterwards. The list of PalletContentDTO entries passed in is stored as the same list object,
 * not a copy, and ProductionDTO collects these pallets in its PalletList.
 */
using System;
using System.Collections.Generic;

namespace Galdetia.Common.DTO
{
    public class PalletDTO
    {
        /// <summary>
        /// A null palletContentList is stored as null, so code reading PalletContentList must allow
        /// for that until the public setter replaces it.
        /// </summary>
        public PalletDTO(long bsmPalletId, long stockItemId, List<PalletContentDTO> palletContentList)
        {
            BSMPalletID = bsmPalletId;
            StockItemID = stockItemId;
            PalletContentList = palletContentList;
        }

        public long BSMPalletID { get; private set; }
        public long StockItemID { get; private set; }
        public long BSMProductionID { get; set; }
        public long BSMPalletTypeID { get; set; }
        public long BSMPalletStatusID { get; set; }
        public bool BulkBreak { get; set; }
        public long BSMPalletContentID { get; set; }

        public long BSMProductionTypeID { get; set; }
        public string PalletStatus { get; set; }
        public string PalletTypeName { get; set; }
        public string PalletTypeDescription { get; set; }
        public int PalletTypeCaseCapacity { get; set; }
        /// <summary>
        /// Holds the case count that PalletContentDTO calls NumberOfCases, so any copying between
        /// the two types must map the differing names by hand.
        /// </summary>
        public int PalletNumberOfCases { get; set; }
        public string LotNumber { get; set; }
        public int ProductionNumberOfCases { get; set; }
        public int RemainingCases { get; set; }
        public string Description1 { get; set; }
        public string Description2 { get; set; }
        public string Description3 { get; set; }
        public string Description4 { get; set; }

        public long? TraceableItemID { get; set; }
        public DateTime? ProductionDate { get; set; }
        public DateTime? BestBeforeDate { get; set; }
        public DateTime? PackagingDate { get; set; }
        public DateTime? SellByDate { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public long? BSMBinLocationID { get; set; }
        public long? BinItemID { get; set; }
        public long? BSMFailedQCReasonID { get; set; }
        public List<PalletContentDTO> PalletContentList { get; set; }
    }
}
