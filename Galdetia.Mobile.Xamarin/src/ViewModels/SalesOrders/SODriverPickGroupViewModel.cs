/*
 * Runs a driver's piece-quantity picking screen over the allocated line groups of several sales
 * orders, one selected group at a time. InitializeAsync takes the order ids, and LoadDataAsync
 * fetches the groups, assigns a batch reference and loads the first group still to pick. Scans
 * confirm the bin and item and raise PickQuantity. Saving spreads that quantity over the group's
 * allocation lines, writes a pick transaction for each line and moves on to the next unsaved
 * group. Confirm All marks the whole batch confirmed and can record a collection bay, exit deletes
 * the batch, and reverse picks undo a group and reload everything. Code that changes
 * SelectedLineGroup in place must call RefreshPage, because the computed properties raise no
 * change notifications of their own.
 */
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Galdetia.Common.DTO;
using Galdetia.Common.Constants;
using Galdetia.Common.Extensions;
using Galdetia.Mobile.Xamarin.Validation;
using Galdetia.Mobile.Xamarin.Validation.Contracts;
using Galdetia.Mobile.Xamarin.Models;
using Galdetia.Mobile.Xamarin.Extensions;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    /// <summary>
    /// The virtual members (OnSaveAsync, OnConfirmCancel, RefreshPage, IncrementPickQuantity,
    /// LoadDataAsync) and the protected services and fields let a subclass change the save, confirm
    /// and load steps while reusing the spread and transaction logic.
    /// </summary>
    public class SODriverPickGroupViewModel : ViewModelScanBase
    {
        protected readonly ISalesOrdersService _salesOrdersSvc;
        protected readonly IStockService _stockSvc;
        protected readonly IBinService _binSvc;
        protected readonly ITransactionService _transactionSvc;

        /// <summary>
        /// Replaced as a whole by LoadDataAsync on every load or reverse pick. The group objects in
        /// it are then changed in place as picks are saved.
        /// </summary>
        private ObservableCollection<SOLineGroup> _lineGroups;
        private SOLineGroup _selectedLineGroup;
        /// <summary>
        /// Holds the quantity for the current group that is not yet saved, typed in or built up by
        /// scans. SavePickDetails sets it back to 0 after a successful save.
        /// </summary>
        protected ValidatableObject<decimal> _pickQuantity;

        /// <summary>
        /// While true, scans no longer add to PickQuantity (see IncrementPickQuantity), so a scan
        /// does not add to a value the user is typing. OnScanAsync clears it first and sets it
        /// again once the required confirmations are done.
        /// </summary>
        private bool _isPickFocused;
        private bool _isReversePickAllEnabled;

        /// <summary>
        /// Set only from the InitializeAsync parameters. LoadDataAsync reuses it on every reload,
        /// including the one after a reverse pick.
        /// </summary>
        protected List<long> _salesOrderIds;
        /// <summary>
        /// Every inserted transaction carries this reference, and confirm-all and exit act on the
        /// whole batch through it.
        /// </summary>
        protected string _batchReference;

        public ObservableCollection<SOLineGroup> LineGroups
        {
            get => _lineGroups;
            set => SetProperty(ref _lineGroups, value);
        }

        public SOLineGroup SelectedLineGroup
        {
            get => _selectedLineGroup;
            set => SetProperty(ref _selectedLineGroup, value);
        }

        /// <summary>
        /// Null when no group is selected. Otherwise it is allocated minus already saved, ignoring
        /// the unsaved PickQuantity: allocated 10 and picked 4 give 6.
        /// </summary>
        public decimal? RemainingQuantity => SelectedLineGroup == null ? null : (decimal?)(SelectedLineGroup.AllocatedQty - SelectedLineGroup.QuantityPicked);

        public ValidatableObject<decimal> PickQuantity
        {
            get => _pickQuantity;
            set => SetProperty(ref _pickQuantity, value);
        }

        public bool IsPickFocused
        {
            get => _isPickFocused;
            set => SetProperty(ref _isPickFocused, value);
        }

        public bool IsReversePickAllEnabled
        {
            get => _isReversePickAllEnabled;
            protected set => SetProperty(ref _isReversePickAllEnabled, value);
        }

        /// <summary>
        /// Shows the invalid colour only while the server requires item confirmation and the loaded
        /// group has not been confirmed by a barcode scan.
        /// </summary>
        public Color ItemCodeColor
        {
            get
            {
                if (!AppSettings.ServerSettings.ConfirmPickItem || SelectedLineGroup == null || SelectedLineGroup.ItemConfirmed)
                    return Color.Default;
                return (Color)Application.Current.Resources["AppInvalid"];
            }
        }

        /// <summary>
        /// Same rule as ItemCodeColor, but for the bin-label scan setting and BinLabelConfirmed.
        /// </summary>
        public Color BinNameColor
        {
            get
            {
                if (!AppSettings.ServerSettings.ScanBinLabel || SelectedLineGroup == null || SelectedLineGroup.BinLabelConfirmed)
                    return Color.Default;
                return (Color)Application.Current.Resources["AppInvalid"];
            }
        }

        /// <summary>
        /// The same button either confirms everything or cancels. OnConfirmCancel checks
        /// CanConfirmAll again, so the caption only mirrors that decision.
        /// </summary>
        public string ConfirmCancelCaption
        {
            get
            {
                if (!CanConfirmAll)
                    return "Cancel";
                return "Confirm All";
            }
        }

        public Color ConfirmCancelButtonColor
        {
            get
            {
                if (!CanConfirmAll)
                    return (Color)Application.Current.Resources["AppRed"];
                return (Color)Application.Current.Resources["AppBlue"];
            }
        }

        /// <summary>
        /// Picks the caption from two facts: whether another unsaved or partly saved group exists,
        /// and whether there is something to save. If no other group exists, "Save" shows even when
        /// nothing can be saved.
        /// </summary>
        public string SaveAndNextCaption
        {
            get
            {
                //Next unpicked group
                SOLineGroup unsavedGroup = GetNextUnsavedOrPartiallySavedGroup();

                //Selected group has qty to pick, save it and move on to unpicked/partially picked (below)
                //Selected group has zero'ed pick, save it and move on to unpicked/partially picked (below)
                if (unsavedGroup != null &&
                    (PickQuantity.Value > 0 || CanZeroPick))
                    return "Save & Next";

                //Load next unpicked group
                if (unsavedGroup != null)
                    return "Next";

                //All groups saved
                //Finish
                return "Save";
            }
        }

        /// <summary>
        /// Disabled only when no other group is waiting and the current group has neither a
        /// positive quantity nor a zero pick to record.
        /// </summary>
        public bool IsSaveAndNextEnabled => (GetNextUnsavedOrPartiallySavedGroup() != null) || PickQuantity.Value > 0 || CanZeroPick;

        /// <summary>
        /// A zero pick is allowed only when the group has saved nothing yet, the entry is 0, and
        /// the group already holds at least one transaction not marked deleted. With no selected
        /// group, the null comparison makes this false.
        /// </summary>
        protected bool CanZeroPick => SelectedLineGroup?.QuantityPicked == 0 && PickQuantity.Value == 0 ? SelectedLineGroup.Transactions?.Any(t => !t.Deleted) ?? false : false;

        /// <summary>
        /// Every group must be saved at least partly. An empty list gives false, so a screen with
        /// nothing loaded can only cancel.
        /// </summary>
        public bool CanConfirmAll => LineGroups != null && LineGroups.Any() && LineGroups.All(g => g.PickSaved || g.PickSavedPartial);
        public override string Title => SelectedLineGroup?.ItemCode == null ? "Pick" : $"Pick {SelectedLineGroup.ItemCode}";

        public SODriverPickGroupViewModel(
            ISalesOrdersService salesOrdersService,
            IStockService stockService,
            IBinService binService,
            ITransactionService transactionService) : base()
        {
            _salesOrdersSvc = salesOrdersService;
            _stockSvc = stockService;
            _binSvc = binService;
            _transactionSvc = transactionService;
            _lineGroups = new ObservableCollection<SOLineGroup>();
            // Starts with an empty group instead of null, so bindings and the validation rules
            // that dereference SelectedLineGroup work before the first group loads.
            _selectedLineGroup = new SOLineGroup();
            _pickQuantity = new ValidatableObject<decimal>();

            BackNavigationEnabled = false;
            // Must run after _pickQuantity is created, because it adds rules to that object.
            AddValidations();
        }

        /// <summary>
        /// Each read of a command property builds a new Command. The item code, description and
        /// show-all taps all open the same pick list modal.
        /// </summary>
        public ICommand ItemCodeTappedCommand => new Command(OnPickListLookup);

        public ICommand ItemDescriptionTappedCommand => new Command(OnPickListLookup);

        public ICommand PickDoneCommand => new Command(async () => await OnPickDone());

        public ICommand SaveAndNextCommand => new Command(async () => await OnSaveAsync());

        public ICommand ShowAllLinesCommand => new Command(OnPickListLookup);

        public ICommand ReversePickCommand => new Command(async () => await OnReversePick());

        public ICommand ReversePickAllCommand => new Command(async () => await OnReversePickAll());

        public ICommand ShowQuantitySummaryCommand => new Command(async () => await ShowPickSpreadSummaryPageAsync());

        public ICommand BarcodeCaptureCommand => new Command(OnBarcodeCapture);

        public ICommand ConfirmCancelCommand => new Command(async () => await OnConfirmCancel());

        public ICommand PickFocusedCommand => new Command(() => OnPickFocused(true));

        public ICommand PickUnfocusedCommand => new Command(() => OnPickFocused(false));

        #region Action Commands

        /// <summary>
        /// The IsBusy guard drops repeated taps while the list is open. The modal helper also sets
        /// IsBusy and clears it once the page is shown, so the finally block only restores the
        /// state after the selection is handled.
        /// </summary>
        private async void OnPickListLookup()
        {
            if (IsBusy) return;
            this.IsBusy = true;
            try
            {
                // A null result (dismissed modal or an error) leaves the current group selected.
                SOLineGroup selectedGroup = await GetLineGroupFromPickListModalAsync();
                if (selectedGroup != null)
                    await LoadLineGroup(selectedGroup);
            }
            catch (Exception ex)
            {
                await DialogService.ShowDialog("Error loading group list: " + ex.GetErrorMessage(), Title, "OK");
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// Turns the modal's result into a Task through a TaskCompletionSource. The async lambda is
        /// run at once, and the caller awaits the task until the user picks a group and the modal
        /// is closed.
        /// </summary>
        private Task<SOLineGroup> GetLineGroupFromPickListModalAsync()
        {
            TaskCompletionSource<SOLineGroup> diagResult = new TaskCompletionSource<SOLineGroup>();

            new Action(async () =>
            {
                IsBusy = true;
                try
                {
                    // The modal receives the live collection and the current selection, not copies
                    // made here.
                    Tuple<ObservableCollection<SOLineGroup>, SOLineGroup> data = new Tuple<ObservableCollection<SOLineGroup>, SOLineGroup>(this.LineGroups, this.SelectedLineGroup);
                    SODriverPickListModalViewModel pickListModalVm = AppContainer.Resolve<SODriverPickListModalViewModel>();
                    await NavigationService.NavigateToModalAsync(pickListModalVm, data);
                    IsBusy = false;

                    // GetValue completes when the user chooses a group in the modal. The modal is
                    // closed before the result is handed back.
                    var diagResponse = await pickListModalVm.GetValue();
                    await NavigationService.NavigateBackModalAsync();

                    diagResult.SetResult(diagResponse);
                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(ex.Message, Title, "OK");
                    IsBusy = false;
                    // TrySetResult is used so that a failure after SetResult has already run does
                    // not throw a second time. A failure resolves the task with null instead of
                    // leaving the caller waiting.
                    diagResult.TrySetResult(null);
                }
            })();

            return diagResult.Task;
        }

        private async Task OnPickDone()
        {
            // Saves automatically only when the entry brings the group exactly to its allocation.
            // For example, allocated 10, picked 4 and entry 6 save and move on. An entry of 5 only
            // refreshes the page.
            if ((SelectedLineGroup.QuantityPicked + PickQuantity.Value) == SelectedLineGroup.AllocatedQty)
            {
                await OnSaveAsync(playLoadingNextSound: true);
            }
            else
            {
                RefreshPage();
            }
        }

        /// <summary>
        /// A positive quantity must first pass the required item and bin confirmations. A zero
        /// entry is saved only as a confirmed zero pick. Any other zero entry just moves on. A
        /// failed save stays on the current group.
        /// </summary>
        protected virtual Task OnSaveAsync(bool playLoadingNextSound = false)
        {
            return RunAsBusyAsync(async () =>
            {
                bool shouldSave = true;

                //Additional zero pick checking
                if (PickQuantity.Value > 0)
                {
                    //Validations on PickQuantity
                    if (AppSettings.ServerSettings.ConfirmPickItem
                        && SelectedLineGroup.LastScannedItemID != SelectedLineGroup.ItemID
                        && !SelectedLineGroup.ItemConfirmed
                    )
                    {
                        // LastScannedItemID is set by a successful scan of this item, so a scanned
                        // item counts as confirmed even if ItemConfirmed was not set.
                        Sounds.Alert();
                        await DialogService.ShowDialog("Picked Item requires a Barcode Scan to confirm the item has been picked", Title, "OK");
                        return;
                    }
                    if (AppSettings.ServerSettings.ScanBinLabel
                        && !SelectedLineGroup.BinLabelConfirmed
                    )
                    {
                        Sounds.Alert();
                        await DialogService.ShowDialog("Picked Item requires a Bin Scan to confirm the location", Title, "OK");
                        return;
                    }
                }
                else if (CanZeroPick)
                {
                    // Answering NO leaves shouldSave false. The code below then moves on without
                    // saving, as with a plain "Next".
                    shouldSave = await DialogService.ShowConfirmDialog("Confirm zero pick?", Title, "YES", "NO");
                }
                else
                {
                    shouldSave = false;
                }

                bool saved = shouldSave;
                if (saved)
                    saved = await SavePickDetails() == SaveStatus.Ok;

                // Moves on after a successful save or when nothing was meant to be saved. A failed
                // or refused save keeps the group loaded so the user can correct it.
                if (saved || !shouldSave)
                    await LoadNextUnsavedGroup(playLoadingNextSound);
            });
        }

        /// <summary>
        /// Returns InvalidInput for failed validation or an unresolved spread. It returns Failed
        /// when the user declines the stock warning, when an error occurs, or when no line in the
        /// group is still open; no message is shown in that last case. Ok is returned only after
        /// the transactions are written and the group totals are updated.
        /// </summary>
        protected async Task<SaveStatus> SavePickDetails()
        {
            SaveStatus retVal = SaveStatus.Failed;
            try
            {
                // Runs both rules from AddValidations (at most 5 decimals, not over the
                // allocation) and shows every message together.
                if (!PickQuantity.Validate())
                {
                    await DialogService.ShowDialog(string.Join(Environment.NewLine, PickQuantity.Errors), Title, "OK");
                    IsPickFocused = true;
                    return SaveStatus.InvalidInput;
                }

                //Confirm excess stock issue
                var quantitySpread = await GetPickQtySpreadAsync();
                // Null comes from a spread modal that failed. Saving cannot go on without knowing
                // how much goes to each allocation line.
                if (quantitySpread == null)
                {
                    await DialogService.ShowDialog("Define pick quantity spread before saving.", Title, "OK");
                    return SaveStatus.InvalidInput;
                }

                // The bin's available quantity is read fresh from the server, rounded, and later
                // stored on new transactions as StockLevel.
                decimal availableStockQuantity = await _binSvc.GetBinItemAvailableQuantityByIdAsync(SelectedLineGroup.BinItemID);
                availableStockQuantity = Math.Round(availableStockQuantity, availableStockQuantity.GetDecimalPlaces()); // Round to required decimal places

                // Compares the group's total after this pick against stock. The user may still go
                // ahead, so over-picking is a warning, not a block.
                if ((PickQuantity.Value + SelectedLineGroup.QuantityPicked) > availableStockQuantity)
                {
                    if (!await DialogService.ShowConfirmDialog("Pick Qty is greater than available Stock, do you wish to continue?", "Continue", "YES", "NO"))
                    {
                        IsPickFocused = true;
                        return SaveStatus.Failed;
                    }
                }

                // Lines already fully picked get no transaction, even if the spread lists them.
                var lines = SelectedLineGroup.SOLines.Where(l => l.QuantityPicked != l.AllocatedQty);

                if (lines.Any())
                {
                    foreach (SOLineDTO line in lines)
                    {
                        // Lines without an entry in the spread are left unchanged.
                        if (quantitySpread.TryGetValue(line.SOPAllocationLineID, out decimal spreadPickedQty))
                        {
                            line.QuantityPicked += spreadPickedQty;
                            decimal remainingQty = line.AllocatedQty - line.QuantityPicked;
                            TransactionDTO transaction = SelectedLineGroup.Transactions.FirstOrDefault(x => x.SOPAllocationLineID == line.SOPAllocationLineID);
                            // The same group-level ConfirmedPickedQuantity is subtracted from
                            // every line's remaining quantity when the shortfall is worked out.
                            decimal reversedQty = SelectedLineGroup.ConfirmedPickedQuantity;

                            // A line that already has a saved transaction gets that transaction
                            // updated with its total picked so far. For example, 2 earlier plus 3
                            // now gives a Quantity of 5. A new transaction records only this
                            // spread amount.
                            if (transaction != null && transaction.ID !=  null)
                            {
                                transaction.Quantity = line.QuantityPicked;
                                transaction.ShortFall = remainingQty - reversedQty;

                                transaction = await _transactionSvc.UpdateAsync(transaction);
                            }
                            else
                            {
                                await AddTransactionAsync(line, remainingQty - reversedQty, spreadPickedQty, availableStockQuantity);
                            }
                        }
                    }

                    // The group total changes only after every line is written, so an error
                    // partway through leaves the group counts unchanged while some lines may
                    // already have changed. With allocated 10 and picked 4, saving 6 sets
                    // PickSaved, while saving 3 makes the total 7 and sets PickSavedPartial.
                    SelectedLineGroup.QuantityPicked += PickQuantity.Value;
                    SelectedLineGroup.PickSaved = SelectedLineGroup.AllocatedQty == SelectedLineGroup.QuantityPicked;
                    SelectedLineGroup.PickSavedPartial = !SelectedLineGroup.PickSaved;
                    SelectedLineGroup.IsReversePickEnabled = await SelectedLineGroup.CheckReversePickEnabledAsync();
                    PickQuantity.Value = 0;

                    retVal = SaveStatus.Ok;
                }
            }
            catch (Exception ex)
            {
                retVal = SaveStatus.Failed;
                await DialogService.ShowDialog("Error saving pick: " + ex.GetErrorMessage(), Title, "OK");
            }

            return retVal;
        }

        /// <summary>
        /// Loads the next group still needing work. If none is left, it refreshes the page and
        /// reports completion only when the current group has nothing remaining.
        /// </summary>
        protected Task LoadNextUnsavedGroup(bool playLoadingNextSound = false)
        {
            //Load next unpicked group
            SOLineGroup unsavedGroup = GetNextUnsavedOrPartiallySavedGroup();
            if (unsavedGroup != null)
            {
                if (playLoadingNextSound)
                    Sounds.Warning();

                return LoadLineGroup(unsavedGroup);
            }

            // Refreshes here because no new group load will do it on this path.
            RefreshPage();

            //Qty still remains, nothing to report
            if (RemainingQuantity != 0)
                return Task.CompletedTask;

            //If no unpicked and no remaining qty
            //Work is done, notify user
            return DialogService.ShowDialog("All items have been picked.", "Pick completed", "OK");
        }

        /// <summary>
        /// The inserted transaction returned by the service is added to the group, so later saves
        /// in this group find it by SOPAllocationLineID and update it instead of inserting again.
        /// </summary>
        protected async Task AddTransactionAsync(SOLineDTO line, decimal remainingQty, decimal pickedQty, decimal availableStockQty)
        {
            TransactionDTO transaction = new TransactionDTO();
            // IsFirstPick is set true by LoadLineGroup, so only the first new transaction after a
            // group loads uses the load time. Each later one asks the server for the current time.
            DateTime transactionDate = SelectedLineGroup.PickStarted; // on first pick, use PickStarted

            if (SelectedLineGroup.IsFirstPick)
            {
                SelectedLineGroup.IsFirstPick = false;
            }
            else
            {
                transactionDate = await ServerSettingsSvc.GetServerDateTimeAsync(); // use fetched datetime on subsequent picks
            }

            transaction.UserID = AppSettings.DeviceUser.Id;
            transaction.BatchReference = _batchReference;
            transaction.StockItemID = SelectedLineGroup.ItemID;
            transaction.WarehouseID = SelectedLineGroup.WarehouseID;
            transaction.WarehouseItemID = SelectedLineGroup.WarehouseItemID;
            transaction.BinItemID = SelectedLineGroup.BinItemID;
            transaction.SalesOrderLineID = line.SOPOrderReturnLineID;
            transaction.PurchaseOrderID = 0;
            transaction.SalesOrderID = line.SOPOrderReturnID;
            transaction.Quantity = pickedQty;
            transaction.ShortFall = remainingQty;
            transaction.StockLevel = availableStockQty;
            transaction.TransactionDate = transactionDate;
            transaction.NewBin = string.Empty;
            transaction.Confirmed = false;
            transaction.LotNumber = string.Empty;
            transaction.Reference = line.DocumentNumber;
            transaction.TranDescription = nameof(TransactionType.PieceQtyPick).ToSpaceDelimitedPascal();
            transaction.SOPAllocationLineID = line.SOPAllocationLineID;
            transaction.TransactionTypeID = (long)TransactionType.PieceQtyPick;
            transaction.SupplierID = 0;
            transaction.CustomerID = line.CustomerId;

            transaction = await _transactionSvc.InsertAsync(transaction);

            SelectedLineGroup.Transactions.Add(transaction);
        }

        /// <summary>
        /// Confirming needs CanConfirmAll and a YES. In any other case, including when the user
        /// answers NO, the exit prompt follows, and accepting it deletes all of this batch's
        /// transactions before leaving.
        /// </summary>
        protected virtual Task OnConfirmCancel()
        {
            return RunAsBusyAsync(async () =>
            {
                // The && means the confirm dialog is never shown when groups are still unsaved.
                bool confirmAll = CanConfirmAll && await DialogService.ShowConfirmDialog("Confirm all picks?", "Order Pick", "YES", "NO");

                if (confirmAll)
                {
                    CollectionBayDTO bay = null;
                    if (AppSettings.ServerSettings.PromptCollectionBay)
                    {
                        // When the setting requires a bay, choosing none stops here before
                        // anything is confirmed.
                        bay = await ShowSelectCollectionBayPopupAsync();
                        if (bay == null)
                        {
                            await DialogService.ShowDialog("Collection Bay needs to be defined.", Title, "OK");
                            return;
                        }
                    }

                    // Every group gets the same PickConfirmed value: true only if the batch update
                    // changed at least one row.
                    int resultUpdateBatch = await _transactionSvc.UpdateBatchAsync(_batchReference, confirmed: true);
                    bool batchUpdated = resultUpdateBatch > 0;
                    LineGroups.ForEach(g => g.PickConfirmed = batchUpdated);

                    if (bay != null)
                    {
                        // The bay is recorded only after confirmation succeeded. Each order
                        // appears once in the id list even if several groups share it.
                        if (LineGroups.All(g => g.PickConfirmed))
                        {
                            await _salesOrdersSvc.UpsertOrdersCollectionBayAsync(
                                orderIds: LineGroups.SelectMany(g => g.SOIdList).Distinct().ToList(),
                                collectionBayId: bay.ID,
                                userName: AppSettings.DeviceUser.UserName);
                        }
                    }

                    //Navigate back to list page
                    await NavigationService.NavigateBackModalAsync();
                }
                else if (await DialogService.ShowConfirmDialog("Do you wish to exit? All work will be lost.", "Exit", "YES", "NO"))
                {
                    await _transactionSvc.DeleteBatchAsync(_batchReference);
                    //Navigate back to list page
                    await NavigationService.NavigateBackModalAsync();
                }
            }, "Error while finishing picking.");
        }

        private Task OnReversePick()
        {
            return RunAsBusyAsync(async () =>
            {
                if (await DialogService.ShowConfirmDialog($"Reverse Pick {SelectedLineGroup.ItemCode}?", "Pick Cancel", "YES", "NO"))
                {
                    await ReversePickGroupAsync(SelectedLineGroup);
                }
            }, "Error while reverse-picking.");
        }

        private Task OnReversePickAll()
        {
            // The flag is recomputed in RefreshPage from the groups' IsReversePickEnabled values.
            if (!IsReversePickAllEnabled)
                return Task.CompletedTask;

            return RunAsBusyAsync(async () =>
            {
                if (await DialogService.ShowConfirmDialog("Reverse Pick All?", "Cancel All", "YES", "NO"))
                {
                    // The foreach reads LineGroups once at the start. Each reversal reloads the
                    // data, but the loop keeps walking the groups it started with.
                    foreach (SOLineGroup lineGroup in LineGroups)
                    {
                        if (lineGroup.IsReversePickEnabled)
                        {
                            await ReversePickGroupAsync(lineGroup);
                        }
                    }
                }
            }, "Error while reverse-picking.");
        }

        /// <summary>
        /// Reversal runs in three steps: the transactions for the group's lines and bin first, then
        /// the allocations, then the order lines. A full reload follows, which reassigns the batch
        /// reference and selects the first group still to pick.
        /// </summary>
        private async Task ReversePickGroupAsync(SOLineGroup lineGroup)
        {
            await _transactionSvc.ReversePicksAsync(lineGroup.SOLineIdList, lineGroup.BinItemID);

            await _salesOrdersSvc.ReversePickSOPAllocationsMultiAsync(lineGroup.SOLineIdList, lineGroup.BinItemID);

            // Each order line is reset using its DespatchedQty as the picked quantity.
            List<SOLineQtyPair> lineQtyPairs = lineGroup.SOLines.Select(x => new SOLineQtyPair() { SOLineId = x.SOPOrderReturnLineID, PickedQty = x.DespatchedQty }).ToList();
            await _salesOrdersSvc.ReversePickSOLinesAsync(lineQtyPairs);

            await LoadDataAsync();
        }

        /// <summary>
        /// Opens the barcode capture modal for the current item. Nothing happens if no group is
        /// selected.
        /// </summary>
        private async void OnBarcodeCapture()
        {
            if (SelectedLineGroup != null)
            {
                await NavigationService.NavigateToModalAsync<Modal.BarcodeCaptureViewModel>(SelectedLineGroup.ItemID);
            }
        }

        private async Task<Dictionary<long, decimal>> GetPickQtySpreadAsync()
        {
            // With allocated 10, picked 4 and entry 6 (everything left), each line gets its own
            // remainder. A partial pick over more than one order asks the user through a modal.
            // Otherwise the entry fills lines in order. With remainders 3 and 5 and entry 4, the
            // result is 3 and 1. An entry of 0 maps every line to 0, which is how a zero pick
            // writes zero transactions.
            Dictionary<long, decimal> detailQtySpread = new Dictionary<long, decimal>();

            //All-up allocation
            if (SelectedLineGroup.AllocatedQty == PickQuantity.Value + SelectedLineGroup.QuantityPicked)
            {
                //Complete item picking for current line group
                detailQtySpread = SelectedLineGroup.SOLines.ToDictionary(x => x.SOPAllocationLineID, y => y.AllocatedQty - y.QuantityPicked);
            }
            //Sales-orders with multi-line picking (including partial pick)
            else if (SelectedLineGroup.SOIdList.Count > 1 && PickQuantity.Value > 0)
            {
                //Prompt qty spread modal
                detailQtySpread = await ShowPickQtySpreadPageAsync();
            }
            //Default sales-order picking
            else
            {
                // This branch also adds lines with nothing to pick. They get 0 once the entry is
                // used up, and a fully picked line gets 0 because 0 ≥ 0.
                decimal totalNewPickQty = PickQuantity.Value;

                foreach (var line in SelectedLineGroup.SOLines)
                {
                    decimal remainingAllocatedQty = line.AllocatedQty - line.QuantityPicked;
                    if (totalNewPickQty >= remainingAllocatedQty)
                    {
                        //pick all dedicated line items
                        detailQtySpread.Add(line.SOPAllocationLineID, remainingAllocatedQty);
                        totalNewPickQty -= remainingAllocatedQty;
                    }
                    else
                    {
                        //pick partial dedicated line items
                        detailQtySpread.Add(line.SOPAllocationLineID, totalNewPickQty);
                        totalNewPickQty = 0;
                    }
                }
            }

            return detailQtySpread;
        }

        /// <summary>
        /// Uses the same TaskCompletionSource bridge as the pick list modal. An error resolves to
        /// null, which SavePickDetails treats as an undefined spread.
        /// </summary>
        private Task<Dictionary<long, decimal>> ShowPickQtySpreadPageAsync()
        {
            TaskCompletionSource<Dictionary<long, decimal>> diagResult = new TaskCompletionSource<Dictionary<long, decimal>>();

            new Action(async () =>
            {
                IsBusy = true;
                try
                {
                    DriverQtySpreadParamsDTO qtySpreadParams = new DriverQtySpreadParamsDTO()
                    {
                        PickQuantity = PickQuantity.Value,
                        LineGroup = SelectedLineGroup
                    };

                    SODriverPickQtySpreadViewModel qtySpreadVm = AppContainer.Resolve<SODriverPickQtySpreadViewModel>();
                    await NavigationService.NavigateToModalAsync(qtySpreadVm, qtySpreadParams);
                    IsBusy = false;

                    var diagResponse = await qtySpreadVm.GetValue();
                    await NavigationService.NavigateBackModalAsync();

                    diagResult.SetResult(diagResponse);
                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(ex.Message, Title, "OK");
                    IsBusy = false;
                    diagResult.TrySetResult(null);
                }
            })();

            return diagResult.Task;
        }

        /// <summary>
        /// Shows the spread summary for the current entry. An error resolves to false, and the
        /// command ignores the result anyway.
        /// </summary>
        protected Task<bool> ShowPickSpreadSummaryPageAsync()
        {
            TaskCompletionSource<bool> diagResult = new TaskCompletionSource<bool>();

            new Action(async () =>
            {
                IsBusy = true;
                try
                {
                    DriverQtySpreadParamsDTO qtySpreadParams = new DriverQtySpreadParamsDTO()
                    {
                        PickQuantity = PickQuantity.Value,
                        LineGroup = SelectedLineGroup
                    };

                    SODriverPickSpreadSummaryViewModel spreadSummaryVm = AppContainer.Resolve<SODriverPickSpreadSummaryViewModel>();
                    await NavigationService.NavigateToModalAsync(spreadSummaryVm, qtySpreadParams);
                    IsBusy = false;

                    var diagResponse = await spreadSummaryVm.GetValue();
                    await NavigationService.NavigateBackModalAsync();

                    diagResult.SetResult(diagResponse);
                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(ex.Message, Title, "OK");
                    IsBusy = false;
                    diagResult.TrySetResult(false);
                }
            })();

            return diagResult.Task;
        }

        private void OnPickFocused(bool focused)
        {
            IsPickFocused = focused;
        }

        #endregion Action Commands

        #region Data Maintenance Methods

        /// <summary>
        /// Computed properties depend on values that change in place, so each one is raised by name
        /// here. SelectedLineGroup is raised too, so bindings to its inner values are read again
        /// after a save or scan changes them.
        /// </summary>
        protected virtual void RefreshPage()
        {
            OnPropertyChanged(nameof(Title));
            OnPropertyChanged(nameof(SelectedLineGroup));
            OnPropertyChanged(nameof(RemainingQuantity));
            OnPropertyChanged(nameof(ItemCodeColor));
            OnPropertyChanged(nameof(BinNameColor));
            OnPropertyChanged(nameof(CanConfirmAll));
            OnPropertyChanged(nameof(ConfirmCancelCaption));
            OnPropertyChanged(nameof(ConfirmCancelButtonColor));
            OnPropertyChanged(nameof(SaveAndNextCaption));
            OnPropertyChanged(nameof(IsSaveAndNextEnabled));

            // Set through its setter, so it notifies bindings only when it changes.
            IsReversePickAllEnabled = LineGroups.Any(g => g.IsReversePickEnabled);
        }

        /// <summary>
        /// Ignored for another item or while the quantity field has focus. The quantity rises only
        /// while it is below the group's remaining amount.
        /// </summary>
        protected virtual async Task IncrementPickQuantity(ScannedItemDetailsDTO scannedItem)
        {
            if (SelectedLineGroup.ItemID != scannedItem.StockItem.ItemID || IsPickFocused)
                return;

            // With remaining 6, entry 4 and multiplier 2, the entry reaches 6 and saves
            // automatically. With remaining 5 and the same scan it reaches 6. That does not equal
            // 5, so it only refreshes, and the allocation rule rejects the value on save.
            decimal remainingQty = SelectedLineGroup.AllocatedQty - SelectedLineGroup.QuantityPicked;
            if (remainingQty > PickQuantity.Value)
            {
                //Increment PickQuantity by 1 (unless an item multiplier)
                if (scannedItem.StockItem.Multiplier == 0)
                    PickQuantity.Value += 1;
                else
                    PickQuantity.Value += scannedItem.StockItem.Multiplier;

                if (PickQuantity.Value == remainingQty)
                {
                    await OnSaveAsync(playLoadingNextSound: true);
                }
                else
                {
                    RefreshPage();
                }
            }
        }

        /// <summary>
        /// The bin label is checked first, then the stock lookup and validation. A barcode of the
        /// selected item either confirms the item or adds to the quantity. A bin scan confirms the
        /// location. Focus returns to the quantity field once every required confirmation is done.
        /// </summary>
        protected override async Task OnScanAsync(object source, ScanResult result)
        {
            IsPickFocused = false;
            // Cleared before anything else, so a failed or mismatched scan no longer counts as
            // item confirmation in OnSaveAsync.
            SelectedLineGroup.LastScannedItemID = 0;
            ScannedItemDetailsDTO scannedItem = new ScannedItemDetailsDTO();

            try
            {
                //IF server settings require scanning a bin label
                //AND barcode scanned is NOT a stocklink barcode (ex: 13SL123)
                //AND bin label has not already been confirmed (in scenario where a line for the group was rescanned).
                if (!int.TryParse(result.Data, out int _)
                && AppSettings.ServerSettings.ScanBinLabel
                && !SelectedLineGroup.BinLabelConfirmed)
                {
                    // Only non-numeric data takes this path, matched directly against the bin name
                    // without regard to case. Numeric data always goes through the stock search
                    // below.
                    if (SelectedLineGroup.BinName.Equals(result.Data, StringComparison.InvariantCultureIgnoreCase))
                    {
                        SelectedLineGroup.BinLabelConfirmed = true;
                        Sounds.Found();
                        // Focus moves to the quantity only if item confirmation is not required or
                        // is already done.
                        IsPickFocused = AppSettings.ServerSettings.ConfirmPickItem ? SelectedLineGroup.ItemConfirmed : true;
                    }
                    else
                    {
                        Sounds.Alert();
                        await DialogService.ShowDialog($"The Allocated Bin is {SelectedLineGroup.BinName}.{Environment.NewLine}The Scanned Bin is {result.Data}.{Environment.NewLine}In order to save, the Allocated Bin must be scanned.", "Scan Bin", "OK");
                    }
                }
                else
                {
                    // The busy state covers only the lookup and validation. The dialogs below run
                    // outside it.
                    bool scannedItemValid = false;
                    await RunAsBusyAsync(async () =>
                    {
                        scannedItem = await _stockSvc.CentralizedStockSearchAsync(result);
                        scannedItemValid = await ValidateScannedItem(scannedItem);
                    });

                    if (scannedItemValid == false)
                        return;

                    // Every scan of the right item that passes validation sets this, whatever its
                    // scan type.
                    SelectedLineGroup.LastScannedItemID = scannedItem.StockItem.ItemID;

                    //Barcode
                    if (scannedItem.StockItem.ScanType == StockScanTypeEnum.ItemBarcode)
                    {
                        //IF server settings require item confirmation and it has not been confirmed yet.
                        if (AppSettings.ServerSettings.ConfirmPickItem && !SelectedLineGroup.ItemConfirmed)
                        {
                            if (SelectedLineGroup.ItemID == scannedItem.StockItem.ItemID)
                            {
                                SelectedLineGroup.ItemConfirmed = true;
                                Sounds.Found();
                                IsPickFocused = AppSettings.ServerSettings.ScanBinLabel ? SelectedLineGroup.BinLabelConfirmed : true;
                            }
                            else
                            {
                                Sounds.Alert();
                                await DialogService.ShowDialog($"Barcode: {result.Data} Is Incorrect.", "Order Pick", "OK");
                                return;
                            }
                        }

                        // Once all required confirmations are done, the barcode scan counts as a
                        // pick. IncrementPickQuantity then saves or refreshes itself when it
                        // changes the quantity, so this method returns before its own refresh.
                        if ((AppSettings.ServerSettings.ScanBinLabel && !SelectedLineGroup.BinLabelConfirmed) ||
                            (AppSettings.ServerSettings.ConfirmPickItem && !SelectedLineGroup.ItemConfirmed))
                        {
                            //Server requires Bin Label
                            //OR server requires scanning items, but current scan didn't work
                            //Do not increment pick qty count
                        }
                        else
                        {
                            await IncrementPickQuantity(scannedItem);
                            return;
                        }
                    }

                    // Reached by non-barcode scans, or by barcode scans still waiting for a bin
                    // confirmation. A bin scan must match the group's BinItemID, not only its
                    // name.
                    if (AppSettings.ServerSettings.ScanBinLabel && !SelectedLineGroup.BinLabelConfirmed)
                    {
                        //Bin
                        if (scannedItem.StockItem.ScanType == StockScanTypeEnum.Bin
                            && scannedItem.StockItem.BinItemID == SelectedLineGroup.BinItemID)
                        {
                            SelectedLineGroup.BinLabelConfirmed = true;
                            Sounds.Found();
                            IsPickFocused = AppSettings.ServerSettings.ConfirmPickItem ? SelectedLineGroup.ItemConfirmed : true;
                        }
                        else if (scannedItem.StockItem.ScanType == StockScanTypeEnum.Bin)
                        {
                            Sounds.Alert();
                            await DialogService.ShowDialog($"The Allocated Bin is {SelectedLineGroup.BinName}." + Environment.NewLine + "The Scanned Bin " + scannedItem.StockItem.BinItems.First().BinName + "." + Environment.NewLine + "In order to save, the Allocated Bin must be scanned.", "Scan Bin", "OK");
                        }
                        else
                        {
                            Sounds.Alert();
                            await DialogService.ShowDialog($"The Allocated Bin is {SelectedLineGroup.BinName}." + Environment.NewLine + "In order to save the, Allocated Bin must be scanned.", "Search", "OK");
                        }
                    }
                }

                RefreshPage();
            }
            catch (Exception ex)
            {
                Sounds.Alert();
                await DialogService.ShowDialog("Error scanning code: " + ex.GetErrorMessage(), "Error", "OK");
            }
        }

        /// <summary>
        /// Returns false after showing a reason, or silently when the lookup set AbortScan. Pallet
        /// and lot scans of batch-tracked items must also match lot numbers allocated to these
        /// orders.
        /// </summary>
        private async Task<bool> ValidateScannedItem(ScannedItemDetailsDTO scannedItem)
        {
            // A lookup that returned nothing shows "not found" only when it was not deliberately
            // aborted.
            if (scannedItem == null || scannedItem.StockItem == null)
            {
                if (scannedItem != null && scannedItem.AbortScan == false)
                {
                    Sounds.Alert();
                    await DialogService.ShowDialog("Scanned Item Not Found.", "Search", "OK");
                }

                return false;
            }

            //Validate current selected line group
            if(SelectedLineGroup.ItemID != scannedItem.StockItem.ItemID)
            {
                Sounds.Alert();
                await DialogService.ShowDialog("Scanned Item is not the selected item", "Search", "OK");
                return false;
            }

            // Needs at least one traceable line for this item whose identification number matches
            // any lot on the pallet, compared in upper case.
            if (scannedItem.StockItem.ScanType == StockScanTypeEnum.Pallet)
            {
                if (scannedItem.StockItem.SageBatchTracked
                    && !SelectedLineGroup.SOTraceableLines.Any(x => x.StockItemID == scannedItem.StockItem.ItemID &&
                        scannedItem.StockItem.Pallet.PalletContentList.Select(y => y.LotNumber.ToUpper()).Contains(x.IdentificationNo.ToUpper())))
                {
                    Sounds.Alert();
                    await DialogService.ShowDialog("Scanned Pallet has not Stock Allocated for Picking in this order", "Search", "OK");
                    return false;
                }
            }
            else if (scannedItem.StockItem.ScanType == StockScanTypeEnum.GRVLotNumber)
            {
                if (scannedItem.StockItem.SageBatchTracked)
                {
                    //Ensure all LOTs are pulled even through an RMA which comes from a blind receive merged chains scenario
                    List<TraceableLineDTO> allSOTraceableLines = await _salesOrdersSvc.GetSOTraceableLinesAsync(SelectedLineGroup.SOIdList);
                    if (!allSOTraceableLines.Any(x => x.StockItemID == scannedItem.StockItem.ItemID &&
                            x.IdentificationNo.ToUpper() == scannedItem.StockItem.Production.LotNumber.ToUpper()))
                    {
                        Sounds.Alert();
                        await DialogService.ShowDialog($"Scanned Lot '{scannedItem.StockItem.Production.LotNumber.ToUpper()}' is Not Allocated for Picking in this order", "Search", "OK");
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Both rules read SelectedLineGroup when Validate runs, so they always check against the
        /// group loaded at that moment.
        /// </summary>
        private void AddValidations()
        {
            _pickQuantity.Validations.AddRange(new List<IValidationRule<decimal>>
            {
                new BaseValidationRule<decimal>()
                {
                    // Rejects more than 5 decimal places: 1.234567 rounds to 1.23457, which
                    // differs from the value, so it is invalid.
                    ValidityCondition = (pickQty) => (pickQty == Decimal.Round(pickQty, 5)),
                    InvalidMessage = $"Pick Quantity cannot have more than 5 decimal places."
                },
                new BaseValidationRule<decimal>()
                {
                    ValidityCondition = pickQty => pickQty <= SelectedLineGroup.AllocatedQty && (pickQty + SelectedLineGroup.QuantityPicked <= SelectedLineGroup.AllocatedQty),
                    DynamicInvalidMessage = () =>
                    {
                        // With allocated 10 and picked 4, an entry of 11 gets the first message
                        // and an entry of 7 gets the second, because 4 + 7 exceeds 10.
                        if(PickQuantity.Value > SelectedLineGroup.AllocatedQty) return $"Pick Quantity {PickQuantity.Value} is greater than Required Quantity {SelectedLineGroup.AllocatedQty}.";
                        if(PickQuantity.Value + SelectedLineGroup.QuantityPicked > SelectedLineGroup.AllocatedQty) return "Pick Quantity is greater than Allocated Quantity.";
                        return null;
                    }
                }
            });
        }

        /// <summary>
        /// Returns null for an empty list. For a selection in the list, it searches the other
        /// groups in order from the one after it, wrapping around and stopping back at the current
        /// group, so the current group is never returned.
        /// </summary>
        private SOLineGroup GetNextUnsavedOrPartiallySavedGroup()
        {
            if (!LineGroups.Any())
                return null;

            SOLineGroup firstUnpicked = null;
            SOLineGroup firstPartiallyPicked = null;

            int currentGroupIndex = LineGroups.IndexOf(this.SelectedLineGroup);
            if (currentGroupIndex >= 0)
            {
                //loop through groups, wrapping to group before current
                for (int i = currentGroupIndex.WrapIncrement(LineGroups.Count - 1);
                    i != currentGroupIndex;
                    i = i.WrapIncrement(LineGroups.Count - 1))
                {
                    // Both variables are overwritten on every pass, so the first group in wrap
                    // order that is unpicked or partly picked wins. An unpicked group is not
                    // preferred over a partly picked one here.
                    firstUnpicked = !LineGroups[i].PickSaved && !LineGroups[i].PickSavedPartial ? LineGroups[i] : null;
                    firstPartiallyPicked = LineGroups[i].PickSavedPartial ? LineGroups[i] : null;

                    //check if any others have been hit
                    if (firstUnpicked != null || firstPartiallyPicked != null)
                    {
                        break;
                    }
                }
            }
            else
            {
                //current selected is not actually in groups
                //assume first of each unpicked/partial
                firstUnpicked = LineGroups.FirstOrDefault(g => !g.PickSaved && !g.PickSavedPartial);
                // Only when the selection is not in the list does an unpicked group take
                // precedence over a partly picked one, through the ?? below.
                firstPartiallyPicked = LineGroups.FirstOrDefault(g => g.PickSavedPartial);
            }

            return firstUnpicked ?? firstPartiallyPicked;
        }

        /// <summary>
        /// Each load resets PickStarted and IsFirstPick, so the first transaction saved afterwards
        /// is dated at the load time. The traceable lines are cached for pallet scan checks.
        /// </summary>
        protected async Task LoadLineGroup(SOLineGroup lineGroup)
        {
            if (lineGroup == null)
                return;

            try
            {
                // The selection changes before the server calls. If they fail, the new group stays
                // selected without a fresh start time or traceable lines.
                SelectedLineGroup = lineGroup;
                SelectedLineGroup.PickStarted = await ServerSettingsSvc.GetServerDateTimeAsync();
                SelectedLineGroup.IsFirstPick = true;
                SelectedLineGroup.SOTraceableLines = await _salesOrdersSvc.GetSOTraceableLinesAsync(SelectedLineGroup.SOIdList);
                RefreshPage();
            }
            catch (Exception ex)
            {
                await DialogService.ShowDialog("Error loading selected line group: " + ex.GetErrorMessage(), "Error", "OK");
            }
        }

        /// <summary>
        /// Does nothing without order ids. When every group is saved and confirmed, it tells the
        /// user and navigates back.
        /// </summary>
        protected virtual async Task LoadDataAsync()
        {
            if (!(_salesOrderIds?.Any() ?? false))
                return;

            LineGroups = (await _salesOrdersSvc.GetAllocatedLineGroupsBySalesOrderIdsAsync(_salesOrderIds)).ToObservableCollection();
            await AssignBatchReferenceAsync();

            //First item that has not been picked
            SOLineGroup firstGroup = GetNextUnsavedOrPartiallySavedGroup();
            // Falls back to the first unconfirmed group, so a fully saved but unconfirmed set
            // still opens for Confirm All.
            if (firstGroup == null)
                firstGroup = LineGroups.FirstOrDefault(g => !g.PickConfirmed);

            if (firstGroup == null)
            {
                await DialogService.ShowDialog("No items left to pick for specified orders.", Title, "OK");
                await OnBack();
                return;
            }

            await LoadLineGroup(firstGroup);
        }

        /// <summary>
        /// The chosen reference is copied to every group and kept for transactions and the batch
        /// confirm or delete calls. If this fails, _batchReference keeps its earlier value.
        /// </summary>
        protected async Task AssignBatchReferenceAsync()
        {
            try
            {
                _batchReference = LineGroups.GetExistingOrNewBatchReference();
                LineGroups.SetBatchReference(_batchReference);
            }
            catch (Exception ex)
            {
                await DialogService.ShowDialog("Error assigning Batch Reference: " + ex.GetErrorMessage(), "Error", "OK");
            }
        }

        #endregion Data Maintenance Methods

        /// <summary>
        /// Only a DriverOrdersParamsDTO starts loading. Any other data leaves the screen empty.
        /// </summary>
        public override Task InitializeAsync(object data)
        {
            return RunAsBusyAsync(async () =>
            {
                if (data is DriverOrdersParamsDTO ordersParams)
                {
                    _salesOrderIds = ordersParams.SOPOrderReturnIds;
                    await LoadDataAsync();
                }
            });
        }
    }
}
