/*
 * Code-behind for a page built on BaseContentPage; construction only loads the compiled XAML, with
 * no further logic.
 */
using Xamarin.Forms.Xaml;
using Galdetia.Mobile.Xamarin.Views.Base;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SODriverPickListPage : BaseContentPage
    {
        public SODriverPickListPage()
        {
            InitializeComponent();
        }
    }
}
