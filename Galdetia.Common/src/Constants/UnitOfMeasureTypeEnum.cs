/*
 * Unit of measure kinds 0 to 2; Base is the default.
 */
namespace Galdetia.Common.Constants
{
    public enum UnitOfMeasureTypeEnum
    {
        Base = 0,
        Stock =1,
        Additional =2
    }
}
