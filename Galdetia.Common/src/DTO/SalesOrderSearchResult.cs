/*
 * Pairs a sales order with its pick warehouse and status text.
 */
namespace Galdetia.Common.DTO
{
    public class SalesOrderSearchResult
    {

        public SalesOrderDTO SalesOrder { get; set; }
        public long PickWarehouseId { get; set; }
        public string SalesOrderStatus { get; set; }
    }
}
