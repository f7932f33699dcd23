/*
 * Code-behind for a compiled XAML page built on BaseContentPage, which adds nothing beyond loading
 * its markup.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.PurchaseOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class POItemsPage : BaseContentPage
    {
        public POItemsPage()
        {
            // Named XAML elements are null until this runs.
            InitializeComponent();
        }
    }
}
