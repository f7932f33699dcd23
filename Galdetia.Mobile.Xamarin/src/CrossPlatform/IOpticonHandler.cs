namespace Galdetia.Mobile.Xamarin.CrossPlatform
{
    /// <summary>
    /// The scanner SDK handler, chosen for any other device make.
    /// </summary>
    public interface IOpticonHandler : IScannerHandler
    {
    }
}
