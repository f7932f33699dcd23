using Galdetia.Mobile.Xamarin.ViewModels.SalesOrders;
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SOPickListPage : BaseContentPage
    {
        public SOPickListPage()
        {
            // The named grid stays null until this call builds the XAML tree.
            InitializeComponent();
        }
    }
}
