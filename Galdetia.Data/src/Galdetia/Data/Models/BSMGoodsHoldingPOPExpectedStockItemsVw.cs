namespace Galdetia.Data.Models
{
    /// <summary>
    /// Stock lines expected in, when goods are held for put-away.
    /// </summary>
    public class BSMGoodsHoldingPOPExpectedStockItemsVw : POPExpectedStockLine
    {
    }
}
