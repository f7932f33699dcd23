/*
 * Drives the screen for picking one sales order line, from setup through the returned result.
 * InitializeAsync copies the line, batch reference, pick start time and first-pick flag from the
 * page data, then loads the order's traceable lines. Scans confirm the bin label and the item
 * barcode when the server settings require them, and OnSaveAsync refuses to save until both are
 * confirmed. A save checks the quantity, compares it with bin stock, spreads it across the
 * allocation lines as inserted or updated transactions, and then updates the line's totals.
 * Callers await GetValue, which completes on cancel or after a successful save.
 */
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Common.Extensions;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Models;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.ViewModels.Modal;
using Galdetia.Mobile.Xamarin.Validation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    public class SOPickLineItemViewModel : ViewModelScanBase
    {
        private ISalesOrdersService _salesOrdersSvc;
        private IStockService _stockSvc;
        private IBinService _binSvc;
        private ITransactionService _transactionSvc;

        private SOLine _selectedLine;
        private ValidatableObject<decimal> _pickQuantity;
        private bool _isPickFocused;
        private OrderLineStatus _displayMode;
        private string _batchReference;
        /// <summary>
        /// Pick start time from the page data; only the first transaction written uses it.
        /// </summary>
        private DateTime _pickStarted;
        /// <summary>
        /// When true, the next transaction takes _pickStarted as its date; AddTransactionAsync
        /// clears it.
        /// </summary>
        private bool _isFirstPick;

        /// <summary>
        /// Completed at most once, by cancel or by a successful save; callers await it through
        /// GetValue. A second completion is ignored.
        /// </summary>
        private TaskCompletionSource<bool> _diagResult = new TaskCompletionSource<bool>();

        /// <summary>
        /// This section has the @property code
        /// </summary>

        #region @Propertys

        public SOLine SelectedLine
        {
            get { return _selectedLine; }
            set => SetProperty(ref _selectedLine, value); 
        }

        public ValidatableObject<decimal> PickQuantity
        {
            get { return _pickQuantity; }
            set => SetProperty(ref _pickQuantity, value);
        }

        public bool IsPickFocused
        {
            get { return _isPickFocused; }
            set => SetProperty(ref _isPickFocused, value);
        }

        public decimal? RemainingQuantity
        {
            // Allocated minus already picked, e.g. 10 allocated and 4 picked gives 6; null while
            // no line is set.
            get
            {
                if (SelectedLine == null)
                    return null;
                else
                    return SelectedLine.AllocatedQty - SelectedLine.QuantityPicked;
            }
        }

        public OrderLineStatus DisplayMode
        {
            get { return _displayMode; }
            set => SetProperty(ref _displayMode, value);
        }

        public global::Xamarin.Forms.Color ItemCodeColor
        {
            get
            {
                // With item confirmation turned off, the item code is never highlighted.
                if (!AppSettings.ServerSettings.ConfirmPickItem)
                    return global::Xamarin.Forms.Color.Default;

                // Uses the AppInvalid app resource until a matching product barcode has been
                // scanned.
                if (SelectedLine != null && !SelectedLine.ItemConfirmed)
                    return (global::Xamarin.Forms.Color)Application.Current.Resources["AppInvalid"];

                return global::Xamarin.Forms.Color.Default;
            }
        }

        public global::Xamarin.Forms.Color BinNameColor
        {
            get
            {
                // Same rule as ItemCodeColor, applied to the bin label scan.
                if (!AppSettings.ServerSettings.ScanBinLabel)
                    return global::Xamarin.Forms.Color.Default;

                if (SelectedLine != null && !SelectedLine.BinLabelConfirmed)
                    return (global::Xamarin.Forms.Color)Application.Current.Resources["AppInvalid"];

                return global::Xamarin.Forms.Color.Default;
            }
        }

        public bool CanConfirm
        {
            get
            {
                // True after any saved pick, whether it filled the allocation or only part of it.
                if(SelectedLine != null)
                {
                    return SelectedLine.PickSaved || SelectedLine.PickSavedPartial;
                }

                return false;
            }
        }
        /// <summary>
        /// Shows "Pick" alone until the line has an item code, e.g. "Pick" followed by the code
        /// once one is set.
        /// </summary>
        public override string Title => SelectedLine?.ItemCode == null ? "Pick" : "Pick " + SelectedLine.ItemCode;

        #endregion
        public SOPickLineItemViewModel(ISalesOrdersService salesOrdersService, IStockService stockService, IBinService binService,
            ITransactionService transactionService)
        {
            _salesOrdersSvc = salesOrdersService;
            _stockSvc = stockService;
            _binSvc = binService;
            _transactionSvc = transactionService;

            // Placeholders so bindings and validation rules have objects before InitializeAsync
            // supplies the real line.
            _selectedLine = new SOLine();
            _pickQuantity = new ValidatableObject<decimal>();

            // Must run after _pickQuantity exists, since the rules are added to its Validations
            // list.
            AddValidations();

            // Back navigation is turned off on this screen; it closes through the commands that
            // complete _diagResult.
            BackNavigationEnabled = false;
        }

        /// <summary>
        /// This section has the @command Methods
        /// </summary>

        #region @Commands

        public ICommand ReversePickCommand => new Command(async () => await OnReversePick());
        /// <summary>
        /// Each of these expression-bodied getters builds a new Command every time it is read.
        /// </summary>
        public ICommand BarcodeCaptureCommand => new Command(OnBarcodeCapture);
        public ICommand CancelCommand => new Command(OnCancel);
        public ICommand PickDoneCommand => new Command( async () => await OnSaveAsync());
        public ICommand PickFocusedCommand => new Command(() => OnPickFocused(true));
        public ICommand PickUnfocusedCommand => new Command(() => OnPickFocused(false));
        #endregion

        /// <summary>
        /// This section has the Async Task Methods
        /// </summary>

        #region @Actions
        private Task OnReversePick()
        {
            return RunAsBusyAsync(async () =>
            {
                // Nothing is reversed unless the user answers YES.
                if (await DialogService.ShowConfirmDialog("Reverse Pick " + SelectedLine.ItemCode + '?', "Pick Cancel", "YES", "NO"))
                {
                    var count = 0;
                    // The three reversals run in this order, and their returned counts are added
                    // together.
                    count += await _transactionSvc.ReversePickAsync(SelectedLine.SOPOrderReturnLineID, SelectedLine.BinItemID);
                    count += await _salesOrdersSvc.ReversePickSOPAllocationsAsync(SelectedLine.SOPOrderReturnLineID, SelectedLine.BinItemID);
                    count += await _salesOrdersSvc.ReversePickSOLineAsync(SelectedLine.SOPOrderReturnLineID, SelectedLine.DespatchedQty);

                    // Each reversal sets the flag from its own count, so a reversal that changes
                    // nothing leaves it false; OnCancel passes it to the caller.
                    _hasChanged = count > 0 ? true : false;
                    // Fetches the line again so the totals and flags show the server state after
                    // the reversal.
                    await ReloadSelectedLineAsync();
                }

            }, "Error while reverse-picking.");
        }

        private async void OnBarcodeCapture()
        {
            // Opens the barcode capture modal for the current item's ItemID.
            if(SelectedLine != null)
                await NavigationService.NavigateToModalAsync<BarcodeCaptureViewModel>(SelectedLine.ItemID);
        }
        private void OnCancel()
        {
            // Hands back whether a reverse pick changed data; ignored if a save already completed
            // the task.
            _diagResult.TrySetResult(_hasChanged);
        }

        private bool _hasChanged = false;
        /// <summary>
        /// Awaited by the code that opened this screen; it finishes on cancel or after a successful
        /// save.
        /// </summary>
        public Task<bool> GetValue()
        {
            return _diagResult.Task;
        }
        private Task OnSaveAsync()
        {
            return RunAsBusyAsync(async () =>
            {
                bool shouldClose = false;
                // A zero or negative quantity skips validation and saving, so the screen stays
                // open with no message.
                if (PickQuantity.Value > 0)
                {
                    // Blocks only when the last scan did not match this item and the item was
                    // never confirmed. OnScanAsync resets LastScannedItemID to 0 on every scan.
                    if (AppSettings.ServerSettings.ConfirmPickItem && SelectedLine.LastScannedItemID != SelectedLine.ItemID && !SelectedLine.ItemConfirmed)
                    {
                        Sounds.Alert();
                        await DialogService.ShowDialog("Picked Item requires a Barcode Scan to confirm the item has been picked", Title, "OK");
                        return;
                    }

                    if (AppSettings.ServerSettings.ScanBinLabel && !SelectedLine.BinLabelConfirmed)
                    {
                        Sounds.Alert();
                        await DialogService.ShowDialog("Picked Item requires a Bin Scan to confirm the location", Title, "OK");
                        return;
                    }

                    // A false result covers failed validation, declined overstock, no allocation
                    // lines, or a failed insert; in each case the screen stays open.
                    shouldClose = await SavePickDetails();
                }

                if (shouldClose)
                    _diagResult.TrySetResult(true);
            });
        }

        private async Task<bool> SavePickDetails()
        {
            var result = false;
            // Runs the three rules from AddValidations and shows all failed messages, one per
            // line.
            if (!PickQuantity.Validate())
            {
                await DialogService.ShowDialog(string.Join(Environment.NewLine, PickQuantity.Errors), Title, "OK");
                IsPickFocused = true;
                return result;
            }

            var availableStockQty = await _binSvc.GetBinItemAvailableQuantityByIdAsync(SelectedLine.BinItemID);

            //Round the availableStockQty to its own decimal places
            availableStockQty = decimal.Round(availableStockQty, availableStockQty.GetDecimalPlaces());

            // Compares the line's running total with bin stock. With 3 picked and 2 entered
            // against 4 available, 5 > 4 asks for confirmation.
            if (PickQuantity.Value + SelectedLine.QuantityPicked > availableStockQty)
            {
                if (!await DialogService.ShowConfirmDialog("Pick Qty is greater than available Stock, do you wish to continue?", "Continue", "YES", "NO"))
                {
                    IsPickFocused = true;
                    return result;
                }
            }

            // With no allocation lines, nothing is written and result stays false.
            var allocationLines = await _salesOrdersSvc.GetAllocationLinesByLineIdAndBinItemAsync(SelectedLine.SOPOrderReturnLineID, SelectedLine.BinItemID);
            if (allocationLines.Count > 0)
            {
                // Starts from the line's total picked quantity, counting what was picked before,
                // and spends it across allocations in the order returned.
                var remainingQty = PickQuantity.Value + SelectedLine.QuantityPicked;
                foreach (var line in allocationLines)
                {
                    decimal lineValue = 0;

                    // Once the total is spent, later allocation lines are passed over without any
                    // transaction.
                    if (remainingQty > 0)
                    {
                        // ShortFall is this allocation's quantity minus the line's picked quantity
                        // minus the confirmed picked quantity.
                        var pickedQty = line.AllocatedQty - SelectedLine.QuantityPicked;
                        var transaction = SelectedLine.Transactions.FirstOrDefault(t => t.SOPAllocationLineID == line.SOPAllocationLineID);
                        var stockPicked = SelectedLine.ConfirmedPickedQuantity;
                        // Each allocation takes the smaller of its AllocatedQty and what remains.
                        // With 2 picked, 3 entered, and allocations of 4 and 6, the total of 5
                        // gives 4 then 1.
                        if (line.AllocatedQty < remainingQty)
                            lineValue = line.AllocatedQty;
                        else
                            lineValue = remainingQty;

                        //Update existing Transaction if one found
                        if (transaction != null && transaction.ID != null)
                        {
                            // Overwrites the earlier transaction for this allocation rather than
                            // adding a second one.
                            transaction.Quantity = lineValue;
                            transaction.ShortFall = pickedQty - stockPicked;

                            // Keeps the service's returned object only in this local variable; the
                            // entry in SelectedLine.Transactions is the object changed above.
                            transaction = await _transactionSvc.UpdateAsync(transaction);
                        }
                        else
                        {
                            // A count that does not change shows that AddTransactionAsync caught
                            // an insert error. Transactions already written for earlier
                            // allocations in this loop stay as they are.
                            var transactionCount = SelectedLine.Transactions.Count;
                            await AddTransactionAsync(line, pickedQty - stockPicked, lineValue, availableStockQty);
                            if (SelectedLine.Transactions.Count == transactionCount)
                                return result;
                        }

                        remainingQty -= lineValue;
                    }
                }

                // Only the newly entered quantity is added, because QuantityPicked already held
                // the earlier picks.
                SelectedLine.QuantityPicked += PickQuantity.Value;
                // E.g. with 10 allocated, a total of 10 marks the pick saved and 6 marks it
                // partial. Either one turns on CanConfirm.
                SelectedLine.PickSaved = SelectedLine.AllocatedQty == SelectedLine.QuantityPicked;
                SelectedLine.PickSavedPartial = !SelectedLine.PickSaved;
                //Check if Reversing this Pick is allowed.
                SelectedLine.IsReversePickEnabled = await SelectedLine.CheckReversePickEnabledAsync();
                // Cleared so the next entry starts from zero.
                PickQuantity.Value = 0;
                result = true;
            }

            return result;
        }

        private void OnPickFocused(bool focused)
        {
            IsPickFocused = focused;
        }

        #endregion

        /// <summary>
        /// This section has the common methods
        /// </summary>

        #region @Helper
        private void RefreshPage()
        {
            // Raised by hand because the computed properties and color properties do not notify by
            // themselves when SelectedLine's fields change.
            OnPropertyChanged(nameof(Title));
            OnPropertyChanged(nameof(SelectedLine));
            OnPropertyChanged(nameof(RemainingQuantity));
            OnPropertyChanged("ItemCodeColor");
            OnPropertyChanged("BinNameColor");
            OnPropertyChanged("CanConfirm");
        }
        #endregion

        protected async override Task OnScanAsync(object source, ScanResult result)
        {
            // Scans that arrive while a save, reversal or load is running are dropped.
            if (IsBusy)
                return;

            IsPickFocused = false;
            // Cleared before every scan, so a scan that fails or does not match also undoes an
            // earlier item match checked by OnSaveAsync.
            SelectedLine.LastScannedItemID = 0;
            var scannedItem = new ScannedItemDetailsDTO();
            try
            {
                // Data that does not parse as an int is treated as a bin name, but only while a
                // bin label is required and not yet confirmed. Numeric data goes to the stock
                // search.
                if (!int.TryParse(result.Data, out int number) && AppSettings.ServerSettings.ScanBinLabel && !SelectedLine.BinLabelConfirmed)
                {
                    // Compared with the allocated bin name, ignoring case.
                    if (SelectedLine.BinName.Equals(result.Data, StringComparison.InvariantCultureIgnoreCase))
                    {
                        SelectedLine.BinLabelConfirmed = true;
                        Sounds.Found();
                        // Focus moves to the quantity only when item confirmation is off or
                        // already done.
                        IsPickFocused = !AppSettings.ServerSettings.ConfirmPickItem || (AppSettings.ServerSettings.ConfirmPickItem && SelectedLine.ItemConfirmed);
                    }
                    else
                    {
                        Sounds.Alert();
                        await DialogService.ShowDialog($"The Allocated Bin is {SelectedLine.BinName}.{Environment.NewLine}" +
                            $"The Scanned Bin is {result.Data}.{Environment.NewLine}" +
                            $"In order to save, the Allocated Bin must be scanned.", "Scan Bin", "OK");
                    }
                }
                else
                {
                    var scannedItemValid = false;
                    await RunAsBusyAsync(async () =>
                    {
                        // Stock lookup and validation run as one busy operation, so other scans
                        // are ignored meanwhile.
                        scannedItem = await _stockSvc.CentralizedStockSearchAsync(result);
                        scannedItemValid = await ValidateScannedItem(scannedItem);
                    }, null);

                    // ValidateScannedItem has already given its own alert, or stayed silent, for
                    // rejected scans.
                    if (!scannedItemValid)
                        return;

                    SelectedLine.LastScannedItemID = scannedItem.StockItem.ItemID;

                    // A product barcode confirms the item only when item confirmation is required
                    // and not done yet.
                    if (scannedItem.StockItem.ScanType == StockScanTypeEnum.ProductBarcode && AppSettings.ServerSettings.ConfirmPickItem &&
                        !SelectedLine.ItemConfirmed)
                    {
                        if (SelectedLine.ItemID == scannedItem.StockItem.ItemID)
                        {
                            SelectedLine.ItemConfirmed = true;
                            Sounds.Found();
                            // Focus moves to the quantity only when the bin label is not required
                            // or is already confirmed.
                            IsPickFocused = !AppSettings.ServerSettings.ScanBinLabel || (AppSettings.ServerSettings.ScanBinLabel && SelectedLine.BinLabelConfirmed);
                        }
                        else
                        {
                            Sounds.Alert();
                            await DialogService.ShowDialog($"Barcode: " + result.Data + " Is Incorrect.", "Order Pick", "OK");
                            return;
                        }
                    }
                    // The same scan can still confirm the bin, but only if it was a bin barcode
                    // whose BinItemID matches this line.
                    if (AppSettings.ServerSettings.ScanBinLabel && !SelectedLine.BinLabelConfirmed)
                    {
                        if (scannedItem.StockItem.ScanType == StockScanTypeEnum.BinBarcode && scannedItem.StockItem.BinItemID == SelectedLine.BinItemID)
                        {
                            SelectedLine.BinLabelConfirmed = true;
                            Sounds.Found();
                            IsPickFocused = !AppSettings.ServerSettings.ConfirmPickItem || (AppSettings.ServerSettings.ConfirmPickItem && SelectedLine.ItemConfirmed);

                        }
                        else if (scannedItem.StockItem.ScanType == StockScanTypeEnum.BinBarcode)
                        {
                            Sounds.Alert();
                            // Names the scanned bin from the first entry of the scanned item's
                            // BinItems.
                            await DialogService.ShowDialog($"The Allocated Bin is {SelectedLine.BinName}." + Environment.NewLine +
                                $"The Scanned Bin {scannedItem.StockItem.BinItems.First().BinName}." + Environment.NewLine +
                                $"In order to save, the Allocated Bin must be scanned.", "Scan Bin", "OK");
                        }
                        else
                        {
                            Sounds.Alert();
                            await DialogService.ShowDialog($"The Allocated Bin is {SelectedLine.BinName}." + Environment.NewLine +
                                $"In order to save the, Allocated Bin must be scanned.", "Search", "OK");
                        }
                    }
                }
                // Not reached on early returns; scans that change flags end here so the colors and
                // CanConfirm update.
                RefreshPage();
            }
            catch (Exception ex)
            {
                // Any exception during the scan is shown with an alert sound and not rethrown.
                Sounds.Alert();
                await DialogService.ShowDialog("Error scanning code: " + ex.GetErrorMessage(), "Error", "OK");
            }
        }
        private async Task<bool> ValidateScannedItem(ScannedItemDetailsDTO scannedItem)
        {
            if (scannedItem == null || scannedItem.StockItem == null)
            {
                // A null result fails without a message, as does one marked AbortScan. Only a
                // result without a stock item gets "Not Found".
                if (scannedItem != null && !scannedItem.AbortScan)
                {
                    Sounds.Alert();
                    await DialogService.ShowDialog("Scanned Item Not Found.", "Search", "OK");
                }
                return false;
            }

            // Any scan, bin barcodes included, must resolve to this line's item.
            if (SelectedLine.ItemID != scannedItem.StockItem.ItemID)
            {
                Sounds.Alert();
                await DialogService.ShowDialog("Scanned Item is not the selected item", "Search", "OK");
                return false;
            }

            // For batch-tracked pallets, one of the pallet's lot numbers must equal, ignoring
            // case, the IdentificationNo of a traceable line for this item, taken from the list
            // loaded by LoadLineDetailsAsync.
            if (scannedItem.StockItem.ScanType == StockScanTypeEnum.SSCC && scannedItem.StockItem.SageBatchTracked)
            {
                if (!SelectedLine.SOTraceableLines
                        .Any(x => x.StockItemID == scannedItem.StockItem.ItemID &&
                        scannedItem.StockItem.Pallet.PalletContentList.Select(y => y.LotNumber.ToUpper()).Contains(x.IdentificationNo.ToUpper())))
                {
                    Sounds.Alert();
                    await DialogService.ShowDialog("Scanned Pallet has not Stock Allocated for Picking in this order", "Search", "OK");
                    return false;
                }
            }
            else if (scannedItem.StockItem.ScanType == StockScanTypeEnum.SingleLotSerial && scannedItem.StockItem.SageBatchTracked)
            {
                // Single lot scans fetch the order's traceable lines again rather than using the
                // loaded list.
                var batchItemList = await _salesOrdersSvc.GetSOTraceableLinesAsync(SelectedLine.SOPOrderReturnID);
                if (!batchItemList.Any(x => x.StockItemID == scannedItem.StockItem.ItemID &&
                            x.IdentificationNo.ToUpper() == scannedItem.StockItem.Production.LotNumber.ToUpper()))
                {
                    Sounds.Alert();
                    await DialogService.ShowDialog($"Scanned Lot '{scannedItem.StockItem.Production.LotNumber.ToUpper()}' " +
                        $"is Not Allocated for Picking in this order", "Search", "OK");
                    return false;
                }
            }

            // Other scan types, and items that are not batch-tracked, pass without lot checks.
            return true;
        }

        private void AddValidations()
        {
            _pickQuantity.Validations.AddRange(new List<Validation.Contracts.IValidationRule<decimal>>
            {
                new BaseValidationRule<decimal>
                {
                    // Rejects zero and negative quantities.
                    ValidityCondition = pickQty => pickQty > 0,
                    InvalidMessage = "Pick Quantity must be 0 or more."
                },
                new BaseValidationRule<decimal>
                {
                    ValidityCondition = pickQty => pickQty == Decimal.Round(pickQty, 5),
                    InvalidMessage = "Pick Quantity cannot have more than 5 decimal places."
                },
                new BaseValidationRule<decimal>
        {
                    ValidityCondition = pickQty => pickQty <= SelectedLine.AllocatedQty && pickQty + SelectedLine.QuantityPicked <= SelectedLine.AllocatedQty,
                    DynamicInvalidMessage = () =>
                    {
                        // The message is built from the current values. A quantity above the
                        // allocation itself gets the first message; one that only goes over when
                        // added to earlier picks gets the second.
                        if (PickQuantity.Value > SelectedLine.AllocatedQty)
                        {
                            return $"Pick Quantity {PickQuantity.Value} is greater than Required Quantity {SelectedLine.AllocatedQty}.";
                        }
                        else if (PickQuantity.Value + SelectedLine.QuantityPicked > SelectedLine.AllocatedQty)
                        {
                            return "Pick Quantity is greater than Allocated Quantity.";
                        }

                        return null;
                    }
                },
            });
        }

        /// <summary>
        /// The second argument is stored as ShortFall and the third as Quantity; SavePickDetails
        /// passes the computed shortfall and the allocation's share.
        /// </summary>
        private async Task AddTransactionAsync(SOLineDTO line, decimal remainingQty, decimal pickedQty, decimal availableStockQty)
        {
            var transaction = new TransactionDTO();
            try
            {
                var tranDateTime = _pickStarted;

                // The flag is cleared before the insert, so every later transaction, even after a
                // failed insert, asks the server for its time.
                if (_isFirstPick == true)
                    _isFirstPick = false;
                else
                    tranDateTime = await ServerSettingsSvc.GetServerDateTimeAsync();

                transaction.UserID = AppSettings.DeviceUser.Id;
                transaction.BatchReference = _batchReference;
                transaction.StockItemID = SelectedLine.ItemID;
                transaction.WarehouseID = SelectedLine.WarehouseID;
                transaction.WarehouseItemID = SelectedLine.WarehouseItemID;
                transaction.BinItemID = SelectedLine.BinItemID;
                transaction.SalesOrderLineID = line.SOPOrderReturnLineID;
                transaction.PurchaseOrderID = 0;
                transaction.SalesOrderID = line.SOPOrderReturnID;
                transaction.Quantity = pickedQty;
                transaction.ShortFall = remainingQty;
                transaction.StockLevel = availableStockQty;
                transaction.TransactionDate = tranDateTime;


                transaction.NewBin = string.Empty;
                transaction.Confirmed = false;
                transaction.LotNumber = string.Empty;
                transaction.Reference = line.DocumentNumber;
                // The description is derived from the OrderPick enum member name by
                // ToSpaceDelimitedPascal.
                transaction.TranDescription = nameof(TransactionType.OrderPick).ToSpaceDelimitedPascal();
                transaction.SOPAllocationLineID = line.SOPAllocationLineID;
                // Purchase order and supplier IDs are 0 for a sales pick. The customer and
                // reference come from the allocation line.
                transaction.TransactionTypeID = (long)TransactionType.OrderPick;
                transaction.SupplierID = 0;
                transaction.CustomerID = line.CustomerId;

                transaction = await _transactionSvc.InsertAsync(transaction);
                // Adds the object returned by the insert, so a later save for the same allocation
                // finds it at the lookup and updates it instead.
                SelectedLine.Transactions.Add(transaction);
            }
            catch (Exception ex)
            {
                // Insert failures are shown but not rethrown; the caller sees that no transaction
                // was added and stops the save without updating QuantityPicked.
                Sounds.Error();
                await DialogService.ShowDialog("Error saving transaction: " + ex.GetErrorMessage(), "Error", "OK");
            }
        }

        private async Task ReloadSelectedLineAsync()
        {
            if (SelectedLine == null)
                return;

            // Builds a new SOLine from the server copy; setting it through the property raises the
            // change notification.
            var dto = await _salesOrdersSvc.GetSalesOrderLineByLineIdAsync(SelectedLine.SOPOrderReturnLineID);
            SelectedLine = new SOLine(dto);

            // The traceable lines are not part of the line DTO, so they are loaded again for the
            // new object.
            await LoadLineDetailsAsync();
        }

        private async Task LoadLineDetailsAsync()
        {
            if (SelectedLine == null)
                return;

            try
            {
                // The list is kept on the line for the pallet check in ValidateScannedItem.
                SelectedLine.SOTraceableLines = await _salesOrdersSvc.GetSOTraceableLinesAsync(SelectedLine.SOPOrderReturnID);
                RefreshPage();
            }
            catch (Exception ex)
            {
                // Load errors are shown, and the page still refreshes afterwards.
                await DialogService.ShowDialog("Error loading selected line group: " + ex.GetErrorMessage(), "Error", "OK");
            }
            RefreshPage();
        }

        public override Task InitializeAsync(object data)
        {
            return RunAsBusyAsync(async () =>
            {
                // Any other data type loads nothing, and the placeholder line from the constructor
                // stays.
                if (data is SOPickLinePageData pageData)
                {
                    // Setting the field directly raises no change notification;
                    // LoadLineDetailsAsync calls RefreshPage afterwards.
                    _selectedLine = new SOLine(pageData.SelectedLine);
                    _batchReference = pageData.BatchReference;
                    _pickStarted = pageData.PickStarted;
                    _isFirstPick = pageData.IsFirstPick;

                    await LoadLineDetailsAsync();
                }
            });
        }
    }
}
