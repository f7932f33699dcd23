using System.Collections.Generic;
using Galdetia.Common.Constants;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A stock item as a scan or a search found it, with the bins, pallet or production it was
    /// found through.
    /// </summary>
    public class StockItemDTO
    {
        public long ItemID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string PartNumber { get; set; }
        public bool SageBatchTracked { get; set; }
        /// <summary>
        /// How the scan was resolved, for example to a bin or to a pallet label.
        /// </summary>
        public StockScanTypeEnum ScanType { get; set; }
        /// <summary>
        /// The number of units the scanned barcode stands for.
        /// </summary>
        public decimal Multiplier { get; set; }
        public long? BinItemID { get; set; }
        public List<BinItemDTO> BinItems { get; set; }
        public PalletDTO Pallet { get; set; }
        public ProductionDTO Production { get; set; }
    }
}
