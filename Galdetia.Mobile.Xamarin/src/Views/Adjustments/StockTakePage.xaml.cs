/*
 * Code-behind for a page whose XAML is compiled at build time; it only loads that markup on top of
 * its base page.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Galdetia.Mobile.Xamarin.ViewModels.Adjustments;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.Adjustments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockTakePage : BaseContentPage
	{
        public StockTakePage()
        {
            // Builds the controls declared in the page's XAML, so it must run before any code
            // touches them.
            InitializeComponent();
        }
    }
}
