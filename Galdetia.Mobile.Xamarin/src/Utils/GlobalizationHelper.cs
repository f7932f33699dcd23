/*
 * Tells whether a locale string matches the device locale. The device locale is fetched once
 * through DependencyService and then cached.
 */
using Galdetia.Mobile.Xamarin.CrossPlatform;
using System;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.Utils
{
    public static class GlobalizationHelper
    {
        private static readonly Lazy<string> _currentLocale = new Lazy<string>(() => DependencyService.Get<ILocaleService>().Locale);

        public static bool IsCurrentCulture(string locale)
        {
            // The argument is trimmed and compared ordinally, ignoring case, so " en-GB " matches
            // "en-gb". A null argument throws on Trim.
            return locale.Trim().Equals(_currentLocale.Value, StringComparison.OrdinalIgnoreCase);
        }
    }
}
