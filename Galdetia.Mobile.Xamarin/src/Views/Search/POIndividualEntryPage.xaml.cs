/*
 * Code-behind for a popup page derived from BasePopupPage, with its XAML compiled at build time.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class POIndividualEntryPage : BasePopupPage
    {
        public POIndividualEntryPage()
        {
            // Builds the controls declared in the page's XAML; they are not available before this
            // call.
            InitializeComponent();
        }
    }
}
