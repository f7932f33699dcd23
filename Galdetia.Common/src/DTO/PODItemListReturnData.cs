using System.Collections.Generic;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// parent class holding a collection of PO lines for a given PO
    /// </summary>
    public class PODItemListReturnData
    {
        public List<POLineDTO> Lines { get; set; }
        /// <summary>
        /// Held separately from Lines, so nothing here keeps it equal to Lines.Count.
        /// </summary>
        public long NoOfLines { get; set; }
        public string BatchRefrence { get; set; }

    }
}
