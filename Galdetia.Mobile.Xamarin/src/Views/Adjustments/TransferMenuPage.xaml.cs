/*
 * Code-behind whose constructor only builds the page's compiled XAML layout.
 */
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.Adjustments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransferMenuPage
    {
		public TransferMenuPage()
		{
			// Named XAML elements stay null until this runs.
			InitializeComponent();
		}
	}
}
