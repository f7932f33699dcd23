/*
 * Modal variant of the pick-group screen, opened for a single SOLineGroup. InitializeAsync takes
 * that group's sales order IDs, assigns a batch reference and loads the group. The user then
 * enters or scans a pick quantity. Finish either saves and completes the task from GetValue with
 * the current line group, or just completes it when there is nothing to save. A scan that brings
 * the quantity to exactly the remaining allocation triggers the save by itself.
 */
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Common.Extensions;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Models;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    public class SODriverPickGroupModalViewModel : SODriverPickGroupViewModel
    {
        #region Fields

        /// <summary>
        /// True when a quantity is entered or a zero pick is allowed. With quantity 0 and no zero
        /// pick, the button reads "Close" in red and only completes the result.
        /// </summary>
        private bool CanSavePicks => PickQuantity.Value > 0 || CanZeroPick;
        
        public string FinishOrCloseCaption => !CanSavePicks ? "Close" : "Finish";

        public Color FinishOrCloseButtonColor => !CanSavePicks ? (Color)global::Xamarin.Forms.Application.Current.Resources["AppRed"] : (Color)global::Xamarin.Forms.Application.Current.Resources["AppBlue"];

        /// <summary>
        /// Set once per instance. A second result is ignored, so the view model must not be
        /// reused after completing.
        /// </summary>
        private TaskCompletionSource<SOLineGroup> _diagResult = new TaskCompletionSource<SOLineGroup>();

        #endregion

        #region Constructor

        public SODriverPickGroupModalViewModel(ISalesOrdersService salesOrdersService, IStockService stockService, 
                                               IBinService binService, ITransactionService transactionService) :
            base(salesOrdersService, stockService, binService, transactionService)
        {

        }

        #endregion

        #region Commands

        public ICommand FinishCommand => new global::Xamarin.Forms.Command(async () => await OnSaveAsync());

        #endregion

        #region Command functions

        /// <summary>
        /// The parameter is not used. SaveFailure leaves the result pending, so the modal stays
        /// open for the user to scan. On success, the spread summary page is awaited before the
        /// result is published.
        /// </summary>
        protected override Task OnSaveAsync(bool a = false)
        {
            return RunAsBusyAsync(async () =>
            {
                if (CanSavePicks)
                {
                    SaveStatus saveStatus = await SaveAsync();

                    switch (saveStatus)
                    {
                        case SaveStatus.SaveSuccess:
                            await ShowPickSpreadSummaryPageAsync();
                            _diagResult.TrySetResult(SelectedLineGroup);
                            break;
                        case SaveStatus.NothingToSave:
                            _diagResult.TrySetResult(SelectedLineGroup);
                            break;
                        case SaveStatus.SaveFailure:
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    _diagResult.TrySetResult(SelectedLineGroup);
                }

            }, "Error while finishing picking.");
        }

        /// <summary>
        /// Checks apply only when the quantity is above zero. With ConfirmPickItem on, the last
        /// scanned item must match the group's item, or the item must already be confirmed. With
        /// ScanBinLabel on, the bin label must be confirmed. A declined zero pick returns
        /// NothingToSave, which closes the modal without saving.
        /// </summary>
        private async Task<SaveStatus> SaveAsync()
        {
            if (PickQuantity.Value > 0)
            {
                if (AppSettings.ServerSettings.ConfirmPickItem && SelectedLineGroup.LastScannedItemID != SelectedLineGroup.ItemID && !SelectedLineGroup.ItemConfirmed)
                {
                    Sounds.Alert();
                    await DialogService.ShowDialog("Picked Item requires a Barcode Scan to confirm the item has been picked", Title, "OK");
                    return SaveStatus.SaveFailure;
                }

                if (AppSettings.ServerSettings.ScanBinLabel && !SelectedLineGroup.BinLabelConfirmed)
                {
                    Sounds.Alert();
                    await DialogService.ShowDialog("Picked Item requires a Bin Scan to confirm the location", Title, "OK");
                    return SaveStatus.SaveFailure;
                }
            }
            else if (CanZeroPick)
            {
                bool confirmation = await DialogService.ShowConfirmDialog("Confirm zero pick?", Title, "YES", "NO");
                if (!confirmation)
                    return SaveStatus.NothingToSave;
            }

            return await SavePickDetails();
        }

        protected override async Task IncrementPickQuantity(ScannedItemDetailsDTO scannedItem)
        {
            // Scans are ignored for other items, and while the pick quantity field has focus.
            if (SelectedLineGroup.ItemID == scannedItem.StockItem.ItemID && !IsPickFocused)
            {
                // Remaining allocation. For example, allocated 10 with 4 already picked gives 6.
                var allocatedPick = SelectedLineGroup.AllocatedQty - SelectedLineGroup.QuantityPicked;

                if (allocatedPick > PickQuantity.Value)
                {
                    // A multiplier of 0 counts as 1.
                    if (scannedItem.StockItem.Multiplier == 0)
                        PickQuantity.Value += 1;
                    else
                        PickQuantity.Value += scannedItem.StockItem.Multiplier;

                    // Saving happens only on an exact match. From 4, a multiplier of 3 reaches 7
                    // against a remaining 6, so the page just refreshes, and later scans add
                    // nothing because 7 is not below 6.
                    if (PickQuantity.Value == allocatedPick)
                    {
                        await OnSaveAsync(false);
                    }
                    else
                    {
                        RefreshPage();
                    }
                }
            }
        }

        protected override void RefreshPage()
        {
            base.RefreshPage();
            OnPropertyChanged(nameof(FinishOrCloseCaption));
            OnPropertyChanged(nameof(FinishOrCloseButtonColor));
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns the same task on every call; it completes once per instance.
        /// </summary>
        public Task<SOLineGroup> GetValue()
        {
            return _diagResult.Task;
        }

        protected override async Task LoadDataAsync()
        {
            // Without sales order IDs, nothing is loaded.
            if (_salesOrderIds != null && _salesOrderIds.Any())
            {
                LineGroups = (await _salesOrdersSvc.GetAllocatedLineGroupsBySalesOrderIdsAsync(_salesOrderIds)).ToObservableCollection();

                SOLineGroup lineGroup = LineGroups.FirstOrDefault(g => !g.PickConfirmed);
                
                // When every group is already confirmed, the modal completes _diagResult, and the
                // caller closes it.
                if (lineGroup == null)
                {
                    _diagResult.TrySetResult(SelectedLineGroup);
                }
                else
                {
                    await LoadLineGroup(lineGroup);
                }
            }
        }

        public override Task InitializeAsync(object data)
        {
            return RunAsBusyAsync(async () =>
            {
                // Data that is not an SOLineGroup is ignored, leaving the modal empty.
                if (data is SOLineGroup lineGroup)
                {
                    _salesOrderIds = lineGroup.SOIdList;

                    LineGroups = new System.Collections.ObjectModel.ObservableCollection<SOLineGroup>(new List<SOLineGroup>() {
                        lineGroup });
                    // The batch reference is assigned before the group is loaded.
                    await AssignBatchReferenceAsync();
                    await LoadLineGroup(lineGroup);
                }
            });
        }

        #endregion
    }
}
