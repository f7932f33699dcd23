/*
 * Drives a purchase-order delivery screen where the user picks an order to receive against. The
 * order can come from a typed PO number, a scanned barcode, or a supplier search followed by a
 * choice among that supplier's orders. Each of these paths ends in LoadPurchaseOrderAsync, which
 * stores the order in PurchaseOrder and copies its document number into PONumber. Select asks the
 * user to confirm a delivery date other than today, then opens the delivery items page with the
 * order, date and reference, and clears the screen when that page returns true. The dialog helpers
 * wrap child-page navigation in a TaskCompletionSource, so callers can await the child view
 * model's GetValue result.
 */
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.ViewModels.Search;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.PurchaseOrders
{
    public class PODeliverySelectViewModel : ViewModelScanBase
    {
        private readonly IPurchaseOrdersService _purchaseOrdersSvc;

        private DateTime _deliveryDate;
        public DateTime DeliveryDate
        {
            get => _deliveryDate;
            set => SetProperty(ref _deliveryDate, value);
        }

        private bool _isDeliveryDateFocused;
        public bool IsDeliveryDateFocused
        {
            get => _isDeliveryDateFocused;
            set => SetProperty(ref _isDeliveryDateFocused, value);
        }

        private string _poNumber;
        public string PONumber
        {
            get => _poNumber;
            set => SetProperty(ref _poNumber, value);
        }

        private string _deliveryReference;
        public string DeliveryReference
        {
            get => _deliveryReference;
            set => SetProperty(ref _deliveryReference, value);
        }

        private PurchaseOrderDTO _purchaseOrder;
        public PurchaseOrderDTO PurchaseOrder
        {
            get => _purchaseOrder;
            set
            {
                SetProperty(ref _purchaseOrder, value);
                // IsSelectEnabled is computed from PurchaseOrder, so it needs its own change
                // notification whenever the order is replaced.
                OnPropertyChanged("IsSelectEnabled");
            }
        }
        public bool IsSelectEnabled => PurchaseOrder?.ID != null && true;

        public PODeliverySelectViewModel(IPurchaseOrdersService purchaseOrdersService)
        {
            _purchaseOrdersSvc = purchaseOrdersService;
            _deliveryDate = DateTime.Today;
            // Starting with an empty instance keeps PurchaseOrder non-null, so OnSelect can read
            // DocumentNo before any order has been loaded.
            _purchaseOrder = new PurchaseOrderDTO();
            Title = "PO Delivery";
        }

        public ICommand DeliveryDateFocusedCommand => new Command(() => {
            OnDeliveryDateFocused(true);
        });

        public ICommand DeliveryDateUnfocusedCommand => new Command(() => {
            OnDeliveryDateFocused(false);
        });

        public ICommand POSearchCommand => new Command(async () =>
        {
            await OnPOSearch();
        });

        public ICommand SupplierSearchCommand => new Command(async () => {
            await OnSupplierSearch();
        });

        public ICommand SelectCommand => new Command(OnSelect);

        private void OnDeliveryDateFocused(bool focused)
        {
            IsDeliveryDateFocused = focused;
        }

        private Task OnPOSearch()
        {
            // An empty or null PONumber skips the lookup and returns an already completed task.
            if (!string.IsNullOrEmpty(PONumber)) {
                return GetPurchaseOrderAsync(PONumber);
            }
            return Task.CompletedTask;
        }

        private Task OnSupplierSearch()
        {
            return RunAsBusyAsync(async () => {
                SupplierDTO supp = await ShowSupplierSearchAsync();
                // A null supplier comes from a cancelled search or from the error path of
                // ShowSupplierSearchAsync, and in that case nothing is loaded.
                if (supp != null && supp.ID != null) {
                    List<PurchaseOrderDTO> orders = await _purchaseOrdersSvc.GetPurchaseOrdersBySupplierIdAsync(supp.ID);
                    // One order loads straight away, several orders go to a pick list, and zero
                    // orders leave the screen unchanged.
                    if (orders.Count == 1) {
                        await LoadPurchaseOrderAsync(orders.First());
                    } else if (orders.Count > 1) { 
                        PurchaseOrderDTO po = await ShowPOListSelectAsync(orders);
                        if (po != null) {
                            await LoadPurchaseOrderAsync(po);
                        }
                    }
                }
            }
            );
        }

        private Task<SupplierDTO> ShowSupplierSearchAsync()
        {
            var diagResult = new TaskCompletionSource<SupplierDTO>();

            // The local async void function runs the navigation while the method returns
            // diagResult.Task at once. Any exception is caught inside, shown to the user, and
            // turned into a null result, so the awaiting caller still completes.
            async void showModalAction()
            {
                IsBusy = true;
                try {
                    var vm = AppContainer.Resolve<SupplierSearchViewModel>();
                    await NavigationService.NavigateToModalAsync<SupplierSearchViewModel>(vm);
                    // Busy is cleared once the modal is displayed, so the indicator is not shown
                    // while the user searches.
                    IsBusy = false;
                    var result = await vm.GetValue();
                    await NavigationService.NavigateBackModalAsync();
                    diagResult.SetResult(result);
                }
                catch (Exception ex) {
                    await DialogService.ShowDialog(ex.Message, Title, "OK");
                    IsBusy = false;
                    // TrySetResult is used here because SetResult may already have run before the
                    // failing step.
                    diagResult.TrySetResult(null);
                };
            }

            showModalAction();

            return diagResult.Task;
        }

        private Task<PurchaseOrderDTO> ShowPOListSelectAsync(List<PurchaseOrderDTO> orders)
        {
            var diagResult = new TaskCompletionSource<PurchaseOrderDTO>();

            async void showPopupAction()
            {
                IsBusy = true;
                try
                {
                    var vm = AppContainer.Resolve<POListSelectViewModel>();
                    await NavigationService.NavigateToPopupAsync<POListSelectViewModel>(vm, orders);
                    IsBusy = false;
                    var result = await vm.GetValue();
                    // The popup is closed before the result is released, so the caller continues
                    // only after the popup has gone.
                    await NavigationService.NavigateBackPopupAsync();
                    diagResult.SetResult(result);
                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(ex.Message, Title, "OK");
                    IsBusy = false;
                    diagResult.TrySetResult(null);
                };
            }

            showPopupAction();

            return diagResult.Task;
        }

        private async void OnSelect() {
            if (PurchaseOrder.DocumentNo != null) {
                // When no reference was entered, a default is built from today's date, for example
                // "Del - " followed by the short date string.
                _deliveryReference = DeliveryReference ?? "Del - " + DateTime.Today.ToShortDateString();

                // A date other than today needs confirmation. Answering NO moves focus back to the
                // date field and abandons the selection.
                if (DeliveryDate != DateTime.Today) {
                    bool ok = await DialogService.ShowConfirmDialog(
                        "Is the delivery date correct? " + DeliveryDate.ToShortDateString(), Title, "YES", "NO");
                    if (!ok) {
                        IsDeliveryDateFocused = true;
                        return;
                    }
                }

                // Only a true result from the items page resets the screen for the next delivery.
                // A false result, including the one produced by an error, keeps the current
                // entries.
                if (await ShowPODeliveryItemsPageAsync()) {
                    ClearPage();
                }
            }
            else {
                await DialogService.ShowDialog("Please enter / scan a document number", "No Doc Found", "OK");
            }
        }

        private Task<bool> ShowPODeliveryItemsPageAsync()
        {
            var diagResult = new TaskCompletionSource<bool>();

            async void showModalAction()
            {
                IsBusy = true;
                try
                {
                    // The page data captures the order, date and reference as they are at the
                    // moment Select runs.
                    var poData = new PODeliveryPageData {
                        PurchaseOrder = PurchaseOrder,
                        DeliveryDate = DeliveryDate,
                        DeliveryReference = DeliveryReference
                    };
                    var vm = AppContainer.Resolve<PODeliveryItemsViewModel>();
                    await NavigationService.NavigateToModalAsync<PODeliveryItemsViewModel>(vm, poData);
                    IsBusy = false;
                    var result = await vm.GetValue();
                    await NavigationService.NavigateBackModalAsync();
                    diagResult.SetResult(result);
                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(ex.Message, Title, "OK");
                    IsBusy = false;
                    // An error reports false, so OnSelect does not clear the page.
                    diagResult.TrySetResult(false);
                };
            }

            showModalAction();

            return diagResult.Task;
        }

        protected override Task OnScanAsync(object source, ScanResult result)
        {
            // Scanned data follows the same lookup path as a typed PO number.
            return GetPurchaseOrderAsync(result.Data);
        }


        private Task GetPurchaseOrderAsync(string searchText)
        {
            return RunAsBusyAsync(async () => {
                PurchaseOrderDTO po = await _purchaseOrdersSvc.GetPurchaseOrderFromBarcodeAsync(searchText);
                // A lookup that finds nothing leaves the currently loaded order in place.
                if (po != null) {
                    await LoadPurchaseOrderAsync(po);
                }
            }
            );
        }

        private void ClearPage()
        {
            DeliveryDate = DateTime.Today;
            PONumber = string.Empty;
            DeliveryReference = null;
            // A null order makes IsSelectEnabled false through the PurchaseOrder setter.
            PurchaseOrder = null;
        }

        private Task LoadPurchaseOrderAsync(PurchaseOrderDTO po)
        {
            // An order with no lines is rejected. The screen is cleared, and the returned task is
            // the message dialog, so callers wait until the user has seen it.
            if (po.NoOfLines == 0) {
                ClearPage();
                return DialogService.ShowDialog("Nothing to deliver on order #" + po.DocumentNo, Title, "OK");
            } else {
                // PurchaseOrder must be set before PONumber is read from it, which keeps the
                // number field matching the loaded order.
                PurchaseOrder = po;
                PONumber = PurchaseOrder.DocumentNo;
                return Task.CompletedTask;
            }
        }

        private Task LoadDataAsync()
        {
            return RunAsBusyAsync(async () => {
                // The body awaits only a completed task, so this method loads nothing. Its only
                // effect is running through RunAsBusyAsync with the given error text.
                await Task.CompletedTask;
            }, "Error while loading data.");
        }

        public override Task InitializeAsync(object data)
        {
            // Initialization data is ignored, and the screen starts from the constructor's
            // defaults.
            return LoadDataAsync();
        }
    }
}
