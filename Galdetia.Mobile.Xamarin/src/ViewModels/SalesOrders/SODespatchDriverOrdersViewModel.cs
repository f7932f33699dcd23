/*
 * Drives a despatch screen for one driver's sales orders. Initialization loads the driver list.
 * Choosing a driver, by picker or by scanning its id, loads that driver's orders ready for
 * despatch in the device user's default warehouse. Each order can then be despatched, sent to a
 * driver reassignment popup, or opened in a confirmation modal. Despatching turns every order line
 * into a transaction stamped with the server's time, inserts the transactions, updates the order
 * batches and drops the order from the list. The ConfirmDespatch flag, read once from server
 * settings, decides which path a swipe takes and which quantity each transaction carries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using DevExpress.XamarinForms.DataGrid;
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Common.DTO;
using Galdetia.Common.Constants;
using Galdetia.Common.Extensions;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.Extensions;
namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    public class SODespatchDriverOrdersViewModel : ViewModelScanBase
    {
        #region Fields

        private readonly IDriverService _driverSvc;
        private readonly ISalesOrdersService _salesOrdersSvc;
        private readonly ITransactionService _transactionSvc;

        private ObservableCollection<DriverDTO> _drivers;
        private DriverDTO _driver;
        private BindingList<SalesOrderDespatchDTO> _salesOrders;
        private SalesOrderDespatchDTO _selectedOrder;

        #endregion


        #region Private Properties

        
        /// <summary>
        /// Copied from server settings only in the constructor. It picks the swipe path (confirm
        /// modal or yes/no dialog) and whether transactions use DespatchConfirmed or
        /// PickedQuantity.
        /// </summary>
        private bool ConfirmDespatch { get; set; }
        private bool AllowPartialDespatch { get; set; }

        #endregion

        #region Public Properties
        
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
        /// These three are computed and raise no change notification of their own. Remove and Clear
        /// on the BindingList also leave the SalesOrders reference unchanged, so RefreshPage must
        /// raise these by name after the list or selection changes.
        /// </summary>
        public bool SalesOrdersVisible => SalesOrders.Count > 0;
        /// <summary>
        /// Reads the server setting live rather than the ConfirmDespatch copy. With scan
        /// confirmation on, despatch-all stays disabled, matching OnDespatchAll, which never gets a
        /// yes answer in that mode.
        /// </summary>
        public bool DespatchAllEnabled => SalesOrders != null && SalesOrders.Any() && !AppSettings.ServerSettings.ScanConfirmDespatch;
        public bool ViewOrderEnabled => SalesOrders != null && SalesOrders.Any() && SelectedOrder != null;
        #endregion

        #region Constructor

        public SODespatchDriverOrdersViewModel(IDriverService driverService, 
            ISalesOrdersService salesOrdersService, ITransactionService transactionService)
        {
            _driverSvc = driverService;
            _salesOrdersSvc = salesOrdersService;
            _transactionSvc = transactionService;

            _drivers = new ObservableCollection<DriverDTO>();
            _salesOrders = new BindingList<SalesOrderDespatchDTO>();
            // SelectedOrder starts as an empty DTO rather than null. ViewOrderEnabled still stays
            // false at first because the order list starts empty.
            _selectedOrder = new SalesOrderDespatchDTO();

            ConfirmDespatch = AppSettings.ServerSettings.ScanConfirmDespatch;
            AllowPartialDespatch = AppSettings.ServerSettings.AllowPartialDespatch;
            Title = "Despatch Orders";
        }
        #endregion


        #region Commands

        /// <summary>
        /// Each command getter builds a new Command every time the property is read.
        /// </summary>
        public ICommand DriverChangedCommand
        {
            get { return new Command(async () => await OnDriverChanged()); }
        }

        public ICommand RowSwipedDespatchCommand
        {
            get { return new Command(OnRowSwipedDespatch); }
        }


        public ICommand RowSwipedReassignCommand
        {
            get { return new Command(async (item) => await OnRowSwipedReassign(item)); }
        }


        /// <summary>
        /// The grid passes DataGridGestureEventArgs here, while ViewOrderCommand passes the order
        /// itself; ShowOrderDetail accepts both.
        /// </summary>
        public ICommand GridDoubleTappedCommand
        {
            get { return new Command(async (item) => await ShowOrderDetail(item)); }
        }

        public ICommand ViewOrderCommand
        {
            get { return new Command(async () => await ShowOrderDetail(SelectedOrder)); }
        }

        public ICommand DespatchAllCommand
        {
            get { return new Command(OnDespatchAll); }
        }


        #endregion

        #region Event Methods

        
        #region SelectionChanged

        
        /// <summary>
        /// Returns a completed task when no driver is chosen, for example when the picker is
        /// cleared, so the service is never called with a null driver.
        /// </summary>
        Task OnDriverChanged()
        {
            if (Driver == null)
            {
                return Task.CompletedTask;
            }

            return RunAsBusyAsync(async () =>
            {                
                var dtos = await _salesOrdersSvc.GetSOReadyForDespatchByDriverIdAsync(Driver.ID, AppSettings.DeviceUser.DefaultWarehouseId);
                // Replaces the whole list rather than editing it, so the grid binds to the new
                // instance. The first order then becomes the selection, which enables View Order
                // straight away.
                SalesOrders = new BindingList<SalesOrderDespatchDTO>(dtos);

                if (SalesOrders.Any())
                {
                    SelectedOrder = SalesOrders.First();
                }

                RefreshPage();

            }, "Error retrieving Sales Orders.");

        }

        #endregion


        #region RowSwiped

        /// <summary>
        /// With ConfirmDespatch on, the modal decides and the row is removed here on a true answer.
        /// Otherwise a yes/no dialog leads to DespatchOrder, which removes the row itself only when
        /// both the insert and the batch update succeed.
        /// </summary>
        async void OnRowSwipedDespatch(object item)
        {
            
            if (item is SalesOrderDespatchDTO salesOrder)
            {                
                if (ConfirmDespatch)
                {
                    var result = await ShowDespatchConfirmModalAsync(salesOrder);
                    if (result)
                    {
                        SalesOrders.Remove(salesOrder);
                        RefreshPage();
                    }
                }
                else
                {
                    await RunAsBusyAsync(async () =>
                    {
                        var response = await DialogService.ShowConfirmDialog($"Dispatch order #{salesOrder.DocumentNumber}?",
                            Title, "YES", "NO");
                        if (response)
                        {
                            await DespatchOrder(salesOrder);
                            RefreshPage();
                        }
                    },  "Error despatching order.");
                }
            }            
        }


        /// <summary>
        /// The order goes to the popup as a SalesOrderDTO along with the current Driver, and the
        /// row is removed only when the popup reports success.
        /// </summary>
        Task OnRowSwipedReassign(object item)
        {
            return RunAsBusyAsync(async () =>
            {
                if (item is SalesOrderDespatchDTO salesOrder)
                {
                    var success = await ShowDriverReassignmentPopupAsync(salesOrder);

                    if (success)
                    {
                        SalesOrders.Remove(salesOrder);
                    }
                }
            });
        }
        #endregion

        /// <summary>
        /// Resolves the order from either gesture args or a direct DTO; any other sender leaves
        /// selectedSO null and nothing opens. A true answer from the confirm modal removes the
        /// order and refreshes the page.
        /// </summary>
        Task ShowOrderDetail(object sender)
        {
            return RunAsBusyAsync(async () =>
            {
                SalesOrderDespatchDTO selectedSO = null;
                if (sender is DataGridGestureEventArgs gestureArgs)
                {
                    if (gestureArgs?.Item is SalesOrderDespatchDTO salesOrder)
                    {
                        selectedSO = gestureArgs.Item as SalesOrderDespatchDTO;
                    }
                }
                else if (sender is SalesOrderDespatchDTO salesOrder)
                {
                    selectedSO = sender as SalesOrderDespatchDTO;
                }

                if (selectedSO != null)
                {
                    var answer = await ShowDespatchConfirmModalAsync(selectedSO);                        
                    if (answer)
                    {
                        SalesOrders.Remove(selectedSO);
                        RefreshPage();
                    }
                }
            });

        }




        /// <summary>
        /// Turns a modal page into an awaitable bool. The TaskCompletionSource's task is returned
        /// at once and later completed with the value the confirm view model yields.
        /// </summary>
        Task<bool> ShowDespatchConfirmModalAsync(SalesOrderDespatchDTO salesOrder)
        {
            var diagResult = new TaskCompletionSource<bool>();

            // Local async void so the caller gets a task it can await while navigation runs
            // separately. If an exception is caught here, diagResult completes with false.
            async void Action()
            {
                // IsBusy is cleared as soon as the modal is open, so the wait for the user's
                // answer isn't shown as busy.
                IsBusy = true;

                try
                {                            
                    var vm = AppContainer.Resolve<SODespatchConfirmItemsViewModel>();
                    await NavigationService.NavigateToModalAsync(vm, salesOrder, true);
                    IsBusy = false;
                    // GetValue completes when the modal's view model produces its answer. The
                    // modal is closed before the result is published, so callers resume with this
                    // page back on top.
                    var result = await vm.GetValue();
                    await NavigationService.NavigateBackModalAsync();
                    diagResult.SetResult(result);
                }
                catch (Exception e)
                {
                    await DialogService.ShowDialog(e.Message, Title, "OK");
                    IsBusy = false;
                    // TrySetResult does not throw if the source has already been completed.
                    diagResult.TrySetResult(false);
                }
            }


            Action();
            return diagResult.Task;

        }

        Task<bool> ShowDriverReassignmentPopupAsync(SalesOrderDTO salesOrder)
        {
            var diagResult = new TaskCompletionSource<bool>();

            // Same pattern as the confirm modal: on an exception the returned task completes
            // with false.
            async void Action()
            {
                IsBusy = true;

                try
                {        
                    // The popup receives both the current driver and the order, packed as one
                    // tuple parameter.
                    var parms = new Tuple<DriverDTO, SalesOrderDTO>(Driver, salesOrder);        
                    var vm = AppContainer.Resolve<SODriverReassignViewModel>();
                    await NavigationService.NavigateToPopupAsync(vm, parms);
                    IsBusy = false;
                    var result = await vm.GetValue();
                    await NavigationService.NavigateBackPopupAsync();
                    diagResult.SetResult(result);
                }
                catch (Exception e)
                {
                    await DialogService.ShowDialog(e.Message, Title, "OK");
                    IsBusy = false;
                    diagResult.TrySetResult(false);
                }
            }


            Action();
            return diagResult.Task;

        }



        /// <summary>
        /// Returns at once for a null or empty list. With ConfirmDespatch on, msg stays false, so
        /// nothing is despatched.
        /// </summary>
        private async void OnDespatchAll()
        {
            if (SalesOrders == null || !SalesOrders.Any())
            {
                return;
            }
            
            var msg = false;
            if (!ConfirmDespatch)
            {                          
                msg = await DialogService.ShowConfirmDialog("Dispatch all orders?", Title, "YES", "NO");
                
            }
            if (msg)
            {
                await RunAsBusyAsync(async () =>
                {
                    await DespatchAllOrders();
                    RefreshPage();

                }, "Error despatching orders.");
            }
        }

        private async Task DespatchOrder(SalesOrderDespatchDTO salesOrder)
        {            
            // The server time is fetched once, so every line's transaction in this order shares
            // the same TransactionDate.
            var currentDateTime = await ServerSettingsSvc.GetServerDateTimeAsync();
            var transactions = salesOrder.Lines.Select(l => CreateTransaction(salesOrder, l, currentDateTime))
                                                    .ToList();

            var trans = await _transactionSvc.InsertListAsync(transactions);
            // The insert counts as successful when the service returns any transactions, and the
            // batch update counts when it returns a value above zero.
            var insertResult = trans.Any();

            var batchResult = await _transactionSvc.UpdateBatchAsync(salesOrder.BatchReference, true) > 0;
            // The order is removed and the toast shown only when both steps succeed; otherwise the
            // row stays in the list.
            if (insertResult && batchResult)
            {                
                SalesOrders.Remove(salesOrder);
                DialogService.ShowToast($"Order #{salesOrder.DocumentNumber} despatched");
            }
        }

        private async Task DespatchAllOrders()
        {
            var currentDateTime = await ServerSettingsSvc.GetServerDateTimeAsync();
            // ToList snapshots the orders, then SelectMany pairs each order with each of its
            // lines. For example, two orders with 3 and 2 lines give 5 transactions, all sharing
            // one server time.
            var transactions = SalesOrders.ToList()
                                                           .SelectMany(so => so.Lines, (so, line) => new {SalesOrder = so, Line = line})                                                            
                                                           .Select(x => CreateTransaction(x.SalesOrder, x.Line, currentDateTime))
                                                           .ToList();

            var trans = await _transactionSvc.InsertListAsync(transactions);
            var insertResult = trans.Any();
            
            // Passes one batch reference per order, in list order, in a single call.
            var batchResult = await _transactionSvc.UpdateBatchesAsync(SalesOrders.Select(o => o.BatchReference).ToList(), true) > 0;
            if (insertResult && batchResult)
            {
                // The whole list is cleared only when both the insert and the batch update
                // succeed.
                SalesOrders.Clear();
                DialogService.ShowToast("All orders despatched");
            }
        }

        /// <summary>
        /// Maps one order line to a despatch transaction, with the ids this screen doesn't use
        /// fixed at 0. Quantity follows ConfirmDespatch: a line with PickedQuantity 5 and
        /// DespatchConfirmed 3 gives 3 with confirmation on and 5 with it off. TransactionTypeID is
        /// the enum's numeric value, and the description is the enum name passed through
        /// ToSpaceDelimitedPascal.
        /// </summary>
        private TransactionDTO CreateTransaction(SalesOrderDespatchDTO so,
                                       SODespatchLineDTO line,
                                       DateTime currentDateTime) => new TransactionDTO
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
                                           TranDescription = TransactionType.DespatchSalesOrder.ToString().ToSpaceDelimitedPascal(),
                                           SOPAllocationLineID = 0,
                                           TransactionTypeID = (long)TransactionType.DespatchSalesOrder,
                                           SupplierID = 0,
                                           CustomerID = so.CustomerId
                                       };

        #endregion

        #region Private Methods
        
        /// <summary>
        /// Raises Driver by name because OnScanAsync sets it through the backing field, and raises
        /// the three computed properties, which have no notifications of their own.
        /// </summary>
        private void RefreshPage()
        {   
            OnPropertyChanged("Driver");
            OnPropertyChanged("SalesOrdersVisible");
            OnPropertyChanged("DespatchAllEnabled");
            OnPropertyChanged("ViewOrderEnabled");
        }

        #endregion

        #region Scan Handler

        protected override async Task OnScanAsync(object source, ScanResult result)
        {
            await RunAsBusyAsync(async () =>
            {
                var isDriver = false;
                var isCollectionBay = false;

                // The scanned text is parsed as a numeric id; non-numeric data makes long.Parse
                // throw inside the busy block. A driver is accepted only if its ID is among the
                // loaded Drivers, and the loaded instance is the one stored.
                var driver = await _driverSvc.GetDriverByIdAsync(long.Parse(result.Data));
                if (driver != null && Drivers.Any(d => d.ID == driver.ID))
                {
                    // Sets the backing field directly. RefreshPage below raises the Driver
                    // notification; the picker follows it, and its SelectedIndexChanged runs
                    // DriverChangedCommand, which loads the driver's orders.
                    _driver = Drivers.First(a => a.ID == driver.ID);
                    isDriver = true;
                }

                if (!isDriver)
                {
                    // Tried only when no driver matched: the same number is looked up as a
                    // collection bay id. A hit only sets isCollectionBay, which keeps the
                    // not-found error from showing.
                    var bay = await _salesOrdersSvc.GetCollectionBayByIdAsync(long.Parse(result.Data));
                    if (bay != null)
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

            // RefreshPage runs after the busy block and only when a driver is set, including one
            // set by this scan.
            if (Driver != null)
            {
                RefreshPage();
            }
        }


        #endregion

        #region Helper Methods

        Task LoadDataAsync()
        {
            return RunAsBusyAsync(async () =>
            {                              
                // Replaces Drivers with a new collection built from every driver the service
                // returns.
                Drivers = (await _driverSvc.GetAllAsync()).ToObservableCollection();
                
            }, "Error while loading data.");
        }

        #endregion

        #region Base Overrides

        public override Task InitializeAsync(object data)
        {
            // The navigation data is ignored and only the driver list loads here; orders load once
            // a driver is chosen.
            return LoadDataAsync();
        }

        #endregion

    }
}
