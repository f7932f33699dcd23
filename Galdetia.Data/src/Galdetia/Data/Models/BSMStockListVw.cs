namespace Galdetia.Data.Models
{
    /// <summary>
    /// A view of the stock items.
    /// </summary>
    public class BSMStockListVw
    {
        public long ItemID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string PartNumber { get; set; }
        public bool SageBatchTracked { get; set; }
    }
}
