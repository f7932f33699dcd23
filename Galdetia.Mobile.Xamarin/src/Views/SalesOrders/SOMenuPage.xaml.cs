/*
 * Code-behind for a XAML page derived from BaseContentPage, with its markup compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Galdetia.Mobile.Xamarin.Views.Base;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SOMenuPage : BaseContentPage
	{
		public SOMenuPage()
		{
			// Builds the controls declared in XAML, which must happen before any of them are used.
			InitializeComponent ();
		}
	}
}
