namespace Galdetia.Mobile.Xamarin.CrossPlatform
{
    /// <summary>
    /// The broadcast-intent scanner handler, chosen for the default device make.
    /// </summary>
    public interface IDataWedgeHandler : IScannerHandler
    {
    }
}
