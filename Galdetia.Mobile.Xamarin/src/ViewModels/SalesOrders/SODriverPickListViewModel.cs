/*
 * Drives a driver's pick list for one or more sales orders: it loads the allocated line groups,
 * lets the user pick or reverse-pick each group, and finally confirms or discards the whole pick
 * batch. InitializeAsync stores the driver and order ids from the navigation data and calls
 * LoadLinesAsync, which replaces LineGroups, takes a batch reference from the groups and refreshes
 * the bindings. Swiping a row opens a modal pick dialog and reloads after a result; reverse-pick
 * runs three service reversals and then reloads. The batch reference set during loading is the one
 * that ConfirmAll later confirms or DiscardAllAsync deletes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Galdetia.Common.Attributes;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Models;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using DevExpress.XamarinForms.DataGrid;
using Xamarin.Forms;
using CustomCellStyleEventArgs = DevExpress.XamarinForms.DataGrid.CustomCellStyleEventArgs;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    public class SODriverPickListViewModel : ViewModels.Base.ViewModelBase
    {
        #region Private fields

        private readonly ITransactionService _transactionSvc;
        private readonly ISalesOrdersService _salesOrdersSvc;

        private BindingList<SOLineGroup> _lineGroups;
        private SOLineGroup _selectedLineGroup;
        private DriverDTO _driver;
        private List<long> _salesOrderIds;

        private string _batchReference;

        #endregion

        #region Public properties

        public BindingList<SOLineGroup> LineGroups
        {
            get => _lineGroups;
            set => SetProperty(ref _lineGroups, value);
        }
        public SOLineGroup SelectedLineGroup
        {
            get => _selectedLineGroup;
            set => SetProperty(ref _selectedLineGroup, value);
        }

        /// <summary>
        /// True only when there is at least one group and every group is saved in full or in part.
        /// A null or empty list gives false, so confirming is blocked until something is loaded.
        /// </summary>
        public bool CanConfirmAll => (LineGroups != null)
                                     && LineGroups.Any()
                                     && LineGroups.All(g => g.PickSaved || g.PickSavedPartial);

        #endregion

        #region Overrides

        public override List<DraradorGridColumnAttribute> ColumnDefinitions => new List<DraradorGridColumnAttribute>
        {
            new DraradorGridColumnAttribute("Bin", "BinName", ColumnType.Text,true, width:2),
            new DraradorGridColumnAttribute("Item", "ItemFull", ColumnType.Text, true, width:3),
            new DraradorGridColumnAttribute("Alloc", "AllocatedQty", ColumnType.Decimal, true, width:1.5),
            new DraradorGridColumnAttribute("Pickd", "QuantityPicked", ColumnType.Decimal, true, width:1.5)
        };

        /// <summary>
        /// Null order ids count as zero.
        /// </summary>
        private int NumberOfOrders => _salesOrderIds?.Count ?? 0;

        /// <summary>
        /// Example: a DriverName of "D1" with three ids gives "SO Pick (D1, 3 orders)", and one id
        /// gives "SO Pick (D1, 1 order)"; before initialization the title is "SO Pick". Because the
        /// title is computed, RefreshPage has to notify the view of changes.
        /// </summary>
        public override string Title => _driver == null
                                            ? "SO Pick"
                                            : $"SO Pick ({_driver.DriverName}, " +
                                              $"{NumberOfOrders} {(NumberOfOrders == 1 ? "order" : "orders")})";

        #endregion

        #region Ctor
        public SODriverPickListViewModel(ITransactionService transactionService, ISalesOrdersService salesOrdersService) : base(false)
        {
            _transactionSvc = transactionService;
            _salesOrdersSvc = salesOrdersService;
            _lineGroups = new BindingList<SOLineGroup>();
            _selectedLineGroup = new SOLineGroup();
            // Back navigation is turned off here; in this class the page is left through
            // base.OnBack after a successful confirm-all or an agreed discard.
            BackNavigationEnabled = false;
        }
        #endregion

        #region Commands
        /// <summary>
        /// Each read builds a new Command whose async lambda the command does not await.
        /// </summary>
        public System.Windows.Input.ICommand SwipePickCommand => new Command(async item => await OnSwipePickItemAsync(item));
        public System.Windows.Input.ICommand SwipeReversePickCommand => new Command(async item => await OnReversePickAsync(item));
        public System.Windows.Input.ICommand ConfirmAllCommand => new Command(async () => await OnConfirmAll());
        public System.Windows.Input.ICommand CancelPickCommand => new Command(async () => await OnCancelPickAsync());
        public System.Windows.Input.ICommand CustomCellStyleCommand => new Command(OnCustomCellStyle);

        #endregion

        #region Private methods

        /// <summary>
        /// A null result, from back in the modal or from a failure while showing it, leaves the
        /// list as it is. Any other result reloads the groups from the sales-orders service, so
        /// saved flags and quantities come from there rather than from the row in memory.
        /// </summary>
        private Task OnSwipePickItemAsync(object item)
        {
            return RunAsBusyAsync(async () =>
            {
                if (item is SOLineGroup line)
                {
                    SOLineGroup result = await ShowDriverPickGroupModalAsync(line);

                    if (result != null)
                    {
                        // reload now to reflect latest
                        await LoadLinesAsync();

                        RefreshPage();
                    }
                }
            });
        }

        /// <summary>
        /// Bridges the modal to the caller: OpenModal is an async void local function that starts
        /// immediately, and the returned task completes only after the modal has produced a value
        /// and been closed.
        /// </summary>
        private Task<SOLineGroup> ShowDriverPickGroupModalAsync(SOLineGroup line)
        {
            TaskCompletionSource<SOLineGroup> diagResult = new TaskCompletionSource<SOLineGroup>();

            async void OpenModal()
            {
                IsBusy = true;
                try
                {
                    SODriverPickGroupModalViewModel vm = AppContainer.Resolve<SODriverPickGroupModalViewModel>();
                    await NavigationService.NavigateToModalAsync(vm, /* navigation data */ line);

                    // Busy is cleared before waiting, so the page is not marked busy for the whole
                    // time the user spends in the modal.
                    IsBusy = false;
                    // wait here to be notified of a row being selected
                    SOLineGroup result = await vm.GetValue();
                    // This page closes the modal itself once GetValue completes, whether the user
                    // selected a group or went back.
                    await NavigationService.NavigateBackModalAsync();

                    diagResult.SetResult(result);
                }
                catch (System.Exception ex)
                {
                    // On failure the returned task completes with null.
                    await DialogService.ShowDialog(ex.Message, Title, "OK");
                    IsBusy = false;
                    diagResult.TrySetResult(null);
                }
            }

            OpenModal();

            return diagResult.Task;
        }

        /// <summary>
        /// An item that is not a SOLineGroup becomes null and fails the null-conditional guard
        /// without showing the dialog. The prompt appears only when IsReversePickEnabled is true.
        /// </summary>
        private Task OnReversePickAsync(object item)
        {
            return RunAsBusyAsync(async () =>
                                  {
                                      SOLineGroup line = item as SOLineGroup;
                                      bool doIt = (line?.IsReversePickEnabled == true)
                                                  && await DialogService.ShowConfirmDialog(
                                                         "Reverse Pick " + $"{line.ItemCode}?",
                                                         "Pick Cancel",
                                                         "YES", "NO");

                                      if (doIt)
                                      {
                                          await ReversePickGroupAsync(line);
                                      }
                                  }, "Error while reverse-picking.");
        }

        /// <summary>
        /// Reverses in a fixed order: first the pick transactions for the group's lines and bin
        /// item, then the allocations, then the sales-order lines with each line's DespatchedQty
        /// passed as the picked quantity. Each step is awaited before the next, so an exception
        /// stops the remaining steps and the reload.
        /// </summary>
        private async Task ReversePickGroupAsync(SOLineGroup lineGroup)
        {
            await _transactionSvc.ReversePicksAsync(
                                                    lineGroup.SOLineIdList,
                                                    lineGroup.BinItemID);

            await _salesOrdersSvc.ReversePickSOPAllocationsMultiAsync(
                                                                      lineGroup.SOLineIdList,
                                                                      lineGroup.BinItemID);

            List<SOLineQtyPair> soLines = lineGroup.SOLines.Select(x => new SOLineQtyPair
                                                               {
                                                                   SOLineId = x.SOPOrderReturnLineID,
                                                                   PickedQty = x.DespatchedQty
                                                               })
                                                   .ToList();
            await _salesOrdersSvc.ReversePickSOLinesAsync(soLines);

            await LoadLinesAsync();
            RefreshPage();
        }

        /// <summary>
        /// The confirm prompt appears only when CanConfirmAll is true. If it is false, or the user
        /// answers NO, control falls to the else branch, which offers to discard the whole batch
        /// instead.
        /// </summary>
        private Task OnConfirmAll()
        {
            return RunAsBusyAsync(async () =>
            {
                bool doIt = CanConfirmAll;
                if (doIt)
                {
                    doIt = await DialogService.ShowConfirmDialog("Confirm all picks?", "Order Pick", "YES", "NO");
                }

                if (doIt)
                {
                    CollectionBayDTO bay = null;

                    // When the server settings require a collection bay, a missing bay aborts
                    // before the batch is touched.
                    if (AppSettings.ServerSettings.PromptCollectionBay)
                    {
                        bay = await ShowSelectCollectionBayPopupAsync();

                        if (bay == null)
                        {
                            await DialogService.ShowDialog("Collection Bay needs to be defined.", Title, "OK");
                            return;
                        }
                    }

                    // Success means UpdateBatchAsync reported a count above zero; zero or a
                    // negative count is treated as failure.
                    bool confSucceeded = await _transactionSvc.UpdateBatchAsync(_batchReference, confirmed: true) > 0;

                    // Every group gets the same flag, so a failed confirmation marks all groups
                    // unconfirmed before the retry message is shown.
                    foreach (SOLineGroup lg in LineGroups)
                    {
                        lg.PickConfirmed = confSucceeded;
                    }

                    if (!confSucceeded)
                    {
                        await DialogService.ShowDialog("Picks could not be confirmed. Please try again.", Title, "OK");
                        return;
                    }

                    if (bay != null)
                    {
                        bool shallUpsert = LineGroups.All(g => g.PickConfirmed);
                        // confirm collection point when all lines confirmed
                        if (shallUpsert)
                        {
                            // Each sales order is sent once: SO ids from all groups are flattened
                            // and de-duplicated, so groups with ids {1,2} and {2,3} give [1,2,3].
                            // The bay ID and the device user's name are sent with them.
                            await _salesOrdersSvc.UpsertOrdersCollectionBayAsync(
                                                                                LineGroups.SelectMany(g => g.SOIdList).Distinct().ToList(),
                                                                                bay.ID,
                                                                                AppSettings.DeviceUser.UserName);
                        }
                    }

                    // Leaves the page once the confirmation succeeded.
                    await base.OnBack();
                }
                else
                {
                    if (await DiscardAllAsync())
                    {
                        await base.OnBack();
                    }
                }

            }, "Error while finishing picking.");
        }

        /// <summary>
        /// Cancel leaves the page only if the user agrees to discard the batch; answering NO keeps
        /// the page and its work.
        /// </summary>
        private Task OnCancelPickAsync()
        {
            return RunAsBusyAsync(async () =>
            {
                if (await DiscardAllAsync())
                {
                    await base.OnBack();
                }
            });
        }

        /// <summary>
        /// Restyles only the QuantityPicked cell of a row. Full saves get the AppLightGreen
        /// resource and partial saves get AppAmber, both with bold white text; rows with neither
        /// flag keep the grid's default style.
        /// </summary>
        private void OnCustomCellStyle(object obj)
        {
            if (obj is CustomCellStyleEventArgs {Item: { }} eventArgs)
            {
                if (eventArgs.Item is SOLineGroup lineGroup && eventArgs.FieldName == "QuantityPicked")
                {
                    if (lineGroup.PickSaved || lineGroup.PickSavedPartial)
                    {
                        eventArgs.BackgroundColor = lineGroup.PickSaved
                                                        ? (Color)Application.Current.Resources["AppLightGreen"]
                                                        : lineGroup.PickSavedPartial
                                                            ? (Color)Application.Current.Resources["AppAmber"]
                                                            : Color.Default;
                        eventArgs.FontColor = Color.White;
                        eventArgs.FontAttributes = global::Xamarin.Forms.FontAttributes.Bold;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only after the user answers YES and the batch has been deleted; the count
        /// returned by DeleteBatchAsync is discarded. A NO leaves the batch untouched and returns
        /// false.
        /// </summary>
        private async Task<bool> DiscardAllAsync()
        {
            bool result = false;
            bool doIt = await DialogService.ShowConfirmDialog("Do you wish to exit? All work will be lost.",
                                                              "Exit",
                                                              "YES", "NO");

            if (doIt)
            {
                _ = await _transactionSvc.DeleteBatchAsync(_batchReference);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Title and CanConfirmAll are computed, so their change notifications are raised by hand.
        /// ResetBindings raises a list reset so the grid re-reads every row, including flags that
        /// changed on existing items.
        /// </summary>
        private void RefreshPage()
        {
            OnPropertyChanged(nameof(Title));
            OnPropertyChanged(nameof(CanConfirmAll));
            LineGroups.ResetBindings();
        }

        private async Task LoadLinesAsync()
        {
            // With no order ids nothing is fetched, and LineGroups, the selection and the batch
            // reference keep their previous values.
            if (_salesOrderIds?.Any() != true)
            {
                return; // nothing to load!
            }

            List<SOLineGroup> lines = await _salesOrdersSvc.GetAllocatedLineGroupsBySalesOrderIdsAsync(
                                          _salesOrderIds);

            // The list is replaced rather than updated in place, so the setter notifies the view
            // of a new collection.
            LineGroups = new BindingList<SOLineGroup>(lines);

            // The batch reference is derived from the loaded groups and written back to them
            // through these helpers. It is the reference that confirm-all and discard later use.
            _batchReference = LineGroups.GetExistingOrNewBatchReference();
            LineGroups.SetBatchReference(_batchReference);

            // Selects the first group, or null when the service returns no groups.
            SelectedLineGroup = LineGroups.FirstOrDefault();

            RefreshPage();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Data of any other type is ignored, which leaves the page empty and the title at its
        /// plain form.
        /// </summary>
        public override Task InitializeAsync(object data)
        {
            return RunAsBusyAsync(async () =>
            {
                if (data is DriverOrdersParamsDTO paramsDto)
                {
                    _driver = paramsDto.Driver;
                    _salesOrderIds = paramsDto.SOPOrderReturnIds;

                    await LoadLinesAsync();
                }
            });
        }

        #endregion
    }
}
