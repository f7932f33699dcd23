/*
 * Shows a purchase order's delivery lines, lets the user set each line's received quantity, and
 * hands the received lines back to the page that opened it as an awaitable result. InitializeAsync
 * loads the lines from PODItemListPageData into a BindingList. The confirm commands copy
 * Outstanding into ThisReceipt for one line or every line, and a row swipe opens a popup where a
 * quantity is typed in. Finish keeps the lines with a nonzero ThisReceipt, picks a bin for each
 * line that has a positive ItemID unless HoldGoodsRecevedForPutAway is set, and then completes the
 * task returned by GetValue with those lines and the batch reference.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Forms;
using Galdetia.Mobile.Xamarin.ViewModels.Search;
using Newtonsoft.Json;

namespace Galdetia.Mobile.Xamarin.ViewModels.PurchaseOrders
{
    public class PODeliveryItemListViewModel : ViewModelBase
    {
        #region Injected Services
        private readonly IBinService _binSvc;
        private readonly IStockService _stkService;
        #endregion

        #region Custom Properties
        private PODItemListReturnData _returnData;
        /// <summary>
        /// Completed only in OnFinish through TrySetResult, so only the first Finish decides the
        /// awaited result.
        /// </summary>
        private TaskCompletionSource<PODItemListReturnData> _diagResult = new TaskCompletionSource<PODItemListReturnData>();
        private string _batchReference;
        private long _noOfLines;
        private BindingList<POLineDTO> _lineItems;
        private POLineDTO _selectedLine;

        public BindingList<POLineDTO> LineItems
        {
            get => _lineItems;
            set => SetProperty(ref _lineItems, value, nameof(LineItems));
        }
        public POLineDTO SelectedLine
        {
            get => _selectedLine;
            set => SetProperty(ref _selectedLine, value, nameof(SelectedLine));
        }
        #endregion

        #region Constructors
        public PODeliveryItemListViewModel(IBinService binService, IStockService stockService) : base(false)
        {
            _binSvc = binService;
            _stkService = stockService;
            _returnData = new PODItemListReturnData();

            // With back navigation off, the only shown way to complete GetValue's task is Finish.
            BackNavigationEnabled = false;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Each read of these properties builds a new Command object.
        /// </summary>
        public ICommand ConfirmOneCommand => new Command(OnConfirmOne);

        public ICommand ConfirmAllCommand => new Command(OnConfirmAll);

        public ICommand FinishCommand => new Command(OnFinish);
        public ICommand RowSwipedCommand => new Command(OnRowSwiped);

        private async void OnConfirmOne()
        {
            var result = await DialogService.ShowConfirmDialog("Are you sure you want to confirm this item?", "Receive One",
            "YES", "NO");

            if (!result)
                return;

            await RunAsBusyAsync(async () =>
            {
                if (SelectedLine != null)
                {
                    // The full outstanding quantity becomes this receipt and replaces any value
                    // entered earlier. ResetBindings raises a reset on the list so bound rows
                    // redraw.
                    var qty = SelectedLine.Outstanding;
                    SelectedLine.ThisReceipt = qty.Value;
                    LineItems.ResetBindings();
                }
                else
                {
                    await DialogService.ShowDialog("Please select an item", "No item selected", "OK");
                }
            }, "Error receiving all items.");
        }

        private async void OnConfirmAll()
        {
            var result = await DialogService.ShowConfirmDialog("Are you sure you want to receive all items?", "Receive All",
            "YES", "NO");

            if (!result)
                return;

            await RunAsBusyAsync(async () =>
            {
                // Every line gets its Outstanding value, so a later swipe is needed to receive
                // less than the full amount on a line.
                foreach (POLineDTO line in LineItems)
                {
                    var qty = line.Outstanding;
                    line.ThisReceipt = qty.Value;
                    LineItems.ResetBindings();
                }

            }, "Error receiving all items.");
        }

        private async void OnFinish()
        {
            await RunAsBusyAsync(async () =>
            {
                // For lines with ThisReceipt 5, 0 and 2, the first and third are kept and the
                // second is left out of the result.
                var receivedLines = _lineItems.Where(x => x.ThisReceipt != 0).ToList();

                if (receivedLines.Count > 0)
                {
                    _returnData.Lines = _lineItems.Where(x => x.ThisReceipt != 0).ToList();

                    foreach (POLineDTO line in _returnData.Lines)
                    {
                        // Lines without a positive ItemID, and all lines while
                        // HoldGoodsRecevedForPutAway is true, keep their existing bin and
                        // warehouse ids.
                        if (line.ItemID > 0 && AppSettings.ServerSettings.HoldGoodsRecevedForPutAway == false)
                        {
                            // The stock item is fetched only so the bin picker can show it. The
                            // long conversion matches the lookup's id type.
                            var stockItem = await _stkService.GetStockItemByIdAsync(Convert.ToInt64(line.ItemID));
                            var binItem = await SelectBinAsync(line.ItemID, line.WarehouseItemID, stockItem);

                            // A null bin means no bins were found for the item, and the line's ids
                            // are left unchanged.
                            if (binItem != null)
                            {
                                line.BinItemID = binItem.BinItemID;
                                line.WarehouseItemID = binItem.WarehouseItemID;
                            }
                        }
                    }
                    // Where yields the same POLineDTO objects held in _lineItems, so the rebuilt
                    // list carries the bin ids set in the loop.
                    _returnData.Lines = _lineItems.Where(x => x.ThisReceipt != 0).ToList(); //Readd lines to package
                }
            });

            // Runs even when no line was received. In that case Lines keeps whatever the
            // constructor's return object started with.
            _returnData.BatchRefrence = _batchReference;
            _diagResult.TrySetResult(_returnData);
        }

        private async void OnRowSwiped(object obj)
        {
            if (obj is POLineDTO item)
            {
                var pageData = new POEntryPageDataDTO
                {
                    ItemCode = item.ItemCode,
                    ExpectedQty = item.Outstanding
                };

                // The popup's decimal replaces ThisReceipt rather than adding to it.
                item.ThisReceipt = await ShowIndividualEntry(pageData);
                LineItems.ResetBindings();
            }
        }

        /// <summary>
        /// Runs the popup flow inside an async lambda that is started and not awaited. A
        /// TaskCompletionSource turns the popup's answer into the Task the caller awaits, and the
        /// popup is closed before that result is set.
        /// </summary>
        private Task<decimal> ShowIndividualEntry(POEntryPageDataDTO pageData)
        {
            TaskCompletionSource<decimal> diagResult = new TaskCompletionSource<decimal>();
            new Action(async () =>
            {
                try
                {
                    var vm = AppContainer.Resolve<POIndividualEntryViewModel>();
                    await NavigationService.NavigateToPopupAsync(vm, pageData);
                    var result = await vm.GetValue();
                    await NavigationService.NavigateBackPopupAsync();
                    diagResult.SetResult(result);
                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(ex.Message, this.Title, "OK");
                }
            }).Invoke();

            return diagResult.Task;
        }

        public Task<PODItemListReturnData> GetValue()
        {
            return _diagResult.Task;
        }

        /// <summary>
        /// stockItemId.Value needs a non-null id; OnFinish calls this only for lines whose ItemID
        /// is positive.
        /// </summary>
        private async Task<BinItemDTO> SelectBinAsync(long? stockItemId, long? warehouseItemId, StockItemDTO stockItem)
        {
            var binItems = await _binSvc.GetStockBins(stockItemId.Value, warehouseItemId);

            // Two or more bins open the selection popup with close disabled. Exactly one bin is
            // taken directly, and none plays an error sound and returns null.
            if (binItems.Count > 1)
            {
                var binPageData = new BinSelectPageDataDTO
                {
                    BinItems = binItems,
                    ShowBinQty = true,
                    Title = "Goods In",
                    TitleColor = Color.Black.ToHex(),
                    StockItem = stockItem,
                    CloseEnabled = false
                };
                return await GetBinFromBinSelectLookup(binPageData);
            }
            else if (binItems.Count == 1)
            {
                return binItems.First();
            }
            else
            {
                Sounds.Error();
                return null;
            }
        }

        public override Task InitializeAsync(object data)
        {
            return RunAsBusyAsync(() =>
            {
                // Any other data type leaves LineItems and the batch reference unset.
                if (data is PODItemListPageData pageData)
                {
                    LineItems = new BindingList<POLineDTO>(pageData.Lines);
                    _noOfLines = pageData.NoOfLines;
                    _batchReference = pageData.BatchReference;
                }

                return Task.CompletedTask;
            });
        }
        #endregion
    }
}
