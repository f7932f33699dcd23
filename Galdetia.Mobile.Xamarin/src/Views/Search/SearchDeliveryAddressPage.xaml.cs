/*
 * Code-behind for a XAML page compiled at build time, deriving from the shared base page.
 */
namespace Galdetia.Mobile.Xamarin.Views.Search {
    using global::Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchDeliveryAddressPage : global::Galdetia.Mobile.Xamarin.Views.Base.BaseContentPage {

        public SearchDeliveryAddressPage()
        {
            // Builds the XAML-declared layout; named elements stay null until this runs.
            this.InitializeComponent();
        }
    }
}
