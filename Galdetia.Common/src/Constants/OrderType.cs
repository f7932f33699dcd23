/*
 * Order filters 1 to 3; zero, the value of an unset field, matches no member.
 */
namespace Galdetia.Common.Constants
{
    public enum OrderType
    {
        OpenOrders = 1,
        DespatchOrders = 2,
        AllOrders = 3
    }
}
