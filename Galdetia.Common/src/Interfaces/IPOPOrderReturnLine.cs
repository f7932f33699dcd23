/*
 * A read-only view of a line's POPOrderReturnID and WarehouseID, both long.
 */
namespace Galdetia.Common.Interfaces
{
    public interface IPOPOrderReturnLine
    {
        long POPOrderReturnID { get; }
        long WarehouseID { get; }
    }
}
