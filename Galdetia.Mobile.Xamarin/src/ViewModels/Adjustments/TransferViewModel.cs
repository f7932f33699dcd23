/*
 * Runs a stock transfer screen that moves an item from a bin in a source warehouse to a bin in a
 * destination warehouse; both warehouses are given at initialization. A scan or lookup goes
 * through OnScanAsync to GetItem, which settles both bins and loads the source bin's figures and
 * any count already stored. Pressing Enter then writes one transaction line for that item under
 * the current batch reference. The finish button deletes or cancels the loaded item, or saves or
 * deletes the whole batch, after which a new batch reference starts. _NoOfLines tracks the stored
 * lines and is adjusted on every insert and delete.
 */
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.ViewModels.Modal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;



namespace Galdetia.Mobile.Xamarin.ViewModels.Adjustments
{
    public class TransferViewModel : ViewModelScanBase
    {

        /// <summary>
        /// These services resolve items, bins and warehouses and store transaction lines. All four
        /// are supplied through the constructor.
        /// </summary>
        private readonly IStockService _stockService;
        private readonly IWarehouseService _warehouseService;
        private readonly IBinService _binService;
        private readonly ITransactionService _tranService;
        private StockItemDetailDTO _stockItem;
        private string _stockCode;
        /// <summary>
        /// Item id of the currently loaded item. It is set in GetItem and written to each
        /// transaction as StockItemID.
        /// </summary>
        public long _itemID { get; set; }
        /// <summary>
        /// _WarehouseFromID and _warehouseToID come from InitializeAsync, and GetItem sets
        /// _WarehouseID to the source warehouse. _NoOfLines counts the lines stored under the
        /// current batch reference.
        /// </summary>
        private long _WarehouseItemID, _WarehouseID, _WarehouseFromID, _warehouseToID, _NoOfLines;
        /// <summary>
        /// _StrSupplierRef holds the scanned item's part number, which serves as a fallback
        /// transaction reference.
        /// </summary>
        private string _StrSupplierRef, _PickedQuantity;
        private string _allocated;
        private string _warehouse;
        private string _count;
        private string _buttonText;
        /// <summary>
        /// GUID that groups every transaction line of the current batch. It is replaced after the
        /// batch is saved or deleted.
        /// </summary>
        private string _batchReference;
        /// <summary>
        /// Source bin item id of the loaded item. It is the key used when the item's lines are
        /// cleared from the batch.
        /// </summary>
        private long _binItemID;
        /// <summary>
        /// Count already stored in this batch for the loaded item and source bin. A nonzero value
        /// lets the finish button offer deletion.
        /// </summary>
        private decimal _AlreadyIssued;
        private string _onOrder;
        private string _bin, _stockLevel;
        public DateTime _IssueDate { get; set; }
        /// <summary>
        /// Backs IssueDate, which is stamped on each transaction. InitializeAsync writes this field
        /// directly, so no change notification is raised at that point.
        /// </summary>
        private DateTime _issueDate;
        private bool _isEntryFocused;
        private string _reference;

        /// <summary>
        /// Source and destination bin item ids chosen in GetItem. Both are written to each
        /// transaction.
        /// </summary>
        private long _binItemIDFrom, _binItemIdTo;
     
        public StockItemDetailDTO StockItem
        {
            get { return _stockItem; }
            set { SetProperty(ref _stockItem, value); }
        }

        public DateTime IssueDate
        {
            get { return _issueDate; }
            set { SetProperty(ref _issueDate, value); }
        }

        public bool IsEntryFocused
        {
            get => _isEntryFocused;
            set => SetProperty(ref _isEntryFocused, value);
        }

        public string StockCode
        {
            get { return _stockCode; }
            set { SetProperty(ref _stockCode, value); }
        }

        public string Warehouse
        {
            get { return _warehouse; }
            set { SetProperty(ref _warehouse, value); }
        }

        public string OnOrder
        {
            get { return _onOrder; }
            set { SetProperty(ref _onOrder, value); }
        }

        public string StockLevel
        {
            get { return _stockLevel; }
            set { SetProperty(ref _stockLevel, value); }
        }

        public string Bin
        {
            get { return _bin; }
            set { SetProperty(ref _bin, value); }
        }

