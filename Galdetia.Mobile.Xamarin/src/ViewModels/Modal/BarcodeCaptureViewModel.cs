/*
 * Links a scanned barcode to one stock item and unit of measure. It inserts a new barcode record
 * or, after the user confirms, overwrites one already assigned to another item. InitializeAsync
 * takes the item id, and FetchDetails loads the item, its unit conversions and its default unit.
 * Each scan fills BarcodeLabel, reduced to the GTIN when GS1 parsing is on. SaveCommand checks the
 * label with the barcode service and builds the DTO from the loaded item, the default unit and
 * Multiplier. IsBusy is shared state: FetchDetails skips when it is set, and OnSave toggles it
 * around service calls and dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Common.DTO;
using Galdetia.Common.Constants;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using System.Collections.ObjectModel;
using Galdetia.Common.Helpers;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Modal
{
    public class BarcodeCaptureViewModel: ViewModelScanBase
    {
        IStockService _stockService;
        IBarcodeService _barcodeService;
        long _itemId;
        StockItemDTO _stockItem;
        ObservableCollection<UnitDTO> _uomList;
        UnitDTO _defaultUom;
        string _barcodeLabel;  
        decimal _multiplier;

        public StockItemDTO StockItem
        {
            get { return _stockItem; }
            set { SetProperty(ref _stockItem, value); }
        }

        public string BarcodeLabel
        {
            get { return _barcodeLabel; }
            set
            {
                SetProperty(ref _barcodeLabel, value);
                OnPropertyChanged("BarcodeLabelHasValue");
            }
        }

        public UnitDTO DefaultUOM
        {
            get { return _defaultUom; }
            set { SetProperty(ref _defaultUom, value); }
        }

        public ObservableCollection<UnitDTO> UOMList
        {
            get { return _uomList; }
            set { SetProperty(ref _uomList, value); }
        }

        public bool BarcodeLabelHasValue => !string.IsNullOrWhiteSpace(BarcodeLabel);

        public decimal Multiplier
        {
            get { return _multiplier; }
            set { SetProperty(ref _multiplier, value); }
        }

        public BarcodeCaptureViewModel(IStockService stockService, IBarcodeService barcodeService)
        {
            Title = "Capture Barcode";
            _stockService = stockService;
            _barcodeService = barcodeService;
            // ClearPage also sets Multiplier to 1, so a new instance saves a multiplier of 1
            // unless it is changed.
            ClearPage();
            BackNavigationEnabled = false;
        }

        public ICommand SaveCommand =>
        new Command(async () => await OnSave());

        async Task OnSave()
        {
            // Nothing is checked, saved or cleared when no barcode has been scanned or entered.
            if (string.IsNullOrEmpty(BarcodeLabel)) return;
            try
            {
                IsBusy = true;
                BarcodeCheckResult checkResult = await _barcodeService.CheckBarcodeAsync(BarcodeLabel);
                // On the not-in-use path the insert is attempted and OnBack runs whether or not
                // InsertAsync returned a record. The sound, the reset and the toast happen only on
                // a non-null result.
                if (!checkResult.IsInUse)
                {
                    if (await AddBarcode())
                    {
                        Sounds.Alert();
                        ClearPage();
                        DialogService.ShowToast("Barcode saved.");
                    }
                    await OnBack();
                }
                else
                {
                    // Busy is cleared before the confirm dialog so the page is not held busy while
                    // the user decides. It is set again only on YES.
                    IsBusy = false;
                    if (await DialogService.ShowConfirmDialog($"Barcode is assigned to {checkResult.ItemCode} : {checkResult.ItemDescription}. Overwrite?", "Barcode in Use", "YES" , "NO"))
                    {
                        IsBusy = true;
                        if (await UpdateBarcode())
                        {
                            Sounds.Alert();
                            ClearPage();
                            DialogService.ShowToast("Barcode updated.");
                        }
                        await OnBack();
                    }
                }  
                // Runs on every path that does not throw, including after OnBack and after a
                // declined overwrite, so the next scan starts with an empty label.
                BarcodeLabel = string.Empty;
            }
            catch(Exception ex)
            {                
                // Any failure in the try lands here with an error sound and a dialog. This
                // includes a null StockItem or default unit when the details never loaded. The
                // label is kept because clearing it is skipped.
                Sounds.Error();
                await DialogService.ShowDialog($"Error saving barcode: {ex.GetErrorMessage()}", "Error", "OK");
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void ClearPage()
        {
            StockItem = null;
            UOMList = null;
            DefaultUOM = null;
            BarcodeLabel = null;
            Multiplier = 1;

        }

        /// <summary>
        /// Needs StockItem and _defaultUom from FetchDetails. A non-null result from InsertAsync
        /// counts as success.
        /// </summary>
        async Task<bool> AddBarcode()
        {
            var result =  await _barcodeService.InsertAsync(new BarcodeDTO 
            {  
                GTIN = BarcodeLabel,  
                ItemId = StockItem.ItemID,
                UnitId = _defaultUom.UnitId,
                Deleted = false, 
                Multiplier = Multiplier                
            });
            return result != null;
        }

        async Task<bool> UpdateBarcode()
        {
            // Sends the same fields as AddBarcode plus IsGS1Gtin set to false. Success is again a
            // non-null result.
            var result = await _barcodeService.UpdateAsync(new BarcodeDTO
            {
                GTIN = BarcodeLabel,
                ItemId = StockItem.ItemID,
                UnitId = _defaultUom.UnitId,
                Deleted = false,
                Multiplier = Multiplier,
                IsGS1Gtin = false,                
            });
            return result != null;
        }


        async Task FetchDetails()
        {
            // A fetch requested while another busy operation runs is dropped, not queued.
            if (IsBusy) return;

            // _itemId stays 0 when InitializeAsync got no long. In that case nothing is loaded and
            // the page keeps the values ClearPage set.
            if (_itemId > 0) {

                IsBusy = true;

                try
                {
                    StockItem = await _stockService.GetStockItemByIdAsync(_itemId);
                    // Units load only for a found item. A null item leaves UOMList and DefaultUOM
                    // empty, and a later save then ends in OnSave's catch.
                    if (StockItem != null)
                    {
                        var conversions = await _stockService.GetStockUnitOfMeasureByItemIdAsync(StockItem.ItemID);
                        UOMList = conversions.ToObservableCollection();
                        DefaultUOM = await _stockService.GetDefaultStockUnitFromItemAsync(StockItem.ItemID);
                        Multiplier = 1;

                    }

                }
                catch (Exception ex)
                {

                    // Load errors are shown but not rethrown, so InitializeAsync still completes
                    // normally.
                    await DialogService.ShowDialog($"Error fetching item details: {ex.GetErrorMessage()}", Title, "OK");
                }
                finally {
                    IsBusy = false;
                }
            }
        }

        protected override Task OnScanAsync(object source, ScanResult result)
        {
            // The raw scan is stored first and stays the label when GS1 is off, when parsing
            // returns null, or when no GTIN element is found.
            BarcodeLabel = result.Data;

            if (AppSettings.ServerSettings.UseGS1)
            {
                GS1.HasCheckSum = false;
                List<GS1Data> gs1Data = GS1.ParseList( result.Data, false);
                // We will take only the GTIN as the Barcode value.
                if (gs1Data != null) { 
                    // Only the first GTIN element is kept; any other elements parsed from the scan
                    // are ignored.
                    GS1Data gs1GTIN = gs1Data.FirstOrDefault(x => x.GS1Type == GS1TypeEnum.GTIN);
                    if (gs1GTIN != null)
                    {
                        BarcodeLabel = gs1GTIN.Value;
                    }
                }
                
            }

            return Task.CompletedTask;
        }

        public override Task InitializeAsync(object parameter)
        {
            // The pattern match needs a boxed long; a boxed int or any other type leaves _itemId
            // unchanged.
            if (parameter is long itemId)
            {
                _itemId = itemId;
            }

            return FetchDetails();
        }
    }
}
