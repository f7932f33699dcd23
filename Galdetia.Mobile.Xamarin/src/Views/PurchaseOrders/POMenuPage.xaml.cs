/*
 * Code-behind that only builds this content page from its XAML, compiled at build time; any other
 * behavior comes from BaseContentPage.
 */
using Galdetia.Mobile.Xamarin.ViewModels.PurchaseOrders;
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.PurchaseOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class POMenuPage : BaseContentPage
    {
        public POMenuPage()
        {
            // InitializeComponent is generated from the XAML and must run before any of the page's
            // named controls are used.
            InitializeComponent();
        }
    }
}
