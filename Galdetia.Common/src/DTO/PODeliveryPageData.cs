using System;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// What the goods-in screen is opened with.
    /// </summary>
    public class PODeliveryPageData
    {
        public PurchaseOrderDTO PurchaseOrder { get; set; }
        public string DeliveryReference { get; set; }
        public DateTime DeliveryDate { get; set; }
    }
}
