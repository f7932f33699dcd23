/*
 * Menu page for the collection workflow: each of its three commands navigates to one screen
 * (setting a bay, collecting, cancelling) inside RunAsBusyAsync, so the page shows busy while
 * navigation runs. It holds no state and has the scanner switched off.
 */
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.Views.SalesOrders;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    public class SOCollectionMenuViewModel : ViewModelBase
    {
        #region Constructor

        public SOCollectionMenuViewModel() : base(scannerEnabled: false)
        {
            this.Title = "Collection Menu";

        }

        #endregion

        #region EventCommands

        /// <summary>
        /// Each read builds a new Command. The handlers only await navigation and pass no data to
        /// the target page.
        /// </summary>
        public ICommand SetCollectionBayCommand => new Command(async () => await OnSetCollectionBay());
        public ICommand CollectCommand => new Command(async () => await OnCollect());
        public ICommand CancelCommand => new Command(async () => await OnCancel());

        private Task OnSetCollectionBay()
        {
            return RunAsBusyAsync(
                () => NavigationService.NavigateToAsync<SOCollectionSelectViewModel>()
            );
        }
        private Task OnCollect()
        {
            return RunAsBusyAsync(
                () => NavigationService.NavigateToAsync<SOCollectCollectionViewModel>()
            );
        }

        private Task OnCancel()
        {
            return RunAsBusyAsync(
                () => NavigationService.NavigateToAsync<SOCancelCollectionViewModel>()
            );
        }

        #endregion
    }
}
