/*
 * Shows open order rows for one stock item. After a scan or a lookup pick, the item is resolved to
 * warehouse details and GetStockOpenPo fills OpenPos. Lookups are replayed as StockMasterSearch
 * scans, so both inputs share OnScanAsync. That method holds IsBusy throughout and turns any
 * exception into a dialog. A scan that resolves no item leaves the previous item and orders
 * displayed.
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
    public class OrderQtyEnquiryViewModel : ViewModelScanBase
    {
        private readonly IStockService _stockService;
        /// <summary>
        /// Backing list bound to the page; it is replaced as a whole, never edited in place.
        /// </summary>
        private IEnumerable<StockItemOpenPoDTO> _openPos;
        private StockItemDetailDTO _stockItem;

        public StockItemDetailDTO StockItem
        {
            get => _stockItem;
            set => SetProperty(ref _stockItem, value);
        }

        public IEnumerable<StockItemOpenPoDTO> OpenPos
        {
            get => _openPos;
            set => SetProperty(ref _openPos, value);
        }

        public OrderQtyEnquiryViewModel(IStockService stockService)
        {
            Title = "On Order Enquiry";
            _stockService = stockService;
        }

        #region Lookup
        public ICommand ItemCodeTappedCommand => new Command(async () => await OnStockItemLookup(StockSearchMode.StockItemID));

        /// <summary>
        /// Returns while busy. If the lookup returns null, only OpenPos is cleared and StockItem
        /// keeps the earlier item. A pick is rerun as a scan with the item ID as its text.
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
                OpenPos = null;
            }
        }
        #endregion

        #region Scan
        /// <summary>
        /// When the search matched no item and the barcode is a bin code, the stock item in that
        /// bin is used and StockItemFoundFromGS1 is set to false. A null bin item ID sets AbortScan
        /// so no not-found alert follows. Any miss returns null. A hit merges the scanned item into
        /// details fetched for the default warehouse.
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

            var stockDetailItem = await _stockService.GetItemDetailsByIdAsync(scannedItem.StockItem.ItemID, AppSettings.DeviceUser.DefaultWarehouseId);
            return stockDetailItem.CopyFromStockItem(scannedItem.StockItem);
        }

        /// <summary>
        /// The busy check drops a scan that arrives while another is still loading; the flag is
        /// cleared in finally whatever the outcome.
        /// </summary>
        protected override async Task OnScanAsync(object source, ScanResult result)
        {
            if (IsBusy)
                return;

            IsBusy = true; 

            try
            {
                var scannedItemDetails = await _stockService.CentralizedStockSearchAsync(result);

                // A null search result would throw here and end up in the catch block dialog. A
                // missing item is resolved from a bin code or reported by the detail fetch.
                var stockItem = await FetchStockItemDetailAsync(scannedItemDetails);
                if (stockItem != null)
                {
                    // Orders load after the details, so both belong to the same item.
                    OpenPos = await _stockService.GetStockOpenPo(scannedItemDetails.StockItem.ItemID);
                    // Assigning StockItem after OpenPos means the display never shows the new item
                    // with the old item's orders, and a failed order fetch leaves both unchanged.
                    StockItem = stockItem;
                }
            }
            catch (Exception e)
            {
                // The error text comes from GetErrorMessage, and the page title serves as the
                // dialog caption.
                await DialogService.ShowDialog(e.GetErrorMessage(), Title, "OK");
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion Scan
    }
}
