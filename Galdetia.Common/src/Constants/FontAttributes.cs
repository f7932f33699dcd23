using System;

namespace Galdetia.Common.Constants
{
    // FontAttributes are Bold and Italic
    [Flags]
    public enum FontAttributes
    {
        /// <summary>
        /// None is zero so it is the empty combination, not a testable bit.
        /// </summary>
        None = 0,
        Bold = 1,
        /// <summary>
        /// Values are distinct bits, so Bold | Italic equals 3.
        /// </summary>
        Italic = 2
    }
}
