/*
 * Runs a purchase-order goods-in screen. A barcode scan, or a lookup by code or description,
 * resolves a stock item. The code then picks a warehouse and bin and shows stock and on-order
 * figures, and the entered delivered quantity is written as a transaction tagged with this
 * screen's batch reference. IssueMode serves as the screen state: it switches the finish button
 * between finishing the batch, cancelling the current item and deleting an item already counted.
 * _noOfLines follows the batch size through each clear and upsert. Finishing commits the batch,
 * deletes it or navigates back, and a commit or delete starts a new batch reference.
 */
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.ViewModels.Modal;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.ViewModels.PurchaseOrders
{
    /// <summary>
    /// Scan-driven view model that keeps one open batch per instance; ScannedItem is non-null only
    /// between a resolved scan and the next ClearPage.
    /// </summary>
    public class POItemsViewModel : ViewModelScanBase
    {
        private readonly IStockService _stockSvc;
        private readonly IBinService _binSvc;
        private readonly ITransactionService _transactionSvc;
        private readonly IWarehouseService _warehouseSvc;

        /// <summary>
        /// Backing field for ScannedItem; writing it directly skips the SetProperty call the
        /// property makes.
        /// </summary>
        public StockItemDetailDTO _scannedItem;
        private decimal _deliveredQty;
        private bool _isDeliveredFocused;
        /// <summary>
        /// GUID string keying every transaction, clear and already-counted query of the current
        /// batch; replaced after a batch is saved or deleted.
        /// </summary>
        private string _batchReference;
        /// <summary>
        /// Count of lines in the current batch: lowered by the rows ClearTransactionsAsync reports
        /// and raised by one for each upsert that returns a result.
        /// </summary>
        private long _noOfLines;
        private string _finishCaption;
        private Color _finishColor;

        /// <summary>
        /// Quantity already recorded in this batch for the scanned item and bin, loaded in
        /// OnScanAsync; a positive value selects F8 mode, and OnFinish offers deletion only when it
        /// is nonzero.
        /// </summary>
        public decimal _alreadyCounted;
        /// <summary>
        /// Warehouse, warehouse item and bin item ids are filled during a scan and copied into the
        /// transaction built in OnDelivered.
        /// </summary>
        public long _warehouseId;
        public long _warehouseItemId;
        public long _binItemId;
        public string _binName;        

        /// <summary>
        /// The screen starts in F13 mode, where the finish button ends the whole batch.
        /// </summary>
        private StockIssueMode _issueMode = StockIssueMode.F13;
        private string _stockQty;
        private string _onOrder;
        private SupplierDTO _supplier;

        public SupplierDTO Supplier
        {
            get
            {
                return _supplier;
            }
            set
            {
                SetProperty(ref _supplier, value);
                // Title is derived from Supplier, so its change is raised here to refresh the
                // bound title.
                OnPropertyChanged("Title");
            }
        }

        public decimal DeliveredQty
        {
            get
            {
                return _deliveredQty;
            }
            set
            {
                SetProperty(ref _deliveredQty, value);
            }
        }

        public bool IsDeliveredFocused
        {
            get
            {
                return _isDeliveredFocused;
            }
            set
            {
                SetProperty(ref _isDeliveredFocused, value);
            }
        }

        public StockItemDetailDTO ScannedItem
        {
            get
            {
                return _scannedItem;
            }
            set
            {
                SetProperty(ref _scannedItem, value);
            }
        }

        public string FinishCaption
        {
            get
            {
                return _finishCaption;
            }
            set
            {
                SetProperty(ref _finishCaption, value);
            }
        }

        public string StockQty
        {
            get
            {
                return _stockQty;
            }
            set
            {
                SetProperty(ref _stockQty, value);
            }
        }

        public string OnOrder
        {
            get
            {
                return _onOrder;
            }
            set
            {
                SetProperty(ref _onOrder, value);
            }
        }

        public string BinName
        {
            get
            {
                return _binName;
            }
            set
            {
                SetProperty(ref _binName, value);
            }
        }


        public StockIssueMode IssueMode
        {
            get
            {
                return _issueMode;
            }
            set
            {
                SetProperty(ref _issueMode, value);

                // The setter reruns this switch even when the value is unchanged, so setting F13
                // again rebuilds the caption from the current count: with _noOfLines 3 it reads
                // "Finish 3 Lines", with 0 just "Finish". Modes other than the three listed leave
                // colour and caption as they were.
                switch (_issueMode)
                {
                    case StockIssueMode.F13:
                        FinishColor = (Color)Application.Current.Resources["AppBlue"];
                        FinishCaption = _noOfLines > 0 ? $"Finish {_noOfLines} Lines" : $"Finish";
                        break;
                    case StockIssueMode.F9:
                        FinishColor = (Color)Application.Current.Resources["AppRed"];
                        FinishCaption = "Cancel Item";
                        break;
                    case StockIssueMode.F8:
                        FinishColor = (Color)Application.Current.Resources["AppRed"];
                        FinishCaption = "Delete Item";
                        break;
                    default:
                        break;
                }
            }
        }

        public Color FinishColor
        {
            get
            {
                return _finishColor;
            }
            set
            {
                SetProperty(ref _finishColor, value);
            }
        }

        /// <summary>
        /// Falls back to a generic title until InitializeAsync supplies a SupplierDTO.
        /// </summary>
        public override string Title => Supplier != null ? "PO: " + Supplier.SupplierAccountShortName : "Purchase Order";

        public POItemsViewModel(IStockService stockService, IBinService binService, ITransactionService transactionService, IWarehouseService warehouseService)
        {
            this._stockSvc = stockService;
            this._binSvc = binService;
            this._transactionSvc = transactionService;
            this._warehouseSvc = warehouseService;
            this._supplier = null;
            // Each instance opens its own batch, so lines from separate visits to this screen are
            // not mixed.
            this._batchReference = Guid.NewGuid().ToString();
            this._finishCaption = "Finish";
            this._finishColor = (Color)Application.Current.Resources["AppBlue"];
            this.BackNavigationEnabled = false;
        }

        /// <summary>
        /// Each get builds a new Command around the handler; the command objects hold no state of
        /// their own.
        /// </summary>
        public ICommand ItemCodeTappedCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await OnStockItemLookup(StockSearchMode.ByCode);
                });
            }
        }

        public ICommand ItemDescriptionTappedCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await OnStockItemLookup(StockSearchMode.ByDescription);
                });
            }
        }

        public ICommand DeliveredFocusedCommand
        {
            get
            {
                return new Command(() =>
                {
                    OnDeliveredFocused(true);
                });
            }
        }

        public ICommand DeliveredUnfocusedCommand
        {
            get
            {
                return new Command(() =>
                {
                    OnDeliveredFocused(false);
                });
            }
        }

        public ICommand DeliveredCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await OnDelivered();
                });
            }
        }

        public ICommand FinishCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await OnFinish();
                });
            }
        }

        /// <summary>
        /// Feeds the chosen item's ItemID into OnScanAsync as a StockSearch scan, so a lookup and a
        /// barcode take the same path. A null lookup result does nothing, and any exception is
        /// shown as an error dialog rather than propagated.
        /// </summary>
        private async Task OnStockItemLookup(StockSearchMode searchMode)
        {
            try
            {
                var result = await GetStockItemFromLookup(searchMode);
                if (result != null)
                {
                    await OnScanAsync(this, new ScanResult(null, result.ItemID.ToString(), ScanInputType.StockSearch));
                }
            }
            catch (Exception ex)
            {
                await DialogService.ShowDialog(ex.GetErrorMessage(), "Error", "OK");
            }
        }

        /// <summary>
        /// Mirrors the entry's focus into IsDeliveredFocused so the view and the view model agree
        /// on which field has focus.
        /// </summary>
        private void OnDeliveredFocused(bool focused)
        {
            IsDeliveredFocused = focused;
        }

        /// <summary>
        /// Replaces rather than adds: it first clears any lines this batch holds for the current
        /// bin item, then writes one new line with DeliveredQty. It does nothing when no item is
        /// scanned and always clears the page after a write attempt.
        /// </summary>
        private Task OnDelivered()
        {
            return RunAsBusyAsync(async () =>
            {
                if (ScannedItem != null)
                {
                    long existingLine = _noOfLines;
                    int clearedResult = await _transactionSvc.ClearTransactionsAsync(_binItemId,_batchReference);
                    // Example: with 4 lines, clearing 1 earlier line for this bin item leaves 3,
                    // and a successful upsert brings it back to 4, so re-entering a quantity does
                    // not inflate the count.
                    _noOfLines = existingLine - clearedResult;
                    var tran = new TransactionDTO
                    {
                        UserID = AppSettings.DeviceUser.Id,
                        TransactionTypeID = (long)TransactionType.PurchaseOrder,
                        TranDescription = "Purchase Order",
                        StockItemID = ScannedItem.ItemID,
                        WarehouseID = _warehouseId,
                        WarehouseItemID = _warehouseItemId,
                        NewBin = _binName,
                        BinItemID = _binItemId,
                        LotNumber = "",
                        Quantity = DeliveredQty,
                        StockLevel = await _stockSvc.GetStockLevelFromID(ScannedItem.ItemID),
                        BatchReference = _batchReference,
                        TransactionDate = await ServerSettingsSvc.GetServerDateTimeAsync(),
                        Reference = ScannedItem.PartNumber,
                        SupplierID = _supplier.ID
                    };

                    // The count rises only when UpsertAsync returns a non-null result; the page is
                    // cleared either way, so the entered quantity is gone even when nothing was
                    // saved.
                    var success = await _transactionSvc.UpsertAsync(tran);
                    if (success != null)
                    {
                        _noOfLines++;
                        // This sets the field, not the property; the visible caption is rebuilt
                        // from _noOfLines when ClearPage sets IssueMode back to F13.
                        _finishCaption = "Finish  (" + _noOfLines.ToString() + ")";
                        tran = null;
                    }
                    ClearPage();
                }
            });
        }

        /// <summary>
        /// Commits the batch only when it holds lines, then resets the counter to zero in both
        /// cases.
        /// </summary>
        private async Task SaveBatch()
        {
            if (_noOfLines > 0)
            {
                await _transactionSvc.UpdateBatchAsync(_batchReference,true);
            }
            _noOfLines = 0;
        }


        /// <summary>
        /// Acts on the button according to IssueMode: F8 deletes the scanned item's lines, F9
        /// discards the unsaved item, and F13 closes out the whole batch.
        /// </summary>
        private Task OnFinish()
        {
            return RunAsBusyAsync(async () =>
            {
                if (IssueMode == StockIssueMode.F8)
                {
                    // In F8 mode with nothing already counted, pressing the button does nothing.
                    if (_alreadyCounted != 0)
                    {
                        if (await DialogService.ShowConfirmDialog("Delete this item from the batch?", "Delete Item?", "YES", "NO"))
                        {
                            long existingLine = _noOfLines;
                            int clearedResult = await _transactionSvc.ClearTransactionsAsync(_binItemId,_batchReference);
                            _noOfLines = existingLine - clearedResult;
                            ClearPage();
                        }
                    }
                }
                else if (IssueMode == StockIssueMode.F9)
                {
                    // No transaction is written in F9 mode; the scanned item is simply dropped
                    // from the page.
                    ClearPage();
                    return;
                }
                else
                {
                    // Declining the save prompt leads to a second prompt to delete; declining both
                    // leaves the batch open with its lines intact. An empty batch instead
                    // navigates back.
                    if (_noOfLines > 0)
                    {
                        if (await DialogService.ShowConfirmDialog(
                            "Confirm Batch? There are " + _noOfLines.ToString() + " items in this Batch.",
                            "Save Batch?", "YES", "NO"))
                        {
                            await SaveBatch();
                            IssueMode = StockIssueMode.F13;
                            ClearPage();
                            // A fresh reference is created after the save so later lines start a
                            // new batch instead of joining the committed one.
                            _batchReference = Guid.NewGuid().ToString();
                        }
                        else if (await DialogService.ShowConfirmDialog(
                            "Do you want to delete this batch? There are " + _noOfLines.ToString() + " items in this Batch.",
                            "Delete Batch?", "YES", "NO"))
                        {
                            await _transactionSvc.DeleteBatchAsync(_batchReference);
                            IssueMode = StockIssueMode.F13;
                            _batchReference = Guid.NewGuid().ToString();
                        }
                    }
                    else
                    {
                        await OnBack();
                    }

                }
            });
        }

        /// <summary>
        /// Builds the full item detail for a search result. If the search found no stock item, the
        /// barcode is tried as a bin code, and a bin lookup that yields nothing sets AbortScan so
        /// no not-found dialog follows. Details are loaded for the user's default warehouse and
        /// merged with the found item by CopyFromStockItem.
        /// </summary>
        private async Task<StockItemDetailDTO> FetchStockItemDetailAsync(
            ScannedItemDetailsDTO scannedItem)
        {
            if (scannedItem.StockItem == null)
            {
                bool isBinCode = await _stockSvc.IsBinCodeAsync(scannedItem.ScannedBarcode);
                if (isBinCode)
                {
                    var binItemID = await BinScanCheckLookup(scannedItem.ScannedBarcode);
                    if (binItemID.HasValue)
                    {
                        scannedItem.StockItem = await _stockSvc.GetStockItemFromBinItemIdAsync(binItemID.Value);
                        if (scannedItem.StockItem != null)
                            scannedItem.StockItemFoundFromGS1 = false;
                    }
                    else
                    {
                        scannedItem.AbortScan = true;
                    }
                }
            }

            // A "not found" alert plays only when the scan was not deliberately aborted during the
            // bin lookup.
            if (scannedItem == null || scannedItem.StockItem == null)
            {
                if (scannedItem != null && !scannedItem.AbortScan)
                {
                    Sounds.Alert();
                    await DialogService.ShowDialog("Scanned Item Not Found.", "Search", "OK");
                }
                return null;
            }

            var stockItemDTO = await _stockSvc.GetItemDetailsByIdAsync(scannedItem.StockItem.ItemID, AppSettings.DeviceUser.DefaultWarehouseId);
            return stockItemDTO.CopyFromStockItem(scannedItem.StockItem);
        }

        /// <summary>
        /// Resolves a scan into the page state: item, warehouse, bin, stock and on-order figures,
        /// and the mode chosen from what this batch already holds. Any exception restores the
        /// previous IssueMode before it is rethrown.
        /// </summary>
        protected override Task OnScanAsync(object source, ScanResult result)
        {
            return RunAsBusyAsync(async () =>
            {
                StockIssueMode prevIssueMode = IssueMode;

                try
                {
                    var scannedItem = await _stockSvc.CentralizedStockSearchAsync(result);

                    if (scannedItem == null || scannedItem.StockItem == null)
                    {
                        if (scannedItem != null && !scannedItem.AbortScan)
                        {
                            Sounds.Alert();
                            await DialogService.ShowDialog("Scanned Item Not Found.", "Search", "OK");
                        }
                        return;
                    }

                    ScannedItem = await FetchStockItemDetailAsync(scannedItem);

                    // A DefaultWarehouseId of 0 means the user has no default, so the warehouse is
                    // picked from a popup.
                    if (AppSettings.DeviceUser.DefaultWarehouseId != 0)
                        _warehouseId = AppSettings.DeviceUser.DefaultWarehouseId;
                    else
                    {
                        var warehouseData = await ShowWarehouseSearchPopup();
                        _warehouseId = warehouseData.WarehouseID;
                    }

                    _warehouseItemId = await _warehouseSvc.GetWareHouseItemIDFromItemID(ScannedItem.ItemID, _warehouseId, AppSettings.DeviceUser.AllWarehouses, AppSettings.DeviceUser.Id);

                    // A bin is chosen only when the server setting is off; otherwise _binItemId
                    // and BinName keep the values they already held.
                    if (!AppSettings.ServerSettings.HoldGoodsRecevedForPutAway)
                    {
                        var deliverTo = await SelectBinAsync(scannedItem.StockItem, _warehouseItemId);
                        if (deliverTo != null)
                        {
                            _binItemId = deliverTo.BinItemID;
                            BinName = deliverTo.BinName;
                        }

                        EnableScanner();
                    }

                    StockQty = System.Convert.ToString(await _stockSvc.GetStockLevelFromID(ScannedItem.ItemID));
                    OnOrder = System.Convert.ToString(await _stockSvc.GetStockItemOnOrderQtyAsync(ScannedItem.ItemID, _warehouseId));

                    _alreadyCounted = await _stockSvc.GetAlreadyCountedAsync(_batchReference, ScannedItem.ItemID, _binItemId);
                    // Example: if this batch already holds 5 for the item and bin, DeliveredQty
                    // shows 5 and the button offers "Delete Item"; with nothing counted, the
                    // button offers "Cancel Item" and focus moves to the quantity entry.
                    if (_alreadyCounted > 0)
                    {
                        DeliveredQty = _alreadyCounted;
                        IssueMode = StockIssueMode.F8;
                    }
                    else
                    {
                        IssueMode = StockIssueMode.F9;
                        IsDeliveredFocused = true;
                    }
                    scannedItem = null;
                }
                catch
                {
                    IssueMode = prevIssueMode;
                    throw;
                }                
            });
        }

        /// <summary>
        /// Turns the warehouse popup into an awaitable task through a TaskCompletionSource. The
        /// async lambda runs without being awaited, and the returned task completes once the popup
        /// view model yields a value and the popup has closed.
        /// </summary>
        private Task<WarehouseDTO> ShowWarehouseSearchPopup()
        {
            TaskCompletionSource<WarehouseDTO> diagResult = new TaskCompletionSource<WarehouseDTO>();

            new Action(async () =>
            {
                IsBusy = true;
                try
                {
                    SelectWarehouseViewModel vm = AppContainer.Resolve<SelectWarehouseViewModel>();
                    await NavigationService.NavigateToPopupAsync<SelectWarehouseViewModel>(vm);
                    // Busy is cleared as soon as the popup is shown so the user can interact with
                    // it while GetValue is awaited.
                    IsBusy = false;

                    var result = await vm.GetValue();
                    await NavigationService.NavigateBackPopupAsync();
                    diagResult.SetResult(result);
                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(ex.Message, Title, "OK");
                    IsBusy = false;
                }
            })();

            return diagResult.Task;
        }

        /// <summary>
        /// Returns the bin to deliver into, or null when the user cancels the multi-bin picker or
        /// the item has no bins.
        /// </summary>
        private async Task<BinItemDTO> SelectBinAsync(StockItemDTO stockItem, long? warehouseItemId)
        {
            var bins = await _binSvc.GetStockBins(stockItem.ItemID, _warehouseItemId);

            // Prompt for bin if multiple bins are available. If only one bin, there is no need to prompt, just use the one
            if (bins.Count > 1)
            {
                var binPageDataDTO = new BinSelectPageDataDTO
                {
                    BinItems = bins,
                    StockItem = stockItem,
                    ShowBinQty = true,
                    Title = "Goods In",
                    TitleColor = Color.Black.ToHex()
                };

                // If the picker is cancelled, control falls through to the final return null.
                var deliverTo = await GetBinFromBinSelectLookup(binPageDataDTO);
                if (deliverTo != null)
                {
                    return deliverTo;
                }
            }
            else if (bins.Count == 1)
            {
                return bins.First();
            }
            else
            {
                // With zero bins an error sound and a dialog are produced, and the caller keeps
                // its earlier bin values.
                Sounds.Error();
                await DialogService.ShowDialog("The selected item has no bins in the current warehouse.", Title, "OK");
            }

            return null;
        }

        /// <summary>
        /// Resets only the per-item display; the batch reference, line count and bin item id
        /// survive. Setting IssueMode to F13 also restores the blue finish colour and the
        /// line-count caption.
        /// </summary>
        private void ClearPage()
        {
            DeliveredQty = 0;
            ScannedItem = null;
            OnOrder = string.Empty;
            StockQty = string.Empty;
            BinName = string.Empty;
            IssueMode = StockIssueMode.F13;
        }

        /// <summary>
        /// Only a SupplierDTO passed as data sets Supplier; any other value leaves it null and the
        /// title generic.
        /// </summary>
        public override Task InitializeAsync(object data)
        {
            return RunAsBusyAsync(() =>
            {
                var supplier = data as SupplierDTO;

                if (supplier != null)
                {
                    this.Supplier = supplier;
                }
                return Task.CompletedTask;
            });
        }

    }
}
