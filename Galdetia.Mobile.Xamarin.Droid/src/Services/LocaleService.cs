using Galdetia.Mobile.Xamarin.CrossPlatform;
using Galdetia.Mobile.Xamarin.Droid.Services;

[assembly: global::Xamarin.Forms.Dependency(typeof(LocaleService))]

namespace Galdetia.Mobile.Xamarin.Droid.Services
{
    public class LocaleService : ILocaleService
    {
        /// <summary>
        /// A language tag such as en-GB, read again on each get, so a locale change shows at once.
        /// </summary>
        public string Locale => Java.Util.Locale.Default.ToLanguageTag();
    }
}
