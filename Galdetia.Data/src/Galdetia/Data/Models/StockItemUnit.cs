namespace Galdetia.Data.Models
{
    /// <summary>
    /// An ERP unit an item is sold or bought in.
    /// </summary>
    public class StockItemUnit
    {
        public long ItemID { get; set; }
        public long UnitID { get; set; }
    }
}
