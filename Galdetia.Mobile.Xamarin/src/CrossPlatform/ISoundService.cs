namespace Galdetia.Mobile.Xamarin.CrossPlatform
{
    /// <summary>
    /// The tones the app plays; each call plays its tone and returns at once.
    /// </summary>
    public interface ISoundService
    {
        void Alert();
        void Error();
        void Warning();
        void Confirmed();
        void Found();
        void Removed();
        void TrackedItem();
    }
}
