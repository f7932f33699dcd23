using System;
using System.Collections.Generic;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// What the delivery item list is opened with.
    /// </summary>
    public class PODItemListPageData
    {
        public long PurchaseOrderId { get; set; }
        public string DeliveryReference { get; set; }
        public DateTime DeliveryDate { get; set; }
        public string BatchReference { get; set; }
        public List<POLineDTO> Lines { get; set; }
        public long NoOfLines { get; set; }
    }
}
