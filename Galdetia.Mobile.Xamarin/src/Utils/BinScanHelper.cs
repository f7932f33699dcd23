/*
 * Obsolete static helper. Its static constructor resolves the stock service from the application
 * container the first time the class is used. Its bin-scan check returns false with no id for
 * every barcode and awaits nothing.
 */
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.Utils;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Utils
{
    [System.Obsolete]
    public static class BinScanHelper
    {
        private static readonly IStockService _stockService;

        static BinScanHelper()
        {
            _stockService = AppContainer.Resolve<IStockService>();
        }
        [System.Obsolete]
        public static async Task<System.Tuple<bool, long?>> BinScanCheck(string barcode)
        {
             return new System.Tuple<bool, long?>(false, null);
        }
    }
}
