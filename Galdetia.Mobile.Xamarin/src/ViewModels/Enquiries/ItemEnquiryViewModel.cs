/*
 * Shows details for one stock item, picked either by scanning or by a lookup. A lookup turns the
 * picked item's ID into a StockMasterSearch ScanResult, so both inputs reach OnScanAsync. There
 * the centralized search runs, FetchStockItemDetailAsync falls back to a bin code when no item
 * matched, and the merged detail is stored in StockItem for binding. A separate command opens a
 * modal barcode-capture page for the item currently shown.
 */
using System;
using System.Runtime.Versioning;
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.ViewModels.Modal;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Enquiries
{
    public class ItemEnquiryViewModel : ViewModelScanBase
    {
        private StockItemDetailDTO _stockItem;
        public StockItemDetailDTO StockItem
        {
            get => _stockItem;
            set => SetProperty(ref _stockItem, value);
        }

        private readonly IStockService _stockService;

        public ItemEnquiryViewModel(IStockService stockService)
        {
            Title = "Items Enquiry";
            _stockService = stockService;
        }

        public ICommand BarcodeCaptureCommand => new Command(OnBarcodeCapture);

        public ICommand ItemCodeTappedCommand => new Command(async () => await OnStockItemLookup(StockSearchMode.StockItemID));
        public ICommand ItemDescriptionTappedCommand => new Command(async () => await OnStockItemLookup(StockSearchMode.StockItemDescription));

        /// <summary>
        /// Sets IsBusy inside try/finally so the flag is cleared even when opening the modal
        /// throws, and any failure is shown as an error dialog instead of escaping the async void
        /// handler.
        /// </summary>
        private async void OnBarcodeCapture()
        {
            if (IsBusy)
                return;

            IsBusy = true;

            try 
            {
                // When no item is displayed there is nothing to attach a barcode to, so the
                // command does nothing and shows no message.
                if (StockItem?.ItemID != null)
                {
                    await NavigationService.NavigateToModalAsync<BarcodeCaptureViewModel>(StockItem?.ItemID);
                }
            }
            catch (Exception e)
            {
                await DialogService.ShowDialog($"Error opening Barcode Capture: {e.GetErrorMessage()}", "Error", "OK");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Returns at once while busy instead of queuing. If the lookup returns null, StockItem is
        /// cleared. A picked item is replayed as a scan so it follows the same search and detail
        /// path; for example, item ID 42 becomes a ScanResult with text "42".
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
                StockItem = null;
            }
        }

        /// <summary>
        /// Resolves a search result to full detail. If the search matched no item and the barcode
        /// is a bin code, BinScanCheckLookup yields a bin item ID and the stock item in that bin is
        /// used, with StockItemFoundFromGS1 set to false. A null bin item ID sets AbortScan, which
        /// suppresses the alert and the not-found dialog. Any miss clears the page and returns
        /// null. A hit fetches details for the user's default warehouse and merges the scanned item
        /// into them.
        /// </summary>
        private async Task<StockItemDetailDTO> FetchStockItemDetailAsync(ScannedItemDetailsDTO scannedItem)
        {
            if (scannedItem.StockItem == null)
            {
                if (await _stockService.IsBinCodeAsync(scannedItem.ScannedBarcode))
                {
                    var binItemId = await BinScanCheckLookup(scannedItem.ScannedBarcode);
                    if(binItemId != null)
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
                ClearPage();
                return null;
            }

            var stockDetailItem = await _stockService.GetItemDetailsByIdAsync(scannedItem.StockItem.ItemID, AppSettings.DeviceUser.DefaultWarehouseId);

            return stockDetailItem.CopyFromStockItem(scannedItem.StockItem);
        }

        private void ClearPage()
        {
            StockItem = null;
        }

        /// <summary>
        /// The fetched value always overwrites StockItem, so a scan that finds nothing leaves the
        /// page empty rather than showing the previous item.
        /// </summary>
        protected override Task OnScanAsync(object source, ScanResult result)
        {
            return RunAsBusyAsync(async () =>
            {
                var scannedItem = await _stockService.CentralizedStockSearchAsync(result);
                
                StockItem = await FetchStockItemDetailAsync(scannedItem);
            });
        }
    }
}
