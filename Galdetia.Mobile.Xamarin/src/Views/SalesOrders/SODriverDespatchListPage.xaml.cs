/*
 * Code-behind for a XAML page without logic of its own, loading a layout compiled at build time.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SODriverDespatchListPage : BaseContentPage
    {
        public SODriverDespatchListPage()
        {
            // Builds the XAML-declared controls; code that uses named elements must follow this
            // call.
            InitializeComponent();
        }
    }
}
