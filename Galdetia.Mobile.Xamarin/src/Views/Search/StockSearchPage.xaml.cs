/*
 * Code-behind for the stock search page, whose XAML layout is compiled at build time.
 */
using Xamarin.Forms.Xaml;
namespace Galdetia.Mobile.Xamarin.Views.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockSearchPage : Galdetia.Mobile.Xamarin.Views.Base.BaseContentPage
    {
        public StockSearchPage()
        {
            // Creates the controls declared in the XAML before the page is used.
            InitializeComponent();
        }
    }
}
