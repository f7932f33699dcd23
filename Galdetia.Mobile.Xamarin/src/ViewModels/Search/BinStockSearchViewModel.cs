/*
 * Shows the stock held in a bin, searched by bin name within the device user's default warehouse,
 * either from a scan or from a search text passed to InitializeAsync. The page returns one value:
 * a caller awaits GetValue, which completes with the selected row's bin item ID on select or with
 * null on back. Swiping a row opens barcode capture for that bin item as a modal page, apart from
 * the result. Fetches are guarded by IsBusy, so a scan that arrives while one is running is
 * dropped.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.ViewModels.Modal;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Search
{
    public class BinStockSearchViewModel : ViewModelScanBase
    {
        /// <summary>
        /// Completed once with the chosen bin item ID, or null on back; whichever of select and
        /// back comes second is ignored.
        /// </summary>
        private TaskCompletionSource<long?> _taskCs = new TaskCompletionSource<long?>();

        private readonly IBinService _binService;
        private ObservableCollection<BinStockDTO> _binStockItems;
        private BinStockDTO _selectedItem;

        public ObservableCollection<BinStockDTO> BinStockItems
        {
            get => _binStockItems;
            set => SetProperty(ref _binStockItems, value);
        }
        public BinStockDTO SelectedItem
        {
            get => _selectedItem;
            set => SetProperty(ref _selectedItem, value);
        }

        public BinStockSearchViewModel(IBinService binService)
        {
            Title = "Bin Search";
            _binService = binService;
            BackNavigationEnabled = false;
        }

        public ICommand SelectCommand => new Command(OnSelect);
        public ICommand RowSwipedCommand => new Command(OnRowSwiped);

        /// <summary>
        /// Does nothing while no row is selected, so the result stays open until a row is chosen.
        /// </summary>
        private void OnSelect()
        {
            if (SelectedItem == null)
                return;

            _taskCs.TrySetResult(SelectedItem.BinItemId);
        }

        protected override Task OnBack()
        {
            // Does not call the base back handling, so no navigation happens here; the awaiting
            // caller simply receives null.
            _taskCs.TrySetResult(null);
            return Task.CompletedTask;
        }

        private async void OnRowSwiped(object obj)
        {
            // Only BinStockDTO rows are acted on; any other command parameter is ignored.
            if (obj is BinStockDTO item)
                await NavigationService.NavigateToModalAsync<BarcodeCaptureViewModel>(item.BinItemId);
        }

        protected override Task OnScanAsync(object source, ScanResult result)
        {
            return FetchBinStockItemsAsync(result.Data);
        }

        private async Task FetchBinStockItemsAsync(string searchText)
        {
            // Drops the request instead of queueing it when a fetch is already running.
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                // The title becomes the searched bin name, so the user sees which bin the list
                // belongs to.
                Title = searchText;
                BinStockItems = (await _binService.GetStockBinItemsByBinNameAsync(searchText, AppSettings.DeviceUser.DefaultWarehouseId)).ToObservableCollection();

                // An empty result still replaces the list, clearing earlier rows, and then plays
                // the alert sound and shows a dialog naming the bin.
                if (!BinStockItems.Any())
                {
                    Sounds.Alert();
                    await DialogService.ShowDialog($"No Stock Items found for Bin: {searchText}", "Search", "OK");
                }
            }
            catch (Exception ex)
            {
                // On failure the previous list stays, but the title has already been changed to
                // the search text.
                await DialogService.ShowDialog($"Error loading stock items: {ex.GetErrorMessage()}", "Error", "OK");
            }
            finally
            {
                IsBusy = false;
            }
        }

        public Task<long?> GetValue()
        {
            return _taskCs.Task;
        }

        public override Task InitializeAsync(object parameter)
        {
            // Only a non-empty string starts a search; null, other types or "" leave the page
            // empty.
            if (parameter is string searchText && !string.IsNullOrEmpty(searchText))
                return FetchBinStockItemsAsync(searchText);

            return Task.CompletedTask;
        }
    }
}
