using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.CustomControls
{
    /// <summary>
    /// The visual the pages name as Visual="Custom"; platform renderers registered for it draw
    /// the app's own look.
    /// </summary>
    public class CustomVisual : IVisual
    {
    }
}
