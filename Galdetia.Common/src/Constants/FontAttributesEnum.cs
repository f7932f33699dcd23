/*
 * A flag set: Bold and Italic combine by bitwise OR, so Bold | Italic is 3.
 */
using System;

namespace Galdetia.Common.Constants
{
    [Flags]
    public enum FontAttributesEnum
    {
        None = 0,
        Bold = 1,
        Italic = 2
    }
}
