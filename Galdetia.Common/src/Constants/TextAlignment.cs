/*
 * Text alignment values 0 to 2; Start (0) is the default.
 */
namespace Galdetia.Common.Constants
{
    public enum TextAlignment
    {
        Start =0,
        Center =1,
        End =2
    }
}
