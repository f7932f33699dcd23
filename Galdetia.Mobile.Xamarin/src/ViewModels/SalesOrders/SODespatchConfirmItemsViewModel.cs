/*
 * View model for a sales-order despatch page on a scanning device. InitializeAsync hands the
 * chosen order to LoadSelectedOrder, which keeps the order's lines in _lines. The Lines property
 * returns a filtered snapshot of those lines for the current DisplayMode, and RefreshPage raises
 * change notifications so the grid rebinds. Each scan finds the matching line and raises its
 * DespatchConfirmed by the item multiplier, up to the picked quantity. OnConfirm saves one
 * despatch transaction per line and updates the batch, while OnBack may discard confirmations;
 * either one completes the task a caller awaits through GetValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Common.Attributes;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Common.Extensions;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using DevExpress.XamarinForms.DataGrid;
using Xamarin.Forms;
using Command = Xamarin.Forms.Command;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    public class SODespatchConfirmItemsViewModel: ViewModelScanBase
    {
        private readonly IStockService _stockSvc;
        private readonly ITransactionService _transactionSvc;

        /// <summary>
        /// Completed exactly once, either true after a successful save or false on leaving. A
        /// second result on the same source, such as a save after back-out, is ignored.
        /// </summary>
        private TaskCompletionSource<bool> _diagResult = new TaskCompletionSource<bool>();
        /// <summary>
        /// ConfirmDespatch is assigned only here, from the server setting, so scan-confirm mode,
        /// captions and transaction quantities stay fixed for the life of the page. The starting
        /// DisplayMode follows from that mode.
        /// </summary>
        public SODespatchConfirmItemsViewModel(IStockService stockService, ITransactionService transactionService)
        {
            _stockSvc = stockService;
            _transactionSvc = transactionService;

            ConfirmDespatch = AppSettings.ServerSettings.ScanConfirmDespatch;
            DisplayMode = ConfirmDespatch ? DespatchLineStatus.Confirm : DespatchLineStatus.ToDespatch;
            BackNavigationEnabled = false;
        }

        private List<SalesOrderDespatchDTO> _salesOrders;

        public List<SalesOrderDespatchDTO> SalesOrders
        {
            get => _salesOrders;
            set => SetProperty(ref _salesOrders, value);
        }
        
        private SalesOrderDespatchDTO _selectedOrder;
        public SalesOrderDespatchDTO SelectedOrder
        {
            get => _selectedOrder;
            set => SetProperty(ref _selectedOrder, value);
        }
        
        /// <summary>
        /// Holds the same list object as SelectedOrder.Lines rather than a copy, so scan increments
        /// and resets of DespatchConfirmed change the DTOs on the order itself.
        /// </summary>
        private List<SODespatchLineDTO> _lines;

        /// <summary>
        /// Builds a new BindingList on every get, so the grid only sees changes after a "Lines"
        /// notification. The items in it are still the shared DTOs. A null _lines gives an empty
        /// list. For example, a line with Allocated 5 and Picked 0 shows under both ToBePicked and
        /// NotAllocated, but a line with Allocated 5 and Picked 3 shows only under ToBePicked.
        /// </summary>
        public BindingList<SODespatchLineDTO> Lines
        {
            get
            {
                if (_lines == null) return new BindingList<SODespatchLineDTO>();

                var lines = new List<SODespatchLineDTO>();

                switch (DisplayMode)
                {
                    case DespatchLineStatus.ToDespatch:
                        lines = _lines.Where(l => l.PickedQuantity > 0).ToList();
                        break;
                    case DespatchLineStatus.ToBePicked:
                        lines = _lines.Where(x => x.AllocatedQuantity > x.PickedQuantity).ToList();
                        break;
                    case DespatchLineStatus.NotAllocated:
                        lines = _lines.Where(x => x.PickedQuantity == 0 && x.AllocatedQuantity > 0).ToList();
                        break;
                    case DespatchLineStatus.Picked:
                        lines = _lines.Where(x => x.LineConfirmed).ToList();
                        break;
                    case DespatchLineStatus.Confirm:
                        // Keeps lines that are picked but not fully confirmed. With Picked 4, a
                        // line stays visible at DespatchConfirmed 2 and drops out once it reaches
                        // 4.
                        lines = _lines.Where(x => x.DespatchConfirmed != x.PickedQuantity && x.PickedQuantity > 0)
                            .ToList();
                        break;
                    case DespatchLineStatus.All:
                    default:
                        lines = _lines;
                        break;
                }

                return new BindingList<SODespatchLineDTO>(lines);
            }
        }

        private SODespatchLineDTO _selectedLine;
        public SODespatchLineDTO SelectedLine
        {
            get => _selectedLine;
            set => SetProperty(ref _selectedLine, value);
        }

        /// <summary>
        /// Rebuilt on each get, so the second column's caption and field follow the current
        /// DisplayMode and ConfirmDespatch. RefreshPage raises this property so the grid picks up
        /// the new columns.
        /// </summary>
        public override List<DraradorGridColumnAttribute> ColumnDefinitions =>
            new List<DraradorGridColumnAttribute>
            {
                new DraradorGridColumnAttribute("Item", "ItemFull", ColumnType.String, true, true, 2d),
                new DraradorGridColumnAttribute(OrderedCaption, OrderedDataField, ColumnType.String),
                new DraradorGridColumnAttribute(DespatchedCaption, "DespatchConfirmed", ColumnType.String)
            };

        private string DespatchedCaption => !ConfirmDespatch ? "Despatched" : "Confirmed";

        private string OrderedCaption
        {
            get
            {
                switch (DisplayMode)
                {
                    case DespatchLineStatus.ToDespatch:
                    case DespatchLineStatus.Picked:
                        return !ConfirmDespatch ? "To Despatch" : "Picked";
                    case DespatchLineStatus.ToBePicked:
                    case DespatchLineStatus.NotAllocated:
                        return "Ordered";
                    case DespatchLineStatus.All:
                    default:
                        return !ConfirmDespatch ? "Ordered" : "Picked";
                }
            }
        }
        /// <summary>
        /// ToBePicked and NotAllocated fall through to the default, so they bind LineQuantity under
        /// the "Ordered" caption.
        /// </summary>
        private string OrderedDataField
        {
            get
            {
                switch (DisplayMode)
                {
                    case DespatchLineStatus.ToDespatch:
                    case DespatchLineStatus.Picked:
                        return !ConfirmDespatch ? "LineQuantity" : "PickedQuantity";
                    case DespatchLineStatus.All:
                    default:
                        return "LineQuantity";
                }
            }
        }
        private DespatchLineStatus _displayMode = DespatchLineStatus.All;
        public DespatchLineStatus DisplayMode
        {
            get => _displayMode;
            set => SetProperty(ref _displayMode, value);
        }

        public string DisplayModeName
        {
            get => DisplayMode.ToString().ToSpaceDelimitedPascal();
        }
        
        /// <summary>
        /// In scan-confirm mode, every line must have LineConfirmed. An empty list passes, because
        /// All returns true on no elements. Otherwise the only requirement is that lines are
        /// loaded.
        /// </summary>
        public bool CanConfirmAll
        {
            get
            {
                return _lines != null && (!ConfirmDespatch || _lines.All(l => l.LineConfirmed));
            }
        }
        
        private bool ConfirmDespatch { get; set; }
        
        public string ConfirmCaption
        {
            get
            {
                return !ConfirmDespatch ? "Confirm" : "Save";
            }
        }
        public override string Title
        {
            get => SelectedOrder?.DocumentNumber == null ? "SO Despatch" : 
                $"SO #{SelectedOrder.DocumentNumber} ({DisplayModeName})"; 
        }

        public ICommand SwitchDisplayModeCommand => new Command(OnSwitchDisplayMode);
        
        public ICommand CustomizeCellDisplayCommand =>
            new Command<object>(OnCustomizeCellDisplay);
        
        public ICommand ConfirmCommand => new Command(async () => await OnConfirm());

        /// <summary>
        /// Steps through the enum by its integer value. Without scan confirmation, the value wraps
        /// from above 4 back to 1, so 4 becomes 5 and then 1. With scan confirmation, it wraps from
        /// above 6 back to 4, so 6 becomes 7 and then 4.
        /// </summary>
        private void OnSwitchDisplayMode()
        {
            var next = (int) DisplayMode;
            next++;
            if (!ConfirmDespatch)
            {
                if (next > 4) next = 1;
            }
            else
            {
                if (next > 6) next = 4;
            }

            DisplayMode = (DespatchLineStatus) next;
            RefreshPage();
        }
        
        /// <summary>
        /// Formats quantity and confirmed cells with the precision GetDecimalPlaces returns for
        /// that value, so whole numbers and fractions each show their own digits. The unboxing cast
        /// requires the cell value to be a decimal.
        /// </summary>
        private void OnCustomizeCellDisplay(object sender)
        {
            var args = sender as CustomizeCellDisplayTextEventArgs;
            if (args != null)
            {
                if (args.Index.FieldName.Contains("Quantity") || args.Index.FieldName.Contains("DespatchConfirmed"))
                {
                    var value = (decimal)args.Value;
                    args.DisplayText = value.ToString(string.Format("F{0}", value.GetDecimalPlaces()));
                }
            }
        }
        
        /// <summary>
        /// Runs the whole save under the busy wrapper. A thrown exception surfaces as the given
        /// error message. It expects an order and its lines to be loaded, and builds transactions
        /// from all of _lines, not only the lines the current filter shows.
        /// </summary>
        private Task OnConfirm()
        {
            return RunAsBusyAsync(async () =>
            {
                var unpickedCnt = 0;
                if (ConfirmDespatch)
                {
                    unpickedCnt = _lines.Count(x => x.AllocatedQuantity != x.DespatchConfirmed);
                }
                else
                {
                    unpickedCnt = _lines.Count(x => x.AllocatedQuantity != x.PickedQuantity);
                }
                // The unpicked prompt appears only when scan confirmation is off. Answering NO
                // returns before any server call, so nothing is saved.
                if (!ConfirmDespatch && unpickedCnt > 0)
                {
                    if (!await DialogService.ShowConfirmDialog($"There are {unpickedCnt} unpicked lines on this order. Continue?", "Unpicked", "YES", "NO"))
                        return;
                }

                // One server-side timestamp is taken once and shared by every transaction in this
                // save.
                var currentDateTime = await ServerSettingsSvc.GetServerDateTimeAsync();

                //Create Transactions List
                var transList = _lines.Select(line => CreateTransaction(line, currentDateTime)).ToList();

                //insert list of transactions
                var trans = await _transactionSvc.InsertListAsync(transList);
                var insertResult = trans.Any();
                // The update counts as successful only if the call reports more than zero affected
                // rows for the order's batch reference.
                var updateResult =
                    await _transactionSvc.UpdateBatchAsync(SelectedOrder.BatchReference, true) > 0;
                // Success requires both a non-empty insert result and at least one batch row
                // updated; otherwise a message is shown, and inserted transactions clear the page.
                if (insertResult && updateResult)
                {
                    DialogService.ShowToast($"Order #{SelectedOrder.DocumentNumber} despatched");
                    CleanPage();   
                    // Completes the task returned by GetValue with true. TrySetResult ignores this
                    // if the source is already completed.
                    _diagResult.TrySetResult(true);
                }
                else
                {
                    await DialogService.ShowDialog(insertResult
                        ? "Despatch transactions were saved but the batch was not updated."
                        : "No despatch transactions were saved.", "Despatch", "OK");
                    // When nothing was inserted, the lines stay loaded so the user can try again.
                    if (insertResult) CleanPage();
                }

            }, errorMsg: "Error confirming despatch.");
        }
        
        /// <summary>
        /// In scan-confirm mode, any line with a confirmed quantity triggers a prompt. Answering NO
        /// leaves the page and the pending result untouched. Answering YES zeroes DespatchConfirmed
        /// on every line, which also clears it on the order's DTOs because the list is shared.
        /// </summary>
        protected override async Task OnBack()
        {
            if (ConfirmDespatch)
            {
                var cnt = _lines?.Count(x => x.DespatchConfirmed > 0) ?? 0;
                if (cnt > 0)
                {
                    if (!await DialogService.ShowConfirmDialog(
                        $"Exit without saving {cnt} confirmed lines?",
                        "Confirm", "YES", "NO"))
                        return;

                    _lines.ForEach(l => l.DespatchConfirmed = 0);
                }
            }
            _diagResult.TrySetResult(false);
        }
        
        /// <summary>
        /// Callers await this task until the page either saves successfully (true) or is left
        /// (false).
        /// </summary>
        public Task<bool> GetValue()
        {
            return _diagResult.Task;
        }

        /// <summary>
        /// Clears the loaded order. SalesOrders and SelectedOrder raise their own notifications
        /// through SetProperty, but _lines is a plain field, so "Lines" must be raised by hand for
        /// the grid to empty.
        /// </summary>
        private void CleanPage()
        {
            _lines = null;
            SalesOrders = null;
            SelectedOrder = null;
            OnPropertyChanged("Lines");
        }
        
        /// <summary>
        /// Builds one despatch transaction for a line, with the unused foreign keys set to zero.
        /// The quantity depends on the mode: with Picked 5 and DespatchConfirmed 3, scan-confirm
        /// mode records 3, otherwise 5.
        /// </summary>
        private TransactionDTO CreateTransaction(SODespatchLineDTO line, DateTime currentDateTime)
        {
            return new TransactionDTO()
            {
                UserID = AppSettings.DeviceUser.Id,
                AnalysisID = 0,
                BatchReference = SelectedOrder.BatchReference,
                StockItemID = line.ItemID,
                WarehouseID = line.WarehouseID,
                WarehouseItemID = line.WarehouseItemID,
                BinItemID = 0,
                InternalAreaID = 0,
                PurchaseOrderLineID = 0,
                SalesOrderLineID = line.SOPOrderReturnLineID,
                PurchaseOrderID = 0,
                SalesOrderID = SelectedOrder.SOPOrderReturnId,
                Confirmed = false,
                Quantity = ConfirmDespatch ? line.DespatchConfirmed : line.PickedQuantity,
                ShortFall = line.BackOrderQuantity,
                StockLevel = line.StockLevel,
                TransactionDate =  currentDateTime,
                Reference = SelectedOrder.DocumentNumber,
                TranDescription = TransactionType.Despatch.ToString().ToSpaceDelimitedPascal(),
                SOPAllocationLineID = 0,
                TransactionTypeID = (long)TransactionType.Despatch,
                SupplierID = 0,
                CustomerID = SelectedOrder.CustomerId
            };
        }
        
        /// <summary>
        /// Lines, captions, columns and CanConfirmAll are all computed on read, so each must be
        /// re-notified after a mode switch, a scan or a load.
        /// </summary>
        private void RefreshPage()
        {
            OnPropertyChanged("Title");
            OnPropertyChanged("Lines");
            OnPropertyChanged("SelectedLine");
            OnPropertyChanged("CanConfirmAll");
            OnPropertyChanged("DisplayModeName");
            OnPropertyChanged("ColumnDefinitions");
        }
        #region Basic Scanning
        /// <summary>
        /// A null search result returns silently. A result with no stock item raises an alert
        /// unless the search flagged AbortScan.
        /// </summary>
        protected override Task OnScanAsync(object source, ScanResult result)
        {


            return RunAsBusyAsync(async () =>
                {
                    //Use the Stock Search to find the desired stock item. 
                    var scannedItem =
                        await _stockSvc.CentralizedStockSearchAsync(result);
                    if (scannedItem?.StockItem == null)
                    {
                        if (scannedItem != null && !scannedItem.AbortScan)
                        {
                            Sounds.Alert();
                            await DialogService.ShowDialog("Scanned item not found.", "Search", "OK");
                        }

                        return;
                    }

                    // Matches only against the filtered Lines, so an item hidden by the current
                    // DisplayMode reports "Nothing to pick". When several lines share the item,
                    // the first line without LineConfirmed is preferred, otherwise the first
                    // match.
                    var lines = Lines.Where(l => l.ItemID == scannedItem.StockItem.ItemID).ToList();
                    var line = lines.Count > 1 && lines.Any(l => !l.LineConfirmed) ? lines.FirstOrDefault(l => !l.LineConfirmed) : lines.FirstOrDefault();

                    if (line != null)
                    {
                        //Found a line
                        Sounds.Found();
                        SelectedLine = line;
                        // Rejects a scan that would exceed the picked quantity. With Picked 6 and
                        // DespatchConfirmed 4, a multiplier of 3 gives 7, which is over-despatch.
                        // A multiplier of 2 reaches 6, and the next scan then reports the item
                        // fully despatched.
                        if (line.DespatchConfirmed >=line.PickedQuantity)
                        {
                            Sounds.Alert();
                            await DialogService.ShowDialog("Item is fully despatched", "Despatch", "OK");
                            return;
                        } 
                        
                        if (line.DespatchConfirmed + scannedItem.StockItem.Multiplier >
                            line.PickedQuantity)
                        {
                            Sounds.Alert();
                            await DialogService.ShowDialog("Over despatch on this item", "Despatch", "OK");
                            return;
                        }
                        
                        line.DespatchConfirmed += scannedItem.StockItem.Multiplier;
                        
                        RefreshPage();
                    }
                    else
                    {
                        Sounds.Alert();
                        await DialogService.ShowDialog("Nothing to pick for this item.", Title, "OK");
                    }
                }
            );
        }
        #endregion

        /// <summary>
        /// A non-null order becomes the selected order, its lines are loaded and the page
        /// refreshes. A null order goes through OnBack, which completes the pending result with
        /// false.
        /// </summary>
        private Task LoadSelectedOrder(SalesOrderDespatchDTO salesOrder)
        {
            if (salesOrder != null)
            {
                SelectedOrder = salesOrder;
                _lines = SelectedOrder.Lines;
                RefreshPage();
                return Task.CompletedTask;
            }
            else
            {
                return OnBack();
            }
        }
        
        /// <summary>
        /// Navigation data that is not a SalesOrderDespatchDTO loads nothing, and the page stays
        /// empty.
        /// </summary>
        public override Task InitializeAsync(object data)
        {
            return RunAsBusyAsync(() =>
            {
                var salesOrder = data as SalesOrderDespatchDTO;
                if (salesOrder != null)
                {
                    return LoadSelectedOrder(salesOrder);
                }
                return Task.CompletedTask;
            });
        }
    }
}