        public string PickedQuantity
        {
            get { return _PickedQuantity; }
            set { SetProperty(ref _PickedQuantity, value); }
        }

        public string Allocated
        {
            get { return _allocated; }
            set { SetProperty(ref _allocated, value); }
        }

        public string Count
        {
            get { return _count; }
            set { SetProperty(ref _count, value); }
        }

        /// <summary>
        /// OnButtonFinished compares this text exactly with "Delete Item" and "Cancel Item" to
        /// choose its action, so those labels also act as mode flags.
        /// </summary>
        public string ButtonText
        {
            get { return _buttonText; }
            set { SetProperty(ref _buttonText, value); }
        }

        // Ctor 
        public TransferViewModel(IStockService stockService, IWarehouseService warehouseService,
            IBinService binService, ITransactionService tranService)
        {
            Title = "Transfer";
            ButtonText = "Finish";
            _stockService = stockService;
            _warehouseService = warehouseService;
            _binService = binService;
            _tranService = tranService;
            // Casts the application resource "AppPink" to a Color, so that resource must exist and
            // must hold a Color.
            BarBackgroundColor = (Color)Application.Current.Resources["AppPink"];
            // Each new view model instance starts with its own batch reference.
            _batchReference = System.Guid.NewGuid().ToString();
        }

        // Commands
        public ICommand ItemCodeTappedCommand => new Command(async () => await OnStockItemLookup(StockSearchMode.Code));
        /// <summary>
        /// These command properties are expression-bodied, so each read creates a new Command
        /// object.
        /// </summary>
        public ICommand ItemDescriptionTappedCommand => new Command(async () => await OnStockItemLookup(StockSearchMode.Description));
        public ICommand FinishedButtonCommand => new Command(OnButtonFinished);
        public ICommand EnterButtonCommand => new Command(EnterPressed);

        private async Task OnStockItemLookup(StockSearchMode searchMode)
        {
            // The lookup is ignored while busy. A found item is fed back through OnScanAsync as a
            // lookup scan carrying its ItemID as text, so lookups and barcode scans share one
            // path.
            if (IsBusy)
                return;
            var foundItem = await GetStockItemFromLookup(searchMode);
            if (foundItem != null)
                await OnScanAsync(this, new ScanResult(null, foundItem.ItemID.ToString(), ScanInputType.StockInLookup));
            else
                StockItem = null;
        }





        // VALIDATION STUFF -> 
        private async Task<StockItemDetailDTO> FetchStockItemDetailAsync(ScannedItemDetailsDTO scannedItem)
        {
            // When the central search found no item, the barcode is checked as a bin code. A bin
            // that resolves to an id yields the item stored there. A bin that does not resolve
            // sets AbortScan, which suppresses the not-found dialog.
            if (scannedItem.StockItem == null)
            {
                var isBin = await _stockService.IsBinCodeAsync(scannedItem.ScannedBarcode);
                if (isBin)
                {
                    var binScanRes = await BinScanCheckLookup(scannedItem.ScannedBarcode);
                    if (binScanRes.HasValue)
                    {
                        // The item is written back into scannedItem, so OnScanAsync later hands
                        // GetItem the item resolved from the bin.
                        scannedItem.StockItem = await _stockService.GetStockItemFromBinItemIdAsync(binScanRes.Value);
                        if (scannedItem.StockItem != null)
                        {
                            scannedItem.StockItemFoundFromGS1 = false;
                        }
                    }
                    else
                    {
                        scannedItem.AbortScan = true;
                    }
                }
            }
            // With no item, this alerts and shows a dialog unless the scan was aborted, then
            // returns null.
            if (scannedItem == null || scannedItem.StockItem == null)
            {
                if (scannedItem != null && !scannedItem.AbortScan)
                {
                    Sounds.Alert();
                    await DialogService.ShowDialog("Scanned Item Not Found.", "Search", "OK");
                }
                return null;
            }

            // Details are read for the device user's default warehouse, then combined with the
            // scanned item through CopyFromStockItem.
            var foundItem = await _stockService.GetItemDetailsByIdAsync(scannedItem.StockItem.ItemID,
                AppSettings.DeviceUser.DefaultWarehouseId);

            return foundItem.CopyFromStockItem(scannedItem.StockItem);
        }

