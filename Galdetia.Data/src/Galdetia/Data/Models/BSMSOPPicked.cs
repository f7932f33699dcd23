namespace Galdetia.Data.Models
{
    /// <summary>
    /// The quantity picked for an allocation line from a bin.
    /// </summary>
    public class BSMSOPPicked
    {
        public long ID { get; set; }
        public long SOPAllocationLineID { get; set; }
        public long BinItemID { get; set; }
        public decimal BSMQtyPicked { get; set; }
    }
}
