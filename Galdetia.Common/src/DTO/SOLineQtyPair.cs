namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A sales order line and the quantity picked against it.
    /// </summary>
    public class SOLineQtyPair
    {
        public long SOLineId { get; set; }
        public decimal PickedQty { get; set; }
    }
}
