/*
 * Stock item kinds, implicitly numbered 0 to 5 in declared order.
 */
namespace Galdetia.Common.Constants
{
    public enum StockItemType
    {
        Stock,
        Miscellaneous,
        ServiceLabour,
        Undefined,
        SOPItemDespatched,
        SOPItemNotDespatched
    }
}
