using System.Collections.Generic;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// The dockets a driver takes out.
    /// </summary>
    public class DriverDespatchDTO
    {
        public long DriverID { get; set; }
        public List<DriverDespatchItemDTO> Dockets { get; set; }
    }
}
