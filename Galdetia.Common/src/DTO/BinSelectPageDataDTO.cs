using System.Collections.Generic;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// What the bin selection screen is opened with.
    /// </summary>
    public class BinSelectPageDataDTO
    {
        public string Title { get; set; }
        public string TitleColor { get; set; }
        public StockItemDTO StockItem { get; set; }
        public List<BinItemDTO> BinItems { get; set; }
        public bool ShowBinQty { get; set; }
        public bool CloseEnabled { get; set; }
    }
}
