/*
 * Records a stock item against a bin in a warehouse and reports the outcome to whoever opened the
 * screen. InitializeAsync copies the warehouse, item and bin name from AddBinItemPageData, and a
 * scan can replace the bin name. Add validates the entered levels, bin name and allocation
 * priority, fills _selectedItem, then saves it either through UpdateBinTransaction, when it
 * already carries a transaction ID, or through Save_Batch as a new bin transaction. A caller
 * awaiting GetValue receives the result when _diagResult is completed.
 */
using System;
using System.Reactive;
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Adjustments
{
    public class BinAddItemViewModel : ViewModelScanBase
    {
        private readonly IStockService _stockService;
        private readonly IWarehouseService _warehouseService;
        private readonly IBinService _binService;
        private readonly ITransactionService _tranService;
        /// <summary>
        /// Set only by InitializeAsync; used in both duplicate checks and when a new BinItemDTO is
        /// built.
        /// </summary>
        private long _itemId;
        private string _itemCode;
        /// <summary>
        /// Null until Add builds it from the page fields; ClearFields sets it back to null after
        /// each Save_Batch that does not throw.
        /// </summary>
        private BinItemDTO _selectedItem;
        private long _warehouseItemId;
        private long _warehouseId;
        /// <summary>
        /// One GUID per view-model instance, so every transaction Save_Batch inserts from this
        /// screen shares the same BatchReference.
        /// </summary>
        private string _batchReference;
        private string _binName;

        #region UI Binding Properties
        private long? _transactionId;
        private decimal _minAmount;
        private decimal _maxAmount;
        private string _allocationPriority;
        private bool _isChecked;
        /// <summary>
        /// When true, Add skips the duplicate bin-name check, and Save_Batch leaves the transaction
        /// unconfirmed and shows no success dialog.
        /// </summary>
        private bool _isBinAssign;
        public string ItemCode { get => _itemCode; set => SetProperty(ref _itemCode, value); }

        public string BinName { get => _binName; set => SetProperty(ref _binName, value); }

        public decimal MinAmount { get => _minAmount; set => SetProperty(ref _minAmount, value); }

        public decimal MaxAmount { get => _maxAmount; set => SetProperty(ref _maxAmount, value); }

        public string AllocationPriority { get => _allocationPriority; set => SetProperty(ref _allocationPriority, value); }

        public bool IsChecked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }

        /// <summary>
        /// Completed only by EditTransaction or Save_Batch; a second result on the same source is
        /// ignored.
        /// </summary>
        private TaskCompletionSource<AddBinItemReturnData> _diagResult = new TaskCompletionSource<AddBinItemReturnData>();
        #endregion

        public BinAddItemViewModel(IStockService stockService, IWarehouseService warehouseService, IBinService binService, ITransactionService tranService)
        {
            Title = "Bin Add";
            _stockService = stockService;
            _warehouseService = warehouseService;
            _binService = binService;
            _tranService = tranService;
            _batchReference = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Each read of the property builds a new Command around OnButtonAdd.
        /// </summary>
        public ICommand AddButtonCommand => new Command(OnButtonAdd);

        private void OnButtonAdd()
        {
            Add();
        }

        public Task Add()
        {
            return RunAsBusyAsync(async () =>
            {
                // Checks run in order and the first failure shows a dialog and stops the save; a
                // minimum of 0 passes.
                if (MinAmount < 0)
                {
                    await DialogService.ShowDialog("Minimum amount must be more than 0", "Add Bin Item", "OK");
                    return;
                }
                // A maximum of 0 means no maximum, so only a nonzero maximum is compared: min 5
                // with max 0 passes, min 5 with max 3 is rejected.
                if (MaxAmount != 0 && MaxAmount < MinAmount)
                {
                    await DialogService.ShowDialog("Maximum amount must be more than the minimum amount", "Add Bin Item", "OK");
                    return;
                }
                if (string.IsNullOrEmpty(BinName))
                {
                    await DialogService.ShowDialog("Enter a bin name", "Add Bin Item", "OK");
                    return;
                }
                if (string.IsNullOrEmpty(AllocationPriority))
                {
                    await DialogService.ShowDialog("Enter an allocation priority", "Add Bin Item", "OK");
                    return;
                }
                int allocPriority = 0;
                // Convert.ToInt32 throws on text such as "abc" or on values outside the int range,
                // and both cases land in the catch; "12" gives 12.
                try
                {
                    allocPriority = Convert.ToInt32(AllocationPriority);
                }
                catch
                {
                    await DialogService.ShowDialog("Allocation Priority must be a number", "Add Bin Item", "OK");
                    return;
                }
                // A count above zero means another bin already uses this priority for the item in
                // this warehouse, and the user may still go on.
                if (await _binService
                    .CheckBinallocationPriorityExists(allocPriority, _warehouseId, _itemId) > 0)
                {
                    if (! await DialogService.ShowConfirmDialog(
                        $"Allocation Priority {allocPriority} already exists for this Item in the Warehouse, Continue?",
                        "Allocation Priority", "YES", "NO"))
                    {
                        return;
                    }
                }
                if (!_isBinAssign && await _binService.CheckBinNameExists(BinName, _itemId))
                {
                    await DialogService.ShowDialog($"Bin name '{BinName}' already exists", "Add Bin Item", "OK");
                    return;
                }
                // A DTO that already exists keeps its ItemID, BinName and WarehouseItemID; only
                // the levels, pick-face flag and priority below are overwritten.
                if (_selectedItem == null)
                {
                    _selectedItem = new BinItemDTO()
                    {
                        ItemID = _itemId,
                        BinName = BinName,
                        WarehouseItemID = _warehouseItemId
                    };
                }
                _selectedItem.BinMaximumLevel = MaxAmount;
                _selectedItem.BinMinimumLevel = MinAmount;
                _selectedItem.IsPickFace = IsChecked;
                _selectedItem.AllocationPriority = allocPriority;
                if (_selectedItem.TransactionID.HasValue)
                {
                    // Both save paths are awaited, so the screen stays busy until the save finishes
                    // and a second tap on Add is dropped.
                    await EditTransaction();
                }
                else
                {
                    await Save_Batch();
                }
            });
        }

        /// <summary>
        /// Sends the current _selectedItem to UpdateBinTransaction; a non-null reply completes
        /// _diagResult with IsAdded true and no transaction ID. On an exception the error is shown
        /// and _diagResult stays pending.
        /// </summary>
        public async Task EditTransaction()
        {
            try
            {
                var transaction = await _binService.UpdateBinTransaction(_selectedItem);
                if (transaction != null)
                {
                    if (!_isBinAssign)
                    {
                        AddBinItemReturnData data = new AddBinItemReturnData()
                        { IsAdded = true, TransactionID = null };
                        _diagResult.TrySetResult(data);
                    }
                }
            }
            catch (Exception e)
            {
                await DialogService.ShowDialog($"Error in BinAddItemViewModel, Message: {e.GetErrorMessage()}", "Error", "OK");
            }

        }

        /// <summary>
        /// Builds a TransactionDTO from _selectedItem, stamped with the server's date and time, and
        /// inserts it. A successful insert completes _diagResult with the new transaction ID.
        /// </summary>
        public async Task Save_Batch()
        {
            try
            {
                TransactionDTO tran = new TransactionDTO
                {
                    TransactionDate = await ServerSettingsSvc.GetServerDateTimeAsync(),
                    StockItemID = _selectedItem.ItemID,
                    NewBin = _selectedItem.BinName
                };
                // Levels of 0 are left off the transaction instead of being sent as zero.
                if (_selectedItem.BinMaximumLevel > 0)
                {
                    tran.BinMaximumLevel = _selectedItem.BinMaximumLevel;
                }
                if (_selectedItem.BinMinimumLevel > 0)
                {
                    tran.BinMinimumLevel = _selectedItem.BinMinimumLevel;
                }
                tran.IsPickFace = _selectedItem.IsPickFace;
                tran.AllocationPriority = _selectedItem.AllocationPriority;
                tran.WarehouseItemID = _selectedItem.WarehouseItemID;
                tran.WarehouseID = _warehouseId;
                // A BinItemID of 0 means there is no existing bin record, so a Create_Bin
                // transaction is sent; otherwise Update_Bin is sent with that ID.
                if (_selectedItem.BinItemID == 0)
                {
                    tran.TransactionTypeID = (long)TransactionTypes.Create_Bin;
                    tran.TranDescription = "Create Bin";
                }
                else
                {
                    tran.TransactionTypeID = (long)TransactionTypes.Update_Bin;
                    tran.TranDescription = "Update Bin";
                    tran.BinItemID = _selectedItem.BinItemID;
                }
                if (!_isBinAssign)
                {
                    tran.Confirmed = true;
                }
                tran.UserID = AppSettings.DeviceUser.Id;
                tran.BatchReference = _batchReference;
                long? transactionId = 0;
                var txId = await _tranService.InsertAsync(tran);
                if (txId != null)
                {
                    // The new ID is read from the DTO the insert returns.
                    transactionId = txId.ID;
                    tran = null;
                    if (!_isBinAssign)
                    {
                        await DialogService.ShowDialog("Product added to bin: " + _selectedItem.BinName, "Product Added", "OK");
                    }
                    // ClearFields runs only after this check, so BinName still holds the name the
                    // user entered.
                    if (!string.IsNullOrEmpty(BinName))
                    {
                        _transactionId = transactionId;
                        _selectedItem.TransactionID = _transactionId;
                        AddBinItemReturnData data = new AddBinItemReturnData()
                        { IsAdded = true, TransactionID = _transactionId };
                        _diagResult.TrySetResult(data);
                    }
                }
                // Runs whether or not the insert returned a DTO, but not when an exception jumps
                // to the catch.
                ClearFields();
            }
            catch (Exception e)
            {
                await DialogService.ShowDialog($"Error in BinAddItemViewModel, Message: {e.GetErrorMessage()}", "Error", "OK");
            }

        }

        /// <summary>
        /// Resets only the entry fields and _selectedItem; the warehouse, item IDs and batch
        /// reference are kept, so the next Add targets the same item and warehouse.
        /// </summary>
        public void ClearFields()
        {
            _selectedItem = null;
            ItemCode = string.Empty;
            MaxAmount = 0;
            MinAmount = 0;
            BinName = string.Empty;
            AllocationPriority = string.Empty;
            IsChecked = false;
        }

        /// <summary>
        /// Only a modally shown page goes back through the base class; in any other navigation mode
        /// back does nothing here.
        /// </summary>
        protected override Task OnBack()
        {
            if (PageNavigationMode == PageNavigationMode.Modal)
            {
                base.OnBack();
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Every call returns the same task, which completes at most once; if no save succeeds it
        /// never completes.
        /// </summary>
        public Task<AddBinItemReturnData> GetValue()
        {
            return _diagResult.Task;
        }

        protected override Task OnScanAsync(object source, ScanResult result)
        {
            return RunAsBusyAsync(async () =>
            {
                GetBin(result);
            });
        }

        /// <summary>
        /// Scanned data longer than 20 characters is rejected and BinName stays unchanged; any
        /// exception is shown under the screen title.
        /// </summary>
        private async void GetBin(ScanResult result)
        {
            try
            {
                if (result.Data.Length > 20)
                {
                    await DialogService.ShowDialog("Bin name must be 20 characters or less", "Error", "OK");
                    return;
                }
                BinName = result.Data;
            }
            catch (Exception e)
            {
                await DialogService.ShowDialog(e.GetErrorMessage(), Title, "OK");
            }
        }
        /// <summary>
        /// Data of any other type is ignored, and the IDs keep their default of 0.
        /// </summary>
        public override Task InitializeAsync(object data)
        {
            return RunAsBusyAsync(async () =>
            {
                if (data is AddBinItemPageData addBinPageData)
                {
                    _warehouseId = addBinPageData.WarehouseId;
                    _warehouseItemId = addBinPageData.WarehouseItemId;
                    ItemCode = addBinPageData.Code;
                    BinName = addBinPageData.BinName;
                    _itemId = addBinPageData.ItemID;
                }
            });
        }
    }
}
