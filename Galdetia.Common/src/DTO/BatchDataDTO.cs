namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A batch reference and bin item whose counts in other batches are to be dropped.
    /// </summary>
    public class BatchDataDTO
    {
        public string BatchRef { get; set; }
        public long BinItemId { get; set; }
        public bool Updated { get; set; }
    }
}
