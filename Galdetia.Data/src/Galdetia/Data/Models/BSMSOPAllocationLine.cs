namespace Galdetia.Data.Models
{
    /// <summary>
    /// Gives the order number of each allocation line.
    /// </summary>
    public class BSMSOPAllocationLine
    {
        public long SOPAllocationLineID { get; set; }
        public long AllocationID { get; set; }
        public string OrderNumber { get; set; }
    }
}
