/*
 * A XAML-compiled page on the shared base page; its constructor only loads the markup.
 */
namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
	[global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class SOCollectCollectionPage : global::Galdetia.Mobile.Xamarin.Views.Base.BaseContentPage
	{
		public SOCollectCollectionPage()
		{
			// Creates the XAML-declared controls; named elements stay null before this call.
			InitializeComponent();
		}
	}
}
