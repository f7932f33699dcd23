/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled ahead of time; its constructor only
 * builds that layout.
 */
using Galdetia.Mobile.Xamarin.Models;
using Galdetia.Mobile.Xamarin.Services;
using Galdetia.Mobile.Xamarin.ViewModels.PurchaseOrders;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.PurchaseOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PODeliverySelectPage
    {
        public PODeliverySelectPage()
        {
            // Creates the controls declared in XAML, so named elements are null before this call.
            InitializeComponent();
        }
    }
}
