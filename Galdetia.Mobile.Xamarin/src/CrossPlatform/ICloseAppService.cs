namespace Galdetia.Mobile.Xamarin.CrossPlatform
{
    public interface ICloseAppService
    {
        /// <summary>
        /// Ends the app. Each platform supplies its own implementation through DependencyService.
        /// </summary>
        void Close();
    }
}
