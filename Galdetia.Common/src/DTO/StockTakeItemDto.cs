using System;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A count-sheet line of a live stock take; the names are the columns of the stock-take query,
    /// but for the four IDs that the app spells ...Id.
    /// </summary>
    public class StockTakeItemDto
    {
        public long ItemId { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public long StocktakeID { get; set; }
        public long WarehouseId { get; set; }
        public long StocktakeStatusID { get; set; }
        public long BinItemId { get; set; }
        public decimal RecordedQuantityInStock { get; set; }
        public decimal? ActualQuantityEntered { get; set; }
        public decimal ActualQuantityInStock { get; set; }
        public string BinName { get; set; }
        public long? WarehouseItemId { get; set; }
        public decimal BinQtyInStock { get; set; }
        public string PartNumber { get; set; }
        public long ItemWarehouseID { get; set; }
        public string DiscrepancyNarrative { get; set; }
        public DateTime DateTimeCreated { get; set; }
        public string WarehouseName { get; set; }
    }
}
