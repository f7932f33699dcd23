/*
 * Code-behind for a popup page derived from BasePopupPage; its constructor only loads the compiled
 * XAML layout.
 */
using Xamarin.Forms.Xaml;
using Galdetia.Mobile.Xamarin.Views.Base;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SODriverReassignPage : BasePopupPage
    {
        public SODriverReassignPage()
        {
            InitializeComponent();
        }
    }
}
