namespace Galdetia.Data.Models
{
    /// <summary>
    /// A view of the order lines to despatch.
    /// </summary>
    public class BSMSODespatchLinesVw : SODespatchLine
    {
        public int DespatchConfirmed { get; set; }
    }
}
