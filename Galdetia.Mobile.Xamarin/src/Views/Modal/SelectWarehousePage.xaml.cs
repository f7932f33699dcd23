/*
 * Defines a popup page that gets its layout from XAML compiled at build time.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Rg.Plugins.Popup.Animations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.Modal
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectWarehousePage : BasePopupPage
	{
		public SelectWarehousePage ()
		{
			// Builds the XAML-defined elements, which must exist before the page's named controls
			// are used.
			InitializeComponent ();
		}
	}
}
