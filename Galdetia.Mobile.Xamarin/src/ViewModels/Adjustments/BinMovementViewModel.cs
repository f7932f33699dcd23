/*
 * Drives a scan-based screen that moves a quantity of one stock item from a source bin to a
 * destination bin in the chosen warehouse, and posts the move as transactions. Each scan goes
 * through OnScanAsync to GetItem, which fills the state in stages: first the item (with its bin,
 * if the lookup returns one), then the source bin by name through SearchBins, then the destination
 * name. The From and To buttons pick bins from a list through Show_Bins instead. _itemId,
 * _binItemId and _binItemIdTo hold that state, with 0 meaning not chosen. Finish reads them to
 * decide between posting to an existing bin, renaming the source bin, or opening the add-bin page
 * through Add_Bin. Each posting goes through StockAdjust under the screen's single batch
 * reference, and ClearFields resets the state for the next item.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Galdetia.Mobile.Xamarin.ViewModels.Base;

using System.Threading.Tasks;
using Galdetia.Common;
using Galdetia.Common.Constants;
using System.Collections.Generic;
using Galdetia.Common.DTO;
using System.Linq;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.Effects;
using Acr.UserDialogs;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Bootstrap;

namespace Galdetia.Mobile.Xamarin.ViewModels.Adjustments
{
    public class BinMovementViewModel : ViewModelScanBase
    {
        readonly IStockService _stockService;
        readonly IWarehouseService _warehouseService;
        readonly IBinService _binService;
        readonly ITransactionService _tranService;

        /// <summary>
        /// Id of the scanned item, where 0 means no item yet; GetItem uses that to treat the next
        /// scan as an item lookup, and Finish, Add_Bin and Show_Bins use it to stop early.
        /// </summary>
        private Int64 _itemId;
        private StockItemDetailDTO _stockItem;
        /// <summary>
        /// Passed to the bin select pages; this class itself only sets it to null in ClearFields.
        /// </summary>
        public StockItemDetailDTO StockItem
        {
            get { return _stockItem; }
            set { SetProperty(ref _stockItem, value); }
        }
        /// <summary>
        /// Quantity to move as typed text; Finish and Add_Bin convert it with Convert.ToDecimal.
        /// </summary>
        private string _count;
        public string Count
        {
            get { return _count; }
            set { SetProperty(ref _count, value); }
        }

        /// <summary>
        /// One GUID per view model instance, set in the constructor and not reset by ClearFields,
        /// so every transaction posted from this screen carries the same batch reference.
        /// </summary>
        private string _batchReference;

        private List<WarehouseDTO> _warehouses;
        public List<WarehouseDTO> Warehouses
        {
            get { return _warehouses; }
            set { SetProperty(ref _warehouses, value); }
        }

        private WarehouseDTO _warehouse;
        public WarehouseDTO Warehouse
        {
            get { return _warehouse; }
            set { SetProperty(ref _warehouse, value); }
        }

        /// <summary>
        /// Source bin name; Finish treats an empty value as no source chosen.
        /// </summary>
        private string _fromBinName;
        public string FromBinname
        {
            get { return _fromBinName; }
            set { SetProperty(ref _fromBinName, value); }
        }

        /// <summary>
        /// Destination bin name, either picked from the list or taken as the raw scanned text, so
        /// it may name a bin that does not exist yet; StockAdjust also sends it as NewBin.
        /// </summary>
        private string _toBinName;
        public string ToBinName
        {
            get { return _toBinName; }
            set { SetProperty(ref _toBinName, value); }
        }

        /// <summary>
        /// Bin item id of the source bin, 0 until a source is known; the stage switch in GetItem
        /// depends on it.
        /// </summary>
        private Int64 _binItemId;

        /// <summary>
        /// Source bin stock level as text; Finish subtracts AllocatedCount from it to get the
        /// quantity available to move.
        /// </summary>
        private string _stockCount;
        public string StockCount
        {
            get { return _stockCount; }
            set { SetProperty(ref _stockCount, value); }
        }

        private string _allocatedCount;
        public string AllocatedCount
        {
            get { return _allocatedCount; }
            set { SetProperty(ref _allocatedCount, value); }
        }

        private string _stockCode;
        public string StockCode
        {
            get { return _stockCode; }
            set { SetProperty(ref _stockCode, value); }
        }

        /// <summary>
        /// Bin item id of the destination when it is an existing bin of this item; 0 when the
        /// destination name matches none, which sends Finish down the rename or add-bin path.
        /// </summary>
        private Int64 _binItemIdTo;

        public BinMovementViewModel(IStockService stockService, IWarehouseService warehouseService, IBinService binService, ITransactionService tranService)
        {
            // Title is also the caption of the error dialogs shown by the catch blocks below.
            Title = "Bin Movement";

            _stockService = stockService;
            _warehouseService = warehouseService;
            _binService = binService;
            _tranService = tranService;

            _batchReference = Guid.NewGuid().ToString();
        }

        #region Button Commands
        /// <summary>
        /// Stock Movement Finish button command
        /// </summary>
        public ICommand FinishedButtonCommand => new Command(OnButtonFinished);
        /// <summary>
        /// FromBin button command
        /// </summary>
        public ICommand FromBinCommand => new Command(OnButtonFromBin);
        /// <summary>
        /// ToBin button command
        /// </summary>
        public ICommand ToBinCommand => new Command(OnButtonToBin);
        #endregion

        #region Button Commands
        /// <summary>
        /// Stock Movement Finish button command
        /// </summary>
        private void OnButtonFinished() => Finish();
        /// <summary>
        /// FromBin button command
        /// </summary>
        private void OnButtonFromBin() => Show_Bins(true);
        /// <summary>
        /// ToBin button command
        /// </summary>
        private void OnButtonToBin() => Show_Bins(false);
        #endregion

        /// <summary>
        /// Clear the fields
        /// </summary>
		private void ClearFields()
        {
            // Visible fields and selection ids are reset together, because GetItem picks its stage
            // from the ids alone.
            StockItem = null;
            Count = string.Empty;
            Warehouse = null;
            FromBinname = string.Empty;
            ToBinName = string.Empty;
            StockCount = string.Empty;
            AllocatedCount = string.Empty;
            StockCode = string.Empty;
            // The next scan is an item again.
            _itemId = 0;
            _binItemId = 0;
            _binItemIdTo = 0;
            EnableScanner();
        }

        /// <summary>
        /// Finish up the move
        /// </summary>
        public async void Finish()
        {
            //If somehow a movement was performed without an item being selected
            if (_itemId == 0)
            {
                await DialogService.ShowDialog("Please select or scan an item", "Move Stock", "OK");
                return;
            }
            //If somehow a movement was performed without a bin from being selected
            if (string.IsNullOrEmpty(FromBinname))
            {
                await DialogService.ShowDialog("Select From bin", "Move Stock", "OK");
                return;
            }
            //If somehow a movement was performed without a bin to being selected
            if (string.IsNullOrEmpty(ToBinName))
            {
                await DialogService.ShowDialog("Select a bin to move item to", "", "OK");
                return;
            }

            // Convert.ToDecimal on a string uses the current culture and throws FormatException on
            // text that is not a number; an empty string also throws, while a null string yields
            // 0. Finish is async void, so such a throw is shown in a dialog here.
            decimal stockCount;
            decimal stockAllocated;
            decimal qty;
            try
            {
                stockCount = Convert.ToDecimal(StockCount);
                stockAllocated = Convert.ToDecimal(AllocatedCount);

                qty = Convert.ToDecimal(Count);
            }
            catch (FormatException ex)
            {
                // The conversion's own message is shown and nothing is posted.
                await DialogService.ShowDialog(ex.Message, "Move Stock", "OK");
                return;
            }

            //If no quantity has been supplied then do not progress
            if (qty <= 0)
            {
                await DialogService.ShowDialog("Enter a quantity", "Move Stock", "OK");
                return;
            }

            // Available stock is the bin level minus what is allocated: with StockCount 10 and
            // AllocatedCount 3, a quantity of 7 passes and 8 is refused.
            if (qty > (stockCount - stockAllocated))
            {
                await DialogService.ShowDialog("Insufficient Stock", "Move Stock", "OK");
                return;
            }

            // A nonzero destination id means the destination is an existing bin of this item, so
            // the move posts against both bin items.
            if (_binItemIdTo != 0)
            {
                bool _deleteFromBin = false;

                // When source and destination are the same bin item nothing is posted, but the
                // fields are still cleared below.
                if (_binItemId != _binItemIdTo)
                {
                    // Moving the whole bin level offers to delete the source bin; since the check
                    // above requires qty ≤ stockCount − stockAllocated, this equality is reached
                    // only when the allocated count is 0 or less.
                    if (qty == stockCount)
                    {
                        if (await DialogService.ShowConfirmDialog("Move all product and delete the old Bin?", "Delete Bin?", "YES", "NO"))
                        {
                            _deleteFromBin = true;
                        }
                    }
                    // The destination receives its stock-in before the source is adjusted; only
                    // the source call can carry the delete flag, so a full move that deletes the
                    // old bin does so after the new bin already holds the quantity. If the
                    // destination is not posted, the source is left and the fields are kept.
                    if (!await StockAdjust(_binItemIdTo, null, qty, false))
                    {
                        return;
                    }

                    await StockAdjust(_binItemId, null, qty, _deleteFromBin);
                }
                ClearFields();
            }
            else if (qty == stockCount)
            {
                // The destination name is new here, so for a full move the user can instead rename
                // the source bin item to ToBinName, which posts no transaction and leaves the
                // fields as they are.
                if (await DialogService.ShowConfirmDialog("Move all product and delete the old Bin?", "Delete Bin?", "YES", "NO"))
                {
                    // The source id is copied into the destination id, so the bin item fetched and
                    // renamed is the source one.
                    _binItemIdTo = _binItemId;
                    var binItemData = await _binService.GetBinItemByIdAsync(_binItemIdTo);
                    // When the bin item cannot be loaded, the rename is skipped without a message.
                    if (binItemData != null)
                    {
                        binItemData.BinName = ToBinName;
                        await _binService.UpdateBinAsync(binItemData);
                    }
                }
                else
                {
                    // Declining the rename falls back to creating a bin under the destination
                    // name, the same as a partial move below.
                    Add_Bin();
                }
            }
            else
            {
                // A partial move to a name with no bin item needs that bin created first, which
                // Add_Bin does through its page.
                Add_Bin();
            }

        }

        /// <summary>
        /// Add a bin
        /// </summary>
        public async void Add_Bin()
        {
            // A warehouse id of 0 is treated as no warehouse chosen.
            if (Warehouse.WarehouseID == 0)
            {
                await DialogService.ShowDialog("Select a warehouse", "Bin Add", "OK");
                return;
            }

            if (_itemId == 0)
            {
                await DialogService.ShowDialog("Select a Stock Item", "Bin Add", "OK");
                return;
            }

            // The item's warehouse item id in the chosen warehouse is resolved with the device
            // user's warehouse access settings and handed to the add page.
            var warehouseItemId = await _warehouseService.GetWareHouseItemIDFromItemID(_itemId, Warehouse.WarehouseID, AppSettings.DeviceUser.AllWarehouses, AppSettings.DeviceUser.Id);
            // The page is prefilled with the stock code and the destination name, so the new bin
            // is created under the name the user scanned or picked.
            var pageData = new AddBinItemPageData() { Code = StockCode, WarehouseId = Warehouse.WarehouseID, WarehouseItemId = warehouseItemId, BinName = ToBinName, ItemID = _itemId };

            // Waits until the add page returns its result; see ShowBinAddPage.
            var addBin = await ShowBinAddPage(pageData);

            if (addBin.IsAdded)
            {
                // The stock-out against the source bin comes first, then the stock-in is linked to
                // the transaction returned by the add page rather than to a bin item; it is posted
                // only when the stock-out was. Count is converted again here, so it must still
                // hold the value checked in Finish.
                if (await StockAdjust(_binItemId, null, Convert.ToDecimal(Count), false))
                {
                    await StockAdjust(null, addBin.TransactionID, Convert.ToDecimal(Count), false);
                }
            }

            // Fields are cleared whether or not a bin was added, so a cancelled add page also
            // starts the screen over.
            ClearFields();
        }

        /// <summary>
        /// Search
        /// </summary>
        protected override async Task OnScanAsync(object source, ScanResult result)
            => await RunAsBusyAsync(async () =>
                GetItem(result));

        /// <summary>
        /// Get Item
        /// </summary>
		private async void GetItem(ScanResult result)
        {
            try
            {
                // The bin lookups below and in SearchBins read Warehouse.WarehouseID, so no stage
                // runs without a warehouse.
                if (Warehouse == null)
                {
                    await DialogService.ShowDialog("Select a warehouse", "No warehouse", "OK");
                    return;
                }

                //If we already have the product and are now scanning the bin then perform a metch based on that.
                if (_itemId != 0 && _binItemId != 0)
                {
                    // Third stage: item and source are known, so the scanned text is taken as a
                    // destination bin name and looked up among this item's bins in the warehouse.
                    var binItems = await _stockService.GetStockBinsByItemIdAndNameAsync(_itemId, result.Data, Warehouse.WarehouseID);
                    // A name no bin item has is a new bin.
                    _binItemIdTo = 0;
                    // With several matches the first one is taken; the scanned text becomes the
                    // destination name either way.
                    if (binItems.Count() >= 1)
                    {
                        _binItemIdTo = binItems.FirstOrDefault().BinItemID;
                    }
                    ToBinName = result.Data;
                    return;
                }
                //If we already have the product then lets just scan the bin
                else if (_itemId != 0)
                {
                    // Second stage: the item is known but no source bin is, so the scanned text
                    // names the source bin.
                    SearchBins(result.Data);
                    return;
                }

                //We have not already scanned the item so lets do that now
                var scannedItemDetails = await _stockService.CentralizedStockSearchAsync(result);

                // A null result clears silently, as does one flagged AbortScan; only a completed
                // search with no stock item shows the not-found message.
                if (scannedItemDetails?.StockItem == null)
                {
                    if (scannedItemDetails != null && scannedItemDetails.AbortScan == false)
                    {
                        await DialogService.ShowDialog("Scanned item not found", "Search", "OK");
                    }

                    ClearFields();
                    return;
                }
                // The search result may carry the bin the item was scanned from; a missing
                // BinItemID becomes 0, which leaves the next scan to name the source bin.
                _binItemId = scannedItemDetails.StockItem.BinItemID.GetValueOrDefault();

                if (_binItemId != 0)
                {
                    // With a known source bin, its name and both counts are loaded now, so Finish
                    // can check available stock.
                    FromBinname = await _binService.GetBinNameFromBinItemID(_binItemId);
                    StockCount = Convert.ToString(await _warehouseService.GetBinStockLevelFromBinItemID(_binItemId));
                    AllocatedCount = Convert.ToString(await _warehouseService.GetBinStockAllocatedLevelFromBinItemID(_binItemId));
                }

                // _itemId is set after the bin details, and it is what moves later scans on to the
                // bin stages.
                _itemId = scannedItemDetails.StockItem.ItemID;
                StockCode = scannedItemDetails.StockItem.Code;

                StockCode = _stockCode;
            }
            catch (Exception ex)
            {
                await DialogService.ShowDialog(ex.GetErrorMessage(), Title, "OK");
            }
        }

        /// <summary>
        /// Search bins
        /// </summary>
		private async void SearchBins(string binName)
        {
            try
            {
                // Holds the matched bin's confirmed quantity only on the single-match path; the
                // multiple-match path leaves it null.
                decimal? prelimStockCount = null;

                var binItems = await _stockService.GetStockBinsByItemIdAndNameAsync(_itemId, binName, Warehouse.WarehouseID);

                // A single match is taken directly as the source bin.
                if (binItems.Count() == 1)
                {
                    _binItemId = binItems.FirstOrDefault().BinItemID;
                    FromBinname = binItems.FirstOrDefault().BinName;
                    prelimStockCount = binItems.FirstOrDefault().ConfirmedQtyInStock;
                    StockCount = Convert.ToString(await _warehouseService.GetBinStockLevelFromBinItemID(_binItemId));
                    AllocatedCount = Convert.ToString(await _warehouseService.GetBinStockAllocatedLevelFromBinItemID(_binItemId));
                }
                else if (binItems.Count() > 1)
                {
                    // Several bins of this item share the name, so the user picks one from the
                    // lookup page, with quantities shown.
                    var pageData = new BinSelectPageDataDTO()
                    {
                        BinItems = binItems.ToList(),
                        StockItem = StockItem,
                        ShowBinQty = true,
                        Title = "Bin Movement",
                        TitleColor = Color.Black.ToHex()
                    };

                    var selectedBinItem = await GetBinFromBinSelectLookup(pageData);

                    if (selectedBinItem != null)
                    {
                        _binItemId = selectedBinItem.BinItemID;
                        FromBinname = selectedBinItem.BinName;
                        StockCount = Convert.ToString(await _warehouseService.GetBinStockLevelFromBinItemID(_binItemId));
                        AllocatedCount = Convert.ToString(await _warehouseService.GetBinStockAllocatedLevelFromBinItemID(_binItemId));
                    }

                    // The scanner is turned back on after the lookup page, whether or not a bin
                    // was picked.
                    EnableScanner();
                }
                else
                {
                   // No matching bin leaves the source unset, so the next scan is again treated as
                   // a source bin name.
                   await DialogService.ShowDialog("Bin name not found.", "Error", "OK");
                }

                // On the single-match path the bin's ConfirmedQtyInStock replaces the level just
                // loaded: a confirmed 12 with a service level of 10 leaves StockCount as "12", and
                // Finish checks against that value.
                if (prelimStockCount != null)
                {
                    StockCount = Convert.ToString(prelimStockCount);
                }
            }
            catch (Exception ex)
            {
                await DialogService.ShowDialog(ex.GetErrorMessage(), Title, "OK");
            }
        }

        /// <summary>
        /// Perform the stock adjust; true when the transaction was posted
        /// </summary>
        private async Task<bool> StockAdjust(long? binItemId, long? transactionId, decimal quantity, bool deleteBin)
        {
            // Set only inside the busy block after the upsert returns a result, and read once
            // RunAsBusyAsync has been awaited.
            var posted = false;
            await RunAsBusyAsync(async () =>
            {
                try
                {
                    // Every posting uses the StockIn transaction type, and the description follows
                    // the sign of the quantity, so 5 gives "Stock In". The warehouse item id and
                    // the server date are fetched on each call, and NewBin carries the destination
                    // name even on the source-bin call.
                    var tran = new TransactionDTO
                    {
                        UserID = AppSettings.DeviceUser.Id,
                        TransactionTypeID = (long)TransactionType.StockIn,
                        TranDescription = quantity > 0 ? "Stock In" : "Stock Out",
                        StockItemID = _itemId,
                        WarehouseID = Warehouse.WarehouseID,
                        WarehouseItemID = await _warehouseService
                            .GetWareHouseItemIDFromItemID(_itemId, Warehouse.WarehouseID, AppSettings.DeviceUser.AllWarehouses, AppSettings.DeviceUser.Id),
                        NewBin = ToBinName,
                        LotNumber = "",
                        Quantity = quantity,
                        BatchReference = _batchReference,
                        TransactionDate = await ServerSettingsSvc.GetServerDateTimeAsync(),
                        Confirmed = true,
                        DeleteBin = deleteBin
                    };

                    // A bin-item posting sets BinItemID; otherwise the transaction is linked to an
                    // earlier one, as Add_Bin does with the id returned by the add page, so only
                    // one of the two is set.
                    if (binItemId.IsNullOrEmpty() == false)
                    {
                        tran.BinItemID = binItemId;
                    }
                    else
                    {
                        tran.LinkedTransactionID = transactionId;
                    }

                    // Any non-null result from the upsert counts as posted.
                    var result = await _tranService.UpsertAsync(tran);

                    if (result != null)
                    {
                        tran = null;
                        posted = true;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are shown here and reported to the caller as not posted.
                    await DialogService.ShowDialog(ex.Message, "Error", "OK");
                }
            });
            return posted;
        }

        /// <summary>
        /// Show the bin add page
        /// </summary>
        private Task<AddBinItemReturnData> ShowBinAddPage(AddBinItemPageData pageData)
        {
            // The TaskCompletionSource turns the modal page into an awaitable call: the page runs
            // in an async lambda that is not awaited, and the returned task completes when the
            // page's value is set on it.
            var diagResult = new TaskCompletionSource<AddBinItemReturnData>();

            Action showPage = async () =>
            {
                IsBusy = true;

                try
                {
                    var vm = AppContainer.Resolve<BinAddItemViewModel>();

                    await NavigationService.NavigateToModalAsync(vm, pageData);

                    // Busy is dropped once the modal is shown, because the wait below is on the
                    // user rather than on work.
                    IsBusy = false;

                    // Waits for the add page's view model to produce its result.
                    var result = await vm.GetValue();

                    // The result is handed back before the modal is closed, so the awaiting caller
                    // may resume while the navigation back is still under way.
                    diagResult.SetResult(result);

                    await NavigationService.NavigateBackModalAsync();
                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(ex.Message, Title, "OK");
                    IsBusy = false;
                }
            };

            // Started without awaiting; the caller awaits diagResult.Task instead.
            showPage();

            return diagResult.Task;
        }

        /// <summary>
        /// Show the bins of the stock based on the warehouse selected
        /// </summary>
        private Task Show_Bins(bool isFromBin) => RunAsBusyAsync(async () =>
        {
            try
            {
                // Both bin lists need the item, because bins are fetched per item and warehouse.
                if (_itemId == 0)
                {
                    await DialogService.ShowDialog("Scan Item", "Search", "OK");
                    return;
                }

                // All bins of this item in the chosen warehouse.
                var binItems = await _stockService.GetStockBinsForWarehouseAsync(_itemId, Warehouse.WarehouseID);

                if (!isFromBin)
                {
                    // The destination list leaves out the current source bin, so this path cannot
                    // choose the same bin item for both ends.
                    if (_binItemId > 0)
                    {
                        binItems = binItems.Where(x => x.BinItemID != _binItemId);
                    }
                }
                else
                {
                    // Choosing a new source clears the destination, which may be the very bin now
                    // chosen as source.
                    ToBinName = string.Empty;
                    _binItemIdTo = 0;
                }

                // With no bins to show, nothing happens and no message appears.
                if (binItems.Count() >= 1)
                {
                    var pageData = new BinSelectPageDataDTO()
                    {
                        BinItems = binItems.ToList(),
                        StockItem = StockItem,
                        ShowBinQty = true,
                        Title = "Bin Movement",
                        TitleColor = Color.Black.ToHex()
                    };

                    var result = await GetBinFromBinSelectLookup(pageData);

                    if (result != null)
                    {
                        if (isFromBin)
                        {
                            // A picked source bin reloads the stock and allocated levels from the
                            // services for Finish's stock check.
                            _binItemId = result.BinItemID;
                            FromBinname = result.BinName;
                            var qty = result.Qty;

                            StockCount = Convert.ToString(await _warehouseService.GetBinStockLevelFromBinItemID(_binItemId));
                            AllocatedCount = Convert.ToString(await _warehouseService.GetBinStockAllocatedLevelFromBinItemID(_binItemId));
                        }
                        else
                        {
                            // A picked destination is an existing bin, so its id is kept and
                            // Finish posts against both bin items.
                            _binItemIdTo = result.BinItemID;
                            ToBinName = result.BinName;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                await DialogService.ShowDialog(ex.GetErrorMessage(), Title, "OK");
            }
        });

        /// <summary>
        /// Initialize
        /// </summary>
        public override Task InitializeAsync(object data)
            => RunAsBusyAsync(async () =>
            {
                try
                {
                    // Loads the warehouses the device user may use; on failure the error is shown
                    // and Warehouses keeps its previous value.
                    Warehouses = await _warehouseService.GetWarehousesByUserIdAsync(AppSettings.DeviceUser.Id, AppSettings.DeviceUser.AllWarehouses);
                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(ex.GetErrorMessage(), Title, "OK");
                }
            });
    }
}
