/*
 * Backs the page where the user picks an internal area, analysis, warehouse and issue date before
 * an internal issue or return. InitializeAsync takes the mode, batch reference and date from the
 * page data, then LoadDataAsync fills the three pick lists for the device user and picks defaults.
 * RefreshPage raises change events for the computed visibility properties. With no batch
 * reference, Select asks for an additional reference if the server settings require one and opens
 * the stock issue page as a modal. With a batch reference, Select completes the task that GetValue
 * returns, and Back in modal mode completes it with null.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.IssueReturn
{
    public class IssueReturnSelectViewModel : ViewModelScanBase
    {
        private readonly IInternalAreasService _internalAreasSvc;
        private readonly IAnalysisService _analysisSvc;
        private readonly IWarehouseService _warehouseSvc;
        private readonly ITransactionService _transactionSvc;

        /// <summary>
        /// Set by the callbacks in the InternalArea, Analysis, Warehouse and IssueDate setters, and
        /// sent out as HasChanges. Defaults that LoadDataAsync writes straight to the backing
        /// fields do not set it.
        /// </summary>
        private bool _isDirty;

        /// <summary>
        /// GetValue hands out this task. Select completes it with page data when a batch reference
        /// is present, and Back completes it with null in modal mode.
        /// </summary>
        private TaskCompletionSource<StockIssuePageDataDTO> _pageDialogResult = new TaskCompletionSource<StockIssuePageDataDTO>();

        private IssueReturnPageMode _pageMode = IssueReturnPageMode.NotSet;
        public IssueReturnPageMode PageMode
        {
            get => _pageMode;
            set
            {
                // PageColor and Title are computed from PageMode, so they are notified here along
                // with the bar colour.
                SetProperty(ref _pageMode, value);
                BarBackgroundColor = PageColor;
                OnPropertyChanged(nameof(PageColor));
                OnPropertyChanged(nameof(Title));
            }
        }

        public string AdditionalReference { get; private set; }

        public override string Title
        {
            get
            {
                // For example, ReturnMode gives "Internal Return"; NotSet gives an empty title.
                switch (PageMode)
                {
                    case IssueReturnPageMode.IssueMode:
                        return "Internal Issue";
                    case IssueReturnPageMode.ReturnMode:
                        return "Internal Return";
                    default:
                        return string.Empty;
                }
            }
        }

        public Color PageColor
        {
            get
            {
                // Colours come from the application resource dictionary. NotSet falls back to
                // Color.Default.
                switch (PageMode)
                {
                    case IssueReturnPageMode.IssueMode:
                        return (Color)Application.Current.Resources["AppGreen"];
                    case IssueReturnPageMode.ReturnMode:
                        return (Color)Application.Current.Resources["AppBrown"];
                    default:
                        return Color.Default;
                }
            }
        }

        private ObservableCollection<InternalAreaDTO> _internalAreas;
        public ObservableCollection<InternalAreaDTO> InternalAreas
        {
            get => _internalAreas;
            set
            {
                SetProperty(ref _internalAreas, value);
            }
        }

        private InternalAreaDTO _internalArea;
        public InternalAreaDTO InternalArea
        {
            get => _internalArea;
            set
            {
                // Assigning through this setter counts as a user edit. LoadDataAsync writes
                // _internalArea directly so that picking a default is not counted.
                SetProperty(ref _internalArea, value, onChanged: () => _isDirty = true);
            }
        }

        private ObservableCollection<AnalysisDTO> _analyses;
        public ObservableCollection<AnalysisDTO> Analyses
        {
            get => _analyses;
            set
            {
                SetProperty(ref _analyses, value);
            }
        }

        private AnalysisDTO _analysis;
        public AnalysisDTO Analysis
        {
            get => _analysis;
            set
            {
                SetProperty(ref _analysis, value, onChanged: () => _isDirty = true);
            }
        }

        private ObservableCollection<WarehouseDTO> _warehouses;
        public ObservableCollection<WarehouseDTO> Warehouses
        {
            get => _warehouses;
            set
            {
                SetProperty(ref _warehouses, value);
            }
        }

        private WarehouseDTO _warehouse;
        public WarehouseDTO Warehouse
        {
            get => _warehouse;
            set
            {
                SetProperty(ref _warehouse, value, onChanged: () => _isDirty = true);
            }
        }

        /// <summary>
        /// The selectors are hidden while the transaction list is shown and when their list is
        /// empty. These properties are computed, so RefreshPage must raise them after any change.
        /// </summary>
        public bool AreasVisible => (InternalAreas != null) && (InternalAreas.Any()) && !TransactionsVisible;

        /// <summary>
        /// The warehouse is locked once the batch already holds items.
        /// </summary>
        public bool WarehousesEnabled => !TransactionItems.Any();

        public bool WarehousesVisible => (Warehouses != null) && (Warehouses.Any()) && !TransactionsVisible;

        public bool AnalysisVisible => (Analyses != null) && (Analyses.Any()) && !TransactionsVisible;

        private DateTime _issueDate = DateTime.Today;
        public DateTime IssueDate
        {
            get => _issueDate;
            set
            {
                SetProperty(ref _issueDate, value, onChanged: () => _isDirty = true);
            }
        }

        public bool IssueDateVisible => !TransactionsVisible;

        private ObservableCollection<TransactionStockItemDTO> _transactionItems;
        public ObservableCollection<TransactionStockItemDTO> TransactionItems
        {
            get => _transactionItems;
            set => SetProperty(ref _transactionItems, value);
        }

        private TransactionStockItemDTO _transactionItem;
        public TransactionStockItemDTO TransactionItem
        {
            get => _transactionItem;
            set => SetProperty(ref _transactionItem, value);
        }

        public bool CanSwitchView => (TransactionItems != null) && (TransactionItems.Any());

        /// <summary>
        /// When there are no batch items, the caption is empty and OnSwitchView does nothing.
        /// </summary>
        public string SwitchCaption => (CanSwitchView) ? "Switch" : string.Empty;

        private bool _transactionsVisible = false;
        public bool TransactionsVisible
        {
            get => _transactionsVisible;
            set => SetProperty(ref _transactionsVisible, value);
        }

        public string BatchReference { get; private set; }

        public IssueReturnSelectViewModel(
            IInternalAreasService internalAreasService,
            IAnalysisService analysisService,
            IWarehouseService warehouseService,
            ITransactionService transactionService)
        {
            _internalAreasSvc = internalAreasService;
            _analysisSvc = analysisService;
            _warehouseSvc = warehouseService;
            _transactionSvc = transactionService;

            // All four lists start empty rather than null, so the Any and Count checks work before
            // loading finishes.
            _internalAreas = new ObservableCollection<InternalAreaDTO>();
            _analyses = new ObservableCollection<AnalysisDTO>();
            _warehouses = new ObservableCollection<WarehouseDTO>();
            _transactionItems = new ObservableCollection<TransactionStockItemDTO>();
        }

        /// <summary>
        /// Each read of these properties builds a new Command instance.
        /// </summary>
        public ICommand SwitchViewCommand => new Command(OnSwitchView);
        public ICommand SelectCommand => new Command(OnSelect);
        public ICommand BackCommand => new Command(async () => await OnBack());

        /// <summary>
        /// Runs in one of two modes. With BatchReference null it starts a new issue by navigating.
        /// Otherwise it returns the current choices to whoever awaits GetValue.
        /// </summary>
        private async void OnSelect()
        {
            if (IsBusy)
                return;

            // With more than one analysis to choose from, an analysis with ID 0 triggers an error
            // sound and a confirmation. Answering NO abandons the select.
            if ((Analyses.Count > 1) && (Analysis.ID == 0))
            {
                Sounds.Error();
                if (!await DialogService.ShowConfirmDialog("Use Default Analysis?", Title, "YES", "NO"))
                    return;
            }

            if (BatchReference == null)
            {
                // IssueMode uses the issues setting. Every other mode, including NotSet, uses the
                // returns setting.
                bool requireBatchReference = (PageMode == IssueReturnPageMode.IssueMode) ?
                    AppSettings.ServerSettings.AdditionalRefRequiredIssues :
                    AppSettings.ServerSettings.AdditionalRefRequiredReturns;

                // IsBusy blocks a second select and any scan during the lookup and navigation. The
                // finally block clears it even on the early returns.
                IsBusy = true;
                try
                {
                    // Get Additional Reference
                    if (requireBatchReference)
                    {
                        // An empty or whitespace reply ends the select, and AdditionalReference
                        // keeps its previous value.
                        var reference = await AdditionalReferenceLookup();
                        if (!string.IsNullOrWhiteSpace(reference))
                            AdditionalReference = reference;
                        else
                            return;
                    }
                    
                    // Check area was selected
                    if (InternalArea?.InternalAreaID == 0)
                    {
                        await DialogService.ShowDialog("Select an Area.", "No Area Selected", "OK");
                        return;
                    }

                    await NavigateToStockIssuePageAsync();
                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(ex.GetErrorMessage(), Title, "OK");
                }
                finally { IsBusy = false; }
            }
            else
            {
                // Only the first result counts, so a second select or a select after back is
                // ignored. The source is created once per view model and never replaced.
                _pageDialogResult.TrySetResult(
                    new StockIssuePageDataDTO
                    {
                        PageMode = PageMode,
                        PageColorHex = PageColor.ToHex(),
                        IssueDate = IssueDate,
                        InternalArea = InternalArea,
                        Warehouse = Warehouse,
                        Analysis = Analysis,
                        AdditionalReference = AdditionalReference,
                        TransactionItem = TransactionItem,
                        HasChanges = _isDirty
                    });
            }
        }

        /// <summary>
        /// The data sent to the stock issue page carries the current choices but no TransactionItem
        /// or HasChanges. Those two are set only on the GetValue path.
        /// </summary>
        private Task NavigateToStockIssuePageAsync()
        {
            var pageData = new StockIssuePageDataDTO
            {
                PageMode = PageMode,
                PageColorHex = PageColor.ToHex(),
                IssueDate = IssueDate,
                InternalArea = InternalArea,
                Warehouse = Warehouse,
                Analysis = Analysis,
                AdditionalReference = AdditionalReference
            };

            var viewModel = AppContainer.Resolve<StockIssueReturnViewModel>();
            return NavigationService.NavigateToModalAsync(viewModel, pageData, true);
        }

        /// <summary>
        /// The task completes at most once, because both completions use TrySetResult on a source
        /// that is never replaced.
        /// </summary>
        public Task<StockIssuePageDataDTO> GetValue()
        {
            return _pageDialogResult.Task;
        }

        protected override Task OnBack()
        {
            // Close the page only if we're on a modal page. 
            // Otherwise, do nothing, we assume it was activated
            // via a MessagingCenter message instead.
            if (PageNavigationMode == PageNavigationMode.Modal)
            {
                // Return null and close page.
                _pageDialogResult.TrySetResult(null);
                return Task.CompletedTask;
            }
            else
            {
                // Outside modal mode the base navigation handles Back, and the result task stays
                // pending.
                return base.OnBack();
            }
        }

        /// <summary>
        /// A scan is read as an area ID first and as an analysis ID only if no area matched. A code
        /// that matches both always selects the area.
        /// </summary>
        protected override async Task OnScanAsync(object source, ScanResult result)
        {
            if (IsBusy)
                return;

            IsBusy = true;
            bool isArea = false;
            bool isAnalysis = false;

            // long.Parse throws on non-numeric data. The catch below turns that into an error
            // dialog.
            try
            {
                // Check if scanned Area
                var scannedArea = await _internalAreasSvc.GetInternalAreaByIdAsync(long.Parse(result.Data));

                // The ID must also appear in the user's loaded list. The selection is then taken
                // from the list, so the selected item is the object held in the collection.
                if ((scannedArea != null) && (InternalAreas.Any(a => a.InternalAreaID == scannedArea.InternalAreaID)))
                {
                    // Assigning through the property marks the page dirty.
                    InternalArea = InternalAreas.First(a => a.InternalAreaID == scannedArea.InternalAreaID);
                    isArea = true;
                }

                // Check if scanned Analysis
                if (!isArea)
                {
                    var scannedAnalysis = await _analysisSvc.GetAnalysisByIdAsync(long.Parse(result.Data));

                    if ((scannedAnalysis != null) && (Analyses.Any(a => a.ID == scannedAnalysis.ID)))
                    {
                        Analysis = Analyses.First(a => a.ID == scannedAnalysis.ID);
                        isAnalysis = true;
                    }
                }

                // The error sound and dialog come only when the code matched neither a listed area
                // nor a listed analysis.
                if (!isArea && !isAnalysis)
                {
                    Sounds.Error();
                    await DialogService.ShowDialog("Scanned Barcode Not Found", "Search", "OK");
                }
            }
            catch (Exception ex)
            {
                await DialogService.ShowDialog(ex.GetErrorMessage(), Title, "OK");
            }
            finally { IsBusy = false; }
        }

        private void OnSwitchView()
        {
            if (!CanSwitchView)
                return;

            // Only the flag flips. RefreshPage then re-raises every visibility property that
            // depends on it.
            TransactionsVisible = !TransactionsVisible;
            RefreshPage();
        }

        /// <summary>
        /// If another operation holds IsBusy, the whole load is skipped. The three lists are
        /// fetched one after another for the device user.
        /// </summary>
        private async Task LoadDataAsync(StockIssuePageDataDTO pageData = null)
        {
            if (IsBusy)
                return;

            IsBusy = true;
            try
            {
                InternalAreas = (await _internalAreasSvc.GetInternalAreasByUserIdAsync(AppSettings.DeviceUser.Id)).ToObservableCollection();
                Analyses = (await _analysisSvc.GetAnalysisByUserIdAsync(AppSettings.DeviceUser.Id)).ToObservableCollection();

                Warehouses = (await _warehouseSvc.GetWarehousesByUserIdAsync(AppSettings.DeviceUser.Id, AppSettings.DeviceUser.AllWarehouses)).ToObservableCollection();

                // Defaults apply only when nothing is selected yet. A saved area from the page
                // data is matched by ID; otherwise the first listed area is used. If the saved ID
                // is not in the list, First throws and the error dialog below is shown.
                if ((InternalArea == null) && (InternalAreas.Any()))
                    _internalArea = (pageData?.InternalArea != null) ? 
                        InternalAreas.First(a => a.InternalAreaID == pageData.InternalArea.InternalAreaID) :
                        InternalAreas.First();

                if ((Analysis == null) && (Analyses.Any()))
                    _analysis = (pageData?.Analysis != null) ? 
                        Analyses.First(a => a.ID == pageData.Analysis.ID) :
                        Analyses.First();

                // For example, if the user's default warehouse ID is not in the loaded list, no
                // warehouse is set, even when the page data carried one.
                var defaultWarehouse = Warehouses.FirstOrDefault(w => w.WarehouseID == AppSettings.DeviceUser.DefaultWarehouseId);

                if ((Warehouse == null) && (defaultWarehouse != null))
                    _warehouse = (pageData?.Warehouse != null) ? 
                        Warehouses.First(w => w.WarehouseID == pageData.Warehouse.WarehouseID) :
                        defaultWarehouse;

                // Batch items are fetched only when InitializeAsync supplied a non-empty batch
                // reference.
                if(!string.IsNullOrEmpty(BatchReference))
                    TransactionItems = (await _transactionSvc.GetBatchAsync(BatchReference)).ToObservableCollection();

                // Needed because the defaults above went to backing fields, which raise no change
                // events.
                RefreshPage();
            }
            catch (Exception ex)
            {
                await DialogService.ShowDialog("Error while loading data: " + ex.GetErrorMessage(), Title, "OK");
            }
            finally { IsBusy = false; }
        }

        /// <summary>
        /// Raises events for the selections and every computed property. The list properties are
        /// left out because their setters already notify.
        /// </summary>
        private void RefreshPage()
        {
            OnPropertyChanged(nameof(InternalArea));
            OnPropertyChanged(nameof(Analysis));
            OnPropertyChanged(nameof(Warehouse));
            OnPropertyChanged(nameof(IssueDate));
            OnPropertyChanged(nameof(AreasVisible));
            OnPropertyChanged(nameof(AnalysisVisible));
            OnPropertyChanged(nameof(WarehousesVisible));
            OnPropertyChanged(nameof(WarehousesEnabled));
            OnPropertyChanged(nameof(IssueDateVisible));
            OnPropertyChanged(nameof(TransactionsVisible));
            OnPropertyChanged(nameof(CanSwitchView));
            OnPropertyChanged(nameof(SwitchCaption));
        }

        /// <summary>
        /// If the data is not a StockIssuePageDataDTO, PageMode stays NotSet and BatchReference
        /// stays null, so loading uses plain defaults.
        /// </summary>
        public override Task InitializeAsync(object data)
        {
            var pageData = data as StockIssuePageDataDTO;

            if (pageData != null)
            {
                // PageMode goes through its setter to update the colour and title. _issueDate is
                // written directly so the incoming date does not mark the page dirty.
                PageMode = pageData.PageMode;
                // Set before loading, so LoadDataAsync can fetch the batch items.
                BatchReference = pageData.BatchReference;
                _issueDate = pageData.IssueDate;

                return LoadDataAsync(pageData);
            }
            else
                return LoadDataAsync();
        }
    }
}
