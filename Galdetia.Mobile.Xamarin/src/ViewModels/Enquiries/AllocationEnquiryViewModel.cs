/*
 * Resolves a stock item from a scan or a lookup into its detail for the device user's default
 * warehouse, then loads that item's allocation levels for display. The item-code command and
 * hardware scans both go through OnScanAsync, which checks IsBusy and runs the centralized stock
 * search. It then resolves the item, trying the barcode as a bin code when the search finds no
 * item, and requests allocations by item id. StockItem and Allocations are the bound results, and
 * both end up null when nothing resolves.
 */
using System;
using System.Collections.Generic;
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
    public class AllocationEnquiryViewModel : ViewModelScanBase
    {
        private readonly IStockService _stockService;
        private readonly ISalesOrdersService _allocationService;
        private IEnumerable<AllocationDTO> _allocations;
        private StockItemDetailDTO _stockItem;

        public StockItemDetailDTO StockItem
        {
            get => _stockItem;
            set => SetProperty(ref _stockItem, value);
        }

        public IEnumerable<AllocationDTO> Allocations
        {
            get => _allocations;
            set => SetProperty(ref _allocations, value);
        }

        public AllocationEnquiryViewModel(ISalesOrdersService allocationService, IStockService stockService)
        {
            Title = "Allocation Enquiry";
            _allocationService = allocationService;
            _stockService = stockService;
        }

        /// <summary>
        /// A new Command is built each time this property is read. It sends the chosen item through
        /// OnScanAsync as a stock-code scan of its ItemID, so lookups and scans share one path.
        /// </summary>
        public ICommand ItemCodeTappedCommand => new Command(async () => await OnStockItemLookup(StockSearchMode.StockCode));


        private async Task OnStockItemLookup(StockSearchMode searchMode)
        {
            // A tap is ignored while a scan is running, so it cannot start a second search that
            // overlaps the one in OnScanAsync.
            if (IsBusy)
            {
                return;
            }
            StockItemDTO stockItem = await GetStockItemFromLookup(searchMode);
            if (stockItem != null)
            {
                await OnScanAsync(this, new ScanResult(null, stockItem.ItemID.ToString(), ScanInputType.StockCode));
            }
            else
            {
                // A cancelled or empty lookup clears the allocation list but leaves StockItem as
                // it was.
                Allocations = null;
            }
        }

        /// <summary>
        /// Returns the item's detail, or null after an alert when nothing resolves. If the search
        /// gave no StockItem and the barcode is a bin code, the bin item the user picks supplies
        /// the stock item. That item is written back onto scannedItem, so the caller can read its
        /// ItemID afterwards. If the user cancels the bin lookup, AbortScan is set, which
        /// suppresses the not-found dialog.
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
                        if (scannedItem.StockItem != null)
                        {
                            // Marks the item as found through the bin and not through a GS1
                            // barcode.
                            scannedItem.StockItemFoundFromGS1 = false;
                        }
                    }
                    else
                    {
                        scannedItem.AbortScan = true;
                    }
                }
            }
            if (scannedItem == null || scannedItem.StockItem == null)
            {
                // AbortScan means the user backed out of the bin lookup, so no alert or dialog is
                // shown.
                if (scannedItem != null && !scannedItem.AbortScan)
                {
                    Sounds.Alert();
                    await DialogService.ShowDialog("Scanned Item Not Found.", "Search", "OK");
                }
                return null;
            }
            // Detail is fetched by id for the user's default warehouse. CopyFromStockItem then
            // merges fields from the scanned StockItem onto that detail.
            return (await _stockService.GetItemDetailsByIdAsync(scannedItem.StockItem.ItemID, AppSettings.DeviceUser.DefaultWarehouseId))
                                       .CopyFromStockItem(scannedItem.StockItem);
        }

        protected override async Task OnScanAsync(object source, ScanResult result)
        {
            if (IsBusy)
            {
                return;
            }
            // IsBusy is set before the try, so the finally resets it on every exit, including when
            // the search or a dialog throws.
            IsBusy = true;
            try
            {
                var scannedItemDetails = await _stockService.CentralizedStockSearchAsync(result);
                // Allocations are loaded once FetchStockItemDetailAsync has resolved the item,
                // including through a bin-code lookup.
                if (scannedItemDetails != null)
                {
                    // Item details are fetched first, so allocations come from the resolved item id.
                    StockItem = await FetchStockItemDetailAsync(scannedItemDetails);
                    // When no detail resolved, Allocations is cleared so it does not keep showing
                    // the previous item's levels.
                    Allocations = StockItem != null
                        ? await _allocationService.GetAllocationLevelsByItemIdAsync(scannedItemDetails.StockItem.ItemID)
                        : null;
                }
                else
                {
                    await DialogService.ShowDialog("Scanned Item not found", "Error");
                }
            }
            catch (Exception ex)
            {
                // Any service failure is shown in a dialog titled with the page title and is not
                // rethrown.
                await DialogService.ShowDialog(ex.GetErrorMessage(), Title);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
