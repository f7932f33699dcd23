/*
 * Finds a sales order by a scanned or typed number, checks that it can be picked, and opens its
 * pick list. The search command and the scanner both lead to OnScanAsync, which fetches the order
 * through the sales order service and passes it through LoadSalesOrderDetailsAsync. When those
 * checks pass, the order is stored and the close caption changes to "Clear". The caption then
 * works as page state: while it reads "Clear", back resets the page instead of leaving it. Pick
 * sends the loaded order to SOPickListViewModel as a modal page.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Rg.Plugins.Popup.Contracts;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    public class SOPickSelectViewModel : ViewModelScanBase
    {
        #region Injected Services
        private readonly ISalesOrdersService _salesOrdersSvc;
        #endregion

        #region Custom Properties
        private SalesOrderDTO _salesOrder;
        private string _orderNumber;
        private long _pickWarehouseId;
        private string _closeCaption;
        private bool _isOrderFocused;

        public string OrderNumber
        {
            get => _orderNumber;
            set => SetProperty(ref _orderNumber, value, nameof(OrderNumber));
        }

        public SalesOrderDTO SalesOrder
        {
            get => _salesOrder;
            set => SetProperty(ref _salesOrder, value, nameof(SalesOrder));
        }

        public string CloseCaption
        {
            get => _closeCaption;
            set => SetProperty(ref _closeCaption, value, nameof(CloseCaption));
        }

        public bool IsOrderFocused
        {
            get => _isOrderFocused;
            set => SetProperty(ref _isOrderFocused, value, nameof(IsOrderFocused));
        }
        #endregion

        #region Constructors
        public SOPickSelectViewModel(ISalesOrdersService salesOrdersService) : base()
        {
            _salesOrdersSvc = salesOrdersService;
            _salesOrder = null;
            _closeCaption = "Close";

            Title = "Sales Order Search";
        }
        #endregion

        #region Methods
        public ICommand PickCommand => new Command(async () => await OnPick());

        public ICommand OrderFocusedCommand => new Command(() => OnOrderFocused(true));

        public ICommand OrderUnfocusedCommand => new Command(() => OnOrderFocused(false));
        public ICommand SearchOrderCommand => new Command(() => OnSearch());

        private Task OnSearch()
        {
            if (string.IsNullOrEmpty(this.OrderNumber))
            {
                return Task.CompletedTask;
            }

            // A typed number is wrapped as a manual ScanResult, with no source, so it follows the
            // same lookup and checks as a hardware scan.
            return OnScanAsync(null, new ScanResult(null, this.OrderNumber, ScanInputType.Manual));
        }

        private Task OnPick()
        {
            // Does nothing until an order has passed the checks and been stored.
            if (SalesOrder == null)
            {
                return Task.CompletedTask;
            }

            return RunAsBusyAsync(() => NavigationService.NavigateToModalAsync<SOPickListViewModel>(SalesOrder));
        }

        private void OnOrderFocused(bool focused)
        {
            this.IsOrderFocused = focused;
        }

        protected override Task OnScanAsync(object source, ScanResult result)
        {
            return RunAsBusyAsync(async () =>
            {
                var data = await _salesOrdersSvc.GetSalesOrderFromBarcodeAsync(result.Data);
                if (data != null)
                {
                    _pickWarehouseId = data.PickWarehouseId;
                    // The caption changes only when the checks pass. A rejected order leaves any
                    // earlier SalesOrder in place.
                    if (await LoadSalesOrderDetailsAsync(data))
                    {
                        this.CloseCaption = "Clear";
                    }
                }
                else
                {
                    await DialogService.ShowDialog("Scanned SO Not Found", "SO Search", "OK");
                }
            });
        }

        private void ClearPage()
        {
            this.OrderNumber = string.Empty;
            this.SalesOrder = null;
            // Refocuses the order field so the next number can be typed straight away.
            this.IsOrderFocused = true;
            this.CloseCaption = "Close";
        }

        protected override Task OnBack()
        {
            // Back only clears a loaded order; a second back, with the caption reset to "Close",
            // runs the base back handling.
            if (CloseCaption == "Clear")
            {
                this.ClearPage();
                return Task.CompletedTask;
            }
            return base.OnBack();
        }

        /// <summary>
        /// The checks run in order, and the first one that fails plays an error sound, shows why,
        /// and returns false without touching SalesOrder or OrderNumber. A result with no order
        /// shows the status that came back with it.
        /// </summary>
        private async Task<bool> LoadSalesOrderDetailsAsync(SalesOrderSearchResult data)
        {
            if (data.SalesOrder == null)
            {
                Sounds.Error();
                await DialogService.ShowDialog($"Status - {data.SalesOrderStatus}", "Unable to Pick", "OK");
                return false;
            }
            // A DocumentStatusId of 1 is reported as an order on hold.
            if (data.SalesOrder.DocumentStatusId == 1L)
            {
                Sounds.Error();
                await DialogService.ShowDialog("Order is on Hold!", "Error", "OK");
                return false;
            }
            if (data.SalesOrder.IsFullyDespatched)
            {
                Sounds.Error();
                await DialogService.ShowDialog("Order is Fully Despatched.", "Error", "OK");
                return false;
            }
            // With server PartShip on, an order whose PartShip is false and whose BackOrder is 3
            // is rejected. With server PartShip off, this check is skipped.
            if (AppSettings.ServerSettings.PartShip && !data.SalesOrder.PartShip && data.SalesOrder.BackOrder != 0)
            {
                Sounds.Error();
                await DialogService.ShowDialog("Order has Back Order Lines and is not Part Ship.", "Unable to Pick", "OK");
                return false;
            }

            SalesOrder = data.SalesOrder;
            // Shows the order's own document number in place of whatever was scanned or typed.
            OrderNumber = SalesOrder.DocumentNumber;
            return true;
        }
        #endregion
    }
}
