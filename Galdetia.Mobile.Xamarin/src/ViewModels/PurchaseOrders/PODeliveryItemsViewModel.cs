/*
 * Drives a purchase-order goods-receipt screen. On initialization it loads the order's lines. A
 * scan then picks a matching line and pre-fills a quantity, and each delivery is written as a PO
 * receipt transaction tagged with the current batch reference. Every write first clears earlier
 * transactions for the same bin item in the batch and adjusts the running count in _noOfLines,
 * which Finish uses to confirm the batch or offer to delete it. A modal list page can deliver many
 * lines at once. _diagResult lets the opener await GetValue to learn whether a batch was confirmed
 * or the user backed out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Autofac;
using Xamarin.Essentials;
using Xamarin.Forms;
using Galdetia.Mobile.Xamarin.ViewModels.Base;

namespace Galdetia.Mobile.Xamarin.ViewModels.PurchaseOrders
{
    public class PODeliveryItemsViewModel : ViewModelScanBase
    {
        #region Variables

        /// <summary>
        /// Completed with true by OnFinish after a batch is confirmed, or with false by OnBack.
        /// GetValue hands out its task, so the caller resumes on whichever of these happens first.
        /// </summary>
        TaskCompletionSource<bool> _diagResult = new TaskCompletionSource<bool>();

        private PurchaseOrderDTO _purchaseOrder;
        private List<POLineDTO> _lines;
        private POLineDTO _selectedLine;
        /// <summary>
        /// Quantity written by OnDelivered for SelectedLine; pre-filled by a scan and reset to zero
        /// by ClearPage.
        /// </summary>
        private decimal _deliveredQty;
        private bool _isDeliveredFocused;
        /// <summary>
        /// GUID string shared by every transaction of the current batch. It is replaced after a
        /// batch is confirmed or deleted, and adopted from the delivery item list when that page
        /// returns a different one.
        /// </summary>
        private string _batchReference;
        private string _deliveryReference;
        private DateTime _deliveryDate;
        /// <summary>
        /// Transactions written to the current batch. Each write subtracts what
        /// ClearTransactionsAsync removed and then adds one on success, e.g. a count of 3 with a
        /// re-delivered line drops to 2 and returns to 3.
        /// </summary>
        private long _noOfLines;
        private string _finishCaption;
        private Color _finishColor;

        #endregion
        #region Dependencies

        private readonly IPurchaseOrdersService _purchaseOrdersSvc;
        private readonly IStockService _stockSvc;
        private readonly IBinService _binSvc;
        private readonly ITransactionService _tranService;

        #endregion
        #region Properties


        /// <summary>
        /// Also raises a change for Title, because Title is computed from the order.
        /// </summary>
        public PurchaseOrderDTO PurchaseOrder
        {
            get => _purchaseOrder;
            set
            {
                SetProperty(ref _purchaseOrder, value);
                OnPropertyChanged(nameof(Title));
            }
        }

        public POLineDTO SelectedLine
        {
            get  => _selectedLine; 
            set => SetProperty(ref _selectedLine, value); 
        }

        public decimal DeliveredQty
        {
            get => _deliveredQty;
            set   => SetProperty(ref _deliveredQty, value);
        }

        public bool IsDeliveredFocused
        {
            get => _isDeliveredFocused;
            set => SetProperty(ref _isDeliveredFocused, value);

        }

        public string FinishCaption
        {
            get => _finishCaption;  
            set => SetProperty(ref _finishCaption, value);   
        }

        /// <summary>
        /// DeleteMode follows a scan and shows a red "Cancel Item" button, for which OnFinish only
        /// clears the page. IssueMode shows blue with the count, e.g. 4 lines gives "Finish 4
        /// Lines" and 0 gives "Finish". The switch runs on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public StockIssueMode IssueMode
        {
            get => _issueMode;
            set
            {
                SetProperty(ref _issueMode, value);

                switch (_issueMode)
                {
                    case StockIssueMode.DeleteMode:
                        FinishColor = (Color)Application.Current.Resources["AppRed"];
                        FinishCaption = "Cancel Item";
                        break;
                    case StockIssueMode.IssueMode:
                        FinishColor = (Color)Application.Current.Resources["AppBlue"];
                        FinishCaption = _noOfLines > 0 ? $"Finish {_noOfLines} Lines" : "Finish";
                        break;
                }
            }
        }

        private StockIssueMode _issueMode = StockIssueMode.IssueMode;
        public Color FinishColor
        {
            get => _finishColor;
            set => SetProperty(ref _finishColor, value);
        }

        public override string Title
        {
            // Shows "PO" until an order with an ID is set; otherwise leading zeros are trimmed
            // from the document number, e.g. "000123" gives "PO: 123".
            get => PurchaseOrder?.ID == null ? "PO" : $"PO: {PurchaseOrder.DocumentNo.TrimStart('0')}";
        }

        #endregion
        #region Constructor
        /// <summary>
        /// Reads the AppBlue colour from the application resources, so that resource must exist
        /// when this view model is created.
        /// </summary>
        public PODeliveryItemsViewModel(IPurchaseOrdersService purchaseOrdersService, IStockService stockService, IBinService binService, ITransactionService tranService)
        {

            _purchaseOrdersSvc = purchaseOrdersService;
            _stockSvc = stockService;
            _binSvc = binService;
            _tranService = tranService;

            _lines = new List<POLineDTO>();
            _finishCaption = "Finish";
            _finishColor = (Color)Application.Current.Resources["AppBlue"];
        }
        #endregion
        #region Widgets


        public decimal _alreadyCounted;

        #endregion
        #region Commands

        /// <summary>
        /// Each read of a command property builds a new Command; the binding keeps the instance it
        /// read.
        /// </summary>
        public ICommand ItemCodeTappedCommand
        {
            get { return new Command(async () => await OnStockItemLookup(StockSearchMode.ItemCode)); }
        }

        public ICommand ItemDescriptionTappedCommand
        {
            get { return new Command(async () => await OnStockItemLookup(StockSearchMode.ItemDescription)); }
        }

        public ICommand DeliveredFocusedCommand
        {
            get { return new Command(() => OnDeliveredFocused(true)); }
        }

        public ICommand DeliveredUnfocusedCommand
        {
            get { return new Command(() => OnDeliveredFocused(false)); }
        }

        public ICommand DeliveredCommand
        {
            get { return new Command(OnDelivered); }
        }

        public ICommand FinishCommand
        {
            get { return new Command(OnFinish); }
        }

        public ICommand ShowAllLinesCommand
        {
            get { return new Command(OnShowAll); }
        }

        #endregion
        #region Actions

        private Task OnStockItemLookup(StockSearchMode mode)
        {
            return Task.CompletedTask;
        }

        private void OnDeliveredFocused(bool focused)
        {
            IsDeliveredFocused = focused;
        }

        /// <summary>
        /// Records DeliveredQty for SelectedLine as a PO receipt in the current batch; does nothing
        /// when no line is selected.
        /// </summary>
        private async void OnDelivered()
        {
            if (SelectedLine != null)
            {
                IsBusy = true;

                try
                {
                    var noOfLines = _noOfLines;
                    // Removes any transactions this batch already holds for the line's bin item
                    // and returns how many. That number is taken off the count before the new
                    // transaction is added.
                    var removed = await _tranService.ClearTransactionsAsync(SelectedLine.BinItemID, _batchReference);

                    _noOfLines = noOfLines - removed;


                    // The receipt carries the delivery date and reference from the page data and
                    // links to the order and its line; StockLevel is read from the stock service
                    // at write time.
                    var tran = new TransactionDTO()
                    {
                        UserID = AppSettings.DeviceUser.Id,
                        TransactionTypeID = (long)TransactionType.POReceipt,
                        TranDescription = "PO Receipt",
                        StockItemID = SelectedLine.ItemID,
                        WarehouseID = SelectedLine.WarehouseID,
                        WarehouseItemID = SelectedLine.WarehouseItemID,
                        NewBin = "",
                        BinItemID = SelectedLine.BinItemID,
                        LotNumber = "",
                        Quantity = DeliveredQty,
                        StockLevel = await _stockSvc.GetStockLevelFromID(SelectedLine.ItemID),
                        BatchReference = _batchReference,
                        TransactionDate = _deliveryDate,
                        Reference = _deliveryReference,
                        PurchaseOrderID = _purchaseOrder.ID,
                        PurchaseOrderLineID = SelectedLine.POPOrderReturnLineID
                    };

                    var result = await _tranService.UpsertAsync(tran);

                    // Only a non-null upsert result counts as a written line.
                    if (result != null)
                    {
                        _noOfLines ++;
                        _finishCaption = "Finish  (" + _noOfLines.ToString() + ")";
                        tran = null;
                    }
                    // ClearPage also returns to IssueMode, whose setter rewrites the caption in
                    // the "Finish n Lines" form.
                    ClearPage();

                    IsBusy = false;

                }
                catch (Exception e)
                {
                    // On failure the count keeps the subtraction made by the clear step, because
                    // the upsert never added the line back.
                    IsBusy = false;
                    await DialogService.ShowDialog(e.Message, "Error", "OK");
                }
            }
        }

        /// <summary>
        /// Repeats the clear-and-upsert of OnDelivered for each line, using the line's ThisReceipt
        /// as the quantity. SelectedLine is set each time because the body reads it. An error on
        /// one line is shown and the loop moves on to the next.
        /// </summary>
        private async void DeliverAll(List<POLineDTO> lines)
        {

            foreach (var line in lines)
            {
                SelectedLine = line;
                // Null entries in the list are skipped.
                if (SelectedLine != null)
                {
                    try
                    {
                        var noOfLines = _noOfLines;
                        var removed = await _tranService.ClearTransactionsAsync(SelectedLine.BinItemID, _batchReference);

                        _noOfLines = noOfLines - removed;

                        var tran = new TransactionDTO()
                        {
                            UserID = AppSettings.DeviceUser.Id,
                            TransactionTypeID = (long)TransactionType.POReceipt,
                            TranDescription = "PO Receipt",
                            StockItemID = SelectedLine.ItemID,
                            WarehouseID = SelectedLine.WarehouseID,
                            WarehouseItemID = SelectedLine.WarehouseItemID,
                            NewBin = "",
                            BinItemID = SelectedLine.BinItemID,
                            LotNumber = "",
                            Quantity = SelectedLine.ThisReceipt,
                            StockLevel = await _stockSvc.GetStockLevelFromID(SelectedLine.ItemID),
                            BatchReference = _batchReference,
                            TransactionDate = _deliveryDate,
                            Reference = _deliveryReference,
                            PurchaseOrderID = _purchaseOrder.ID,
                            PurchaseOrderLineID = SelectedLine.POPOrderReturnLineID
                        };

                        var result = await _tranService.UpsertAsync(tran);

                        if (result != null)
                        {
                            _noOfLines++;
                            tran = null;
                        }
                        ClearPage();
                    }
                    catch (Exception e)
                    {
                        await DialogService.ShowDialog(e.Message, "Error", "OK");
                    }

                }



            }
        }


        /// <summary>
        /// Returns at once with a task that completes with whatever the modal list page gives back;
        /// the navigation and waiting run inside the invoked async lambda.
        /// </summary>
        public Task<PODItemListReturnData> ShowDeliveryItemList(PODItemListPageData pageData)
        {
            TaskCompletionSource<PODItemListReturnData> diagResult = new TaskCompletionSource<PODItemListReturnData>();

            new Action(async () =>
            {
                IsBusy = true;

                try
                {
                    var vm = AppContainer.Resolve<PODeliveryItemListViewModel>();
                    await NavigationService.NavigateToModalAsync(vm, pageData,false);
                    IsBusy = false;

                    // Waits for the list page's result before the modal is closed.
                    var value = await vm.GetValue();

                    // The list page may start or keep a different batch reference; later receipts
                    // here then use it.
                    if (_batchReference != value.BatchRefrence)
                    {
                        _batchReference = value.BatchRefrence;

                    }

                    diagResult.SetResult(value);
                    await NavigationService.NavigateBackModalAsync();
                }
                catch (Exception e)
                {
                    await DialogService.ShowDialog(e.Message, Title, "OK");
                    IsBusy = false;
                }
            }).Invoke();

            return diagResult.Task;
        }

        private async void OnShowAll()
        {
            // Hands the list page the current lines, batch, order, delivery details and count, so
            // it works on the same batch.
            var pageData = new PODItemListPageData
            {
                Lines = _lines,
                BatchReference = _batchReference,
                PurchaseOrderId = PurchaseOrder.ID,
                DeliveryDate = _deliveryDate,
                DeliveryReference = _deliveryReference,
                NoOfLines = _noOfLines
            };

            await RunAsBusyAsync(async () =>
            {
                var returnVal = await ShowDeliveryItemList(pageData);

                // A result without lines means there is nothing to deliver.
                if (returnVal.Lines == null) return;

                DeliverAll(returnVal.Lines);
                _noOfLines = returnVal.NoOfLines;

                // Drops lines with a non-zero ThisReceipt, so a later scan of such an item reports
                // it as not on the PO.
                _lines = _lines.Where(x => x.ThisReceipt == 0).ToList();



               
                _finishCaption = "Finish  (" + _noOfLines.ToString() + ")";

            });
           

        }

      

        /// <summary>
        /// Marks the batch through UpdateBatchAsync only when it holds lines; the count is reset in
        /// either case.
        /// </summary>
        private async Task SaveBatch()
        {
            if (_noOfLines > 0)
            {
                await _tranService.UpdateBatchAsync(_batchReference, true);
            }

            _noOfLines = 0;
        }

        /// <summary>
        /// In DeleteMode Finish just clears the selected line without writing anything. Otherwise,
        /// with an empty batch nothing happens. With lines, YES confirms the batch, and NO offers
        /// deletion instead. Answering NO to both leaves the batch and count as they are.
        /// </summary>
        private async void OnFinish()
        {
          
          if(IssueMode == StockIssueMode.DeleteMode)
          {
              ClearPage();
          }
          else
          { 
              if (_noOfLines > 0)
              {
                  bool answer = await DialogService.ShowConfirmDialog("Confirm Batch? There are " + _noOfLines.ToString() + " items in this Batch.", "Save Batch?", "YES", "NO");

                  if (answer)
                  {
                      await RunAsBusyAsync(async () =>
                      {
                          await SaveBatch();
                          // Mode is set before the page is cleared; with the count now zero the
                          // caption becomes "Finish".
                          IssueMode = StockIssueMode.IssueMode;
                          ClearPage();
                          // A fresh reference makes later receipts start a new batch.
                          _batchReference = Guid.NewGuid().ToString();
                          // Only the first completion counts; a later batch confirmed on this
                          // screen leaves the result as it is.
                          _diagResult.TrySetResult(true);
                      }, "Error confirming Batch.");
                  }
                  else
                  {
                      bool delete = await DialogService.ShowConfirmDialog("Do you want to delete this batch? There are " + _noOfLines.ToString() + " items in this Batch.", "Delete Batch?", "YES", "NO");

                      if (delete)
                      {
                          await RunAsBusyAsync(async () =>
                          {
                              await _tranService.DeleteBatchAsync(_batchReference);
                              _noOfLines = 0;
                              // With the count at zero, the setter rebuilds the caption as
                              // "Finish".
                              IssueMode = StockIssueMode.IssueMode;              
                              // The count is reset to zero after deletion.
                              _batchReference = Guid.NewGuid().ToString();
                          }, "Error deleting Batch.");
                      }
                  }
              }
          }
        }
        
        protected override Task OnBack()
        {
            // Backing out reports false to the caller of GetValue unless a batch was already
            // confirmed.
            _diagResult.TrySetResult(false);
            return Task.CompletedTask;
        }

        #endregion

        /// <summary>
        /// Resolves to true if a batch was confirmed first, or false if the user backed out first.
        /// </summary>
        public Task<bool> GetValue()
        {
            return _diagResult.Task;
        }


        /// <summary>
        /// Looks up the scanned code through the central stock search and finds the matching order
        /// line. When put-away is not held, it also picks a bin. It then pre-fills the quantity and
        /// switches to DeleteMode so the line can be delivered or cancelled.
        /// </summary>
        protected override Task OnScanAsync(object source, ScanResult result)
        {
            return RunAsBusyAsync(async () =>
            {
                // Saved so a failure restores the mode before the exception is rethrown to
                // RunAsBusyAsync.
                var originalMode = IssueMode;
                try
                {
                    var scannedItem = await _stockSvc.CentralizedStockSearchAsync(result);
                    if (scannedItem?.StockItem == null)
                    {
                        // A null search result or AbortScan returns silently; only a completed
                        // search with no item gives the alert.
                        if (scannedItem?.AbortScan == false)
                        {
                            Sounds.Alert();
                            await DialogService.ShowDialog("Scanned Item Not Found.", "Search", "OK");
                        }
                        return;
                    }
    
                     // Matches on ItemID alone; when several lines share an item, the first one is
                     // used.
                     var item = _lines.FirstOrDefault(l => l.ItemID == scannedItem.StockItem.ItemID);
    
                    if (item == null)
                    {
                        Sounds.Alert();
                        await DialogService.ShowDialog($"Item not found on PO", Title, "OK");
                        ClearPage();
                        return;
                    }
                    
                  
                    // When received goods go straight to a bin, the line takes the chosen bin's
                    // BinItemID and WarehouseItemID; with no bin chosen it keeps its own values.
                    if (!AppSettings.ServerSettings.HoldGoodsRecevedForPutAway)
                    {
                        var selectedBin = await SelectBinAsync(scannedItem.StockItem, item.WarehouseItemID);
                        if (selectedBin != null)
                        {
                            item.BinItemID = selectedBin.BinItemID;
                            item.WarehouseItemID = selectedBin.WarehouseItemID;
                        }

                        EnableScanner();
                    }

                    // Uses ThisReceipt when it is non-zero, otherwise Outstanding, and otherwise
                    // 0. For example, ThisReceipt 0 with Outstanding 12 gives 12, Outstanding null
                    // gives 0, and ThisReceipt 5 gives 5.
                    DeliveredQty = item.ThisReceipt == 0 ? item.Outstanding ?? 0 : item.ThisReceipt;
                    SelectedLine = item;
                    // Switches the finish button to "Cancel Item" for this selection.
                    IssueMode = StockIssueMode.DeleteMode;
                    IsDeliveredFocused = true;
    
                }
                catch
                {
                    IssueMode = originalMode;
                    throw;
                }
            });
        }

        /// <summary>
        /// With several bins the user picks one on a "Goods In" lookup that cannot be closed; a
        /// single bin is returned directly. With no bins it plays the error sound, shows a message
        /// and returns null.
        /// </summary>
        private async Task<BinItemDTO> SelectBinAsync(StockItemDTO stockItem, long? warehouseItemId)
        {
            var binItems = await _binSvc.GetStockBins(stockItem.ItemID, warehouseItemId);

            if (binItems.Count > 1)
            {
                var binSelectPageData = new BinSelectPageDataDTO
                {
                    BinItems = binItems,
                    StockItem = stockItem,
                    ShowBinQty = true,
                    Title = "Goods In",
                    TitleColor = Color.Black.ToHex(),
                    CloseEnabled = false
                };

                return await GetBinFromBinSelectLookup(binSelectPageData); 
            }

            if (binItems.Count == 1)
            {
                return binItems.First();
            }
            else
            {
                Sounds.Error();
                await DialogService.ShowDialog($"The selected item has no bins in the current warehouse.", Title,
                    "OK");
                return null;
            }
        }

        /// <summary>
        /// Resets the selection and quantity. Setting IssueMode reapplies the caption and colour
        /// even when the mode is unchanged.
        /// </summary>
        private void ClearPage()
        {
            SelectedLine = null;
            DeliveredQty = 0;
            IssueMode = StockIssueMode.IssueMode;
        }


        /// <summary>
        /// Takes the order, delivery reference and date from the page data, fetches the order's
        /// lines and starts a new batch GUID, replacing any earlier reference.
        /// </summary>
        private async Task LoadDataAsync(PODeliveryPageData pageData)
        {
            PurchaseOrder = pageData.PurchaseOrder;
            _deliveryReference = pageData.DeliveryReference;
            _deliveryDate = pageData.DeliveryDate;

            // POS items to Issue
            _lines = await _purchaseOrdersSvc.GetPOLinesByIdAsync(PurchaseOrder.ID);
         
            // Setup the Few Page Variables
            _batchReference = Guid.NewGuid().ToString();

        }

        /// <summary>
        /// Page data triggers a full load, while list return data only adopts its batch reference;
        /// any other argument leaves the state unchanged.
        /// </summary>
        public override Task InitializeAsync(object data)
        {
            return RunAsBusyAsync(async () =>
            {
                if (data is PODeliveryPageData pageData)
                {
                    await LoadDataAsync(pageData);
                }

                if (data is PODItemListReturnData listData)
                {
                    _batchReference = listData.BatchRefrence;
                }


            });
        }
    }
}
