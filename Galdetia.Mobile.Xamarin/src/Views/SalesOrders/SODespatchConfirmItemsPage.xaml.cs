/*
 * Code-behind for a XAML page with no logic of its own; it only loads its build-time-compiled
 * layout.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SODespatchConfirmItemsPage : BaseContentPage
    {
        public SODespatchConfirmItemsPage()
        {
            // Creates the XAML-declared controls, so any code added here must come after this
            // call.
            InitializeComponent();
        }
    }
}
