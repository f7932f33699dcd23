/*
 * Parameters naming sales orders, a collection bay, who prepared them and a parcel count that
 * defaults to 1.
 */
using System.Collections.Generic;

namespace Galdetia.Common.DTO
{
    public class SOCollectionBayParamsDTO
    {
        public List<long> SOPOrderReturnIds { get; set; }
        public long CollectionBayId { get; set; }
        public long NumberOfParcels { get; set; } = 1;
        public string PreparedBy { get; set; }
    }
}
