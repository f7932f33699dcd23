using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;


using System.Windows.Input;
using System.Collections.Generic;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Common.Constants;
using Galdetia.Mobile.Xamarin.Exceptions;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Models.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.Services.General.Contracts;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.CrossPlatform;
using Galdetia.Mobile.Xamarin.ViewModels.Search;
using Galdetia.Mobile.Xamarin.ViewModels.Modal;
using Galdetia.Common.Attributes;

namespace Galdetia.Mobile.Xamarin.ViewModels.Base
{
    /// <summary>
    /// Base for every page view model: owns the busy flag, scanner state, back navigation and the
    /// shared picker flows. Services resolve lazily, on first use rather than at construction.
    /// </summary>
    public class ViewModelBase : BindableBase, IDisposable
    {
        #region Private Properties

        private readonly Lazy<IConnectionService> _connectionService = new Lazy<IConnectionService>(() => AppContainer.Resolve<IConnectionService>());
        private readonly Lazy<INavigationService> _navigationService =
            new Lazy<INavigationService>(() => AppContainer.Resolve<INavigationService>());
        private readonly Lazy<IDialogService> _dialogService = new Lazy<IDialogService>(() => AppContainer.Resolve<IDialogService>());
        private readonly Lazy<IAppSettings> _appSettings = new Lazy<IAppSettings>(() => AppContainer.Resolve<IAppSettings>());
        private readonly Lazy<IServerSettingsService> _serverSettingsSvc = new Lazy<IServerSettingsService>(() => AppContainer.Resolve<IServerSettingsService>());

        #endregion

        #region Protected Properties
        /// <summary>
        /// Resolved through the Xamarin.Forms DependencyService, not the Autofac container, so a
        /// platform implementation must be registered.
        /// </summary>
        protected ISoundService Sounds { get; } = DependencyService.Get<ISoundService>();

        /// <summary>
        /// The page to navigate back to - popup, modal or regular pop.
        /// </summary>
        public PageNavigationMode PageNavigationMode { get; set; } = PageNavigationMode.Normal;

        /// <summary>
        /// Determines whether or not back navigation is possible during this page
        /// </summary>
        public bool BackNavigationEnabled { get; set; } = true;

        /// <summary>
        /// Quick ref to connection service
        /// </summary>
        protected IConnectionService ConnectionService => _connectionService.Value;

        /// <summary>
        /// Quick ref to navigation service
        /// </summary>
        protected INavigationService NavigationService => _navigationService.Value;

        /// <summary>
        /// Quick ref to dialog service
        /// </summary>
        protected IDialogService DialogService => _dialogService.Value;

        /// <summary>
        /// Quick ref to app settings
        /// </summary>
        protected IAppSettings AppSettings => _appSettings.Value;

        /// <summary>
        /// Quick ref to server settings service
        /// </summary>
        protected IServerSettingsService ServerSettingsSvc => _serverSettingsSvc.Value;

        /// <summary>
        /// Quick ref to scanner handler
        /// </summary>
        protected IScannerHandler ScannerHandler => (Application.Current as App).ScannerHandler;

        /// <summary>
        /// Quick ref to determine whether the current page is active (setup for the scanner).
        /// </summary>
        protected bool IsActivePage => NavigationService.IsPageOnTop(GetType());

        /// <summary>
        /// Determines whether the scanner is enabled for this page
        /// </summary>
        protected bool IsScannerEnabled { get; private set; }

        #endregion

        #region Public Properties
        protected string _title = string.Empty;
        public virtual string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        protected Color _barBackgroundColor;
        public virtual Color BarBackgroundColor
        {
            get => _barBackgroundColor;
            set
            {
                // The callback is invoked even when SetProperty found no change.
                SetProperty(ref _barBackgroundColor, value);

                // Notify the main content page that there's a color change
                OnBarBackgroundColorChange?.Invoke(value);
            }
        }

        #endregion

        #region Inteface Properties

        private bool _isBusy;
        public bool IsBusy { get => _isBusy; set => SetProperty(ref _isBusy, value); }

        #endregion

        /// <summary>
        /// ViewModel constructor
        /// </summary>
        public ViewModelBase(bool scannerEnabled = false)
        {
            IsScannerEnabled = scannerEnabled;

            // Default bar coloring
            _barBackgroundColor = Color.FromHex("#398BCB");

            // Runs during construction, so the scanner is resumed or suspended as soon as the view
            // model is created, before its page is shown.
            InitializeScanner();
            InitializeNavBarColor();
        }

