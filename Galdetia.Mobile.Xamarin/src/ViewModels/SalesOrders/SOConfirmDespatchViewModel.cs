/*
 * A view model for confirming the despatch of one sales order's lines, with one server setting
 * that switches it between plain confirmation and scan-to-confirm. An order is loaded in
 * InitializeAsync and its lines are kept in _lines, which the Lines getter filters by DisplayMode
 * for the grid. Scans raise a matching line's DespatchConfirmed up to its picked quantity.
 * OnConfirm builds one transaction per line, inserts them once, then updates the batch. The caller
 * awaits GetValue, whose task completes true after a successful confirm, or false when OnBack
 * runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galdetia.Common.Attributes;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Common.Extensions;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using DevExpress.XamarinForms.DataGrid;
using System;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    /// <summary>
    /// _lines is shared state: the Lines filter, scanning, confirming and OnBack all read or change
    /// it. ConfirmDespatch decides which quantity each of these paths uses.
    /// </summary>
    public class SOConfirmDespatchViewModel : ViewModelScanBase
    {
        private readonly IStockService _stockSvc;
        private readonly ITransactionService _transactionSvc;

        /// <summary>
        /// Set only in InitializeAsync when a list is passed, and cleared by CleanPage.
        /// </summary>
        private List<SalesOrderDespatchDTO> _salesOrders;

        public List<SalesOrderDespatchDTO> SalesOrders
        {
            get
            {
                return _salesOrders;
            }

            set
            {
                SetProperty(ref _salesOrders, value);
            }
        }

        private SalesOrderDespatchDTO _selectedOrder;

        public SalesOrderDespatchDTO SelectedOrder
        {
            get
            {
                return _selectedOrder;
            }

            set
            {
                SetProperty(ref _selectedOrder, value);
            }
        }

        /// <summary>
        /// The selected order's own Lines list, held by reference, so changes to DespatchConfirmed
        /// here also change the order's DTOs. It is null before an order loads and after CleanPage.
        /// </summary>
        private List<SODespatchLineDTO> _lines;

        /// <summary>
        /// A new BindingList is built on every get, so the grid must be told to re-read it, which
        /// RefreshPage does. For example, a line with allocated 5, picked 3 and confirmed 3 shows
        /// in ToDespatch and ToPick, but not in NotAllocated or ToConfirm.
        /// </summary>
        public BindingList<SODespatchLineDTO> Lines
        {
            get
            {
                if (_lines == null) return new BindingList<SODespatchLineDTO>();

                var display = new List<SODespatchLineDTO>();
                switch (DisplayMode)
                {
                    case DespatchLineStatus.ToDespatch:
                        display = _lines.Where(l => l.PickedQuantity > 0).ToList();
                        break;

                    case DespatchLineStatus.ToPick:
                        display = _lines.Where(x => x.AllocatedQuantity > x.PickedQuantity).ToList();
                        break;

                    case DespatchLineStatus.NotAllocated:
                        // NotAllocated shows allocated lines that have nothing picked yet.
                        display = _lines.Where(x => x.PickedQuantity == 0 && x.AllocatedQuantity > 0).ToList();
                        break;

                    case DespatchLineStatus.Confirmed:
                        display = _lines.Where(x => x.LineConfirmed).ToList();
                        break;

                    case DespatchLineStatus.ToConfirm:
                        // Shows only picked lines whose scanned count still differs from the
                        // picked quantity, so a line drops out of view once its scans match.
                        display = _lines.Where(x => x.DespatchConfirmed != x.PickedQuantity && x.PickedQuantity > 0).ToList();
                        break;

                    // BindingList wraps the list it is given without copying it, so in this mode
                    // the grid list is _lines itself; the other modes wrap copies made by ToList.
                    case DespatchLineStatus.Ordered:
                    default:
                        display = _lines;
                        break;
                }

                // Convert to binding list for esy data binding capability
                return new BindingList<SODespatchLineDTO>(display);
            }
        }

        private SODespatchLineDTO _selectedLine;

        public SODespatchLineDTO SelectedLine
        {
            get
            {
                return _selectedLine;
            }

            set
            {
                SetProperty(ref _selectedLine, value);
            }
        }

        /// <summary>
        /// A new list is built on each get. The second and third columns change with DisplayMode
        /// and ConfirmDespatch, so RefreshPage raises this property for the grid to rebuild its
        /// columns.
        /// </summary>
        public override List<DraradorGridColumnAttribute> ColumnDefinitions
        {
            get
            {
                return new List<DraradorGridColumnAttribute>
                    {
                        new DraradorGridColumnAttribute("Item", "ItemFull"),
                        new DraradorGridColumnAttribute(OrderedCaption, OrderedDataField),
                        new DraradorGridColumnAttribute(DespatchedCaption, "DespatchConfirmed"),
                    };
            }
        }

        /// <summary>
        /// For example, ToDespatch with confirm on gives "Picked", and OrderedDataField then points
        /// that column at PickedQuantity.
        /// </summary>
        private string OrderedCaption
        {
            get
            {
                switch (DisplayMode)
                {
                    case DespatchLineStatus.ToDespatch:
                    case DespatchLineStatus.Confirmed:
                        return ConfirmDespatch ? "Picked" : "To Despatch";

                    case DespatchLineStatus.ToPick:
                    case DespatchLineStatus.NotAllocated:
                        return "Ordered";

                    case DespatchLineStatus.Ordered:
                    default:
                        return ConfirmDespatch ? "Picked" : "Ordered";
                }
            }
        }

        private string DespatchedCaption
        {
            get
            {
                return ConfirmDespatch ? "Confirmed" : "Despatched";
            }
        }

        /// <summary>
        /// The ToPick and NotAllocated modes fall to the default and show LineQuantity.
        /// </summary>
        private string OrderedDataField
        {
            get
            {
                switch (DisplayMode)
                {
                    case DespatchLineStatus.ToDespatch:
                    case DespatchLineStatus.Confirmed:
                        return ConfirmDespatch ? "PickedQuantity" : "LineQuantity";

                    case DespatchLineStatus.Ordered:
                    default:
                        return "LineQuantity";
                }
            }
        }

        /// <summary>
        /// Only a starting value; the constructor replaces it at once.
        /// </summary>
        private DespatchLineStatus _displayMode = DespatchLineStatus.Ordered;

        /// <summary>
        /// The setter notifies only DisplayMode; Lines, the captions and Title follow it only after
        /// RefreshPage.
        /// </summary>
        public DespatchLineStatus DisplayMode
        {
            get
            {
                return _displayMode;
            }

            set
            {
                SetProperty(ref _displayMode, value);
            }
        }

        public string DisplayModeName
        {
            get
            {
                return DisplayMode.ToString().ToSpaceDelimitedPascal();
            }
        }

        /// <summary>
        /// False before any order loads. Without confirm it is true once lines exist; with confirm
        /// every line must be LineConfirmed, and an empty list counts as true.
        /// </summary>
        public bool CanConfirmAll
        {
            get
            {
                return _lines != null && (!ConfirmDespatch || _lines.All(l => l.LineConfirmed));
            }
        }

        /// <summary>
        /// Fixed in the constructor. It picks DespatchConfirmed or PickedQuantity as the
        /// transaction quantity, the captions, the mode cycle and the warning paths.
        /// </summary>
        private bool ConfirmDespatch { get; set; }

        /// <summary>
        /// Completed once, true by a successful confirm or false by OnBack. It is never replaced,
        /// and CleanPage does not reset it, so any later result is ignored.
        /// </summary>
        private TaskCompletionSource<bool> _diagResult = new TaskCompletionSource<bool>();

        /// <summary>
        /// Set after a non-empty insert, so if the batch update then fails or throws, a retry runs
        /// only the update. CleanPage clears it.
        /// </summary>
        private bool _transactionsInserted;

        public SOConfirmDespatchViewModel(IStockService stockService, ITransactionService transactionService)
        {
            _stockSvc = stockService;
            _transactionSvc = transactionService;

            // Initialize mode
            ConfirmDespatch = AppSettings.ServerSettings.ScanConfirmDespatch;
            // Confirm mode starts on the lines still waiting for scans, and plain mode starts on
            // the picked lines.
            DisplayMode = ConfirmDespatch ? DespatchLineStatus.ToConfirm : DespatchLineStatus.ToDespatch;

            BackNavigationEnabled = false;
        }

        /// <summary>
        /// A new Command is created on each get, as with the other commands here.
        /// </summary>
        public ICommand SwitchDisplayModeCommand
        {
            get
            {
                return new Command(OnSwitchDisplayMode);
            }
        }

        public string ConfirmCaption
        {
            get
            {
                return ConfirmDespatch ? "Save" : "Confirm";
            }
        }

        public ICommand CustomizeCellDisplayCommand
        {
            get
            {
                return new Command(OnCustomizeCellDisplay);
            }
        }

        public ICommand ConfirmCommand
        {
            get
            {
                return new Command(async () => { await OnConfirm(); });
            }
        }

        public override string Title
        {
            get
            {
                // Gives "SO #", the document number and the mode name in parentheses, and "SO
                // Despatch" when there is no order or no document number.
                return SelectedOrder?.DocumentNumber != null ? $"SO #{SelectedOrder.DocumentNumber} ({DisplayModeName})" : "SO Despatch";
            }
        }

        private void OnSwitchDisplayMode()
        {
            // Cycles the filter by the integer order of DespatchLineStatus, so reordering that
            // enum changes the cycle. Without confirm, the mode wraps back to Ordered after
            // NotAllocated. With confirm, it wraps to NotAllocated after ToConfirm, so the modes
            // before NotAllocated are skipped from then on.
            var newMode = (int)DisplayMode + 1;
            if (!ConfirmDespatch)
            {
                if (newMode > (int)DespatchLineStatus.NotAllocated)
                {
                    newMode = (int)DespatchLineStatus.Ordered;
                }
            } 
            else
            {
                if (newMode > (int)DespatchLineStatus.ToConfirm)
                {
                    newMode = (int)DespatchLineStatus.NotAllocated;
                }
            }

            // RefreshPage is needed because the setter raises a change for DisplayMode alone.
            DisplayMode = (DespatchLineStatus)newMode;
            RefreshPage();
        }

        /// <summary>
        /// Formats the quantity columns, including LineQuantity and PickedQuantity, with exactly as
        /// many decimal places as GetDecimalPlaces reports, so a result of 2 gives format "F2". The
        /// unboxing cast needs the cell value to be a boxed decimal.
        /// </summary>
        private void OnCustomizeCellDisplay(object sender)
        {
            if (sender is CustomizeCellDisplayTextEventArgs args)
            {
                if (args.Index.FieldName.Contains("Quantity") || args.Index.FieldName.Contains("DespatchConfirmed"))
                {
                    decimal value = (decimal)args.Value;
                    args.DisplayText = value.ToString($"F{value.GetDecimalPlaces()}");
                }
            }
        }

        private Task OnConfirm()
        {
            return RunAsBusyAsync(async () =>
            {
                // Counts over all of _lines, not the filtered view. A line with allocated 5 and
                // picked 3 counts as pending.
                var numPending = ConfirmDespatch
                    ? _lines.Count(x => x.AllocatedQuantity != x.DespatchConfirmed)
                    : _lines.Count(x => x.AllocatedQuantity != x.PickedQuantity);

                if (!ConfirmDespatch
                    && numPending > 0
                    && !await DialogService.ShowConfirmDialog($"There are {numPending} unpicked lines on this order. Continue?", "Unpicked", "YES", "NO"))
                {
                    return;
                }

                // We use the same time for all operations to make sorting easier
                var currentDateTime = await ServerSettingsSvc.GetServerDateTimeAsync();

                // Create a new transaction for every line then insert all transactions
                var transactions = _lines
                    .Select(line => CreateTransaction(line, currentDateTime)).ToList();
                // After an earlier insert that returned rows, the insert is skipped so the same
                // transactions are not stored twice.
                var insertResult = _transactionsInserted;
                if (!insertResult)
                {
                    var insertedTransactions = await _transactionSvc.InsertListAsync(transactions);
                    // An empty result counts as a failed insert and leaves the flag false.
                    insertResult = _transactionsInserted = insertedTransactions.Any();
                }

                // The batch is marked with true only after the insert, and only if the insert
                // returned rows.
                var updateResult = insertResult && await _transactionSvc.UpdateBatchAsync(SelectedOrder.BatchReference, true) > 0;

                if (insertResult && updateResult)
                {
                    // CleanPage runs before the result is set, so the page is already cleared when
                    // the awaiting caller resumes.
                    DialogService.ShowToast($"Order #{SelectedOrder.DocumentNumber} despatched");
                    CleanPage();
                    // A TaskCompletionSource can be completed only once; whichever of this and
                    // OnBack comes second is ignored.
                    _diagResult.TrySetResult(true);
                }
            }, errorMsg: "Error confirming despatch.");
        }

        /// <summary>
        /// In confirm mode, unsaved scans must be confirmed away first. Answering NO keeps the user
        /// on the page and leaves the result pending.
        /// </summary>
        protected override async Task OnBack()
        {
            if (ConfirmDespatch)
            {
                // _lines can be null here when LoadSelectedOrder calls this without an order, so
                // the count falls back to 0.
                var numConfirmed = _lines?.Count(x => x.DespatchConfirmed > 0) ?? 0;
                if (numConfirmed > 0)
                {
                    if (!await DialogService.ShowConfirmDialog($"Exit without saving {numConfirmed} confirmed lines?", "Confirm", "YES", "NO"))
                    {
                        return;
                    }

                    // The scans are cleared on the order's shared DTOs, so discarded counts do not
                    // linger on those DTOs.
                    _lines.ForEach(x => x.DespatchConfirmed = 0);
                }
            }

            _diagResult.TrySetResult(false);
        }

        /// <summary>
        /// Callers await this to learn whether the order was despatched (true) or the page was left
        /// (false).
        /// </summary>
        public Task<bool> GetValue()
        {
            return _diagResult.Task;
        }

        /// <summary>
        /// Only Lines is raised here, so Title and the other bound properties keep their old values
        /// until RefreshPage runs.
        /// </summary>
        private void CleanPage()
        {
            _lines = null;
            SalesOrders = null;
            SelectedOrder = null;
            _transactionsInserted = false;

            OnPropertyChanged(nameof(Lines));
        }

        /// <summary>
        /// SelectedOrder must be set, since the batch, order, customer and reference values come
        /// from it. Ids that do not apply to a sales despatch are set to 0.
        /// </summary>
        private TransactionDTO CreateTransaction(SODespatchLineDTO line, DateTime currentDateTime)
        {
            return new TransactionDTO
            {
                UserID = AppSettings.DeviceUser.Id,
                AnalysisID = 0,
                BatchReference = SelectedOrder.BatchReference,
                StockItemID = line.ItemID,
                WarehouseID = line.WarehouseID,
                WarehouseItemID = line.WarehouseItemID,
                BinItemID = 0,
                InternalAreaID = 0, // No way to ascertain whre it is internal or external on mobile app
                PurchaseOrderLineID = 0,
                SalesOrderLineID = line.SOPOrderReturnLineID,
                PurchaseOrderID = 0,
                SalesOrderID = SelectedOrder.SOPOrderReturnId,
                Confirmed = false,
                Quantity = ConfirmDespatch ? line.DespatchConfirmed : line.PickedQuantity,
                ShortFall = line.BackOrderQuantity,
                StockLevel = line.StockLevel,
                TransactionDate = currentDateTime,
                Reference = SelectedOrder.DocumentNumber,
                TranDescription = TransactionType.SalesOrderDespatch.ToString().ToSpaceDelimitedPascal(),
                SOPAllocationLineID = 0,
                TransactionTypeID = (long)TransactionType.SalesOrderDespatch,
                SupplierID = 0,
                CustomerID = SelectedOrder.CustomerId
            };
        }

        /// <summary>
        /// Raises every property derived from DisplayMode, _lines or ConfirmDespatch, so the
        /// bindings re-read the filtered lines, captions and columns.
        /// </summary>
        private void RefreshPage()
        {
            OnPropertyChanged(nameof(Title));
            OnPropertyChanged(nameof(Lines));
            OnPropertyChanged(nameof(SelectedLine));
            OnPropertyChanged(nameof(CanConfirmAll));
            OnPropertyChanged(nameof(DisplayModeName));
            OnPropertyChanged(nameof(ColumnDefinitions));
        }

        /// <summary>
        /// Finds the stock item for the scan. When the search returns null, AbortScan compares as
        /// null, not false, so the method returns without a dialog. The "not found" alert appears
        /// only when the search result has AbortScan set to false.
        /// </summary>
        protected override Task OnScanAsync(object source, ScanResult result)
        {
            return RunAsBusyAsync(async () =>
           {
               var scannedItem = await _stockSvc.CentralizedStockSearchAsync(result);
               if (scannedItem?.StockItem == null)
               {
                   if (scannedItem?.AbortScan == false)
                   {
                       Sounds.Alert();
                       await DialogService.ShowDialog("Scanned item not found.", "Search", "OK");
                   }

                   return;
               }

               // Get all lines matching item
               var matchingLines = Lines.Where(l => l.ItemID == scannedItem.StockItem.ItemID).ToList();

               // Get first unconfirmed line
               SODespatchLineDTO targetLine = matchingLines.Count > 1 && matchingLines.Any(l => !l.LineConfirmed)
                   ? matchingLines.FirstOrDefault(l => !l.LineConfirmed)
                   : matchingLines.FirstOrDefault();

               if (targetLine != null)
               {
                   Sounds.Found();
                   SelectedLine = targetLine;

                   // For example, picked 10 and confirmed 10 is fully despatched. With picked 10
                   // and confirmed 8, a multiplier of 3 gives 11, which is an over-despatch, while
                   // a multiplier of 2 brings the line to exactly 10.
                   if (targetLine.DespatchConfirmed >= targetLine.PickedQuantity)
                   {
                       Sounds.Alert();
                       await DialogService.ShowDialog("Item is fully despatched", "Despatch", "OK");
                       return;
                   }

                   if (targetLine.DespatchConfirmed + scannedItem.StockItem.Multiplier > targetLine.PickedQuantity)
                   {
                       Sounds.Alert();
                       await DialogService.ShowDialog("Over despatch on this item", "Despatch", "OK");
                       return;
                   }

                   // Each scan adds the item's Multiplier. In ToConfirm mode, a line that reaches
                   // its picked quantity then leaves the filtered view.
                   targetLine.DespatchConfirmed += scannedItem.StockItem.Multiplier;
                   RefreshPage();
               }
               else
               {
                   Sounds.Alert();
                   await DialogService.ShowDialog("Nothing to pick for this item.", Title, "OK");
               }
           });
        }

        /// <summary>
        /// With a null order this calls OnBack, which completes the page's result with false unless
        /// the user declines in confirm mode.
        /// </summary>
        private Task LoadSelectedOrder(SalesOrderDespatchDTO salesOrder)
        {
            if (salesOrder != null)
            {
                // Save selected sales order
                SelectedOrder = salesOrder;
                _lines = SelectedOrder.Lines;

                RefreshPage();
                return Task.CompletedTask;
            }

            // if nothing loaded return to previous page
            return OnBack();
        }

        /// <summary>
        /// An empty list gives a null first order and so goes to OnBack. Any other data type loads
        /// nothing and leaves the result pending.
        /// </summary>
        public override Task InitializeAsync(object data)
        {
            return RunAsBusyAsync(() =>
            {
                // Possible to load orders from 2 sources - from sales orders screen (so that you can switch between orders) OR from search (which only has 1 order)
                if (data is SalesOrderDespatchDTO despatchOrder)
                {
                    return LoadSelectedOrder(despatchOrder);
                }

                if (data is List<SalesOrderDespatchDTO> orders)
                {
                    SalesOrders = orders;
                    return LoadSelectedOrder(SalesOrders.FirstOrDefault());
                }

                return Task.CompletedTask;
            });
        }
    }
}
