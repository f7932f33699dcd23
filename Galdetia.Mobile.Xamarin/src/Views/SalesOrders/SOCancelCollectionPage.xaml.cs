/*
 * Code-behind for a Xamarin.Forms page built on BaseContentPage, with its layout compiled from
 * XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Galdetia.Mobile.Xamarin.Views.Base;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SOCancelCollectionPage : BaseContentPage
	{
		public SOCancelCollectionPage ()
		{
			// Builds the XAML-declared controls, which stay unset until this call runs.
			InitializeComponent ();
		}
	}
}
