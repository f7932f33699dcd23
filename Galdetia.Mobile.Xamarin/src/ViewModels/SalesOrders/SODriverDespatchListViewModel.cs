/*
 * Lets a user choose a driver, from the loaded list or by scanning a numeric ID, and despatch that
 * driver's sales orders that are ready for despatch. Orders can be despatched one at a time by
 * swipe, tap or View Order, or all at once. Changing the driver replaces SalesOrders with that
 * driver's orders for the device user's default warehouse. Each despatch or reassignment removes
 * the order from that list, and RefreshPage re-raises the computed properties the page binds to.
 * When the ScanConfirmDespatch server setting is on, despatch goes through the
 * SOConfirmDespatchViewModel modal and despatch-all does nothing. Otherwise this class builds one
 * transaction per order line and marks the order's batch.
 */
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Common.Extensions;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.Views.SalesOrders;
using DevExpress.XamarinForms.DataGrid;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    public class SODriverDespatchListViewModel : ViewModelScanBase
    {
        #region Fields

        private readonly IDriverService _driverSvc;
        private readonly ISalesOrdersService _salesOrdersSvc;
        private readonly ITransactionService _transactionSvc;

        private ObservableCollection<DriverDTO> _drivers;
        private DriverDTO _driver;
        private System.ComponentModel.BindingList<SalesOrderDespatchDTO> _salesOrders;
        private SalesOrderDespatchDTO _selectedOrder;
        /// <summary>
        /// Copied from server settings once, in the constructor, whereas DespatchAllEnabled reads
        /// the setting each time it is evaluated.
        /// </summary>
        private bool ConfirmDespatch { get; set; }
        private bool AllowPartialDespatch { get; set; }

        #endregion

        #region Properties

        public ObservableCollection<DriverDTO> Drivers
        {
            get => _drivers;
            set => SetProperty(ref _drivers, value);
        }

        public DriverDTO Driver
        {
            get => _driver;
            set => SetProperty(ref _driver, value);
        }

        public BindingList<SalesOrderDespatchDTO> SalesOrders
        {
            get => _salesOrders;
            set => SetProperty(ref _salesOrders, value);
        }

        public SalesOrderDespatchDTO SelectedOrder
        {
            get => _selectedOrder;
            set => SetProperty(ref _selectedOrder, value);
        }

        /// <summary>
        /// There is no null check here; the constructor creates an empty list and OnDriverChanged
        /// only ever assigns a new list.
        /// </summary>
        public bool SalesOrdersVisible => SalesOrders.Count > 0;
        /// <summary>
        /// Disabled whenever confirm-despatch is on, which matches OnDespatchAll skipping despatch
        /// in that mode.
        /// </summary>
        public bool DespatchAllEnabled => SalesOrders != null && SalesOrders.Any() && !AppSettings.ServerSettings.ScanConfirmDespatch;
        public bool ViewOrderEnabled => SalesOrders != null && SalesOrders.Any() && SelectedOrder != null;

        #endregion

        #region Constructor

        public SODriverDespatchListViewModel(IDriverService driverService, ISalesOrdersService salesOrdersService, ITransactionService transactionService)
        {
            _driverSvc = driverService;
            _salesOrdersSvc = salesOrdersService;
            _transactionSvc = transactionService;

            _drivers = new ObservableCollection<DriverDTO>();
            _salesOrders = new BindingList<SalesOrderDespatchDTO>();
            // Starts as an empty DTO rather than null; ViewOrderEnabled still stays false until
            // SalesOrders has items.
            _selectedOrder = new SalesOrderDespatchDTO();

            ConfirmDespatch = AppSettings.ServerSettings.ScanConfirmDespatch;
            AllowPartialDespatch = AppSettings.ServerSettings.AllowPartialDespatch;

            Title = "Despatch Orders";
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each property read builds a new Command instance, because these are expression-bodied
        /// getters.
        /// </summary>
        public ICommand DriverChangedCommand => new global::Xamarin.Forms.Command(async () => await OnDriverChanged());
        public ICommand RowSwipedDespatchCommand => new global::Xamarin.Forms.Command(OnRowSwipedDespatch);
        public ICommand RowSwipedReassignCommand => new global::Xamarin.Forms.Command(OnRowSwipedReassign);
        public ICommand GridDoubleTappedCommand => new global::Xamarin.Forms.Command(ShowOrderDetail);
        public ICommand ViewOrderCommand => new global::Xamarin.Forms.Command(ShowOrderDetail);
        public ICommand DespatchAllCommand => new global::Xamarin.Forms.Command(OnDespatchAll);

        #endregion

        #region Command functions

        /// <summary>
        /// Returns a completed task without loading when no driver is selected. Otherwise it
        /// fetches the orders inside RunAsBusyAsync, with the given error message.
        /// </summary>
        private Task OnDriverChanged()
        {
            if (Driver == null)
            {
                return Task.CompletedTask;
            }

            return RunAsBusyAsync(async () =>
            {
                List<SalesOrderDespatchDTO> orders = await _salesOrdersSvc.GetSOReadyForDespatchByDriverIdAsync(Driver.ID, AppSettings.DeviceUser.DefaultWarehouseId);

                // Assigning a new list rather than refilling the old one raises a single
                // SalesOrders change through SetProperty.
                SalesOrders = new BindingList<SalesOrderDespatchDTO>(orders);

                // When the driver has no orders, SelectedOrder keeps whatever value it had before.
                if (SalesOrders.Any())
                {
                    SelectedOrder = SalesOrders.First();
                }

                RefreshPage();
            }, "Error retrieving Sales Orders.");
        }

        /// <summary>
        /// With confirm-despatch on, the modal's result alone decides whether the row is removed,
        /// and no transactions are built here. Without it, a yes/no prompt leads to DespatchOrder,
        /// which removes the row only when both server calls report success.
        /// </summary>
        private async void OnRowSwipedDespatch(object item)
        {
            SalesOrderDespatchDTO salesOrder = item as SalesOrderDespatchDTO;
            
            if (salesOrder != null)
            {
                if (ConfirmDespatch)
                {
                    if (await ShowConfirmDespatchModalAsync(salesOrder))
                    {
                        SalesOrders.Remove(salesOrder);
                        RefreshPage();
                    }
                }
                else
                {
                    await RunAsBusyAsync(async () =>
                    {
                        bool dialogResult = await DialogService.ShowConfirmDialog($"Dispatch order #{salesOrder.DocumentNumber}?", Title, "YES", "NO");

                        if (dialogResult)
                        {
                            await DespatchOrder(salesOrder);
                            RefreshPage();
                        }

                    }, "Error despatching order.");
                }
            }
        }

        /// <summary>
        /// The row leaves the list only when the reassignment popup completes with true. False, or
        /// an error caught in the popup helper, keeps it.
        /// </summary>
        private async void OnRowSwipedReassign(object item)
        {
            SalesOrderDespatchDTO salesOrder = item as SalesOrderDespatchDTO;
            
            if (salesOrder != null)
            {
                if (await ShowDriverReassignmentPopupAsync(salesOrder))
                {
                    SalesOrders.Remove(salesOrder);
                }
            }
        }

        /// <summary>
        /// Shared by the grid double-tap, whose parameter is gesture args carrying the tapped row,
        /// and the View Order button. When no row can be read from the parameter, it falls back to
        /// SelectedOrder.
        /// </summary>
        private async void ShowOrderDetail(object sender)
        {
            DataGridGestureEventArgs e = sender as DataGridGestureEventArgs;
            SalesOrderDespatchDTO salesOrder = e?.Item as SalesOrderDespatchDTO;
            
            if (salesOrder != null)
            {
                if (await ShowConfirmDespatchModalAsync(salesOrder))
                {
                    SalesOrders.Remove(salesOrder);
                    RefreshPage();
                }
            }
            else if (SelectedOrder != null)
            {
                if (await ShowConfirmDespatchModalAsync(SelectedOrder))
                {
                    SalesOrders.Remove(SelectedOrder);
                    RefreshPage();
                }
            }
        }

        /// <summary>
        /// Wraps the modal in a task that completes with the modal's result. If navigation throws,
        /// the error is shown and the task completes with false.
        /// </summary>
        private Task<bool> ShowConfirmDespatchModalAsync(SalesOrderDespatchDTO salesOrder)
        {
            // Completed from inside the async lambda below; the caller awaits only this task,
            // because the lambda itself runs fire-and-forget as an Action.
            TaskCompletionSource<bool> diagResult = new TaskCompletionSource<bool>();

            new Action(async () =>
            {
                IsBusy = true;
                try
                {
                    SOConfirmDespatchViewModel vm = AppContainer.Resolve<SOConfirmDespatchViewModel>();
                    await NavigationService.NavigateToModalAsync<SOConfirmDespatchViewModel>(vm, salesOrder);

                    // Busy is cleared as soon as the modal is shown, so the modal stays usable
                    // while its result is awaited.
                    IsBusy = false;
                    bool result = await vm.GetValue();
                    // The modal is closed before the result is published, so callers see the final
                    // answer only once navigation is back on this page.
                    await NavigationService.NavigateBackModalAsync();
                    diagResult.SetResult(result);
                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(ex.Message, Title, "OK");
                    IsBusy = false;
                    diagResult.TrySetResult(false);
                }
            }).Invoke();

            return diagResult.Task;
        }

        private Task<bool> ShowDriverReassignmentPopupAsync(SalesOrderDTO salesOrder)
        {
            // Same completion pattern as the despatch modal, but using popup navigation.
            TaskCompletionSource<bool> diagResult = new TaskCompletionSource<bool>();

            new Action(async () =>
            {
                IsBusy = true;
                try
                {
                    // The popup receives both the current driver and the order to reassign.
                    Tuple<DriverDTO, SalesOrderDTO> data = new Tuple<DriverDTO, SalesOrderDTO>(Driver, salesOrder);

                    SODriverReassignViewModel vm = AppContainer.Resolve<SODriverReassignViewModel>();
                    await NavigationService.NavigateToPopupAsync<SODriverReassignViewModel>(vm, data);

                    IsBusy = false;
                    bool result = await vm.GetValue();
                    await NavigationService.NavigateBackPopupAsync();
                    diagResult.SetResult(result);
                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(ex.Message, Title, "OK");
                    IsBusy = false;
                    diagResult.TrySetResult(false);
                }
            }).Invoke();

            return diagResult.Task;
        }

        private async void OnDespatchAll()
        {
            if (SalesOrders == null || !SalesOrders.Any())
            {
                return;
            }

            // Starts as the inverse of the setting. With confirm-despatch on, it is false, so
            // nothing is asked and nothing is despatched. With it off, the yes/no answer decides.
            bool confirmation = !ConfirmDespatch;

            if (confirmation)
            {
                confirmation = await DialogService.ShowConfirmDialog("Dispatch all orders?", Title, "YES", "NO");
            }

            if (confirmation)
            {
                await RunAsBusyAsync(async () =>
                {
                    await DespatchAllOrders();
                    RefreshPage();

                }, "Error despatching orders.");
            }
        }

        /// <summary>
        /// Fetches the server time once, so every line of the order gets the same TransactionDate.
        /// It inserts one transaction per line, then updates the order's batch. The row is removed
        /// and the toast shown only when the insert returned at least one transaction and the batch
        /// update count is above zero. Otherwise the order stays listed and no message is shown.
        /// </summary>
        private async Task DespatchOrder(SalesOrderDespatchDTO salesOrder)
        {
            DateTime currentDateTime = await ServerSettingsSvc.GetServerDateTimeAsync();

            List<TransactionDTO> transactions = salesOrder.Lines
                .Select(l => CreateTransaction(salesOrder, l, currentDateTime))
                .ToList();

            List<TransactionDTO> result = await _transactionSvc.InsertListAsync(transactions);
            bool insertResult = result.Any();

            var batchResult = await _transactionSvc.UpdateBatchAsync(salesOrder.BatchReference, true);
            var updateBatchResult = batchResult > 0;

            if (insertResult && updateBatchResult)
            {
                SalesOrders.Remove(salesOrder);
                DialogService.ShowToast($"Order #{salesOrder.DocumentNumber} despatched");
            }
        }

        /// <summary>
        /// Despatches every listed order in one insert and one batch update. For example, two
        /// orders with 3 and 2 lines give 5 transactions, all stamped with one server time.
        /// </summary>
        private async Task DespatchAllOrders()
        {
            DateTime currentDateTime = await ServerSettingsSvc.GetServerDateTimeAsync();

            // ToList snapshots the orders before the query runs; SelectMany pairs each line with
            // its parent order, so every transaction can carry the order-level fields.
            List<TransactionDTO> transactions = SalesOrders.ToList()
                .SelectMany(so => so.Lines, (so, line) => new { SalesOrder = so, Line = line})
                .Select(x => CreateTransaction(x.SalesOrder, x.Line, currentDateTime))
                .ToList();

            List<TransactionDTO> result = await _transactionSvc.InsertListAsync(transactions);
            bool insertResult = result.Any();

            // The batch reference list holds one entry per order and is not de-duplicated.
            var batchUpdates = await _transactionSvc.UpdateBatchesAsync(SalesOrders.Select(o => o.BatchReference).ToList(), true);
            bool updateBatchesResult = batchUpdates > 0;

            // The whole list is cleared only when both calls report success; otherwise every order
            // stays listed and no message is shown.
            if (insertResult && updateBatchesResult)
            {
                SalesOrders.Clear();
                DialogService.ShowToast("All orders despatched");
            }
        }

        /// <summary>
        /// Maps one order line to a despatch transaction. Order fields supply the batch, order ID,
        /// document number and customer. Line fields supply the item, warehouse and stock data. IDs
        /// that have no meaning for a despatch are set to 0.
        /// </summary>
        private TransactionDTO CreateTransaction(SalesOrderDespatchDTO so, SODespatchLineDTO line, DateTime currentDateTime)
        {
            return new TransactionDTO
            {
                UserID = AppSettings.DeviceUser.Id,
                AnalysisID = 0,
                BatchReference = so.BatchReference,
                StockItemID = line.ItemID,
                WarehouseID = line.WarehouseID,
                WarehouseItemID = line.WarehouseItemID,
                BinItemID = 0,
                InternalAreaID = 0,
                PurchaseOrderLineID = 0,
                SalesOrderLineID = line.SOPOrderReturnLineID,
                PurchaseOrderID = 0,
                SalesOrderID = so.SOPOrderReturnId,
                Confirmed = false,
                Quantity = ConfirmDespatch ? line.DespatchConfirmed : line.PickedQuantity,
                ShortFall = line.BackOrderQuantity,
                StockLevel = line.StockLevel,
                TransactionDate = currentDateTime,
                Reference = so.DocumentNumber,
                TranDescription = TransactionType.SODespatch.ToString().ToSpaceDelimitedPascal(),
                SOPAllocationLineID = 0,
                TransactionTypeID = (int)TransactionType.SODespatch,
                SupplierID = 0,
                CustomerID = so.CustomerId
            };
        }

        /// <summary>
        /// Driver is raised as well, because OnScanAsync assigns the _driver field directly, which
        /// bypasses SetProperty's notification.
        /// </summary>
        private void RefreshPage()
        {
            OnPropertyChanged(nameof(Driver));
            OnPropertyChanged(nameof(SalesOrdersVisible));
            OnPropertyChanged(nameof(DespatchAllEnabled));
            OnPropertyChanged(nameof(ViewOrderEnabled));
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The scanned text is parsed as a long inside RunAsBusyAsync. A driver match is tried
        /// first, and a collection bay only when that fails. A collection bay match only suppresses
        /// the "not found" error; nothing else is done with it.
        /// </summary>
        protected override async Task OnScanAsync(object source, ScanResult result)
        {
            await RunAsBusyAsync(async () =>
            {
                bool isDriver = false;
                bool isCollectionBay = false;

                var driver = await _driverSvc.GetDriverByIdAsync(long.Parse(result.Data));

                // The scanned ID must belong to a driver in the loaded Drivers list, not merely
                // exist on the server.
                if (driver != null && Drivers.Any(d => d.ID == driver.ID))
                {
                    // The list's own instance is stored, so the bound driver selection matches by
                    // reference. Writing the field directly does not raise DriverChangedCommand,
                    // so this path does not reload the orders.
                    _driver = Drivers.First(a => a.ID == driver.ID);
                    isDriver = true;
                }

                if (!isDriver)
                {
                    var collectionBayResult = await _salesOrdersSvc.GetCollectionBayByIdAsync(long.Parse(result.Data));
                    
                    if (collectionBayResult != null)
                    {
                        isCollectionBay = true;
                    }
                }

                if (!isDriver && !isCollectionBay)
                {
                    Sounds.Error();
                    await DialogService.ShowDialog("Scanned Barcode Not Found", "Search", "OK");
                }
                
            }, "Error scanning barcode.");

            if (Driver != null)
            {
                RefreshPage();
            }
        }

        private Task LoadDataAsync()
        {
            return RunAsBusyAsync(async () =>
            {
                Drivers = (await _driverSvc.GetAllAsync()).ToObservableCollection();
            }, "Error while loading data.");
        }

        /// <summary>
        /// The navigation data is ignored; initialisation only loads the full driver list.
        /// </summary>
        public override Task InitializeAsync(object data)
        {
            return LoadDataAsync();
        }

        #endregion
    }
}
