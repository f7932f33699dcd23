// Stand-in for Mono.Android's Java.Util.Locale: the device's locale, which here is the machine's culture.
using System.Globalization;
using Android.Runtime;

namespace Java.Util
{
    [Register("java/util/Locale", DoNotGenerateAcw = true)]
    public sealed class Locale : Java.Lang.Object
    {
        readonly CultureInfo _culture;

        Locale(CultureInfo culture)
        {
            _culture = culture;
        }

        public static Locale Default => new Locale(CultureInfo.CurrentCulture);

        /// <summary>
        /// The IETF BCP 47 tag, e.g. "en-GB"; "und" when the locale names no language.
        /// </summary>
        public string ToLanguageTag()
        {
            return string.IsNullOrEmpty(_culture.Name) ? "und" : _culture.Name;
        }
    }
}
