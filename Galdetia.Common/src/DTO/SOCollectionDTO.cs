/*
 * Records a sales order collection: bay, status, parcel count, timestamps, signature bytes and
 * names; the bay and collected date are nullable, so either can be left unset.
 */
using System;

namespace Galdetia.Common.DTO
{
    public class SOCollectionDTO
    {
        public long ID { get; set; }
        public long SalesOrderID { get; set; }
        public long? BSMCollectionBayID { get; set; }
        public long BSMSOCollectionStatusID { get; set; }

        public long NumberOfParcels { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime LastUpdated { get; set; }
        public DateTime? CollectedDate { get; set; }
        public byte[] Signature { get; set; }
        public string PreparedBy { get; set; }
        public string CollectedBy { get; set; }
        public string PrintedName { get; set; }
    }
}
