/*
 * Mapping by ItemID (1) or Code (2); zero, the default, names neither.
 */
namespace Galdetia.Common.Constants
{
    public enum MappingTypeEnum
    {
        ItemID = 1,
        Code = 2
    }
}
