/*
 * Menu screen whose bound commands each open one screen through NavigationService by view model
 * type. The handlers keep no state and only await that call, so taps can come in any order, and
 * repeated taps each start their own navigation because nothing guards against a second one.
 * ExitCommand is the only command that does not navigate; it asks a platform-resolved close
 * service to shut the app.
 */
using System;
using System.Windows.Input;
using Acr.UserDialogs;
using Galdetia.Common;
using Galdetia.Common.Constants;
using Galdetia.Mobile.Xamarin.CrossPlatform;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Forms;
using Galdetia.Mobile.Xamarin.ViewModels.Adjustments;
using Galdetia.Mobile.Xamarin.ViewModels.Enquiries;
using Galdetia.Mobile.Xamarin.ViewModels.IssueReturn;
using Galdetia.Mobile.Xamarin.Services.General.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Search;
using Galdetia.Mobile.Xamarin.ViewModels.Modal;
using Galdetia.Mobile.Xamarin.ViewModels.PurchaseOrders;
using Galdetia.Mobile.Xamarin.ViewModels.SalesOrders;

namespace Galdetia.Mobile.Xamarin.ViewModels
{
    /// <summary>
    /// Main menu. Each command pushes the matching screen, and a new Command is built on every
    /// binding read since none of them keeps state.
    /// </summary>
    public class MainMenuViewModel : ViewModelBase
    {
        #region Constructor

        public MainMenuViewModel()
            : base(false)
        {

            // Also used as the caption of the dialog this view model shows.
            Title = "Main Menu";
        }

        #endregion

        #region Bindings

        /// <summary>
        /// Each Command is built without a canExecute delegate, so CanExecute is always true and
        /// every menu entry stays enabled.
        /// </summary>
        public ICommand IssueReturnCommand => new Command(OnIssueReturn);
        public ICommand EnquiriesCommand => new Command(OnEnquiries);
        public ICommand AdjustmentCommand => new Command(OnAdjustment);
        /// <summary>
        /// OnTransfer takes an object, so this picks the Command overload that passes the binding's
        /// CommandParameter through to it.
        /// </summary>
        public ICommand TransferCommand => new Command(OnTransfer);
        public ICommand POsCommand => new Command(OnPOs);
        public ICommand OrderCommand => new Command(OnOrder);
        /// <summary>
        /// Exit closes the whole app; it does not go back to the login screen.
        /// </summary>
        public ICommand ExitCommand => new Command(OnExit);

        /// <summary>
        /// Search and lookup screens, opened the same way as the work areas above.
        /// </summary>
        public ICommand CustomerSearchCommand => new Command(OnCustomerSearch);
        public ICommand SupplierSearchCommand => new Command(OnSupplierSearch);
        public ICommand StockSearchBySupplierCommand => new Command(OnSupplierStockSearch);
        public ICommand DeliveryAddressSearchCommand => new Command(OnDeliverySearch);
        public ICommand WarehouseSearchCommand => new Command(OnWarehouseSearch);
        public ICommand BinSearchCommand => new Command(OnBinSearch);

        public ICommand SoundsCommand => new Command(OnSounds);
        
        #endregion

        #region Actions

        /// <summary>
        /// These handlers are async void because Command takes an Action. A navigation exception is
        /// not returned to the command and cannot be awaited by anything.
        /// </summary>
        private async void OnCustomerSearch()
        {
            // NavigateToAsync gets only a type argument, so no search criteria or other input is
            // passed to the new screen.
            await NavigationService.NavigateToAsync<CustomerSearchViewModel>();
        }

        private async void OnSupplierSearch()
        {
            await NavigationService.NavigateToAsync<SupplierSearchViewModel>();

        }

        private async void OnSupplierStockSearch()
        {
            await NavigationService.NavigateToAsync<StockSearchBySupplierViewModel>();

        }

        private async void OnDeliverySearch()
        {
            await NavigationService.NavigateToAsync<SearchDeliveryAddressViewModel>();
        }

        private async void OnWarehouseSearch()
        {
            // Nothing awaits a result from the warehouse screen, so whatever is picked there is
            // not read back by this menu.
            await NavigationService.NavigateToAsync<SelectWarehouseViewModel>();
        }

        private async void OnBinSearch()
        {
            await NavigationService.NavigateToAsync<BinSelectViewModel>();
        }

        private async void OnSounds()
        {
            await NavigationService.NavigateToAsync<SoundsViewModel>();
        }

        private async void OnIssueReturn()
        {
            await NavigationService.NavigateToAsync<IssueReturnMenuViewModel>();
        }

        private async void OnEnquiries()
        {
            await NavigationService.NavigateToAsync<EnquiryMenuViewModel>();
        }

        private async void OnAdjustment()
        {
            await NavigationService.NavigateToAsync<AdjustmentsMenuViewModel>();
        }

        /// <summary>
        /// Unlike the other handlers this one takes the command parameter, but it does not use it.
        /// </summary>
        private async void OnTransfer(object obj)
        {
            // The obj value is not forwarded, so the transfer screen starts with no input, the
            // same as a tap with no CommandParameter.
            await NavigationService.NavigateToAsync<TransferSelectViewModel>();
        }

        private async void OnPOs()
        {
            await NavigationService.NavigateToAsync<POMenuViewModel>();
        }

        private async void OnOrder()
        {
            await NavigationService.NavigateToAsync<SOMenuViewModel>();
        }

        private async void ShowNotImplemented()
        {
            await DialogService.ShowDialog("Not implemented yet.", Title, "OK");
        }

        private void OnExit()
        {
            // The close service is resolved per platform; if none is registered, nothing happens.
            DependencyService.Get<ICloseAppService>()?.Close();
        }

        #endregion
    }
}
