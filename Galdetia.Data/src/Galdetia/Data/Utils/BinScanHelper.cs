/*
 * Declares a static bin-scan check that takes a data context and the caller's search text by
 * reference.
 */
using Galdetia.Data.Context;
using System;

namespace Galdetia.Data.Utils
{
    public class BinScanHelper
    {
        public static bool BinScanCheck(GaldetiaDataContext dataContext, ref string searchText)
        {
            throw new NotImplementedException("Bin check workflow not yet implemented by the API.");
        }
    }
}
