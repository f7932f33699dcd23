/*
 * Code-behind for a XAML page that only loads its layout, which is compiled at build time.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SODespatchDriverOrdersPage : BaseContentPage
    {
        public SODespatchDriverOrdersPage()
        {
            // Instantiates the controls from the paired XAML; named elements stay null until this
            // returns.
            InitializeComponent();
        }
    }
}
