/*
 * Menu screen with two commands: one navigates to delivery selection for goods in, the other to
 * supplier search for purchase orders. Each read of a command property builds a new Command.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.ViewModels.Search;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.PurchaseOrders
{
    public class POMenuViewModel : ViewModelBase
    {

        public POMenuViewModel() : base(false)
        {
            Title = "PO Menu";

        }


        public ICommand GoodsInCommand =>     
            new Command(async () => await OnGoodsIn());

        public ICommand PurchaseOrderCommand =>
            new Command(async () => await OnPurchaseOrder());



        private Task OnGoodsIn()
        {           
            return NavigationService.NavigateToAsync<PODeliverySelectViewModel>();
        }

        private Task OnPurchaseOrder()
        {
            return NavigationService.NavigateToAsync<SupplierSearchViewModel>();
        }
    }
}
