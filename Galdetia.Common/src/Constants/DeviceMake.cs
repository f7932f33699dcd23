/*
 * Device makes with explicit values; ZEBRA (0) is the default of an unset field.
 */
namespace Galdetia.Common.Constants
{
    public enum DeviceMake
    {
        ZEBRA =0,
        OPTICON =1
    }
}
