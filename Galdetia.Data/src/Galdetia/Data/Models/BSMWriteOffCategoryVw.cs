namespace Galdetia.Data.Models
{
    /// <summary>
    /// A view of the write-off reasons.
    /// </summary>
    public class BSMWriteOffCategoryVw
    {
        public long ID { get; set; }
        public string Description { get; set; }
    }
}