        private async void OnButtonFinished()
        {
            // In Delete Item mode with a stored count, a confirmed delete removes this source
            // bin's lines from the batch and lowers the counter. For example, 5 lines with 1
            // removed leaves 4, and ClearFields then shows "Finish  (4)". Execution continues
            // below, so the batch prompt can follow.
            if (ButtonText == "Delete Item")
            {
                if (_AlreadyIssued != 0)
                {
                    bool userResponse = await DialogService.ShowConfirmDialog("Delete this item from the batch?",
                                       "Delete Item?", "YES", "NO");
                    if (userResponse)
                    {
                        try
                        {
                            var holdLines = _NoOfLines;
                            long noDeleted = await _tranService.ClearTransactionsAsync(_binItemID, _batchReference);
                            _NoOfLines = holdLines - noDeleted;
                            ClearFields();
                        }
                        catch (Exception ex)
                        { }
                    }
                }
            }
            // Cancel Item only clears the screen; lines already stored stay in the batch.
            if (ButtonText == "Cancel Item")
            {
                ClearFields();
                return;
            }
            // With lines in the batch, the user may save it; declining offers deletion instead,
            // and declining both leaves the batch untouched. With no lines, nothing further
            // happens.
            if (_NoOfLines > 0)
            {
                bool userResponse = await DialogService.ShowConfirmDialog("Confirm Batch? There are "
                               + _NoOfLines.ToString() + " items in this Batch.", "Save Batch?", "YES", "NO");
                if (userResponse)
                {
                    IsBusy = true;
                    await SaveBatch(); // Except for retaining the Context of the Page & Date, clear all the other fields and wait for next scan!
                    ButtonText = "Finish";
                    ClearFields();
                    // A fresh reference makes any later lines start a new batch.
                    _batchReference = System.Guid.NewGuid().ToString();
                    IsBusy = false;
                }
                else
                {
                    userResponse = await DialogService.ShowConfirmDialog("Do you want to delete this batch? There are "
                    + _NoOfLines.ToString() + " items in this Batch.", "Delete Batch?", "YES", "NO");
                    if (userResponse)
                    {
                        IsBusy = true;
                        // Deletes every line of the batch, then resets the counter and starts a
                        // new reference. The screen fields are left as they were.
                        await _tranService.DeleteBatchAsync(_batchReference);
                        _NoOfLines = 0;
                        ButtonText = "Finish";
                        _batchReference = System.Guid.NewGuid().ToString();
                        IsBusy = false;
                        return;
                    }
                }
            }
        }
        private void ClearFields() // So that the subsequent scan receives utmost focus
        {
            // Resets the displayed item data and the button text, which leaves Delete or Cancel
            // mode; with 3 lines the button reads "Finish  (3)". The private bin and warehouse ids
            // are not reset.
            StockItem = null;
            Count = string.Empty;
            OnOrder = string.Empty;
            Allocated = string.Empty;
            StockLevel = string.Empty;
            Bin = string.Empty;
            ButtonText = "Finish  (" + _NoOfLines.ToString() + ")";
        }

