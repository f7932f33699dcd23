/*
 * Lock kinds; SalesOrder (1) is the only member, so the default zero matches none.
 */
namespace Galdetia.Common.Constants
{
    public enum LockTypes
    {
        SalesOrder = 1
    }
}
