/*
 * Code-behind for a build-time-compiled XAML page that only loads its markup when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.PurchaseOrders
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PODeliveryItemListPage : Base.BaseContentPage
	{
		public PODeliveryItemListPage ()
		{
			// Builds the controls declared in the XAML; named elements stay null until this runs.
			InitializeComponent ();
		}
	}
}
