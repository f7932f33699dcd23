/*
 * Drives a stock take screen: an item arrives by scan or by a code or description lookup. It is
 * narrowed to one stock-take line per warehouse and bin, asking the user through popups when
 * several match. A counted quantity entered for that line is then written as a stock-count
 * transaction under the current batch reference. OnScanAsync and OnStockItemLookup both end in
 * GetItem, which loads the line and sets the private counters and flags that EnterPressed later
 * reads. The caption in ButtonText doubles as state: OnButtonFinished compares it as text to
 * choose between leaving, deleting the current item's lines, and saving or deleting the whole
 * batch, while SaveBatch starts a new batch by issuing a fresh GUID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.ViewModels.Modal;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Adjustments
{
    /// <summary>
    /// Scanner input reaches this class through its OnScanAsync override of ViewModelScanBase;
    /// GetItem calls EnableScanner again once an item has been handled.
    /// </summary>
    public class StockTakeViewModel : ViewModelScanBase
    {
        private readonly IStockService _stockService;
        private readonly IWarehouseService _warehouseService;
        private readonly IBinService _binService;
        private readonly ITransactionService _tranService;

        /// <summary>
        /// Working copy of the stock-take line being counted; GetItem edits its warehouse, bin and
        /// recorded quantity before EnterPressed copies them into a transaction, and ClearFields
        /// sets it to null.
        /// </summary>
        private StockTakeItemDto _stockItem;
        /// <summary>
        /// Number of transaction lines recorded under the current batch reference: raised by one
        /// per saved count, lowered by the number of lines each clear removes, and reset to 0 when
        /// the batch is saved or deleted.
        /// </summary>
        private long _noOfLines;
        /// <summary>
        /// Quantity this batch already holds for the current bin item; a value above 0 pre-fills
        /// Count and switches the button to Delete Item.
        /// </summary>
        private decimal? _alreadyCounted;
        /// <summary>
        /// Quantity counted for the bin item in other batches, plus the line's
        /// ActualQuantityInStock when it carries a non-empty discrepancy narrative; EnterPressed
        /// adds it to the entered count.
        /// </summary>
        private decimal? _alreadyCountedOtherBatches;
        /// <summary>
        /// Both flags are set in GetItem when another batch's count or a discrepancy narrative
        /// exists; EnterPressed writes a count only while _addToOtherCount is true and deletes
        /// other batch counts while _updateOtherCount is true.
        /// </summary>
        private bool _updateOtherCount;
        private bool _addToOtherCount;
        private decimal _pickedQuantity;
        private string _allocated;
        private string _count;
        private string _buttonText;
        private bool _isEntryFocused;
        private string _binName;

        /// <summary>
        /// Identifies the batch every transaction of this session is written under; the constructor
        /// sets a new GUID, and SaveBatch replaces it after each save.
        /// </summary>
        public string _batchReference { get; set; }

        public StockTakeItemDto StockItem
        {
            get => _stockItem;
            set => SetProperty(ref _stockItem, value);
        }

        public string BinName
        {
            get => _binName;
            set => SetProperty(ref _binName, value);
        }

        public decimal PickedQuantity
        {
            get => _pickedQuantity;
            set => SetProperty(ref _pickedQuantity, value);
        }

        public string Allocated
        {
            get => _allocated;
            set => SetProperty(ref _allocated, value);
        }

        /// <summary>
        /// Raw text of the entered count; it is parsed with Convert.ToDecimal only when Enter is
        /// pressed.
        /// </summary>
        public string Count
        {
            get => _count;
            set => SetProperty(ref _count, value);
        }

        /// <summary>
        /// Also read as state by OnButtonFinished, which matches the exact captions "Finish" and
        /// "Delete Item"; the "Finish  (n)" form with a line count goes to the batch save or delete
        /// path.
        /// </summary>
        public string ButtonText
        {
            get => _buttonText;
            set => SetProperty(ref _buttonText, value);
        }

        /// <summary>
        /// Cleared while an item is being loaded and after a count is recorded, set once an item is
        /// ready to be counted.
        /// </summary>
        public bool IsEntryFocused
        {
            get => _isEntryFocused;
            set => SetProperty(ref _isEntryFocused, value);
        }

        public StockTakeViewModel(
            IStockService stockService,
            IWarehouseService warehouseService,
            IBinService binService,
            ITransactionService tranService)
        {
            _stockService = stockService;
            _warehouseService = warehouseService;
            _binService = binService;
            _tranService = tranService;

            _batchReference = Guid.NewGuid().ToString();

            Title = "Stock Take";
            ButtonText = "Finish";
            // Indexing Application.Current.Resources needs the AppOrange key to exist in the app
            // resources; a missing key throws.
            BarBackgroundColor = (Color)Application.Current.Resources["AppOrange"];
        }

        /// <summary>
        /// Both lookup commands share OnStockItemLookup and differ only in the search mode.
        /// </summary>
        public ICommand ItemCodeTappedCommand => new Command(async () => await OnStockItemLookup(StockSearchMode.ByCode));

        public ICommand ItemDescriptionTappedCommand => new Command(async () => await OnStockItemLookup(StockSearchMode.ByDescription));

        public ICommand FinishedButtonCommand => new Command(OnButtonFinished);

        public ICommand EnterButtonCommand => new Command(EnterPressed);

        /// <summary>
        /// Feeds a looked-up item back through OnScanAsync as if its ItemID had been scanned as a
        /// barcode, so lookups and scans share one path; nothing happens while IsBusy, and an empty
        /// lookup clears the current item.
        /// </summary>
        private async Task OnStockItemLookup(StockSearchMode searchMode)
        {
            if (IsBusy)
                return;

            var itemResult = await GetStockItemFromLookup(searchMode);

            if (itemResult != null)
            {
                await OnScanAsync(this, new ScanResult(null, itemResult.ItemID.ToString(), ScanInputType.BarCode));
            }
            else
            {
                StockItem = null;
            }
        }

        /// <summary>
        /// Chooses its action from the caption: "Delete Item" removes this batch's lines for the
        /// current bin item, while other captions, once pending lines exist, ask to save the batch
        /// and, if declined, offer to delete it. Errors are shown and end the handler with the
        /// current state left in place.
        /// </summary>
        private async void OnButtonFinished()
        {
            if (ButtonText == "Finish")
            {
                await NavigationService.NavigateBackAsync();
            }

            if (ButtonText == "Delete Item")
            {
                // _alreadyCounted is nullable, and a null value compares unequal to 0, so it also
                // reaches the confirmation.
                if (_alreadyCounted != 0)
                {
                    var deleteConfirmed = await DialogService.ShowConfirmDialog("Delete this item from the batch?",
                        "Delete Item?", "YES", "NO");

                    if (deleteConfirmed)
                    {
                        try
                        {
                            var noOfLinesBeforeDeletion = _noOfLines;
                            var noOfLinesDeleted = await _tranService.ClearTransactionsAsync(StockItem.BinItemId, _batchReference);
                            // The cleared count is subtracted from the running total; e.g. 5 lines
                            // before and 1 cleared leaves _noOfLines at 4.
                            _noOfLines = noOfLinesBeforeDeletion - noOfLinesDeleted;

                            ClearFields();

                        }
                        catch (Exception ex)
                        {
                            await DialogService.ShowDialog($"Error while clearing transactions. \n Message: {ex.Message}", "Error", "OK");
                            return;
                        }
                    }
                }

            }
            else
            {
                if (_noOfLines > 0)
                {
                    var saveConfirmed = await DialogService.ShowConfirmDialog("Confirm Batch? There are " + _noOfLines +
                                                          " items in this Batch.", "Save Batch?", "YES", "NO");

                    if (saveConfirmed == true)
                    {
                        // IsBusy is set by hand and cleared on both the success and the error
                        // path, so a failed save does not leave the page busy.
                        IsBusy = true;

                        try
                        {
                            await SaveBatch();
                        }
                        catch (Exception ex)
                        {
                            IsBusy = false;
                            await DialogService.ShowDialog($"Error while saving the batch. \n Message: {ex.Message}", "Error", "OK");
                            return;
                        }

                        // SaveBatch has already reset the counter and batch reference, so the
                        // plain caption matches the new, empty batch.
                        ButtonText = "Finish";

                        ClearFields();

                        IsBusy = false;

                    }
                    else
                    {
                        // Declining the save offers to discard the batch instead; declining both
                        // leaves the lines and the batch reference unchanged.
                        var deleteConfirmed = await DialogService.ShowConfirmDialog("Do you want to delete this batch? There are " + _noOfLines +
                                                          " items in this Batch.", "Delete Batch?", "YES", "NO");
                        if (deleteConfirmed)
                        {
                            IsBusy = true;
                            try
                            {
                                await _tranService.DeleteBatchAsync(_batchReference);
                            }
                            catch (Exception ex)
                            {
                                IsBusy = false;
                                await DialogService.ShowDialog($"Error while deleting the batch. \n Message: {ex.Message}", "Error", "OK");
                                return;
                            }
                            // Only the counter and caption are reset after a delete; the batch
                            // reference is kept, unlike after SaveBatch.
                            _noOfLines = 0;
                            ButtonText = "Finish";

                            IsBusy = false;
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Empties the item, the count text and the bin name; the caption, counters and flags are
        /// left as they are.
        /// </summary>
        private void ClearFields()
        {
            StockItem = null;
            Count = String.Empty;
            BinName = String.Empty;
        }
        /// <summary>
        /// Records the typed count for the current item: it must parse as a decimal and be at least
        /// 0, and with no item loaded the press does nothing.
        /// </summary>
        private async void EnterPressed()
        {
            if (StockItem != null)
            {
                // Convert.ToDecimal throws on non-numeric text, and an empty string is not
                // accepted either; that is reported before anything is recorded.
                decimal count;
                try
                {
                    count = Convert.ToDecimal(Count);
                }
                catch (FormatException ex)
                {
                    await DialogService.ShowDialog(ex.Message, "Error", "OK");
                    return;
                }

                if (count < 0)
                {
                    await DialogService.ShowDialog("Count can not be less than 0", "!! Negative Count !!", "OK");

                    return;
                }

                // A transaction is written only inside this branch, that is when GetItem found
                // counts in other batches or a discrepancy narrative for the item.
                if (_addToOtherCount)
                {
                    try
                    {
                        // RunAsBusyAsync wraps the whole write; an exception from any of the
                        // services surfaces in the catch below as a dialog.
                        await RunAsBusyAsync(async () =>
                        {
                            // Counted already in other batches, must add on the already counted from other batches

                            count += Convert.ToDecimal(_alreadyCountedOtherBatches);

                            // By now count includes the other-batch total, which Convert.ToDecimal
                            // reads as 0 when null; e.g. 4 typed with 6 counted elsewhere gives
                            // 10. This batch's lines for the bin item are cleared first so the new
                            // transaction replaces an earlier count instead of adding to it.
                            var noOfLinesBeforeDeletion = _noOfLines;
                            var noOfLinesDeleted =
                                await _tranService.ClearTransactionsAsync(StockItem.BinItemId, _batchReference);

                            _noOfLines = noOfLinesBeforeDeletion - noOfLinesDeleted;

                            var stockTran = new TransactionDTO();
                            //Add in new value
                            stockTran.UserID = AppSettings.DeviceUser.Id;
                            stockTran.TransactionTypeID = (long)TransactionType.StockCount;
                            stockTran.TranDescription = "Stock Count";
                            stockTran.StockItemID = StockItem.ItemId;
                            stockTran.WarehouseID = StockItem.WarehouseId;
                            stockTran.WarehouseItemID = StockItem.WarehouseItemId;
                            stockTran.NewBin = StockItem.BinName;
                            stockTran.BinItemID = StockItem.BinItemId;
                            stockTran.LotNumber = "";
                            stockTran.Quantity = count;
                            // StockLevel takes RecordedQuantityInStock, which GetItem may have
                            // reset to the bin quantity less picked or to ActualQuantityInStock.
                            stockTran.StockLevel = StockItem.RecordedQuantityInStock;
                            stockTran.BatchReference = _batchReference;
                            // The transaction date comes from the server's clock, not the
                            // device's.
                            stockTran.TransactionDate = await ServerSettingsSvc.GetServerDateTimeAsync();
                            stockTran.Reference = StockItem.PartNumber;

                            // Update other batches s to have already counted items with have this batch reference and delete
                            if (_updateOtherCount)
                            {
                                // Updated is sent as false and read back from the response to
                                // decide whether the toast is shown.
                                var batchData = new BatchDataDTO
                                {
                                    BatchRef = _batchReference,
                                    BinItemId = StockItem.BinItemId,
                                    Updated = false
                                };

                                var result = await _stockService.DeleteOtherBatchCounts(batchData);

                                if (result.Updated)
                                {
                                    DialogService.ShowToast("Other counts deleted");
                                }
                            }

                            // A null return from the upsert leaves the line counter and caption
                            // unchanged, but the fields are still cleared.
                            var savedStockTran = await _tranService.UpsertAsync(stockTran);

                            if (savedStockTran != null)
                            {
                                _noOfLines++;

                                // The two-space "Finish  (n)" caption is not equal to "Finish", so
                                // OnButtonFinished treats it as a batch with pending lines.
                                ButtonText = $"Finish  ({_noOfLines})";
                            }

                            ClearFields();
                            IsEntryFocused = false;
                        });
                    }
                    catch (Exception ex)
                    {
                        await DialogService.ShowDialog(ex.Message, "Error", "OK");
                    }
                }
            }
        }
        /// <summary>
        /// Marks the batch through UpdateBatchAsync with true only when lines exist, then always
        /// resets the counter and issues a new batch reference, so later counts go into a fresh
        /// batch.
        /// </summary>
        private async Task SaveBatch()
        {
            if (_noOfLines > 0)
            {
                await _tranService.UpdateBatchAsync(_batchReference, true);
            }

            _noOfLines = 0;
            _batchReference = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Each scan, and each lookup routed through OnStockItemLookup, runs the central search and
        /// GetItem together inside RunAsBusyAsync.
        /// </summary>
        protected override Task OnScanAsync(object source, ScanResult result)
        {
            return RunAsBusyAsync(async () =>
            {
                var response = await _stockService.CentralizedStockSearchAsync(result);

                await GetItem(response, result);
            });

        }

        private Task<WarehouseDTO> ShowWarehouseSearchPopup(List<WarehouseDTO> warehouses)
        {
            // The popup is started as a fire-and-forget async action, and the caller awaits the
            // completion source. If an exception is caught, the result is null.
            var diagResult = new TaskCompletionSource<WarehouseDTO>();

            // vm.GetValue completes when the user chooses in the popup, and the popup is closed
            // before the choice is handed back through the completion source.
            new Action(async () =>
            {
                try
                {
                    var vm = AppContainer.Resolve<SelectWarehouseViewModel>();

                    await NavigationService.NavigateToPopupAsync<SelectWarehouseViewModel>(vm, warehouses);

                    var result = await vm.GetValue();

                    await NavigationService.NavigateBackPopupAsync();

                    diagResult.SetResult(result);

                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(ex.Message, this.Title, "OK");
                    diagResult.TrySetResult(null);
                }
            })();

            return diagResult.Task;
        }

        /// <summary>
        /// Follows the same pattern as ShowWarehouseSearchPopup, passing the bin list and scanned
        /// item to BinSelectViewModel; a null result means no bin was chosen or an error was shown.
        /// </summary>
        private Task<BinItemDTO> ShowBinSearchPopup(BinSelectPageDataDTO pageData)
        {
            var diagResult = new TaskCompletionSource<BinItemDTO>();

            new Action(async () =>
            {
                try
                {
                    var vm = AppContainer.Resolve<BinSelectViewModel>();

                    await NavigationService.NavigateToPopupAsync<BinSelectViewModel>(vm, pageData);

                    var result = await vm.GetValue();

                    await NavigationService.NavigateBackPopupAsync();

                    diagResult.SetResult(result);

                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(ex.Message, this.Title, "OK");
                    diagResult.TrySetResult(null);
                }
            })();

            return diagResult.Task;
        }

        /// <summary>
        /// Keeps only rows for the given bin item in a new list; it returns an empty list when none
        /// match and leaves the input untouched.
        /// </summary>
        public List<StockTakeItemDto> GetExact(List<StockTakeItemDto> stockItems, long binItemId)
        {
            var result = stockItems.Where(si => si.BinItemId == binItemId).ToList();

            return result;
        }

        /// <summary>
        /// Narrows a search response to exactly one stock-take line, then loads allocation, picked
        /// quantity and bin name, settles the recorded stock level, and sets the already-counted
        /// values, flags and caption that EnterPressed and OnButtonFinished rely on.
        /// </summary>
        private async Task GetItem(ScannedItemDetailsDTO result, ScanResult sResult)
        {
            IsEntryFocused = false;
            Count = string.Empty;
            // A null response shows nothing; a response without an item shows Not Found unless the
            // search flagged the scan as aborted.
            if (result?.StockItem == null)
            {
                if (result != null && !result.AbortScan)
                {
                    await DialogService.ShowDialog("Scanned Item Not Found.", "Search", "OK");
                }
                return;
            }
            // Called with 0 in this argument position, and later with the chosen warehouse id in
            // the same position.
            var stockItems = await _stockService.GetStockTakeItems(result.StockItem.ItemID.ToString(), 0);

            // Get the stock Item from the back end for the lot in question
            if (stockItems.Count() == 0)
            {
                // show msg, no items to take
                await DialogService.ShowDialog("Item does not exist in any stock take list", "No item found", "OK");
                return;
            }
            else if (stockItems.Count() > 1)
            {
                // more than one matching entry, ask for warehouse, then bin ?
                StockItem = stockItems[0];
                // StockItem starts as the first row; the warehouse popup appears only when the
                // service reports more than one warehouse for the item.
                if (await _warehouseService.GetNoOfWarehousesForStockTakeItem(StockItem.ItemId) > 1)
                {
                    var warehouses = new List<WarehouseDTO>();

                    // Rows are reduced to one entry per warehouse id; e.g. rows in warehouses 3, 3
                    // and 7 give a list of 3 and 7.
                    foreach (var si in stockItems)
                    {
                        var warehouse = new WarehouseDTO { WarehouseID = si.WarehouseId, Name = si.WarehouseName };

                        if (warehouses.Any(x => x.WarehouseID == warehouse.WarehouseID) == false)
                        {
                            warehouses.Add(warehouse);
                        }
                    }

                    var selWarehouse = await ShowWarehouseSearchPopup(warehouses);

                    // Cancelling the popup leaves the first row's warehouse in place.
                    if (selWarehouse != null)
                    {
                        StockItem.WarehouseId = selWarehouse.WarehouseID;
                    }
                }

                if (StockItem.WarehouseId == 0)
                {
                    await DialogService.ShowDialog("Warehouse ID cannot be 0", "Error", "OK");
                    return;
                }

                // The warehouse item is resolved for the chosen warehouse using the device user's
                // AllWarehouses setting and id; a null result ends the scan with a message.
                StockItem.WarehouseItemId = await _warehouseService.GetWareHouseItemIDFromItemID(StockItem.ItemId, StockItem.WarehouseId, AppSettings.DeviceUser.AllWarehouses, AppSettings.DeviceUser.Id);

                if (StockItem.WarehouseItemId == null)
                {
                    await DialogService.ShowDialog(
                        $"Stock Item '{StockItem.Code}' cannot be found in '{_warehouseService.GetNameFromIdAsync(StockItem.WarehouseId)}'.",
                        "Cannot Find Bin", "OK");

                    return;
                }

                // The item's bins in that warehouse settle the final row: one bin filters the rows
                // to it, several ask the user, and none leaves the list as fetched.
                var binItems =
                    await _binService.GetStockBins(StockItem.ItemId, StockItem.WarehouseItemId);

                // With a single bin that bin's row is the one counted.
                if (binItems.Count == 1)
                {
                    stockItems = GetExact(stockItems, binItems[0].BinItemID);
                }
                // After a bin is picked, the rows are fetched again for that bin item and
                // warehouse and filtered to it; cancelling keeps the full list, which then fails
                // the single-row test below.
                if (binItems.Count > 1)
                {
                    var pageData = new BinSelectPageDataDTO();
                    pageData.BinItems = binItems;
                    pageData.StockItem = result.StockItem;
                    var selBin = await ShowBinSearchPopup(pageData);

                    if (selBin != null)
                    {
                        StockItem.BinItemId = selBin.BinItemID;
                        StockItem.WarehouseItemId = selBin.WarehouseItemID;

                        stockItems = await _stockService.GetStockTakeItems(StockItem.BinItemId.ToString(), StockItem.WarehouseId);

                        stockItems = GetExact(stockItems, StockItem.BinItemId);
                    }
                }

            }
            // Only a single remaining row can be counted, and StockItem is replaced by that row.
            if (stockItems.Count() == 1)
            {
                StockItem = stockItems[0];

                try
                {

                    // A failure in any of these three lookups is reported but does not stop the
                    // item from being prepared for counting.
                    Allocated = $"{await _binService.GetBinItemAllocatedQuantityFromBinItemID(StockItem.BinItemId)}";
                    PickedQuantity = await _stockService.GetPickedForStockTake(StockItem.BinItemId,
                    StockItem.DateTimeCreated.ToString("dd-MMM-yyyy HH:mm:ss"));
                    BinName = await _binService.GetBinNameFromBinItemID(StockItem.BinItemId);
                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(
                        $"Error while getting item info \n Message: {ex.Message}",
                        "Error", "OK");
                }
            }
            else
            {
                // The search is repeated with the original scan only to decide whether to report
                // Not Found; when it does, the fields are left as they are.
                var stockResult = await _stockService.CentralizedStockSearchAsync(sResult);
                if (stockResult == null || stockResult.StockItem == null)
                {
                    if (stockResult != null && !stockResult.AbortScan)
                    {
                        await DialogService.ShowDialog("Scanned Item Not Found.", "Search", "OK");
                        return;
                    };
                }

                // No single line was settled on (the warehouse's bins are not on its take, or the
                // bin has several lines): nothing is counted against another line.
                ClearFields();
                EnableScanner();
                return;
            }

            // Example: recorded 10, bin quantity 12, picked 2 differ, so the user is asked; YES
            // sets the recorded level to 12 - 2 = 10, NO sets it to ActualQuantityInStock.
            if (StockItem.RecordedQuantityInStock != StockItem.BinQtyInStock || PickedQuantity != 0)
            {
                if (await DialogService.ShowConfirmDialog($"Stock Take: {StockItem.ActualQuantityInStock} " +
                                                           $"Adjusted: {StockItem.BinQtyInStock - PickedQuantity}. " +
                                                           $" Stock Level has changed since stock take was created.  Count Against New Stock Level?", "Stock Level Changed", "YES", "NO"))
                {
                    StockItem.RecordedQuantityInStock = StockItem.BinQtyInStock - PickedQuantity;
                }
                else
                {
                    StockItem.RecordedQuantityInStock = StockItem.ActualQuantityInStock;
                }
            }

            // Both totals are scoped by batch reference, item and bin item: the first within this
            // batch, the second across the other batches.
            _alreadyCounted = await _stockService.GetAlreadyCountedAsync(_batchReference, StockItem.ItemId, StockItem.BinItemId);

            _alreadyCountedOtherBatches = await _stockService.GetAlreadyCountedOtherBatchesAsync(_batchReference, StockItem.ItemId, StockItem.BinItemId);

            // A non-null narrative sets the flags even when empty, but only a non-empty one adds
            // ActualQuantityInStock; that lifted addition keeps a null other-batch total null.
            if (_alreadyCountedOtherBatches != null || StockItem.DiscrepancyNarrative != null)
            {
                _updateOtherCount = true;

                if (!string.IsNullOrEmpty(StockItem.DiscrepancyNarrative))
                {
                    _alreadyCountedOtherBatches += StockItem.ActualQuantityInStock;
                }

                _addToOtherCount = true;
            }

            // A null _alreadyCounted fails this test; the pre-filled count shows what this batch
            // holds before the user chooses to delete it.
            if (_alreadyCounted > 0)
            {
                Count = _alreadyCounted.ToString();
                ButtonText = "Delete Item";
            }
            else if (_noOfLines > 0)
            {
                ButtonText = $"Finish  ({_noOfLines})";
            }
            else
            {
                ButtonText = "Finish";
            }

            EnableScanner();

            // Focusing the entry last lets the user type the count as soon as the item is shown.
            IsEntryFocused = true;
        }
    }
}
