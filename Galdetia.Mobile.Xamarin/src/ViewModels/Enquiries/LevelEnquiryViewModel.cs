/*
 * Shows per-bin stock levels for one item. After a scan or a lookup pick, the item is resolved to
 * warehouse details and its bin stock rows are loaded into BinItems. Lookups are replayed as
 * StockMasterSearch scans, so both inputs share OnScanAsync. That method holds IsBusy across the
 * search, the detail fetch and the bin fetch, and reports any exception in a dialog titled with
 * the page title. A scan that finds nothing leaves the previously shown item and bins in place.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Enquiries
{
    public class LevelEnquiryViewModel : ViewModelScanBase
    {
        private readonly IStockService _stockService;
        private readonly IBinService _binService;

        private IEnumerable<BinStockDTO> _binItems;
        private StockItemDetailDTO _stockItem;

        public StockItemDetailDTO StockItem
        {
            get => _stockItem;
            set => SetProperty(ref _stockItem, value);
        }

        public IEnumerable<BinStockDTO> BinItems
        {
            get => _binItems;
            set => SetProperty(ref _binItems, value);
        }

        public LevelEnquiryViewModel(IBinService binService, IStockService stockService)
        {
            Title = "Level Enquiry";
            _binService = binService;
            _stockService = stockService;
        }

        #region LookupStuff
        /// <summary>
        /// If the lookup returns null, only BinItems is cleared; StockItem still holds the earlier
        /// item, so the header can show an item with no bin rows.
        /// </summary>
        private async Task OnStockItemLookup(StockSearchMode searchMode)
        {
            if (IsBusy)
                return;

            var stkItem = await GetStockItemFromLookup(searchMode);
            if (stkItem != null)
            {
                await OnScanAsync(this, new ScanResult(null, stkItem.ItemID.ToString(), ScanInputType.StockMasterSearch));
            }
            else
            {
                BinItems = null;
            }
        }
        #endregion

        #region ScanStuff
        /// <summary>
        /// Tries the bin-code fallback when the search matched no item: the stock item held in the
        /// scanned bin is used and StockItemFoundFromGS1 is set to false. Unlike the item enquiry,
        /// a miss returns null without clearing anything, so the caller keeps the current display.
        /// </summary>
        private async Task<StockItemDetailDTO> FetchStockItemDetailAsync(ScannedItemDetailsDTO scannedItem)
        {
            if (scannedItem.StockItem == null)
            {
                if (await _stockService.IsBinCodeAsync(scannedItem.ScannedBarcode))
                {
                    var binItemId = await BinScanCheckLookup(scannedItem.ScannedBarcode);
                    if (binItemId != null)
                    {
                        scannedItem.StockItem = await _stockService.GetStockItemFromBinItemIdAsync(binItemId.Value);
                        if (scannedItem.StockItem != null) scannedItem.StockItemFoundFromGS1 = false;
                    }
                    else
                    {
                        // Marking the scan as aborted stops the not-found alert and dialog from
                        // following the bin lookup's own outcome.
                        scannedItem.AbortScan = true;
                    }

                }
            }

            if (scannedItem == null || scannedItem.StockItem == null)
            {
                if (scannedItem != null && !scannedItem.AbortScan)
                {
                    Sounds.Alert();
                    await DialogService.ShowDialog("Scanned Item Not Found.", "Search", "OK");
                }
                return null;
            }

            // Details are scoped to the device user's default warehouse, then CopyFromStockItem
            // merges the scanned item's fields into them.
            var stockDetailItem = await _stockService.GetItemDetailsByIdAsync(scannedItem.StockItem.ItemID, AppSettings.DeviceUser.DefaultWarehouseId);

            return stockDetailItem.CopyFromStockItem(scannedItem.StockItem);
        }

        public ICommand ItemCodeTappedCommand => new Command(async () => await OnStockItemLookup(StockSearchMode.StockItemID));

        /// <summary>
        /// Returns at once while busy, so a scan arriving during an earlier fetch is dropped, not
        /// queued.
        /// </summary>
        protected override async Task OnScanAsync(object source, ScanResult result)
        {
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                var scannedItemDetails = await _stockService.CentralizedStockSearchAsync(result);

                // FetchStockItemDetailAsync runs the bin-code fallback and shows the not-found message.
                if (scannedItemDetails == null) return;

                var stockItemDetail = await FetchStockItemDetailAsync(scannedItemDetails);
                if (stockItemDetail == null) return;

                // Bins are loaded after the details. If the bin fetch throws, the old bins
                // stay beside the old StockItem.
                BinItems = await _binService.GetBinItemByStockItemIdAsync(scannedItemDetails.StockItem.ItemID);

                // StockItem is assigned only after BinItems has loaded, so the display switches to
                // the new item only when both loads succeeded.
                StockItem = stockItemDetail;
            }
            catch (Exception e)
            {
                // Any failure in the search, detail or bin fetch ends here; GetErrorMessage
                // supplies the text and the page title is the dialog caption.
                await DialogService.ShowDialog(e.GetErrorMessage(), Title, "OK");
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion
    }
}
