using System.Collections.Generic;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// What the stock-in bin selection is opened with.
    /// </summary>
    public class SIBinPageDataDTO
    {
        public string Title { get; set; }
        public List<BinItemDTO> binItems { get; set; }
    }
}
