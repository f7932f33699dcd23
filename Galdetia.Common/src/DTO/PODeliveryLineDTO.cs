/*
 * Groups one purchase order line with its warehouse, warehouse item, stock item and bin item
 * records as a single delivery line.
 */
namespace Galdetia.Common.DTO
{
    public class PODeliveryLineDTO
    {
        public POLineDTO POLine { get; set; }
        public WarehouseDTO Warehouse { get; set; }
        public WarehouseItemDTO WarehouseItem { get; set; }
        public StockItemDTO StockItem { get; set; }
        public BinItemDTO BinItem { get; set; }

    }
}
