namespace Galdetia.Data.Models
{
    /// <summary>
    /// An ERP stock item.
    /// </summary>
    public class StockItem
    {
        public long ItemID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public long StockItemStatusID { get; set; }
    }
}
