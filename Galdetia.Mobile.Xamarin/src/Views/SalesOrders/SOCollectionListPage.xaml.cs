/*
 * Code-behind for a BasePopupPage-derived page whose layout comes from XAML compiled at build
 * time.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SOCollectionListPage : BasePopupPage
    {
        public SOCollectionListPage()
        {
            // Builds the controls declared in the XAML.
            InitializeComponent();
        }
    }
}
