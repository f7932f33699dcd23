namespace Galdetia.Data.Models
{
    /// <summary>
    /// Stock lines expected in.
    /// </summary>
    public class BSMPOPExpectedStockItems : POPExpectedStockLine
    {
    }
}
