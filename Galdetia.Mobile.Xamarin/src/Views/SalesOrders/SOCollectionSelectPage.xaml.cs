/*
 * Code-behind for a compiled-XAML page built on BaseContentPage, adding nothing beyond loading its
 * markup.
 */
using Autofac.Features.AttributeFilters;
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SOCollectionSelectPage : BaseContentPage
	{
		public SOCollectionSelectPage()
		{
			// Builds the controls declared in the paired XAML, so it must run before any named
			// element is used.
			InitializeComponent();
		}
	}
}
