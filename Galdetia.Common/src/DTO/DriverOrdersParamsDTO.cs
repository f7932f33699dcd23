using System.Collections.Generic;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// Orders to give to a driver.
    /// </summary>
    public class DriverOrdersParamsDTO
    {
        public List<long> SOPOrderReturnIds { get; set; }
        public DriverDTO Driver { get; set; }
    }
}
