/*
 * Code-behind for the supplier search page, with its XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;
namespace Galdetia.Mobile.Xamarin.Views.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SupplierSearchPage : Galdetia.Mobile.Xamarin.Views.Base.BaseContentPage
    {
        public SupplierSearchPage()
        {
            // Builds the XAML-declared controls, so named elements exist after construction.
            InitializeComponent();
        }
    }
}
