namespace Galdetia.Data.Models
{
    /// <summary>
    /// Stock and text lines expected in, when goods are held for put-away.
    /// </summary>
    public class BSMGoodsHoldingPOPExpectedStockAndTextItemsvW : POPExpectedStockLine
    {
    }
}
