namespace Galdetia.Data.Models
{
    /// <summary>
    /// A view of the order lines to despatch in part.
    /// </summary>
    public class BSMSOPartialDespatchLinesVw : SODespatchLine
    {
        public decimal DespatchConfirmed { get; set; }
    }
}
