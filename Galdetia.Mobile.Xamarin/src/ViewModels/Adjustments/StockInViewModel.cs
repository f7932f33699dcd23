/*
 * Books stock-in counts for scanned or looked-up items into a batch named by a GUID, then confirms
 * or deletes that batch. A scan or lookup goes OnScanAsync → CentralizedStockSearchAsync →
 * FetchStockItemDetailAsync → GetItem. GetItem picks the bin, asking through a popup when several
 * bins are listed, and fills the display fields. EnterPressed replaces any earlier lines for that
 * bin in the batch with one transaction, and OnButtonFinished acts on whatever ButtonText
 * currently says. _itemID, _BinItemID, _WarehouseID, _batchReference and _NoOfLines are shared
 * across these steps, and InitializeAsync must receive a StockInPageDataDTO first so that
 * _WarehouseID is set.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Linq;
using Xamarin.Forms;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.ViewModels.Modal;
using System.Collections.Generic;

namespace Galdetia.Mobile.Xamarin.ViewModels.Adjustments
{
    public class StockInViewModel : ViewModelScanBase
    {
        private readonly IStockService _stockService;
        private readonly IWarehouseService _warehouseService;
        private readonly IBinService _binService;
        private readonly ITransactionService _tranService;

        private StockItemDetailDTO _stockItem;

        private string _stockCode;
        /// <summary>
        /// Item chosen by the last GetItem; EnterPressed books against it and keeps it after
        /// ClearFields.
        /// </summary>
        public long _itemID { get; set; }
        
        public long _WorkingWarehouseID { get; set; }
        
        /// <summary>
        /// Derived from _BinItemID in GetItem and written to each transaction.
        /// </summary>
        private long _WarehouseItemID;
        /// <summary>
        /// Set only by InitializeAsync from the page data; it stays 0 if other data is passed.
        /// </summary>
        private long _WarehouseID;
        /// <summary>
        /// Local count of lines booked in the current batch. It goes up after each upsert, down by
        /// the server's cleared count, and back to 0 after the batch is saved or deleted.
        /// </summary>
        private long _NoOfLines;
        
        /// <summary>
        /// Taken from the item's PartNumber in GetItem and sent as the transaction Reference.
        /// </summary>
        private string _StrSupplierRef;
        private string _PickedQuantity;
        private string _allocated;
        private string _warehouse;
        private string _count;
        private string _buttonText;
        /// <summary>
        /// The bin chosen for the current item; it keys both clearing and booking lines in the
        /// batch.
        /// </summary>
        private long _BinItemID;
        /// <summary>
        /// Quantity already counted for this item and bin in the current batch; a non-zero value
        /// puts the button into "Delete Item" mode.
        /// </summary>
        private decimal _AlreadyIssued;
        private string _onOrder;
        private string _bin;
        private string _stockLevel;

        /// <summary>
        /// GUID shared by every line of one batch; replaced after a save or delete so that later
        /// lines start a new batch.
        /// </summary>
        public string _batchReference { get; set; }
        public string _AnalysisDesc { get; set; }
        
        private DateTime _issueDate;
        private bool _isEntryFocused;

        public long _AnalysisID { get; set; }
        public DateTime _IssueDate { get; set; }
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
            get { return _isEntryFocused; }
            set { SetProperty(ref _isEntryFocused, value); }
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
        /// Also the screen's mode: OnButtonFinished compares it with the exact strings "Finish",
        /// "Delete Item" and "Cancel Item".
        /// </summary>
        public string ButtonText
        {
            get { return _buttonText; }
            set { SetProperty(ref _buttonText, value); }
        }

        public StockInViewModel(IStockService stockService,
                                    IWarehouseService warehouseService,
                                    IBinService binService,
                                    ITransactionService tranService)
        {
            Title = "Stock In";
            ButtonText = "Finish";
            _stockService = stockService;
            _warehouseService = warehouseService;
            _binService = binService;
            _tranService = tranService;

            BarBackgroundColor = Color.Red;
            // Each instance of this view model starts its own batch reference.
            _batchReference = System.Guid.NewGuid().ToString();
        }

        public ICommand ItemCodeTappedCommand
        {
            get
            {
                return new Command(async () => await OnStockItemLookup(StockSearchMode.ItemCode));
            }
        }

        public ICommand ItemDescriptionTappedCommand
        {
            get
            {
                return new Command(async () => await OnStockItemLookup(StockSearchMode.ItemDescription));
            }
        }

        public ICommand FinishedButtonCommand
        {
            get { return new Command(OnButtonFinished); }
        }
        public ICommand EnterButtonCommand
        {
            get { return new Command(EnterPressed); }    
        }

        /// <summary>
        /// Ignored while busy. A picked item goes down the same path as a barcode, with its ItemID
        /// as the scan data and SearchResult as the input type. Cancelling the lookup clears
        /// StockItem.
        /// </summary>
        private async Task OnStockItemLookup(StockSearchMode searchMode)
        {

            if (IsBusy) return;

            StockItemDTO stockItem = await GetStockItemFromLookup(searchMode);
            if (stockItem != null)
            {
                await OnScanAsync(this, new ScanResult(
                    source: null,
                    data: stockItem.ItemID.ToString(),
                    inputType: ScanInputType.SearchResult));
            }
            else
            {
                StockItem = null;
            }
         }

        /// <summary>
        /// When the search found no item, the barcode is checked as a bin code and the item is
        /// taken from the bin the user resolves. A null bin marks the scan aborted, which
        /// suppresses the "not found" alert below. A found item is enriched with full details and
        /// merged with the scanned data.
        /// </summary>
        private async Task<StockItemDetailDTO> FetchStockItemDetailAsync(ScannedItemDetailsDTO scannedItem)
        {

            if (scannedItem.StockItem == null)
            {
                if (await _stockService.IsBinCodeAsync(scannedItem.ScannedBarcode))
                {
                    var binItemID = await BinScanCheckLookup(scannedItem.ScannedBarcode);

                    if (binItemID != null)
                    {
                        scannedItem.StockItem = await _stockService.GetStockItemFromBinItemIdAsync((long)binItemID);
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

            if ((scannedItem == null) || (scannedItem.StockItem == null))
            {
                if ((scannedItem != null) && (!scannedItem.AbortScan))
                { 
                    Sounds.Alert();
                    await DialogService.ShowDialog("Scanned Item Not Found.", "Search", "OK");
                }
                return null;
            }
            // Details are requested for the user's default warehouse, not for _WarehouseID.
            var stockItemDetail = await _stockService.GetItemDetailsByIdAsync(scannedItem.StockItem.ItemID,AppSettings.DeviceUser.DefaultWarehouseId);
            return stockItemDetail.CopyFromStockItem(scannedItem.StockItem);
        }

        /// <summary>
        /// Only the exact text "Finish" navigates back. Once a line is booked the text becomes
        /// "Finish  (n)", which matches none of the first three branches. For example, with two
        /// lines the text is "Finish  (2)" and the user gets "Confirm Batch? There are 2 items".
        /// The "Delete Item" branch does not return, so it goes on to the batch prompt if lines
        /// remain.
        /// </summary>
        private async void OnButtonFinished()
        {
            if (ButtonText == "Finish")
            {
                await NavigationService.NavigateBackAsync();
            }

            if (ButtonText == "Delete Item")
            {
                if (_AlreadyIssued != 0)
                {
                    if (await DialogService.ShowConfirmDialog("Delete this item from the batch?", "Delete Item?", "YES", "NO"))
                    {
                        try
                        {
                            // Lines are reduced by the number the server reports cleared; for
                            // example, 3 lines with 1 cleared leaves 2.
                            long _Lines = _NoOfLines;
                            int _NoCleared = await _tranService.ClearTransactionsAsync(_BinItemID, _batchReference);
                            _NoOfLines = _Lines - _NoCleared;
                            ClearFields();
                        }
                        catch (Exception)
                        { }
                    }
                }
            }

            if (ButtonText == "Cancel Item")
            {
                ClearFields();
                return;
            }

            if (_NoOfLines > 0)
            {
                if (await DialogService.ShowConfirmDialog("Confirm Batch? There are " + _NoOfLines.ToString() +
                         " items in this Batch.", "Save Batch?", "YES", "NO"))
                {
                    IsBusy = true;
                    // Commits the batch. ClearFields then redraws the button from the reset count,
                    // so the "Finish" set on the next line is replaced by "Finish  (0)".
                    await SaveBatch();
                    ButtonText = "Finish";
                    ClearFields();

                    // A fresh reference makes later entries a new batch.
                    _batchReference = System.Guid.NewGuid().ToString();
                    IsBusy = false;
                }
                else
                {
                    if (await DialogService.ShowConfirmDialog("Do you want to delete this batch? There are " + _NoOfLines.ToString() +
                         " items in this Batch.", "Delete Batch?", "YES", "NO"))
                    {
                        IsBusy = true;
                        // Removes every line of the batch on the server; the local count is then
                        // zeroed to match.
                        await _tranService.DeleteBatchAsync(_batchReference);
                        _NoOfLines = 0;
                        ButtonText = "Finish";

                        _batchReference = System.Guid.NewGuid().ToString();
                        IsBusy = false;
                    }

                }
            }
        }
        /// <summary>
        /// Resets the displayed item and its figures and shows the line count on the button, for
        /// example "Finish  (3)" with two spaces. _itemID and _BinItemID are left as they were.
        /// </summary>
        private void ClearFields()
        {
            StockItem = null;
            Count = String.Empty;
            OnOrder = String.Empty;
            Allocated = String.Empty;
            StockLevel = String.Empty;
            Bin = String.Empty;
            ButtonText = "Finish  (" + _NoOfLines.ToString() + ")";

        }

        private async void EnterPressed()
        {

            // Convert.ToDecimal gives 0 for a null string and throws FormatException on text that
            // is not a number; that is reported before anything is booked.
            decimal count;
            // StockLevel holds the bin level that GetItem wrote as text.
            decimal stock;
            try
            {
                count = Convert.ToDecimal(Count);
                stock = Convert.ToDecimal(StockLevel);
            }
            catch (FormatException Ex)
            {
                await DialogService.ShowDialog(Ex.Message, "Error", "OK");
                return;
            }

            // Zero passes this check, so a count of 0 can still be booked.
            if (count < 0)
            {
                await DialogService.ShowDialog("Count can not be less than 0", "!! Negative Count !!", "OK");
                return;
            }

            try
            {
                IsBusy = true;
                // Clearing this bin's earlier lines in the batch first makes a re-entered count
                // replace the old one instead of adding to it. For example, 4 lines with 1 for
                // this bin becomes 3 after clearing and 4 again after the upsert.
                long _Lines = _NoOfLines;

                int _NoCleared = await _tranService.ClearTransactionsAsync(_BinItemID, _batchReference);
                _NoOfLines = _Lines - _NoCleared;

                TransactionDTO tran = new TransactionDTO();
                tran.UserID = AppSettings.DeviceUser.Id;
                tran.TransactionTypeID = (long)TransactionType.StockIn;
                tran.TranDescription = "Stock In";
                tran.StockItemID = _itemID;
                // The warehouse comes from the reference page, while the warehouse item comes from
                // the chosen bin.
                tran.WarehouseID = _WarehouseID;
                tran.WarehouseItemID = _WarehouseItemID;
                tran.NewBin = Bin;
                tran.BinItemID = _BinItemID;
                tran.LotNumber = "";
                tran.Quantity = count;
                // Records the bin stock level shown when the item was scanned.
                tran.StockLevel = stock;
                tran.BatchReference = _batchReference;
                tran.TransactionDate = IssueDate;
                tran.Reference = _StrSupplierRef;

                TransactionDTO result = await _tranService.UpsertAsync(tran);
                // The line is counted only when the server returns a result; the fields are
                // cleared either way.
                if (result != null)
                {
                    _NoOfLines++;
                    ButtonText = "Finish  (" + _NoOfLines.ToString() + ")";
                    tran = null;
                }

                ClearFields();
                IsBusy = false;
                
            }
            catch (Exception Ex)
            {
                // On failure IsBusy is reset, so the screen is usable again.
                IsBusy = false;
                await DialogService.ShowDialog(Ex.Message, "Error", "OK");
            }
        }

        /// <summary>
        /// Commits only when lines exist but always zeroes the count; IsBusy is cleared here even
        /// though the caller also manages it.
        /// </summary>
        private async Task SaveBatch()
        {
            IsBusy = true;
            if (_NoOfLines > 0)
            {
                await _tranService.UpdateBatchAsync(_batchReference, true);
            }
            _NoOfLines = 0;
            IsBusy = false;
        }

       /// <summary>
       /// StockItem becomes the detailed item, or null when nothing was found or the scan was
       /// aborted.
       /// </summary>
       protected override async Task OnScanAsync(object source, ScanResult result)
       {
            await RunAsBusyAsync(async () =>
            {
                var scannedItemDetails = await _stockService.CentralizedStockSearchAsync(result);
                StockItem = await FetchStockItemDetailAsync(scannedItemDetails);

                // GetItem is awaited, so RunAsBusyAsync stays busy until the bin and stock fields
                // are filled and reports what GetItem throws.
                await GetItem(scannedItemDetails);
            });
        }

        /// <summary>
        /// Wraps the bin popup in a Task. If an exception occurs the returned task completes
        /// with null.
        /// </summary>
        private Task<BinItemDTO> ShowBinSearchPopup(BinSelectPageDataDTO pageData)
        {
            var diagResult = new TaskCompletionSource<BinItemDTO>();
            new Action(async () =>
            {
                IsBusy = true;
                try
                {
                    // A fresh popup view model is resolved so that the same instance is both shown
                    // and then awaited for the user's choice.
                    var vm = AppContainer.Resolve<BinSelectViewModel>();
                    await NavigationService.NavigateToPopupAsync<BinSelectViewModel>(vm, pageData);
                    // Busy is cleared before waiting, so the popup can be used.
                    IsBusy = false;
                    var result = await vm.GetValue();
                    // The popup is closed before the task completes, so callers resume with it
                    // already gone.
                    await NavigationService.NavigateBackPopupAsync();
                    diagResult.SetResult(result);
                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(ex.Message, Title, "OK");
                    IsBusy = false;
                    // TrySetResult does not throw if a result was already set before the failure.
                    diagResult.TrySetResult(null);
                }
            }).Invoke();

            // The async action runs until its first await and then this method returns the
            // still-pending task.
            return diagResult.Task;
        }

        /// <summary>
        /// Copies each bin field by field in the same order; an empty list gives an empty list.
        /// </summary>
        public List<BinItemDTO> CreateBinListFromStockBins(List<BinStockInDTO> stockBins)
        {
            var lB = new List<BinItemDTO>();
            foreach (BinStockInDTO B in stockBins)
            {
                BinItemDTO bi = new BinItemDTO()
                {
                    BinItemID = B.BinItemID,
                    BinName = B.BinName,
                    DateOfLastStockCount = B.DateOfLastStockCount,
                    WarehouseItemID = B.WareHouseItemID,
                    WarehouseName = B.WareHouseName
                };
                lB.Add(bi);
            }
            return lB;
        }

        /// <summary>
        /// A bin with stock is preferred when splitting is requested and allowed. Otherwise the
        /// user picks when several bins are assigned and listed, and the single assigned bin's best
        /// bin is used when at most one is assigned. A cancelled popup or an empty list returns 0.
        /// For example, 3 assigned and 2 listed bins opens the popup.
        /// </summary>
        public async Task<long> SelectBestBinID(ScannedItemDetailsDTO scannedItem, long _ItemID, long _WarehouseID, bool MovementIn, bool SplitIn)
        {
            long SelectedBinID = 0;
           
            long noOfBinsWithStock = await _warehouseService.GetNoBinsForItemWareHouseWithStock(_ItemID, _WarehouseID);
            long noOfBinsAssigned = await _warehouseService.GetNoBinsForWarehouseItemAsync(_ItemID, _WarehouseID);
           
            // GetItem passes SplitIn false, so stock-in never takes this branch.
            if (SplitIn && AppSettings.DeviceUser.Split)
            {
                if (noOfBinsWithStock == 1)
                {
                    SelectedBinID = await _warehouseService.GetBestBinItemIdWithStockAsync(_ItemID, _WarehouseID);
                    return SelectedBinID;
                }
            }
           
            if (noOfBinsAssigned > 1)
            {
                List<BinStockInDTO> binItems =
                    await _warehouseService.GetStockBinsForWarehouse(_ItemID, _WarehouseID,
                        AppSettings.DeviceUser.Id, AppSettings.DeviceUser.AllWarehouses);
                // The popup appears only when the warehouse lists more than one bin. With exactly
                // one listed bin that bin is taken.
                if (binItems.Count() > 1)
                {
                    var pageData = new BinSelectPageDataDTO();
                    // GetItem passes MovementIn true, giving a title of "In : " plus the warehouse
                    // name.
                    if (MovementIn)
                    {
                        pageData.Title = "In : " + await _warehouseService.GetNameFromIdAsync(_WarehouseID);
                    }
                    else
                    {
                        pageData.Title = "Out : " + await _warehouseService.GetNameFromIdAsync(_WarehouseID);
                    }


                    pageData.BinItems = CreateBinListFromStockBins(binItems);
                    pageData.CloseEnabled = false;

                    BinItemDTO result = await ShowBinSearchPopup(pageData);
                    if (result != null)
                    { SelectedBinID = result.BinItemID; }

                }
                else if (binItems.Count() == 1)
                {
                    SelectedBinID = binItems.First().BinItemID;
                }
            }
            else
            {
                BinItemDTO bin = await _warehouseService.GetBestBinItemIdAsync(_ItemID, _WarehouseID);
                SelectedBinID = bin.BinItemID;
            }

            return SelectedBinID;
 
        }

        /// <summary>
        /// Resets the count, then stops quietly unless the item exists and is stocked in the
        /// selected warehouse. The bin comes from the scan when one is given, or from
        /// SelectBestBinID. The warehouse item, on-order quantity, bin name, stock level and
        /// allocated level are then all derived from that bin.
        /// </summary>
        private async Task GetItem(ScannedItemDetailsDTO scannedItem)
        {
            IsBusy = true;
            IsEntryFocused = false;
            Count = String.Empty;
            if ((scannedItem == null) || (scannedItem.StockItem == null))
            {
                if ((scannedItem != null) && (!scannedItem.AbortScan))
                {
                    await DialogService.ShowDialog("Scanned Item Not Found.", "Search", "OK");
                }
                ClearFields();
                return;
            }

            _itemID = scannedItem.StockItem.ItemID;
            // Items not stocked in the selected warehouse are dropped without a message.
            var IsStocked = await _stockService.IsStockItemStockedInWarehouseAsync(_itemID, _WarehouseID);
            if (!IsStocked)
            {
                ClearFields();
                return;
            }

            if (scannedItem.StockItem.BinItemID != null)
            {
                _BinItemID = scannedItem.StockItem.BinItemID.Value;
            }
            else
            {
                _BinItemID = await SelectBestBinID(scannedItem, _itemID, _WarehouseID, true, false);                      
            }
  
            _WarehouseItemID = await _warehouseService.GetWareHouseItemIDFromBinItemID(_BinItemID);
            // The on-order quantity is for the warehouse that owns the bin's warehouse item.
            OnOrder = Convert.ToString(await _stockService.GetStockItemOnOrderQtyAsync(_itemID, await _warehouseService.GetWareHouseIDFromWareHouseItemID(_WarehouseItemID)));
            Bin = await _binService.GetBinNameFromBinItemID(_BinItemID);
            StockLevel = Convert.ToString(await _warehouseService.GetBinStockLevelFromBinItemID(_BinItemID));
            Allocated = Convert.ToString(await _warehouseService.GetBinStockAllocatedLevelFromBinItemID(_BinItemID));
            _StrSupplierRef = scannedItem.StockItem.PartNumber;
            
            _AlreadyIssued = await _stockService.GetAlreadyCountedAsync(_batchReference, _itemID, _BinItemID);
            // For example, 5 already counted shows "5" and offers "Delete Item"; nothing counted
            // offers "Cancel Item".
            if (_AlreadyIssued > 0)
            {
                Count = _AlreadyIssued.ToString();
                ButtonText = "Delete Item";  
            }
            else
            {
                ButtonText = "Cancel Item";
            }
            // Focus moves to the count entry only after every field is filled, and the scanner is
            // then turned back on.
            IsEntryFocused = true;
            IsBusy = false;
            EnableScanner();
        } 

        /// <summary>
        /// Any data other than StockInPageDataDTO leaves the warehouse unset and the title
        /// unchanged.
        /// </summary>
        public override Task InitializeAsync(object data)
        {
            return RunAsBusyAsync(async () =>
            {

                if (data is StockInPageDataDTO pageData)
                {
                    _WarehouseID = pageData.WarehouseID;
                    // The title becomes "Stock In: " followed by the warehouse name.
                    Title += ": " + pageData.WarehouseName;
                    IssueDate = pageData.IssueDate;
                }

            });
        }
        
    }
}
