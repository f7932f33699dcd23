/*
 * Holds one sales order line for despatch: ordered, allocated, picked, back-order and confirmed
 * quantities, tracking flags, warehouse stock level and carton, area, weight and volume totals,
 * plus two derived read-only properties.
 */
namespace Galdetia.Common.DTO
{
    public class SODespatchLineDTO
    {
        public long SOPOrderReturnLineID { get; set; }
        public long SOPOrderReturnID { get; set; }
        public short PrintSequenceNumber { get; set; }
        public long LineTypeID { get; set; }
        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        /// <summary>
        /// Joins code and description with the platform newline to give two lines of text; a null
        /// part adds nothing, since string concatenation treats null as empty.
        /// </summary>
        public string ItemFull { get { return ItemCode + System.Environment.NewLine + ItemDescription; } }
        public decimal LineQuantity { get; set; }
        public decimal AllocatedQuantity { get; set; }
        public decimal DespatchReceiptQuantity { get; set; }
        public decimal PickedQuantity { get; set; }
        public decimal BackOrderQuantity { get; set; }

        public long ItemID { get; set; }
        public decimal DespatchConfirmed { get; set; }

        public decimal SOPDespatchReceiptQuantity { get; set; }

        public bool LotTracked { get; set; }
        public bool SerialTracked { get; set; }
        public bool TrackOnDespatch { get; set; }
        public long WarehouseItemID { get; set; }
        public long WarehouseID { get; set; }
        public decimal StockLevel { get; set; }
        public decimal TotalCartons { get; set; }
        public decimal TotalSqauredMetres { get; set; }
        public decimal TotalWeight { get; set; }
        public decimal TotalCubicMeters { get; set; }

        /// <summary>
        /// Picked 5 and confirmed 5 gives true; confirmed 3 gives false; picked 0 and confirmed 0
        /// gives false, because a line with nothing picked cannot count as confirmed.
        /// </summary>
        public bool LineConfirmed { get { return DespatchConfirmed == PickedQuantity && PickedQuantity > decimal.Zero; } }

    }
}
