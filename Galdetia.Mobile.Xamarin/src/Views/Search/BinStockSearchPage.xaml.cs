/*
 * Code-behind for a compiled XAML page whose constructor only builds the declared controls.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BinStockSearchPage : BaseContentPage
    {
        public BinStockSearchPage()
        {
            // Named XAML elements stay null until this call loads the markup.
            InitializeComponent();
        }
    }
}
