/*
 * Page navigation styles; Normal is an alias for Modeless (1).
 */
namespace Galdetia.Common.Constants
{
    public enum PageNavigationMode
    {
        Modal = 0,
        Modeless = 1,
        Popup = 2,
        Normal = Modeless
    }
}
