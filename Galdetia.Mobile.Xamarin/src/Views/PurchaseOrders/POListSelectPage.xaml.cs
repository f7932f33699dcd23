/*
 * Code-behind that only builds this popup page from its XAML, compiled at build time; any other
 * behavior comes from BasePopupPage.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.PurchaseOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class POListSelectPage : BasePopupPage
    {
        public POListSelectPage()
        {
            InitializeComponent();
        }
    }
}