        // On pressing ENTER after entering the quantity, Log/Save entered txn in Ts and proceed to the next level
        private async void EnterPressed()
        {
            try
            {
                // Convert.ToDecimal returns 0 for a null string, and throws on text that is not a
                // number; that error is reported by the catch block below.
                decimal count = System.Convert.ToDecimal(Count);
                // ClearFields sets Count and StockLevel to empty strings, which Convert.ToDecimal
                // rejects. Pressing Enter without a loaded item therefore ends in the error
                // dialog.
                decimal stock = System.Convert.ToDecimal(StockLevel);
                // Zero is accepted as a count. Only negative counts are refused, and this happens
                // before the busy flag is set.
                if (count < 0)
                {
                    await DialogService.ShowDialog("Count can not be less than 0", "!! Negative Count !!", "OK");
                    return;
                }
                IsBusy = true;
                long holdNoOfTrans = _NoOfLines; 
                long noDeleted;

                // Lines already stored for this source bin in this batch are removed first, so
                // re-entering a count replaces it. For example, 4 lines with 1 removed gives 3,
                // and a successful insert brings it back to 4.
                noDeleted = await _tranService.ClearTransactionsAsync(_binItemID, _batchReference);
                _NoOfLines = holdNoOfTrans - noDeleted;

                // Proceed to update the Ts
                var txn = new TransactionDTO();
                txn.UserID = AppSettings.DeviceUser.Id;
                // Recorded as a StockIn type with the description "Transfer". The source and
                // destination bins travel in BinItemIDFrom and BinItemIDTo.
                txn.TransactionTypeID = (long)TransactionType.StockIn;
                txn.TranDescription = "Transfer";
                txn.StockItemID = (long)_itemID;
                txn.WarehouseID = _WarehouseID;
                txn.WarehouseItemID = _WarehouseItemID;
                // NewBin receives the displayed name of the source bin.
                txn.NewBin = Bin;
                txn.BinItemIDFrom = _binItemIDFrom;
                txn.BinItemIDTo = _binItemIdTo;
                txn.BinItemID = _binItemID;
                txn.LotNumber = "";
                txn.Quantity = count;
                txn.StockLevel = stock;
                txn.BatchReference = _batchReference;
                txn.TransactionDate = IssueDate;
                // The reference falls back from the page reference to the item's part number and
                // then to "Transfer".
                txn.Reference = _reference;
                if (string.IsNullOrEmpty(txn.Reference))
                    txn.Reference = _StrSupplierRef;
                if (string.IsNullOrEmpty(txn.Reference))
                    txn.Reference = "Transfer";
                var tresult = await _tranService.UpsertAsync(txn);
                // The line counter grows only when the upsert returns a result.
                if (tresult != null)
                {
                   _NoOfLines++;
                    ButtonText = "Finish  (" + _NoOfLines.ToString() + ")";
                    txn = null;
                }
                ClearFields();
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // Any failure ends here, including text that is not a number. Lines removed by the
                // earlier clear stay removed, and the counter keeps its reduced value.
                IsBusy = false;
                await DialogService.ShowDialog(ex.Message, "Error", "OK");
            }
        }

        /// <summary>
        /// Marks the batch through UpdateBatchAsync only when it has lines, then resets the counter
        /// to zero in either case.
        /// </summary>
        private async Task SaveBatch()
        {
            IsBusy = true;
            if (_NoOfLines > 0)
            {
                await _tranService.UpdateBatchAsync(_batchReference, true);    // Proceed to Acquire the Batch for Uploading the Ts 
            }
            _NoOfLines = 0;
            IsBusy = false;
        }

        protected override async Task OnScanAsync(object source, ScanResult result)
        {
            // The scan runs as busy. The central search resolves it, FetchStockItemDetailAsync
            // fills in details and may take the item from a bin, and the result is shown as
            // StockItem. GetItem then loads the bins and counts.
            await RunAsBusyAsync(async () =>
            {
                var scannedItemDetails = await _stockService.CentralizedStockSearchAsync(result);
                var stockItemDetailsDTO = await FetchStockItemDetailAsync(scannedItemDetails);
                StockItem = stockItemDetailsDTO;
                await GetItem(scannedItemDetails);
            });
        }

        // Show SelectBin SearchPopup
        private Task<BinItemDTO> ShowBinSearchPopup(SIBinPageDataDTO pageData)
        {
            // The popup runs in a fire-and-forget delegate and reports through this
            // TaskCompletionSource. On an exception the returned task completes with null.
            var diagResult = new TaskCompletionSource<BinItemDTO>();
            // Resolves the popup view model, opens it with the bin list and waits for the user's
            // choice through GetValue. It then closes the popup and completes the task with that
            // choice.
            Action myAction = async () =>
            {
                IsBusy = true;

                try
                {
                    var vm = Bootstrap.AppContainer.Resolve<BinSelectViewModel>();
                    await NavigationService.NavigateToPopupAsync<BinSelectViewModel>(vm, pageData);
                    IsBusy = false;
                    
                    var result = await vm.GetValue();
                    await NavigationService.NavigateBackPopupAsync();
                    
                    diagResult.SetResult(result);
                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(ex.Message, Title, "OK");
                    IsBusy = false;
                    diagResult.TrySetResult(null);
                }
            };
            // Starts the delegate, which runs until its first await; the caller then waits on the
            // returned task.
            myAction();
            return diagResult.Task;
        }

