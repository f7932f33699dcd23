/*
 * Drives a page that records internal stock issues or returns into one batch, identified by a GUID
 * created in the constructor. InitializeAsync supplies the page mode, colour, date, area, analysis
 * and warehouse. A scan or lookup then resolves a stock item and a bin item, loads the quantity
 * this batch already holds for them, and switches IssueMode. PickStockAsync replaces any existing
 * transaction for that bin item with one for the entered quantity, and _noOfLines counts the lines
 * the batch holds. The Finish button follows IssueMode: it cancels the item, deletes it, or
 * confirms or deletes the whole batch before leaving.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.ViewModels.Modal;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.IssueReturn
{
    public class StockIssueReturnViewModel : ViewModelScanBase
    {
        #region private readonly fields

        private readonly IStockService _stockSvc;
        private readonly IBinService _binSvc;
        private readonly ITransactionService _transactionSvc;

        #endregion

        #region private fields

        /// <summary>
        /// Nullable backing field. PageMode's getter reads .Value, so it throws until
        /// InitializeAsync or the setter assigns a mode.
        /// </summary>
        private IssueReturnPageMode? _pageMode;
        private DateTime _issueDate;
        private InternalAreaDTO _internalArea;
        private AnalysisDTO _analysis;
        private WarehouseDTO _warehouse;
        private StockItemDTO _stockItem;
        private BinItemDTO _binItem;
        private decimal? _onOrderQty;
        private string _supplierPartRef;
        /// <summary>
        /// Fetched is the idle state with no item loaded. UpdateAlreadyIssued sets Issue or Delete
        /// after each successful scan.
        /// </summary>
        private StockIssueMode _issueMode = StockIssueMode.Fetched;
        /// <summary>
        /// Quantity this batch already holds for the current stock item and bin.
        /// DeleteFromBatchAsync proceeds only when it is non-zero.
        /// </summary>
        private decimal _alreadyIssued;
        /// <summary>
        /// Identifies this page's batch to the transaction service. It is set once in the
        /// constructor, so every insert, clear, update and delete targets the same batch.
        /// </summary>
        private string _batchReference;
        private string _finishCaption;
        private decimal? _pickCount;
        private Color _pageColor;
        private Color _finishColor;
        private Color _pickCountColor;
        private bool _isPickFocused;
        /// <summary>
        /// Running count of transaction lines in the batch. Each successful insert adds one,
        /// ClearTransactionsAsync subtracts the number it removed, and UpdateBatchAsync resets it.
        /// OnFinishAsync uses it to choose between confirming the batch and simply going back.
        /// </summary>
        private long _noOfLines;
        #endregion

        #region public properties

        public IssueReturnPageMode PageMode
        {
            get => _pageMode.Value;
            set => SetProperty(ref _pageMode, value);
        }

        /// <summary>
        /// The setter also restyles the Finish button. Fetched shows "Finish N Lines" from the
        /// current _noOfLines, Issue offers to cancel the item, and Delete highlights the pick
        /// count and offers to delete it. The switch runs on every assignment, so setting Fetched
        /// again refreshes the line count in the caption.
        /// </summary>
        public StockIssueMode IssueMode
        {
            get => _issueMode;
            set
            {
                SetProperty(ref _issueMode, value);
                switch (_issueMode)
                {
                    case StockIssueMode.Fetched:
                        PickCountColor = Color.Default;
                        // Only Fetched restores FinishColor. In Issue and Delete the button keeps
                        // the red that OnScanAsync sets.
                        FinishColor = PageColor;
                        FinishCaption = $"Finish {_noOfLines} Lines";
                        break;
                    case StockIssueMode.Issue:
                        PickCountColor = Color.Default;
                        FinishCaption = "Cancel Item";
                        break;
                    case StockIssueMode.Delete:
                        PickCountColor = (Color)Application.Current.Resources["AppAzure"];
                        FinishCaption = "Delete Item";
                        break;
                    default:
                        break;
                }
            }
        }

        public DateTime IssueDate
        {
            get => _issueDate;
            set => SetProperty(ref _issueDate, value);
        }

        public StockItemDTO StockItem
        {
            get => _stockItem;
            set => SetProperty(ref _stockItem, value);
        }

        public InternalAreaDTO InternalArea
        {
            get => _internalArea;
            set => SetProperty(ref _internalArea, value);
        }

        public AnalysisDTO Analysis
        {
            get => _analysis;
            set => SetProperty(ref _analysis, value);
        }
        
        public WarehouseDTO Warehouse
        {
            get => _warehouse;
            set => SetProperty(ref _warehouse, value);
        }

        public BinItemDTO BinItem
        {
            get => _binItem;
            set => SetProperty(ref _binItem, value);
        }

        public decimal? OnOrderQty
        {
            get => _onOrderQty;
            set => SetProperty(ref _onOrderQty, value);
        }

        public string SupplierPartRef
        {
            get => _supplierPartRef;
            set => SetProperty(ref _supplierPartRef, value);
        }

        public decimal? PickCount
        {
            get => _pickCount;
            set => SetProperty(ref _pickCount, value);
        }

        /// <summary>
        /// Title is computed from InternalArea and IssueDate, so OnAreaSelect and InitializeAsync
        /// raise its change notification themselves after assigning those values.
        /// </summary>
        public override string Title => InternalArea != null && IssueDate != null ? InternalArea.InternalAreaName + " " + IssueDate.ToShortDateString() : string.Empty;

        public Color PickCountColor
        {
            get => _pickCountColor;
            set => SetProperty(ref _pickCountColor, value);
        }

        public bool IsPickFocused
        {
            get => _isPickFocused;
            set => SetProperty(ref _isPickFocused, value);
        }

        /// <summary>
        /// Besides storing the colour, the setter applies it to the navigation bar and the Finish
        /// button.
        /// </summary>
        public Color PageColor
        {
            get => _pageColor;
            set
            {
                SetProperty(ref _pageColor, value);
                BarBackgroundColor = FinishColor = _pageColor;
            }
        }

        public Color FinishColor
        {
            get => _finishColor;
            set => SetProperty(ref _finishColor, value);
        }

        public string FinishCaption
        {
            get => _finishCaption;
            set => SetProperty(ref _finishCaption, value);
        }

        /// <summary>
        /// Set only by InitializeAsync. When it is non-empty, it is used instead of the supplier
        /// part number as each transaction's Reference.
        /// </summary>
        public string AdditionalReference { get; private set; }

        #endregion

        #region constructors

        public StockIssueReturnViewModel(IStockService stockService, IBinService binService, ITransactionService transactionService)
        {
            _stockSvc = stockService;
            _binSvc = binService;
            _transactionSvc = transactionService;
            // A fresh GUID for each view-model instance, so every opening of the page starts its
            // own batch.
            _batchReference = Guid.NewGuid().ToString();
            _finishCaption = "Finish";
            // The page is left through OnFinishAsync, which calls OnBack only once the batch is
            // saved or holds no lines.
            BackNavigationEnabled = false;
        }

        #endregion

        #region commands

        /// <summary>
        /// Both lookup commands send the picked item through OnScanAsync as a stock-code scan.
        /// </summary>
        public ICommand ItemCodeTappedCommand => new Command(async () => await OnStockItemLookup(StockSearchMode.StockCode));
        public ICommand ItemDescriptionTappedCommand => new Command(async () => await OnStockItemLookup(StockSearchMode.StockDescription));
        public ICommand AreaSelectCommand => new Command(OnAreaSelect);
        public ICommand ClearPageCommand => new Command(ClearPage);
        public ICommand PickStockCommand => new Command(PickStockAsync);
        public ICommand BarcodeCaptureCommand => new Command(OnBarcodeCapture);
        public ICommand BinSearchCommand => new Command(OnBinSearch);
        public ICommand PickUnfocusedCommand => new Command(OnPickUnfocused);
        public ICommand FinishCommand => new Command(OnFinishAsync);

        #endregion

        #region private methods

        /// <summary>
        /// A cancelled lookup clears StockItem only; the bin item, pick count and IssueMode stay as
        /// they were.
        /// </summary>
        private async Task OnStockItemLookup(StockSearchMode searchMode)
        {
            if (IsBusy)
            {
                return;
            }

            var stockItem = await GetStockItemFromLookup(searchMode);
            if (stockItem != null)
            {
                await OnScanAsync(this, new ScanResult(null, stockItem.ItemID.ToString(), ScanInputType.StockCode));
            }
            else
            {
                StockItem = null;
            }
        }

        /// <summary>
        /// Opens the area selection modal and applies its result. The header fields, and the
        /// batch's date, area and analysis on the server, change only when HasChanges is set. If
        /// the server update fails, the error is reported but the local values stay changed. If the
        /// modal returned a transaction item with a bin item id, that id is scanned as a stock code
        /// so the item loads for editing.
        /// </summary>
        private async void OnAreaSelect()
        {
            var pageData = await AreaSelectAsync();
            if (pageData != null)
            {
                if (pageData.HasChanges)
                {
                    InternalArea = pageData.InternalArea;
                    Analysis = pageData.Analysis;
                    Warehouse = pageData.Warehouse;
                    IssueDate = pageData.IssueDate;
                    OnPropertyChanged(nameof(Title));
                    try
                    {
                        await _transactionSvc.UpdateBatchDetailsAsync(_batchReference, IssueDate, InternalArea.InternalAreaID, Analysis?.ID);
                    }
                    catch (Exception ex)
                    {
                        Sounds.Error();
                        await DialogService.ShowDialog($"Error updating Batch: {ex.GetErrorMessage()}", "Error");
                    }
                }
                // When TransactionItem is null, the lifted comparison is false, so no scan is
                // made.
                if (pageData.TransactionItem?.BinItemId > 0)
                {
                    await OnScanAsync(this, new ScanResult(ToString(), pageData.TransactionItem.BinItemId.ToString(), ScanInputType.StockCode));
                }
            }            
        }

        /// <summary>
        /// Wraps the modal in a Task. The lambda opens IssueReturnSelectViewModel with the current
        /// header and batch reference, awaits vm.GetValue(), closes the modal and then completes
        /// the TaskCompletionSource with the chosen data.
        /// </summary>
        private Task<StockIssuePageDataDTO> AreaSelectAsync()
        {
            var diagResult = new TaskCompletionSource<StockIssuePageDataDTO>();
            // Runs as async void inside the action; if an exception occurs the returned task
            // completes with null.
            Action action = async () =>
            {
                IsBusy = true;
                try
                {
                    var pageData = new StockIssuePageDataDTO
                    {
                        PageMode = PageMode,
                        PageColorHex = PageColor.ToHex(),
                        IssueDate = IssueDate,
                        InternalArea = InternalArea,
                        Warehouse = Warehouse,
                        Analysis = Analysis,
                        AdditionalReference = AdditionalReference,
                        BatchReference = _batchReference
                    };
                    // PageMode is set on the modal's view model before navigating to it, in
                    // addition to being passed in pageData.
                    var vm = AppContainer.Resolve<IssueReturnSelectViewModel>();
                    vm.PageMode = PageMode;
                    await NavigationService.NavigateToModalAsync<IssueReturnSelectViewModel>(vm, pageData);
                    // IsBusy is cleared as soon as the modal is shown, before the user makes a
                    // choice.
                    IsBusy = false;
                    var result = await vm.GetValue();
                    await NavigationService.NavigateBackModalAsync();
                    diagResult.SetResult(result);
                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(ex.Message, Title);
                    IsBusy = false;
                    diagResult.TrySetResult(null);
                }
            };
            // Invoking the lambda runs it up to its first await; the still-pending task is then
            // returned to OnAreaSelect.
            action.Invoke();
            return diagResult.Task;
        }

        /// <summary>
        /// Does nothing until a stock item is loaded; passes its ItemID to the barcode capture
        /// modal.
        /// </summary>
        private async void OnBarcodeCapture()
        {
            if (StockItem != null)
            {
                await NavigationService.NavigateToModalAsync<BarcodeCaptureViewModel>(StockItem.ItemID, false);
            }
        }

        private async void OnBinSearch()
        {
            // A chosen bin item id goes to OnScanAsync as a stock-code scan, the same way
            // OnAreaSelect does it. A cancelled lookup does nothing.
            var binItemId = await BinScanCheckLookup(null);
            if (binItemId.HasValue)
            {
                await OnScanAsync(nameof(OnBinSearch), new ScanResult(nameof(OnBinSearch), binItemId.ToString(), ScanInputType.StockCode));
            }
        }

        /// <summary>
        /// Keeps IsPickFocused in step with the view once focus leaves the pick entry, so
        /// OnScanAsync can set it to true again for the next item.
        /// </summary>
        private void OnPickUnfocused()
        {
            IsPickFocused = false;
        }

        /// <summary>
        /// With an item loaded, the button acts on that item: Delete removes its lines and then
        /// clears the page, while Issue only clears the page. In Fetched mode, a batch with lines
        /// asks the user to confirm saving, and declining offers to delete the batch. An empty
        /// batch just navigates back.
        /// </summary>
        private async void OnFinishAsync(object obj)
        {
            if (IsBusy)
            {
                return;
            }
            // Fetched matches no case and falls through to the batch handling below.
            switch (IssueMode)
            {
                case StockIssueMode.Delete:
                    await DeleteFromBatchAsync();
                    ClearPage();
                    return;
                case StockIssueMode.Issue:
                    ClearPage();
                    return;
            }
            if (_noOfLines > 0)
            {
                var confirmSave = await DialogService.ShowConfirmDialog($"Confirm Batch? There are {_noOfLines} items in this Batch.", "Save Batch?", "YES", "NO");
                try
                {
                    if (confirmSave)
                    {
                        IsBusy = true;
                        await UpdateBatchAsync();
                        // UpdateBatchAsync reports its own failures and leaves _noOfLines
                        // unchanged, so the page closes only after a successful save.
                        if (_noOfLines == 0)
                        {
                            await OnBack();
                        }
                    }
                    else
                    {
                        Sounds.Warning();
                        var confirmDelete = await DialogService.ShowConfirmDialog($"Do you want to delete this Batch? There are {_noOfLines} items in this Batch.", "Delete Batch?", "YES", "NO");
                        if (confirmDelete)
                        {
                            IsBusy = true;
                            // The page stays open after the batch is deleted.
                            await _transactionSvc.DeleteBatchAsync(_batchReference);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Sounds.Error();
                    await DialogService.ShowDialog($"Error updating Batch: {ex.GetErrorMessage()}", "Error");
                }
                finally
                {
                    IsBusy = false;
                }
            }
            else
            {
                await OnBack();
            }
        }

        private async Task UpdateBatchAsync()
        {
            try
            {
                // The counter is reset even when nothing was sent; if the update throws, it is
                // reported here and not rethrown, and the counter is kept so the caller stays.
                if (_noOfLines > 0)
                {
                    // The whole batch is sent in one call, keyed by _batchReference.
                    await _transactionSvc.UpdateBatchAsync(_batchReference, true);
                }
                _noOfLines = 0;
            }
            catch (Exception ex)
            {
                Sounds.Error();
                await DialogService.ShowDialog($"Error updating Batch: {ex.GetErrorMessage()}", "Error");
            }
        }

        /// <summary>
        /// Acts only when this batch already holds a quantity for the item, and only after the user
        /// confirms. It clears every transaction for the current bin item and subtracts the number
        /// removed from _noOfLines. Errors are shown, IsBusy is always reset, and OnFinishAsync
        /// clears the page whatever the outcome.
        /// </summary>
        private async Task DeleteFromBatchAsync()
        {
            if (_alreadyIssued != 0)
            {
                var confirmDelete = await DialogService.ShowConfirmDialog($"Delete this item from the batch?", "Delete Item?", "YES", "NO");
                if (confirmDelete)
                {
                    IsBusy = true;
                    try
                    {
                        // BinItem is loaded here, because Delete mode is set only after
                        // UpdateAlreadyIssued has read it.
                        var deleted = await _transactionSvc.ClearTransactionsAsync(BinItem.BinItemID, _batchReference);
                        _noOfLines = _noOfLines - deleted;
                    }
                    catch (Exception ex)
                    {
                        Sounds.Error();
                        await DialogService.ShowDialog($"Error deleting item: {ex.GetErrorMessage()}", "Error");
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                }
            }
        }

        /// <summary>
        /// Records the entered PickCount as the only transaction for the current bin item in this
        /// batch. Existing lines for the bin item are cleared first, so picking again replaces the
        /// quantity instead of adding to it. For example, with 3 lines of which one is this bin's,
        /// the clear returns 1, _noOfLines drops to 2, and a successful insert brings it back to 3.
        /// </summary>
        private async void PickStockAsync()
        {
            if (IsBusy || PickCount == null)
            {
                return;
            }
            // An issue may not exceed free stock, which is the bin quantity minus the quantity
            // allocated to sales orders. For example, Qty 10 with 4 allocated allows at most 6.
            // Returns skip this check.
            if (PageMode == IssueReturnPageMode.Issue && PickCount > (BinItem.Qty - BinItem.QuantityAllocatedSOP))
            {
                Sounds.Alert();
                await DialogService.ShowDialog("You can not consume stock that is not available.", "Insufficent Stock", "OK");
                return;
            }
            IsBusy = true;
            try
            {
                var deleted = await _transactionSvc.ClearTransactionsAsync(BinItem.BinItemID, _batchReference);
                _noOfLines = _noOfLines - deleted;
                // Reference uses AdditionalReference when it is set and otherwise the scanned
                // supplier part number. AnalysisID becomes 0 when no analysis is chosen.
                var transaction = new TransactionDTO
                {
                    UserID = AppSettings.DeviceUser.Id,
                    TransactionTypeID = PageMode == IssueReturnPageMode.Issue ? 1 : 19,
                    TranDescription = PageMode == IssueReturnPageMode.Issue ? "Internal Issue" : "Internal Return",
                    StockItemID = StockItem.ItemID,
                    WarehouseID = Warehouse.WarehouseID,
                    WarehouseItemID = BinItem.WarehouseItemID,
                    StockLevel = BinItem.Qty,
                    NewBin = BinItem.BinName,
                    InternalAreaID = InternalArea.InternalAreaID,
                    BinItemID = BinItem.BinItemID,
                    LotNumber = string.Empty,
                    AnalysisID = Analysis?.ID ?? 0,
                    Quantity = PickCount.Value,
                    BatchReference = _batchReference,
                    TransactionDate = IssueDate,
                    Reference = string.IsNullOrEmpty(AdditionalReference) ? SupplierPartRef : AdditionalReference
                };
                var id = await _transactionSvc.InsertAsync(transaction);
                // A null id means no row was inserted, so the line count is left as it is.
                if (id != null)
                {
                    _noOfLines++;
                }              
                // Clearing sets IssueMode back to Fetched, which shows the updated line count on
                // the Finish button.
                ClearPage();
            }
            catch (Exception ex)
            {
                Sounds.Error();
                await DialogService.ShowDialog($"Error updating pick: {ex.GetErrorMessage()}", "Error");
            }
            finally
            {
                IsBusy = false;
            }
        }

        #endregion

        #region lifecycle methods

        /// <summary>
        /// Runs inside RunAsBusyAsync. An item that is not found raises an alert unless the user
        /// aborted. An item not stocked at the page's warehouse clears the page. Otherwise it loads
        /// the bin item, then the quantity already in the batch, which sets IssueMode, then the
        /// on-order quantity and part number. Finally it turns Finish red and focuses the pick
        /// entry.
        /// </summary>
        protected override async Task OnScanAsync(object source, ScanResult result)
        {
            await RunAsBusyAsync(async () =>
            {
                // Saved so the catch can restore it if a step fails after UpdateAlreadyIssued has
                // changed the mode. The exception is then rethrown to RunAsBusyAsync.
                var prevIssueMode = IssueMode;
                try
                {
                    var scannedItem = await _stockSvc.CentralizedStockSearchAsync(result);
                    if (scannedItem?.StockItem == null)
                    {
                        if (scannedItem != null && !scannedItem.AbortScan)
                        {
                            Sounds.Alert();
                            await DialogService.ShowDialog("Scanned Item Not Found.", "Search", "OK");
                        }
                        return;
                    }
                    StockItem = scannedItem.StockItem;
                    // Warehouse must already be set, either by InitializeAsync or by area
                    // selection, before a scan can reach this line.
                    if (!await IsStockedAtWarehouseAsync(StockItem.ItemID, Warehouse.WarehouseID))
                    {
                        ClearPage();
                        return;
                    }
                    await FetchBinItem(scannedItem.StockItem.BinItemID);
                    await UpdateAlreadyIssued();
                    var onOrderQty = await _stockSvc.GetStockItemOnOrderQtyAsync(StockItem.ItemID, Warehouse.WarehouseID);
                    OnOrderQty = onOrderQty;
                    SupplierPartRef = scannedItem.StockItem.PartNumber;
                    FinishColor = (Color)Application.Current.Resources["AppRed"];
                    IsPickFocused = true;
                }
                catch
                {
                    IssueMode = prevIssueMode;
                    throw;
                }
            });
        }

        /// <summary>
        /// Loads the bin item id carried by the scan directly. Without one, SelectBestBinIdAsync
        /// chooses a bin, with its fourth argument true for every mode except Issue.
        /// </summary>
        private async Task FetchBinItem(long? binItemId)
        {
            if (binItemId != null)
            {
                BinItem = await _binSvc.GetBinItemByIdAsync(binItemId.Value);
            }
            else
            {
                BinItem = await SelectBestBinIdAsync(StockItem, Warehouse, PageColor, PageMode != IssueReturnPageMode.Issue, false);
            }
        }

        /// <summary>
        /// Pre-fills PickCount with what this batch already holds for the item in this bin. A
        /// positive amount raises an alert and switches to Delete, so Finish can remove it. For
        /// example, 5 already recorded gives PickCount 5 and Delete mode, while 0 gives Issue.
        /// </summary>
        private async Task UpdateAlreadyIssued()
        {
            _alreadyIssued = await _stockSvc.GetAlreadyCountedAsync(_batchReference, StockItem.ItemID, BinItem.BinItemID);
            PickCount = _alreadyIssued;
            if (_alreadyIssued > 0)
            {
                Sounds.Alert();
                IssueMode = StockIssueMode.Delete;
            }
            else
            {
                IssueMode = StockIssueMode.Issue;
            }
        }

        /// <summary>
        /// Resets the item-level state while keeping the header fields and the batch. Setting
        /// IssueMode to Fetched also refreshes the Finish caption with the current line count.
        /// </summary>
        private void ClearPage()
        {
            BinItem = null;
            StockItem = null;
            OnOrderQty = null;
            PickCount = null;
            IssueMode = StockIssueMode.Fetched;
        }

        /// <summary>
        /// Data of any other type is ignored, which leaves PageMode unset. The PageColor setter
        /// here also colours the bar and the Finish button.
        /// </summary>
        public override Task InitializeAsync(object data)
        {
            if (data is StockIssuePageDataDTO pageData)
            {
                PageMode = pageData.PageMode;
                PageColor = Color.FromHex(pageData.PageColorHex);
                IssueDate = pageData.IssueDate;
                InternalArea = pageData.InternalArea;
                Analysis = pageData.Analysis;
                Warehouse = pageData.Warehouse;
                AdditionalReference = pageData.AdditionalReference;
                OnPropertyChanged(nameof(Title));
            }
            return Task.CompletedTask;
        }

        #endregion
    }
}
