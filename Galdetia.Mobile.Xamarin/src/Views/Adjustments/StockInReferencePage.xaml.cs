/*
 * Code-behind for a page derived from BaseContentPage, whose XAML is compiled at build time.
 */
using Galdetia.Mobile.Xamarin.Views.Base;

namespace Galdetia.Mobile.Xamarin.Views.Adjustments
{
    [global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class StockInReferencePage : BaseContentPage
    {
        public StockInReferencePage()
        {
            // Builds the controls declared in the matching XAML; without this call the page shows
            // none of them.
            InitializeComponent();
        }
    }
}
