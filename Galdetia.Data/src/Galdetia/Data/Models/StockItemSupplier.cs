namespace Galdetia.Data.Models
{
    /// <summary>
    /// An ERP supplier of an item, with the supplier's code for it.
    /// </summary>
    public class StockItemSupplier
    {
        public long ItemID { get; set; }
        public bool Preferred { get; set; }
        public string SupplierStockCode { get; set; }
    }
}
