namespace Galdetia.Mobile.Xamarin.CrossPlatform
{
    public interface ILocaleService
    {
        /// <summary>
        /// The device's locale name, e.g. "en-GB".
        /// </summary>
        string Locale { get; }
    }
}