        /// <summary>
        /// Usually null while the constructor runs, so that call notifies no one; OnAppearing
        /// invokes it again once the page has hooked it up.
        /// </summary>
        public Action<Color> OnBarBackgroundColorChange;
        private void InitializeNavBarColor()
        {
            OnBarBackgroundColorChange?.Invoke(BarBackgroundColor);
        }

        private void InitializeScanner()
        {
            // If this page is scanner enabled, initialize the scanner
            if (IsScannerEnabled)
            {
                EnableScanner();
            }
            else
            {
                DisableScanner();
            }
        }

        /// <summary>
        /// Generic back command for ViewModel (mostly pressing the actual back button)
        /// </summary>
        public virtual ICommand BackCommand => new Command(async () => await OnBack());

        protected virtual Task OnBack()
        {
            // Must match how this page was pushed; an unknown mode does nothing instead of popping
            // the wrong stack.
            return PageNavigationMode switch
            {
                PageNavigationMode.Normal => NavigationService.NavigateBackAsync(),
                PageNavigationMode.Modal => NavigationService.NavigateBackModalAsync(),
                PageNavigationMode.Popup => NavigationService.NavigateBackPopupAsync(),
                _ => Task.CompletedTask
            };
        }

        protected void EnableScanner()
        {
            ScannerHandler.ResumeScanner();
        }

        protected void DisableScanner()
        {
            ScannerHandler.SuspendScanner();
        }

        /// <summary>
        /// Attempt to reduce boilerplate code surrounding IsBusy state management, failure notification and retry
        /// </summary>
        protected async Task RunAsBusyAsync(Func<Task> action, string errorMsg = null)
        {
            // Re-entry guard: a second call while busy is dropped silently, not queued, so double
            // taps run the action once.
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                await action();
            }
            catch (ApiAuthException)
            {
                // On an expired session the action reruns once after a successful login; a failed
                // or cancelled login simply returns with no error dialog.
                await AttemptLoginAndRerunActionAsync(action);
            }
            catch (Exception ex)
            {
                Sounds.Alert();
                // errorMsg only prefixes the exception text, e.g. "Save failed." plus the message
                // gives "Save failed. <message>".
                await DialogService.ShowDialog(errorMsg != null ? $"{errorMsg} {ex.GetErrorMessage()}" : ex.GetErrorMessage(), Title, "OK");
                return;
            }
            finally
            {
                // Runs even for the early return in the catch, so IsBusy is always cleared.
                IsBusy = false;
            }
        }

        private async Task AttemptLoginAndRerunActionAsync(Func<Task> action)
        {
            // Staff logged out already. Pop a toast to let them know, then show login page
            DialogService.ShowToast("You've been logged out. Please log in again.");
            try
            {
                // Returns only after the login modal closes, which happens while IsBusy is still
                // true from the caller.
                if (await ShowLoginPageAsync())
                {
                    // Succeeded at logging in. Retry the action 
                    await action();
                }
            }
            catch (Exception e)
            {
                Sounds.Alert();
                await DialogService.ShowDialog(e.GetErrorMessage(), Title, "OK");
            }
        }

