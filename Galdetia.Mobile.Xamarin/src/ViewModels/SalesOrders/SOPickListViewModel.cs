/*
 * Drives the sales order pick screen: it loads an order's lines into a bindable list filtered by
 * display mode and turns scans into picks. A scan is validated, matched to a line and, depending
 * on server settings, held until the item and bin are confirmed. It is then recorded as a
 * transaction against an allocation line and kept in a shared transaction list. Every transaction
 * of one screen session carries a GUID batch reference, which the Finish step confirms or deletes
 * as a whole. InitializeAsync sets the sales order, transactions, traceable lines and pick start
 * time that later scans and picks read.
 */
using Galdetia.Common;
using Galdetia.Common.Attributes;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Common.Extensions;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Models;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using DevExpress.XamarinForms.DataGrid;
using Xamarin.Forms;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    public class SOPickListViewModel : ViewModelScanBase
    {
        #region Overrides of ViewModelBase

        public ICommand SwitchDisplayModeCommand => new Command(async () =>
        {
            await this.OnSwitchDisplayMode();
        });

        /// <summary>
        /// Steps the display mode to the next numeric value and reloads the lines for that mode
        /// inside RunAsBusyAsync.
        /// </summary>
        private Task OnSwitchDisplayMode()
        {
            return RunAsBusyAsync(async () =>
            {
                var displayModeInt = (int) DisplayMode;
                displayModeInt++;
                // Values of 5 or above wrap to 1, so repeated taps cycle through values 1 to 4;
                // for example 4 becomes 5 and then 1.
                if (displayModeInt >= 5)
                {
                    displayModeInt = 1;
                }

                DisplayMode = (OrderLineStatus) displayModeInt;

                await this.LoadLinesAsync();
            });
        }

        /// <summary>
        /// Raises change notifications for the bound properties, then sets the title and the select
        /// caption from the current display mode.
        /// </summary>
        private void RefreshPage()
        {
            this.OnPropertyChanged(nameof(this.Title));
            this.OnPropertyChanged(nameof(this.Lines));
            this.OnPropertyChanged(nameof(this.SelectedLine));
            this.OnPropertyChanged(nameof(this.DisplayModeName));
            this.OnPropertyChanged(nameof(this.SelectEnabled));
            this.OnPropertyChanged(nameof(this.ColumnDefinitions));

            switch (this.DisplayMode)
            {
                case OrderLineStatus.Remaining:
                    // In Remaining mode the caption becomes Finish only when no line in Lines has
                    // a picked quantity that differs from its allocation. Because LoadLinesAsync
                    // already filters Lines, this happens when the list is empty, and OnSelect
                    // treats Finish as the request to confirm the batch.
                    var remaining = this.Lines.Count(l => l.QuantityPicked != l.AllocatedQty);
                    Title = "SO #: " + this._salesOrder.DocumentNumber + " (Remaining)";
                    this.SelectCaption = remaining == 0 ? "Finish" : "Select";
                    break;
                case OrderLineStatus.Allocated:
                    Title = "SO #: " + this._salesOrder.DocumentNumber + " (Allocated)";
                    this.SelectCaption = "Select";
                    break;
                case OrderLineStatus.Picked:
                    this.Title = "SO #: " + this._salesOrder.DocumentNumber + " (Picked)";
                    this.SelectCaption = "Select";
                    break;
                case OrderLineStatus.AllOrderLines:
                    Title = "SO #: " + this._salesOrder.DocumentNumber + " (All)";
                    this.SelectCaption = "Select";
                    break;
            }
        }

        /// <summary>
        /// Rebuilt on each read, so column visibility follows the current mode. The allocated and
        /// picked columns show while the mode's value is below AllOrderLines; the order quantity
        /// column and a second allocated column show only in AllOrderLines.
        /// </summary>
        public override List<DraradorGridColumnAttribute> ColumnDefinitions => new List<DraradorGridColumnAttribute>
        {
            new DraradorGridColumnAttribute("Bin", "BinName", ColumnType.String, true, true, 2d),
            new DraradorGridColumnAttribute("Item", "ItemFull", ColumnType.String, true, true, 3d),

            new DraradorGridColumnAttribute("Alloc", "AllocatedQty", ColumnType.Decimal, this.DisplayMode < OrderLineStatus.AllOrderLines, true, 1.5),
            new DraradorGridColumnAttribute("Pick", "QuantityPicked", ColumnType.Decimal, this.DisplayMode < OrderLineStatus.AllOrderLines, true, 1.5),
            new DraradorGridColumnAttribute("Order", "LineQty", ColumnType.Decimal, this.DisplayMode == OrderLineStatus.AllOrderLines, true, 1.5), // Only want to show this in line items
            new DraradorGridColumnAttribute("Alloc", "AllocatedQty", ColumnType.Decimal, this.DisplayMode == OrderLineStatus.AllOrderLines, true, 1.5)
        };

        // Display logic
        private decimal SelectedLineQuantity => this.DisplayMode == OrderLineStatus.AllOrderLines ? SelectedLine.LineQty : SelectedLine.AllocatedQty;

        #endregion

        /// <summary>
        /// Stores the services and starts with an empty line list, an empty selected line and
        /// Remaining mode. It also creates a new GUID as the batch reference that every transaction
        /// inserted by this screen carries.
        /// </summary>
        public SOPickListViewModel(ISalesOrdersService salesOrdersService,
                                   IStockService stockService,
                                   IBinService binService,
                                   IBarcodeService barcodeService,
                                   ITransactionService transactionService)
        {
            this._salesOrdersSvc = salesOrdersService;
            this._stockSvc = stockService;
            this._binSvc = binService;
            this._barcodeSvc = barcodeService;
            this._transactionSvc = transactionService;

            this._lines = new BindingList<SOLine>();
            this._selectedLine = new SOLine();

            this._transactions = new List<TransactionDTO>();

            this._displayMode = OrderLineStatus.Remaining;
            // Makes the first inserted transaction use the pick start time fetched in
            // InitializeAsync instead of a fresh server time.
            this._isFirstPick = true;
            this._batchReference = Guid.NewGuid().ToString();
            this.Title = "Sales Orders"; // default title
        }

        #region Properties

        public BindingList<SOLine> Lines
        {
            get => this._lines;
            set => this.SetProperty(ref this._lines, value);
        }

        public SOLine SelectedLine
        {
            get => this._selectedLine;
            set => this.SetProperty(ref this._selectedLine, value);
        }

        public OrderLineStatus DisplayMode
        {
            get => this._displayMode;
            set => this.SetProperty(ref this._displayMode, value);
        }

        public string SelectCaption
        {
            get => this._selectCaption;
            set => this.SetProperty(ref this._selectCaption, value);
        }

        /// <summary>
        /// Only null disables select, so the constructor's empty SOLine keeps it enabled until the
        /// selection is cleared.
        /// </summary>
        public bool SelectEnabled => this.SelectedLine != null;

        public string DisplayModeName => this.DisplayMode.ToString().ToSpaceDelimitedPascal();


        #endregion

        #region Loading data methods

        /// <summary>
        /// Sends a scan either to bin label confirmation or to a stock lookup followed by
        /// validation, line matching, confirmation checks and the pick itself. Each rejected path
        /// returns early inside the busy wrapper, so RefreshPage runs only when a scan reaches the
        /// end.
        /// </summary>
        protected override async Task OnScanAsync(object source, ScanResult result)
        {
            await this.RunAsBusyAsync(async () =>
            {
                var scannedItem = new ScannedItemDetailsDTO();
                // Non-numeric text counts as a bin label only while bin scanning is on, a line is
                // selected and its bin is unconfirmed. A purely numeric scan such as 12345 always
                // goes to the stock search, but digits beyond the int range fail TryParse and can
                // take the bin path.
                if (!int.TryParse(result.Data, out _)
                    && this.AppSettings.ServerSettings.ScanBinLabel
                    && this.SelectedLine != null
                    && !this.SelectedLine.BinLabelConfirmed
                )
                {
                    await this.OnBinLabelScannedAsync(result);
                }
                else
                {
                    scannedItem = await this._stockSvc.CentralizedStockSearchAsync(result);

                    if (!(await this.ValidateScannedItem(scannedItem)))
                        return;

                    // Only the first line for the scanned item is chosen, so when one item has
                    // several lines the scan lands on the first in the current list order.
                    var existingLine = this.Lines.FirstOrDefault(l => l.ItemID == scannedItem.StockItem.ItemID);

                    decimal selectedMultiplier = 1;

                    if (existingLine != null)
                    {
                        this.SelectedLine = existingLine;

                        // A pallet scan picks the pallet's remaining case count at once. Any other
                        // scan uses the multiplier the barcode service returns for the scanned
                        // text, so a barcode with multiplier 12 adds 12 to the picked quantity.
                        var isPalletScan = scannedItem.StockItem.ScanType == StockScanTypeEnum.Pallet;
                        if (isPalletScan)
                        {
                            selectedMultiplier = scannedItem.StockItem.Pallet.RemainingCases;
                        }
                        else
                        {
                            var multiplerText = result.Data;
                            selectedMultiplier = await this._barcodeSvc.GetBarcodeMultiplerAsync(multiplerText);
                        }
                    }
                    else
                    {
                        this.Sounds.Alert();
                        await DialogService.ShowDialog("Nothing to Pick for this item.", "Search", "OK");
                        return;
                    }

                    // Item confirmation applies only to plain barcode scans when the server
                    // setting requires it; once the flag is set on the line, later scans of that
                    // line skip this block.
                    if (scannedItem.StockItem.ScanType == StockScanTypeEnum.Barcode && this.AppSettings.ServerSettings.ConfirmPickItem && !this.SelectedLine.ItemConfirmed)
                    {
                        if (this.SelectedLine.ItemID == scannedItem.StockItem.ItemID)
                        {
                            this.SelectedLine.ItemConfirmed = true;
                            this.Sounds.Found();
                        }
                        else
                        {
                            this.Sounds.Alert();
                            await DialogService.ShowDialog("Barcode: " + result.Data + " Is Incorrect.", "Order Pick", "OK");
                            return;
                        }
                    }

                    // Scan Bin Label check incase allocated stock had quntities in more than one bin
                    if (this.AppSettings.ServerSettings.ScanBinLabel && !this.SelectedLine.BinLabelConfirmed)
                    {
                        // Any scan that is not the line's own bin label shows the allocated bin
                        // message. With bin scanning on and the bin unconfirmed, an item scan
                        // therefore confirms nothing and the pick below is skipped.
                        await this.ConfirmBinFromScannedItemAsync(scannedItem);
                    }

                    // The pick runs only when every confirmation the server settings require has
                    // been made; otherwise the scan has only advanced a confirmation step.
                    if ((this.SelectedLine.ItemConfirmed || !this.AppSettings.ServerSettings.ConfirmPickItem) &&
                        (this.SelectedLine.BinLabelConfirmed || !this.AppSettings.ServerSettings.ScanBinLabel))
                    {
                        await this.PickByBarcodeScan(selectedMultiplier, scannedItem);
                    }
                }

                this.RefreshPage();
            });
        }

        /// <summary>
        ///     Confirm the Bin found in this scan is the correct bin to be picked from
        ///     Used if allocated stock has quantities in different Bins
        /// </summary>
        private Task ConfirmBinFromScannedItemAsync(ScannedItemDetailsDTO scannedItem)
        {
            // Confirmation needs both a bin label scan and the same bin item ID as the selected
            // line's allocation.
            if (scannedItem.StockItem.ScanType == StockScanTypeEnum.BinLabel && scannedItem.StockItem.BinItemID == this.SelectedLine.BinItemID)
            {
                this.SelectedLine.BinLabelConfirmed = true;
                this.Sounds.Found();
            }
            else
            {
                var canNotSaveErrorText = "";
                var dialogTitle = "Scan Bin";

                if (scannedItem.StockItem.ScanType == StockScanTypeEnum.BinLabel)
                {
                    canNotSaveErrorText =
                        "The Allocated Bin is " + this.SelectedLine.BinName + "." + Environment.NewLine +
                        "The Scanned Bin " + scannedItem.StockItem.BinItems.First().BinName + "." + Environment.NewLine +
                        "In order to save, the Allocated Bin must be scanned.";
                }
                else
                {
                    // A scan of any other kind gets a shorter message under the Search title.
                    canNotSaveErrorText =
                        "The Allocated Bin is " + this.SelectedLine.BinName + "." + Environment.NewLine +
                        "In order to save the, Allocated Bin must be scanned.";
                    dialogTitle = "Search";
                }

                this.Sounds.Alert();
                // The caller awaits the returned dialog task, so scan handling waits until the
                // message is dismissed.
                return DialogService.ShowDialog(canNotSaveErrorText, dialogTitle, "OK");
            }

            return Task.CompletedTask;
        }


        /// <summary>
        ///     Confirm the Scanned Bin
        /// </summary>
        private Task OnBinLabelScannedAsync(ScanResult result)
        {
            // Compares the raw scanned text with the line's bin name using invariant culture and
            // ignoring case, so a label read in lower case still matches.
            if (this.SelectedLine.BinName.Equals(result.Data, StringComparison.InvariantCultureIgnoreCase))
            {
                this.SelectedLine.BinLabelConfirmed = true;
                this.Sounds.Found();
            }
            else
            {
                var cannotSaveErrorText =
                    "The Allocated Bin is " + this.SelectedLine.BinName + "." + Environment.NewLine +
                    "The Scanned Bin is " + result.Data + "." + Environment.NewLine +
                    "In order to save, the Allocated Bin must be scanned.";

                this.Sounds.Alert();
                return DialogService.ShowDialog(cannotSaveErrorText, "Scan Bin", "OK");
            }

            return Task.CompletedTask;
        }

        /// <summary>
        ///     Handle various scenarios where it is not a valid scan
        ///     for this particular sales order
        /// </summary>
        private async Task<bool> ValidateScannedItem(ScannedItemDetailsDTO scannedItem)
        {
            // A null result fails silently. A result without a stock item fails with a message,
            // unless the search marked the scan as aborted.
            if (scannedItem == null || scannedItem.StockItem == null)
            {
                if (scannedItem != null && !scannedItem.AbortScan)
                {
                    this.Sounds.Alert();
                    await DialogService.ShowDialog("Scanned Item Not Found.", "Search", "OK");
                }

                return false;
            }

            // For batch-tracked stock, a pallet passes when a traceable line of this order has the
            // same item ID and an identification number equal to any lot number on the pallet,
            // compared in upper case.
            if (scannedItem.StockItem.ScanType == StockScanTypeEnum.Pallet && scannedItem.StockItem.SageBatchTracked)
            {
                var notAllocated = !this._salesOrderTraceableLines.Any(x => x.StockItemID == scannedItem.StockItem.ItemID &&
                                                                                    scannedItem.StockItem.Pallet.PalletContentList.Select(y => y.LotNumber.ToUpper()).Contains(x.IdentificationNo.ToUpper()));
                if (notAllocated)
                {
                    this.Sounds.Alert();
                    await DialogService.ShowDialog("Scanned Pallet has not Stock Allocated for Picking in this order", "Search", "OK");
                    return false;
                }
            }
            else if (scannedItem.StockItem.ScanType == StockScanTypeEnum.Lot && scannedItem.StockItem.SageBatchTracked)
            {
                // A lot scan passes when a traceable line of this order has the same item and an
                // identification number equal to the production lot number, compared in upper
                // case.
                var notAllocated = !this._salesOrderTraceableLines.Any(x => x.StockItemID == scannedItem.StockItem.ItemID &&
                                                                                    x.IdentificationNo.ToUpper() == scannedItem.StockItem.Production.LotNumber.ToUpper());
                if (notAllocated)
                {
                    this.Sounds.Alert();
                    await DialogService.ShowDialog(
                        "Scanned Lot '" + scannedItem.StockItem.Production.LotNumber.ToUpper() + "' is Not Allocated for Picking in this order", "Search", "OK");
                    return false;
                }
            }

            // Other scan types, and stock that is not batch tracked, pass without an allocation
            // check.
            return true;
        }

        /// <summary>
        /// Records one scan against the selected line. It checks the picked and allocated limits,
        /// then writes or updates a transaction for the first allocation line in the bin. Finally
        /// it raises the line's picked quantity and drops the line from the list once fully picked.
        /// </summary>
        private async Task PickByBarcodeScan(decimal selectedMultiplier, ScannedItemDetailsDTO scannedItem)
        {
            if (this.SelectedLine?.ItemID != scannedItem.StockItem.ItemID || this.Lines == null)
                return;

            // In AllOrderLines mode the limit is the order line quantity; in other modes it is the
            // allocated quantity, as chosen by SelectedLineQuantity.
            if (this.SelectedLine.QuantityPicked >= this.SelectedLineQuantity)
            {
                this.Sounds.Alert();
                await DialogService.ShowDialog("Item is Fully Picked", "Pick", "OK");
                return;
            }

            // The over-pick check always uses the allocated quantity. With 4 picked, 6 allocated
            // and a multiplier of 3, the total of 7 exceeds 6 and the scan is refused; a
            // multiplier of 2 is accepted.
            if (this.SelectedLine.QuantityPicked + selectedMultiplier > this.SelectedLine.AllocatedQty)
            {
                this.Sounds.Alert();
                await DialogService.ShowDialog("Scanned Barcode has a multiplyer of " + selectedMultiplier.ToString($"F{selectedMultiplier.GetDecimalPlaces()}") + Environment.NewLine + "Cannot over picked.",
                    "Pick",
                    "OK");
                return;
            }

            var updatedQuantityPicked = this.SelectedLine.QuantityPicked + selectedMultiplier;

            var availableStockQuantity = await this._binSvc.GetBinItemAvailableQuantityByIdAsync(this.SelectedLine.BinItemID);
            // The available quantity is rounded to the number of decimal places GetDecimalPlaces
            // reports for it, then stored as the transaction stock level.
            availableStockQuantity = Math.Round(availableStockQuantity, availableStockQuantity.GetDecimalPlaces());
            // loop through allocated lines - many allocation lines can exist for a line item
            var allocatedLines = await this._salesOrdersSvc.GetAllocationLinesByLineIdAndBinItemAsync(this.SelectedLine.SOPOrderReturnLineID, this.SelectedLine.BinItemID);
   
            // With no allocation lines for this order line and bin, nothing is written and the
            // picked quantity stays as it was.
            if (!allocatedLines.Any())
                return;

            // The loop exits once this scan's quantity has been recorded against an allocation
            // line, so the pick is recorded only once.
            var quantityToRecord = selectedMultiplier;
            foreach (var line in allocatedLines)
            {
                // A zero multiplier leaves quantityToRecord at zero, so the loop ends at once and
                // no transaction is written. The picked quantity below is still assigned, but to
                // its unchanged value.
                if (quantityToRecord <= 0)
                {
                    break;
                }

                var thisLineQtyRemaining = line.AllocatedQty - line.QuantityPicked;

                // Transactions are matched by allocation line ID, so the list loaded by
                // FetchSOTransactionLinesAsync and extended by AddTransactionAsync decides between
                // update and insert.
                var trans = this._transactions.FirstOrDefault(x => x.SOPAllocationLineID == line.SOPAllocationLineID);

                if (updatedQuantityPicked > 0)
                {
                    // An existing transaction holds the running total. With 6 allocated and 2
                    // already picked, a scan of 2 sets its quantity to 4 and its shortfall to 6
                    // minus 4, which is 2.
                    if (trans?.ID != null)
                    {
                        trans.Quantity = updatedQuantityPicked;
                        trans.ShortFall = line.AllocatedQty - updatedQuantityPicked;
                        trans.StockLevel = availableStockQuantity;
                        trans = await this._transactionSvc.UpdateAsync(trans);
                    }
                    else
                    {
                        var transactionCount = this._transactions.Count;
                        // A new transaction records only this scan. With 6 allocated and 0 picked
                        // on the allocation line, a scan of 2 inserts quantity 2 and shortfall 6
                        // minus 2, which is 4.
                        await this.AddTransactionAsync(this.SelectedLine, line.SOPAllocationLineID, thisLineQtyRemaining - selectedMultiplier, selectedMultiplier, availableStockQuantity, scannedItem);
                        // AddTransactionAsync adds to the list only after a successful insert, so
                        // an unchanged count means the save failed and the line's picked quantity
                        // must not move.
                        if (this._transactions.Count == transactionCount)
                        {
                            return;
                        }
                    }

                    quantityToRecord -= selectedMultiplier;
                }
            }

            this.SelectedLine.QuantityPicked = updatedQuantityPicked;

            // A line that reaches its allocated quantity leaves the list with a removal sound. In
            // Remaining mode this can empty the list and turn the caption into Finish on the next
            // refresh.
            if (this.SelectedLine.QuantityPicked == this.SelectedLine.AllocatedQty)
            {
                this.Lines.Remove(this.SelectedLine);
                this.Sounds.Removed();
            }

            // ResetBindings tells bound views the whole list changed, since a line's
            // QuantityPicked changed as well as possibly the set of items.
            this.Lines.ResetBindings();
        }

        /// <summary>
        /// Builds a pick transaction from the order line and the current sales order, inserts it
        /// through the transaction service and adds the returned object to the shared list.
        /// Failures are reported in a dialog instead of being thrown.
        /// </summary>
        private async Task AddTransactionAsync(SOLine soLine, long sopAllocationLineId, decimal remainingQty, decimal pickedQty, decimal availableStockQty, ScannedItemDetailsDTO scannedItem)
        {
            var transaction = new TransactionDTO();

            try
            {
                var pickStartedTemp = this._pickStarted;

                // The first insert reuses the pick start time from InitializeAsync and clears the
                // flag; every later insert stamps the current server time.
                if (this._isFirstPick)
                {
                    this._isFirstPick = false;

                }
                else
                {
                    pickStartedTemp = await this.ServerSettingsSvc.GetServerDateTimeAsync();
                }

                transaction.UserID = this.AppSettings.DeviceUser.Id;
                // Fields unrelated to a sales order pick, such as the analysis, area, purchase
                // order and supplier IDs, are set to 0.
                transaction.AnalysisID = 0;
                transaction.BatchReference = this._batchReference;
                transaction.StockItemID = soLine.ItemID;
                transaction.WarehouseID = soLine.WarehouseID;
                transaction.WarehouseItemID = soLine.WarehouseItemID;
                transaction.BinItemID = soLine.BinItemID;
                transaction.InternalAreaID = 0;
                transaction.PurchaseOrderLineID = 0;
                transaction.SalesOrderLineID = soLine.SOPOrderReturnLineID;
                transaction.PurchaseOrderID = 0;
                transaction.SalesOrderID = this._salesOrder.SOPOrderReturnId;
                transaction.Quantity = pickedQty;
                transaction.ShortFall = remainingQty;
                transaction.StockLevel = availableStockQty;
                transaction.TransactionDate = pickStartedTemp;
                transaction.NewBin = String.Empty;
                transaction.Confirmed = false;
                transaction.LotNumber = String.Empty;
                transaction.Reference = this._salesOrder.DocumentNumber;
                transaction.TranDescription = nameof(TransactionType.SOPicked).ToSpaceDelimitedPascal();
                transaction.SOPAllocationLineID = sopAllocationLineId;
                transaction.TransactionTypeID = (long)TransactionType.SOPicked;
                transaction.SupplierID = 0;
                transaction.CustomerID = this._salesOrder.CustomerId;
                // The pallet ID is set only for scans that carry a pallet.
                if (scannedItem.StockItem.Pallet != null)
                {
                    transaction.PalletID = scannedItem.StockItem.Pallet.BSMPalletID;
                }

                transaction = await this._transactionSvc.InsertAsync(transaction);

                // Only the object returned by the insert goes into the list, so a later update in
                // PickByBarcodeScan works on what the service returned.
                this._transactions.Add(transaction);
            }
            catch (Exception error)
            {
                // On any exception the transaction is not added to the list, which
                // PickByBarcodeScan detects by the unchanged count.
                this.Sounds.Error();
                await DialogService.ShowDialog("Error saving transaction: " + error.GetErrorMessage(), "Error", "OK");
            }
        }

        /// <summary>
        ///     Get the datasource for the link dataGrid
        /// </summary>
        private async Task LoadLinesAsync()
        {
            // Without a sales order, or with an order ID of 0, the current list is kept and no
            // refresh happens.
            if (this._salesOrder == null || this._salesOrder.SOPOrderReturnId == 0)
            {
                return;
            }

            switch (this.DisplayMode)
            {
                // The three allocation modes share one service call and differ only in the filter.
                // A line with 5 allocated and 5 picked appears in Allocated and Picked but not
                // Remaining; a line with 0 picked appears only in Allocated and Remaining.
                case OrderLineStatus.Remaining:
                case OrderLineStatus.Allocated:
                case OrderLineStatus.Picked:
                    var allocatedLines = await this._salesOrdersSvc.GetAllocatedLinesBySalesOrderIdAsync(this._salesOrder.SOPOrderReturnId);
                    // Remaining leaves out fully picked lines, and Picked lines with nothing picked.
                    allocatedLines = allocatedLines.Where(x => this.DisplayMode == OrderLineStatus.Allocated
                        || (this.DisplayMode == OrderLineStatus.Remaining ? x.QuantityPicked != x.AllocatedQty : x.QuantityPicked != 0)).ToList();

                    // OrderBy is stable, so lines in the same bin keep the order the service
                    // returned.
                    if (this.AppSettings.ServerSettings.SortPickByBin)
                    {
                        this.Lines = new BindingList<SOLine>(allocatedLines.OrderBy(x => x.BinName).Select(x => new SOLine(x)).ToList());
                    }
                    else
                    {
                        this.Lines = new BindingList<SOLine>(allocatedLines.Select(x => new SOLine(x)).ToList());
                    }

                    break;
                // AllOrderLines shows every order line the service returns, with no filter on
                // picked or allocated quantities.
                case OrderLineStatus.AllOrderLines:
                    var all = await this._salesOrdersSvc.GetAllSalesOrderLinesAsync(this._salesOrder.SOPOrderReturnId);

                    if (this.AppSettings.ServerSettings.SortPickByBin)
                    {
                        this.Lines = new BindingList<SOLine>(@all.OrderBy(x => x.BinName).Select(x => new SOLine(x)).ToList());
                    }
                    else
                    {
                        this.Lines = new BindingList<SOLine>(@all.Select(x => new SOLine(x)).ToList());
                    }

                    break;
            }

            // Lines was replaced by a new BindingList, so RefreshPage raises Lines to rebind the
            // grid and recomputes the title and caption.
            this.RefreshPage();
        }

        /// <summary>
        /// Opens the line page only when the double-tapped row is the currently selected line, so a
        /// tap on another row does nothing here. As an async void handler, it does not return
        /// exceptions from OnSelect to the command.
        /// </summary>
        private async void OnGridDoubleTap(object sender)
        {
            if (sender is DataGridGestureEventArgs args)
            {
                if ((args.Item as SOLine) == this.SelectedLine)
                {
                    await this.OnSelect();
                }
            }
        }

        /// <summary>
        /// Like the other commands, a new Command is created on each read of this property.
        /// </summary>
        public ICommand GridDoubleTappedCommand => new Command(this.OnGridDoubleTap);

        public ICommand SelectCommand => new Command(async () => { await this.OnSelect(); });

        /// <summary>
        /// The Finish caption confirms or discards the batch. Any other caption opens the line page
        /// for the selected line, and lines and transactions are reloaded when that page reports a
        /// save.
        /// </summary>
        private async Task OnSelect()
        {
            // Selection is ignored while busy; ShowPickLineItemPageAsync sets IsBusy while its
            // page is being opened, so repeated taps during that time don't open a second page.
            if (this.IsBusy)
            {
                return;
            }

            // confirm if finished
            if (this.SelectCaption == "Finish")
            {
                await RunAsBusyAsync(async () =>
                {
                    // ask for confirmation of the line numbers
                    await this.ConfirmPicksAsync();
                });
            }
            else
            {
                if (this.SelectedLine == null)
                    return;

                var reSetLines = await this.ShowPickLineItemPageAsync();
                if (reSetLines)
                {
                    await RunAsBusyAsync(async () =>
                    {
                        await this.LoadLinesAsync();
                        // Transactions are reloaded so the list used to match allocation lines
                        // reflects what the line page saved; traceable lines are not reloaded.
                        await this.FetchSOTransactionLinesAsync();
                    });
                }
            }
        }

        private async Task ConfirmPicksAsync()
        {
            // Confirming marks the transactions carrying this batch reference as confirmed and
            // leaves the screen. Declining offers an exit, which deletes the batch.
            if (await this.DialogService.ShowConfirmDialog("Confirm picked quantities?", "Order Pick", "YES", "NO"))
            {
                // Saying no to both dialogs leaves the batch unconfirmed and undeleted, and the
                // screen stays open.
                await this._transactionSvc.UpdateBatchAsync(this._batchReference, true);
                await this.OnBack();
            }
            // confirm if they do not want to save
            else if (await this.DialogService.ShowConfirmDialog("Do you wish to exit? All work will be lost.",
                                       "Exit", "YES", "NO"))
            {
                await this._transactionSvc.DeleteBatchAsync(this._batchReference);
                await this.OnBack();
            }
        }

        /// <summary>
        /// Opens the line-item page modally and completes the returned task with the page's saved
        /// result after the page is closed.
        /// </summary>
        public Task<bool> ShowPickLineItemPageAsync()
        {
            // The page is shown from a fire-and-forget async action; if it throws, the result is
            // false.
            var diagResult = new TaskCompletionSource<bool>();

            new Action(async () =>
            {
                try
                {
                    this.IsBusy = true;
                    await Task.Delay(200);

                    // The child view model is disposed when the using block ends, after its page
                    // has been closed.
                    using (var diag = AppContainer.Resolve<SOPickLineItemViewModel>())
                    {
                        // The line gets only the transactions and traceable lines of its own order
                        // line, filtered by the order line ID.
                        this.SelectedLine.Transactions = this._transactions.Where(t => t.SalesOrderLineID == this.SelectedLine.SOPOrderReturnLineID).ToList();
                        this.SelectedLine.SOTraceableLines = this._salesOrderTraceableLines.Where(l => l.SOPOrderReturnLineID == this.SelectedLine.SOPOrderReturnLineID).ToList();

                        // Passes the same batch reference, pick start time and first-pick flag
                        // this view model uses. The flag is a bool copied into the data, so
                        // nothing the page does changes this view model's own flag.
                        var data = new SOPickLinePageData
                        {
                            SalesOrder = this._salesOrder,
                            SelectedLine = this.SelectedLine,
                            BatchReference = this._batchReference,
                            PickStarted = this._pickStarted,
                            IsFirstPick = this._isFirstPick
                        };
                        
                        await this.NavigationService.NavigateToModalAsync(diag, data);

                        this.IsBusy = false;

                        // GetValue is awaited after the modal is shown, so the result comes from
                        // the user's action on the open page.
                        var saved = await diag.GetValue();

                        await this.NavigationService.NavigateBackModalAsync();

                        // return true so we reflect the saves
                        diagResult.SetResult(saved);
                    }
                }
                catch (Exception e)
                {
                    await this.DialogService.ShowDialog(e.Message, this.Title, "OK");
                    // TrySetResult does not throw if a result was already set, for example when
                    // disposal failed after SetResult had run.
                    diagResult.TrySetResult(false);
                }

                this.IsBusy = false;
            })();

            return diagResult.Task;
        }

        /// <summary>
        /// Loads lines, transactions and traceable lines, in that order, only when the data is a
        /// SalesOrderDTO. The pick start time is fetched in every case, and the first inserted
        /// transaction uses it.
        /// </summary>
        public override Task InitializeAsync(object data)
        {
            return this.RunAsBusyAsync(async () =>
            {
                if (data is SalesOrderDTO salesOrder)
                {
                    this._salesOrder = salesOrder;
                    await this.LoadLinesAsync();
                    await this.FetchSOTransactionLinesAsync();
                    await this.FetchSOTraceableLinesAsync();
                }

                this._pickStarted = await this.ServerSettingsSvc.GetServerDateTimeAsync();
            });
        }

        #endregion

        /// <summary>
        /// Replaces the whole transaction list with the server's transactions for the order,
        /// dropping any entries held only locally.
        /// </summary>
        private async Task FetchSOTransactionLinesAsync()
        {
            this._transactions = await this._transactionSvc.GetTransactionsBySalesOrderIdAsync(this._salesOrder.SOPOrderReturnId);
        }

        /// <summary>
        /// The traceable lines feed the lot and pallet checks in ValidateScannedItem and are
        /// passed, filtered per line, to the line page.
        /// </summary>
        private async Task FetchSOTraceableLinesAsync()
        {
            this._salesOrderTraceableLines = await this._salesOrdersSvc.GetSOTraceableLinesAsync(this._salesOrder.SOPOrderReturnId);
        }

        #region Members

        private ISalesOrdersService _salesOrdersSvc;
        private IStockService _stockSvc;
        private IBinService _binSvc;
        private IBarcodeService _barcodeSvc;
        private ITransactionService _transactionSvc;

        private BindingList<SOLine> _lines;
        private SOLine _selectedLine;
        private SalesOrderDTO _salesOrder;

        private OrderLineStatus _displayMode;
        private string _selectCaption;

        /// <summary>
        /// Server time captured at initialization; it is the date of the first inserted transaction
        /// and is passed to the line page.
        /// </summary>
        private DateTime _pickStarted;
        private bool _isFirstPick;
        /// <summary>
        /// GUID shared by the transactions this screen inserts, used to confirm or delete them
        /// together.
        /// </summary>
        private string _batchReference;

        /// <summary>
        /// Transactions of this sales order; PickByBarcodeScan matches them by allocation line ID.
        /// </summary>
        private List<TransactionDTO> _transactions;
        private List<TraceableLineDTO> _salesOrderTraceableLines;
        private SOLine _pendingPickLine;
        #endregion
    }
}
