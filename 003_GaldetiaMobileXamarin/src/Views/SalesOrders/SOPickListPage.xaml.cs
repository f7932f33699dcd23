using Galdetia.Mobile.Xamarin.ViewModels.SalesOrders;
using Galdetia.Mobile.Xamarin.Views.Base;
using Galdetia.Mobile.Xamarin.Views.Handlers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galdetia.Mobile.Xamarin.Resources.Styles;
using Galdetia.Mobile.Xamarin.Views.Pop;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SOPickListPage : BaseContentPage
    {
        public SOPickListPage()
        {
            // Named controls such as dataSource and itemsGrid stay null until this call builds the
            // XAML tree.
            InitializeComponent();
        }
    }
}