        /// <summary>
        /// Hides the base SetProperty so onChanged fires before PropertyChanged; returns false and
        /// raises nothing when the value is equal.
        /// </summary>
        protected new bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "", System.Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            onChanged?.Invoke();
            OnPropertyChanged(propertyName);
            return true;
        }

        protected async Task<bool> IsStockedAtWarehouseAsync(long itemId, long warehouseId)
        {
            var stockSvc = AppContainer.Resolve<IStockService>();
            var warehouseSvc = AppContainer.Resolve<IWarehouseService>();

            // Shows a dialog naming the warehouse only when the item is not stocked there.
            if (await stockSvc.IsStockItemStockedInWarehouseAsync(itemId, warehouseId)) return true;

            var warehouseName = await warehouseSvc.GetNameFromIdAsync(warehouseId);
            await DialogService.ShowDialog($"Item isn't stocked at {warehouseName}", "Search", "OK");
            return false;
        }

        #region Bin Select logic used across a few pages
        /// <summary>
        /// Attempt to get a best bin, if user needs to select then pop
        /// the bin select view and return the bin id they selected.
        /// </summary>
        /// <returns>null when user has cancelled the operation.</returns>
        protected async Task<BinItemDTO> SelectBestBinIdAsync(StockItemDTO stockItem, WarehouseDTO warehouse, Color color, bool movementIn, bool splitIn)
        {
            var warehouseSvc = AppContainer.Resolve<IWarehouseService>();
            var stockSvc = AppContainer.Resolve<IStockService>();

            BinItemDTO selectedBin = null;

            var noOfBinsWithStock = await warehouseSvc.GetNoBinsForWarehouseItemWithStockAsync(stockItem.ItemID, warehouse.WarehouseID);
            var noOfBins = await warehouseSvc.GetNoBinsForWarehouseItemAsync(stockItem.ItemID, warehouse.WarehouseID);

            // Split-in with exactly one stocked bin skips the picker and reuses that bin.
            if (splitIn && AppSettings.ServerSettings.UseSplitStickers && noOfBinsWithStock == 1)
            {
                // Split-In against the bin we already have the item in (as we allowed selecting a location 
                // when scanning the sticker on the first time).
                selectedBin = await warehouseSvc.GetBestBinItemWithStockAsync(stockItem.ItemID, warehouse.WarehouseID);
                return selectedBin;
            }
            
            // If there's more than one bin, allow the user to choose 
            // from the bins holding the item, otherwise take the best bin
            if (noOfBins > 1)
            {
                // Get the bins the stock item is in, if more than one show the select bin page, otherwise don't
                var stockBins = await stockSvc.GetStockBinsForWarehouseAsync(stockItem.ItemID, warehouse.WarehouseID);
                // With several bins but only one holding stock, that one is taken without asking;
                // with none, null is returned, the same as a cancel.
                if (stockBins.Count() > 1)
                {
                    selectedBin = await GetBinFromBinSelectLookup(new BinSelectPageDataDTO
                    {
                        Title = movementIn ? "In : " + warehouse.Name : "Out : " + warehouse.Name,
                        TitleColor = color.ToHex(),
                        BinItems = stockBins.ToList(),
                        ShowBinQty = true,
                        StockItem = stockItem
                    });
                }
                else if (stockBins.Count() == 1)
                {
                    selectedBin = stockBins.First();
                }
            }
            else
            {
                // Zero or one bin: the best bin is taken without asking.
                selectedBin = await warehouseSvc.GetBestBinItemIdAsync(stockItem.ItemID, warehouse.WarehouseID);
            }

            return selectedBin;
        }

        #endregion

        #region Scanning 

        /// <summary>
        /// Enable the scanner and subscribe to input events
        /// </summary>
        internal virtual void OnAppearing()
        {
            // Scanner setup
            InitializeScanner();

            // Color initialization
            InitializeNavBarColor();
        }

        /// <summary>
        /// Disable the scanner and unsubscribe from input events
        /// (this happens when a new page is shown)
        /// </summary>
        internal virtual void OnDisappearing()
        {
            // Each disappearance runs Dispose, so subclasses must be able to set up again in
            // OnAppearing after it.
            Dispose();
        }

        #endregion

        #region Interface Implementations

        public virtual List<DraradorGridColumnAttribute> ColumnDefinitions => new List<DraradorGridColumnAttribute>();

        /// <summary>
        /// Returns a completed task; subclasses that take navigation data override this.
        /// </summary>
        public virtual Task InitializeAsync(object data)
        {
            // This shouldn't happen anymore, since the only way to navigate is through the NavigationService
            // and all pages will require a Type argument.
            return Task.FromResult(false);
        }

        #endregion

        #region IDisposable Interface

        internal virtual bool OnBackButtonPressed()
        {
            // True tells the page the back press was handled, which blocks back navigation.
            return !BackNavigationEnabled;
        }

        public virtual void Dispose() { }

        #endregion

        #region Page Lookups

        /// <summary>
        /// The lookups below share one pattern: a fire-and-forget async lambda completes the
        /// returned task when the picker view model yields its value. If anything throws, the error
        /// is shown and the task completes with null, or false for the login.
        /// </summary>
        public Task<StockItemDTO> GetStockItemFromLookup(StockSearchMode searchMode)
        {
            var diagResult = new TaskCompletionSource<StockItemDTO>();

            new Action(async () =>
            {
                IsBusy = true;

                try
                {
                    var vm = AppContainer.Resolve<StockSearchViewModel>();
                    await NavigationService.NavigateToModalAsync<StockSearchViewModel>(vm, searchMode);
                    // Busy is cleared once the picker is shown so this page is not left busy while
                    // the user chooses.
                    IsBusy = false;

                    var stockItem = await vm.GetValue();
                    // The modal is closed before the result is set, so callers resume with this
                    // page back on top.
                    await NavigationService.NavigateBackModalAsync();
                    diagResult.SetResult(stockItem);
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

        public Task<long?> BinScanCheckLookup(string barcode)
        {
            var diagResult = new TaskCompletionSource<long?>();

            new Action(async () =>
            {
                IsBusy = true;

                try
                {
                    var vm = AppContainer.Resolve<BinStockSearchViewModel>();
                    await NavigationService.NavigateToModalAsync<BinStockSearchViewModel>(vm, barcode, true);
                    IsBusy = false;

                    long? binItemId = await vm.GetValue();
                    await NavigationService.NavigateBackModalAsync();
                    diagResult.SetResult(binItemId);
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

        public Task<BinItemDTO> GetBinFromBinSelectLookup(BinSelectPageDataDTO pageData)
        {
            var diagResult = new TaskCompletionSource<BinItemDTO>();

            new Action(async () =>
            {
                IsBusy = true;

                try
                {
                    var vm = AppContainer.Resolve<BinSelectViewModel>();
                    await NavigationService.NavigateToPopupAsync<BinSelectViewModel>(vm, pageData);

                    IsBusy = false;

                    var binItem = await vm.GetValue();
                    await NavigationService.NavigateBackPopupAsync();
                    diagResult.SetResult(binItem);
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

        public Task<string> AdditionalReferenceLookup()
        {
            var diagResult = new TaskCompletionSource<string>();

            new Action(async () =>
            {
                IsBusy = true;

                try
                {
                    var vm = AppContainer.Resolve<AdditionalReferenceViewModel>();

                    await NavigationService.NavigateToModalAsync<AdditionalReferenceViewModel>(vm);
                    IsBusy = false;

                    var additionalReference = await vm.GetValue();
                    await NavigationService.NavigateBackModalAsync();

                    diagResult.SetResult(additionalReference);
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
        /// The login modal's result says whether the session was re-established; RunAsBusyAsync
        /// uses it to retry.
        /// </summary>
        public Task<bool> ShowLoginPageAsync()
        {
            var diagResult = new TaskCompletionSource<bool>();

            new Action(async () =>
            {
                IsBusy = true;

                try
                {
                    var vm = AppContainer.Resolve<LoginViewModel>();
                    await NavigationService.NavigateToModalAsync<LoginViewModel>(vm);
                    // Shown as a modal but answering like a popup: the login completes GetValue
                    // instead of navigating on.
                    vm.PageNavigationMode = PageNavigationMode.Popup;

                    IsBusy = false;

                    var loginSuccess = await vm.GetValue();
                    await NavigationService.NavigateBackModalAsync();

                    diagResult.SetResult(loginSuccess);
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

        protected Task<CollectionBayDTO> ShowSelectCollectionBayPopupAsync()
        {
            var diagResult = new TaskCompletionSource<CollectionBayDTO>();

            new Action(async () =>
            {
                IsBusy = true;

                try
                {
                    var vm = AppContainer.Resolve<CollectionBaySelectViewModel>();
                    await NavigationService.NavigateToPopupAsync<CollectionBaySelectViewModel>(vm, null);

                    IsBusy = false;

                    var result = await vm.GetValue();
                    await NavigationService.NavigateBackPopupAsync();
                    diagResult.SetResult(result);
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

        #endregion
    }

    public class ViewModelScanBase : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Raised with scanner input while this page is on top.
        /// </summary>
        protected EventHandler<ScanResult> ScanResultReceivedEvent = null;

        public ViewModelScanBase() : base(true) { }

        internal override void OnAppearing()
        {
            base.OnAppearing();

            if (ScanResultReceivedEvent == null)
            {
                // A null handler marks a first appearance or a disposal since the last one, which
                // prevents double subscriptions across appear/disappear cycles.
                MessagingCenter.Subscribe<object, ScanResult>(this, "SCANNER_INPUT_RESULT", OnScanInputReceived);

                // The async lambda is fire-and-forget, so exceptions from OnScanAsync are not
                // observed here.
                ScanResultReceivedEvent += async (s, r) => await OnScanAsync(s, r);
            }
        }

        private void OnScanInputReceived(object source, ScanResult result)
        {
            // MessagingCenter fans out to every subscribed view model, so only the top page
            // handles a scan.
            if (IsActivePage)
            {
                ScanResultReceivedEvent?.Invoke(source, result);
            }
        }

        /// <summary>
        /// Handles enabled scanner input for this page
        /// </summary>
        protected virtual Task OnScanAsync(object source, ScanResult result)
        {
            return Task.CompletedTask;
        }

        public override void Dispose()
        {
            // Clearing the handler lets the next OnAppearing subscribe again.
            MessagingCenter.Unsubscribe<object, ScanResult>(this, "SCANNER_INPUT_RESULT");
            ScanResultReceivedEvent = null;
            base.Dispose();
        }
    }
}