        // Bespoke method
        public List<BinItemDTO> CreateBinListFromStockBins(List<Common.DTO.BinStockInDTO> stockBins)
        {
            // Copies five fields of each stock bin into a BinItemDTO, keeping the input order.
            var binList = new List<BinItemDTO>();
            foreach (var binInStockItem in stockBins)
            {
                var item = new BinItemDTO
                {
                    BinItemID = binInStockItem.BinItemID,
                    BinName = binInStockItem.BinName,
                    DateOfLastStockCount = binInStockItem.DateOfLastStockCount,
                    WarehouseItemID = binInStockItem.WareHouseItemID,
                    WarehouseName = binInStockItem.WareHouseName,
                };
                binList.Add(item);
            }
            return binList;
        }

        // Bespoke method
        public async Task<long> SelectBestBinID(ScannedItemDetailsDTO scannedItem, long _ItemID, long _WarehouseID, bool MovementIn, bool SplitIn)
        {
            // A result of 0 means no bin was chosen, and GetItem treats it as failure and clears
            // the screen.
            long SelectedBinID = 0;

            // Check that there is only 1 bin in this warehouse with stock, in which to move the item
            long noBinsWithStock = await _warehouseService.GetNoBinsForItemWareHouseWithStock(_ItemID, _WarehouseID);
            long noBinsWithoutStock = await _warehouseService.GetNoBinsForWarehouseItemAsync(_ItemID, _WarehouseID);

            // If we are allowed to select splits, and user requires split, and there is only 1 bin in this warehouse with stock, set the selected bin and get out
            if (SplitIn && AppSettings.DeviceUser.Split && noBinsWithStock == 1)  
            {
                // GetItem passes SplitIn as false on both of its calls, so from there this branch
                // is skipped.
                SelectedBinID = await _warehouseService.GetBestBinItemIdWithStockAsync(_ItemID, _WarehouseID);
                return SelectedBinID;
            }

            // Else there is no bin with stock, but there is (say) an empty replenishment location for the warehouse
            if (noBinsWithoutStock > 1) // If there is more than ONE BIN, select the bin from which to move the stock
            {
                // Bespoke stuff here to build a list of Bins in this Warehouse AND WHICH CONTAIN THIS ITEM
                var binItems = await _warehouseService.GetStockBinsForWarehouse(_ItemID, _WarehouseID, AppSettings.DeviceUser.Id, AppSettings.DeviceUser.AllWarehouses);
                if (binItems.Count() > 1)
                {
                    // Display a chooser for the required Bin so that we can pick up the required Split Location
                    // Collecting transfers the bin to a Collect bin and then again to another Bin!
                    SIBinPageDataDTO pageData = new SIBinPageDataDTO();

                    // GetItem passes MovementIn as true on both of its calls, so its popups are
                    // titled "In : " followed by the warehouse name.
                    if (MovementIn)
                        pageData.Title = "In : " + await _warehouseService.GetNameFromIdAsync(_WarehouseID);
                    else
                        pageData.Title = "Out : " + await _warehouseService.GetNameFromIdAsync(_WarehouseID);
                    pageData.binItems = CreateBinListFromStockBins(binItems);
                    var b = await ShowBinSearchPopup(pageData);
                    if (b != null)
                    {
                        SelectedBinID = b.BinItemID;
                    }
                }
                else if (binItems.Count() == 1)
                {
                    SelectedBinID = binItems.First().BinItemID;
                }
            }
            else    // Grab what's already here
            {
                // With one bin or none, the service's best bin is taken.
                var bins = await _warehouseService.GetBestBinItemIdAsync(_ItemID, _WarehouseID);
                SelectedBinID = bins.BinItemID;
            }
            return SelectedBinID;
        }

