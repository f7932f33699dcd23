namespace Galdetia.Data.Models
{
    /// <summary>
    /// Stock and text lines expected in.
    /// </summary>
    public class BSMPOPExpectedStockAndTextItems : POPExpectedStockLine
    {
    }
}
