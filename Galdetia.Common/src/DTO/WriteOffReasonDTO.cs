namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A reason stock can be written off for.
    /// </summary>
    public class WriteOffReasonDTO
    {
        public long ID { get; set; }
        public string Description { get; set; }
    }
}