        /// <summary>
        /// Completes a scan. It checks that the item is stocked in both warehouses, settles the
        /// source bin, loads that bin's figures, then chooses the destination bin and reads any
        /// count already stored. Each failed check after the item lookup clears the screen and
        /// returns.
        /// </summary>
        private async Task GetItem(ScannedItemDetailsDTO scannedItem)
        {
            IsBusy = true;
            IsEntryFocused = false;  // Avoid Toggling                 
            Count = string.Empty;

            if (scannedItem == null || scannedItem.StockItem == null)
            {
                if (scannedItem != null && !scannedItem.AbortScan)
                {
                    await DialogService.ShowDialog("Scanned Item Not Found.", "Search", "OK");
                }
                ClearFields();
                return;
            }

            _itemID = scannedItem.StockItem.ItemID;

            // Retrieve WareHouseItemID - Assume we can only do 1 at a time 
            if (!(await _stockService.IsStockItemStockedInWarehouseAsync(_itemID, _WarehouseFromID)))
            {
                ClearFields();
                return;
            }
            if (!(await _stockService.IsStockItemStockedInWarehouseAsync(_itemID, _warehouseToID)))
            {
                ClearFields();
                return;
            }

            // A bin scan fixes the source bin directly. Otherwise SelectBestBinID picks it within
            // the source warehouse.
            if (scannedItem.StockItem.BinItemID.HasValue) // We have just scanned a bin, easy
            {
                _binItemIDFrom = (long)scannedItem.StockItem.BinItemID;
                _binItemID = (long)scannedItem.StockItem.BinItemID;  // The FROM bin
            }
            else  // We have scanned a GTIN, we need Manage multiple bins
            {
                _binItemIDFrom = await SelectBestBinID(scannedItem, _itemID, _WarehouseFromID, true, false);  // The FROM bin
                if (_binItemIDFrom == 0)    // deal with failure to select a bin
                {
                    ClearFields();
                    return;
                }
                _binItemID = _binItemIDFrom;
            }

            // The source bin's warehouse item drives the on-order lookup. Bin name, stock level
            // and allocation are read for the source bin.
            _WarehouseItemID = await _warehouseService.GetWareHouseItemIDFromBinItemID(_binItemID); // Get the actual warehouse item


            // Get the other items of data only after we have the BinItem/WarehouseItem we need to lookup
            OnOrder = System.Convert.ToString(await _stockService.GetStockItemOnOrderQtyAsync(_itemID, await _warehouseService.GetWareHouseIDFromWareHouseItemID(_WarehouseItemID)));
            Bin = await _binService.GetBinNameFromBinItemID(_binItemID);
            StockLevel = System.Convert.ToString(await _warehouseService.GetBinStockLevelFromBinItemID(_binItemID));
            Allocated = System.Convert.ToString(await _warehouseService.GetBinStockAllocatedLevelFromBinItemID(_binItemID));

            _WarehouseID = _WarehouseFromID;    // We are moving from this warehouse

            // Set supplier part no. to default reference
            _StrSupplierRef = scannedItem.StockItem.PartNumber;



            // The destination bin is chosen the same way within the destination warehouse, and a
            // result of 0 aborts.
            _binItemIdTo  = await SelectBestBinID(scannedItem, _itemID, _warehouseToID, true, false);  // The TO bin
            if (_binItemIdTo == 0)
            {
                ClearFields();
                return;
            }

            // Simple Validation, to prevent moving the item to the same bin from which it was scanned
            if (_binItemIDFrom == _binItemIdTo)
            {
                await DialogService.ShowDialog("You are moving an item to the same location as it originated from", "Transfer", "OK");
                ClearFields();
                return;
            }

            // Retrieve any stock count already registered for this itemId, binItemId & _batchId (no need to re-count!)
            _AlreadyIssued = await _stockService.GetAlreadyCountedAsync(_batchReference, _itemID, _binItemID);
            // A stored count is shown for editing and switches the button to Delete Item;
            // otherwise the button offers Cancel Item.
            if (_AlreadyIssued > 0)
            {
                Count = _AlreadyIssued.ToString();
                ButtonText = "Delete Item";
            }
            else 
                ButtonText = "Cancel Item";

            // Focus was switched off at the start, so setting it on here raises a change and moves
            // focus to the count entry. Scanning is then enabled again.
            IsEntryFocused = true;
            IsBusy = false;
            EnableScanner();
        }

        public async override Task InitializeAsync(object data)
        {
            await RunAsBusyAsync(async () =>
            {
                // Only TransferWarehousePageData is read. Any other argument leaves the warehouse
                // ids, date and reference unchanged.
                var param = data as TransferWarehousePageData;
                if (param != null)
                {
                    _WarehouseFromID = param.WarehouseFromID;
                    _warehouseToID = param.WarehouseToID;
                    _issueDate = param.TransferDate;    // This is the IssueDate param passed in
                    _reference = param.Reference;
                }
            });
        }

    }
}
