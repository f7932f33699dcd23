namespace Galdetia.Data.Models
{
    /// <summary>
    /// An ERP sales order line; SpareNumber1 holds the quantity picked.
    /// </summary>
    public class SOPOrderReturnLine
    {
        public long SOPOrderReturnLineID { get; set; }
        public long SOPOrderReturnID { get; set; }
        public string ItemCode { get; set; }
        public long StockItemTypeID { get; set; }
        public decimal LineQuantity { get; set; }
        public decimal DespatchReceiptQuantity { get; set; }
        public decimal SpareNumber1 { get; set; }
    }
}
