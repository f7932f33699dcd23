/*
 * Code-behind for a BasePopupPage whose XAML markup is compiled at build time.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.Modal
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BinSelectPage : BasePopupPage
	{
		public BinSelectPage()
		{
			// Builds the XAML-defined layout; named elements are null until this runs.
			InitializeComponent();
		}
	}
}
