/*
 * Code-behind for a page deriving from BaseContentPage, with its XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.PurchaseOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PODeliveryItemsPage : Base.BaseContentPage
	{
		public PODeliveryItemsPage ()
		{
			// Builds the controls declared in XAML, so named elements exist only after this call.
			InitializeComponent ();
		}
	}
}
