/*
 * Represents a production run by a fixed identifier and a lot number. PalletList has no setter and
 * creates its list on first read, so it never returns null and callers add pallets to it.
 */
using System.Collections.Generic;

namespace Galdetia.Common.DTO
{
    public class ProductionDTO
    {
        private List<PalletDTO> palletList;

        public ProductionDTO(long bsmProductionId)
        {
            BSMProductionId = bsmProductionId;
        }

        public long BSMProductionId { get; private set; }
        public string LotNumber { get; set; }

        public List<PalletDTO> PalletList
        {
            get
            {
                if (palletList == null) { palletList = new List<PalletDTO>(); }
                return palletList;
            }
        }
    }
}
