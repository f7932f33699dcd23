/*
 * Sales orders menu: each command either opens another sales-order screen through the navigation
 * service inside RunAsBusyAsync, or shows a toast message for ordering.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    public class SOMenuViewModel : ViewModelBase
    {
        public SOMenuViewModel()
            : base(false)
        {
            Title = "Sales Orders Menu";
        }

        public ICommand OrderMenuCommand => new Command(async () => await OnOrder());
        public ICommand PickOrderCommand => new Command(async () => await OnPickOrder());
        public ICommand DespatchCommand => new Command(async () => await OnDespatch());
        public ICommand CollectionCommand => new Command(async () => await OnCollection());
        
        private Task OnOrder()
        {
            DialogService.ShowToast("Not implemented yet.");
            return Task.CompletedTask;
        }

        /// <summary>
        /// When the PickByDriver server setting is off, picking opens the plain order selection;
        /// when it is on, it opens driver selection first.
        /// </summary>
        private Task OnPickOrder()
        {
            return RunAsBusyAsync(() => 
                !AppSettings.ServerSettings.PickByDriver ? 
                    NavigationService.NavigateToAsync<SOPickSelectViewModel>() :
                    NavigationService.NavigateToAsync<SODriverSelectViewModel>());
        }

        private Task OnDespatch()
        {
           return RunAsBusyAsync(() => NavigationService.NavigateToAsync<SODespatchDriverOrdersViewModel>());
        }

        private Task OnCollection()
        {
            return RunAsBusyAsync(() => NavigationService.NavigateToAsync<SOCollectionMenuViewModel>());
        }
    }
}
