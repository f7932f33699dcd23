/*
 * Browses stock items page by page, filtered by text and by a search mode that toggles between
 * description and barcode. InitializeAsync may set the starting mode and then loads page one.
 * Filter and mode switch reload page one, while load-more requests the next page and merges it
 * into the current PagedList through UpdateItems. Setting Stock updates RowCount, which refreshes
 * HeaderText. A caller awaits GetValue for the chosen item, or null on back, and a row swipe opens
 * barcode capture for that item.
 */
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.ViewModels.Modal;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Search
{
    public class StockSearchViewModel : ViewModelBase
    {
        /// <summary>
        /// Completed once; select after back, or back after select, is ignored.
        /// </summary>
        private TaskCompletionSource<StockItemDTO> _taskCs = new TaskCompletionSource<StockItemDTO>();

        private readonly IStockService _stockService;
        private string _filterEntry = string.Empty;

        private int _rowCount;

        private StockSearchMode _searchMode;

        private bool _isRefreshing;

        private PagedList<StockItemDTO> _stock;
        public PagedList<StockItemDTO> Stock
        {
            get => _stock;
            set
            {
                SetProperty(ref _stock, value);
                // Reads the count from the new value, so Stock must not be set to null; the
                // RowCount setter then refreshes HeaderText.
                RowCount = _stock.Items.Count;
            }
        }

        private StockItemDTO _selectedItem;
        public StockItemDTO SelectedItem
        {
            get => _selectedItem;
            set => SetProperty(ref _selectedItem, value);
        }

        public string HeaderText
        {
            get
            {
                // For example, mode Description with 25 rows gives "Description 25 Items", and
                // with 0 rows only "Description".
                if (RowCount > 0)
                    return $"{_searchMode} {RowCount} Items";

                return $"{_searchMode}";
            }
        }

        public int RowCount
        {
            get => _rowCount;
            set
            {
                SetProperty(ref _rowCount, value);
                OnPropertyChanged(nameof(HeaderText));
            }
        }

        public StockSearchMode SearchMode
        {
            get => _searchMode;
            set
            {
                SetProperty(ref _searchMode, value);
                // HeaderText shows the mode name, so it is refreshed along with it.
                OnPropertyChanged(nameof(HeaderText));
            }
        }

        public string FilterEntry
        {
            get => _filterEntry;
            set => SetProperty(ref _filterEntry, value);
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        public StockSearchViewModel(IStockService stockService)
            :base(false)
        {
            Title = "Stock search";
            _stockService = stockService;
            BackNavigationEnabled = false;
        }

        public ICommand SearchModeCommand => new Command(async () => await OnSwitchSearchMode());
        public ICommand FilterCommand => new Command(async () => await OnFilter());
        public ICommand LoadMoreCommand => new Command(async () => await OnLoadMore());

        public ICommand RowSwipedCommand => new Command(OnRowSwiped);

        public ICommand SelectCommand => new Command(OnSelect);

        private async Task OnSwitchSearchMode()
        {
            // Description goes to Barcode and every other value goes to Description; the reload
            // then restarts at page one with the current filter.
            SearchMode = _searchMode == StockSearchMode.Description
                ? StockSearchMode.Barcode
                : StockSearchMode.Description;
            await OnFilter();
        }

        private async Task OnFilter()
        {
            await FetchStockItemsAsync();
        }

        private async Task OnLoadMore()
        {
            // HasNext decides whether another page is requested, so this stops at the last page.
            if (!Stock.HasNext)
                return;

            // Passes showLoading false, so the busy guard is skipped and only IsRefreshing marks
            // the load; with Stock on page 2 this requests page 3.
            await FetchStockItemsAsync(false, Stock.CurrentPage + 1);
        }

        private async void OnRowSwiped(object obj)
        {
            // Ignores swipes while busy, and holds IsBusy during navigation so a second swipe
            // cannot open a second modal page.
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                if (obj is StockItemDTO yourItem)
                {
                    await NavigationService.NavigateToModalAsync<BarcodeCaptureViewModel>(yourItem.ItemID);
                }
            }
            catch (Exception ex)
            {
                await DialogService.ShowDialog($"Error opening Barcode Capture: {ex.GetErrorMessage()}", "Error", "OK");
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void OnSelect()
        {
            // SelectedItem may be null here, in which case the caller receives null, just as on
            // back.
            _taskCs.TrySetResult(SelectedItem);
        }

        protected override Task OnBack()
        {
            // Does not call the base back handling; the caller of GetValue receives null.
            _taskCs.TrySetResult(null);
            return Task.CompletedTask;
        }

        private async Task FetchStockItemsAsync(bool showLoading=true, int pageNumber = 1)
        {
            // Only loads that show the busy state are dropped while busy; load-more calls go
            // through regardless.
            if (showLoading && IsBusy)
                return;

            IsRefreshing = true;
            // IsBusy follows showLoading, while IsRefreshing is raised for every load.
            IsBusy = showLoading;

            try
            {
                var queryParams = new StockQueryParams
                {
                    SearchMode = SearchMode,
                    FilterString = FilterEntry,
                    PageNumber = pageNumber
                };

                var stockItems = await _stockService.GetStockItemsAsync(queryParams);
                // Page one replaces the list; later pages are merged with the current Stock
                // through UpdateItems, and the result is assigned back so that RowCount and
                // HeaderText update.
                Stock = pageNumber == 1 ? stockItems : Stock.UpdateItems(stockItems);
            }
            catch (Exception ex)
            {
                // On failure Stock keeps its previous items, and the error text is shown under the
                // page title.
                await DialogService.ShowDialog(ex.GetErrorMessage(), Title, "OK");
            }
            finally
            {
                IsBusy = false;
                IsRefreshing = false;
            }
        }

        public Task<StockItemDTO> GetValue()
        {
            return _taskCs.Task;
        }

        public override async Task InitializeAsync(object parameter)
        {
            if (parameter is StockSearchMode searchMode)
                _searchMode = searchMode;

            await FetchStockItemsAsync();
        }
    }
}
