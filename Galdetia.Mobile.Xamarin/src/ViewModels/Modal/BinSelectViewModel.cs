/*
 * Lets the user pick a bin from a list supplied by the caller and returns it through the task that
 * GetValue exposes. InitializeAsync fills the list from one of two page-data types, then loads the
 * user's warehouses and preselects the first one. FilterEntry narrows the visible bins by name.
 * SelectCommand completes the task with the selected bin. Back completes it with null only when
 * the caller allowed closing.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Common.DTO;
using Galdetia.Common.Constants;
using Galdetia.Common.Extensions;
using System.Collections.ObjectModel;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using System.Linq;
using Galdetia.Mobile.Xamarin.Extensions;
using Xamarin.Forms;
using Galdetia.Common.Helpers;

namespace Galdetia.Mobile.Xamarin.ViewModels.Modal
{
    public class BinSelectViewModel : ViewModelBase
    {
        /// <summary>
        /// Completed through TrySetResult, so only the first select or allowed back sets the
        /// result; later calls leave it in place.
        /// </summary>
        private TaskCompletionSource<BinItemDTO> _taskCs = new TaskCompletionSource<BinItemDTO>();

        private readonly IWarehouseService _warehouseSvc;


        ObservableCollection<BinItemDTO> _binItems;
        ObservableCollection<WarehouseDTO> _warehouses;
        BinItemDTO _selectedBin;
        WarehouseDTO _warehouse;        
        string _filterEntry = string.Empty;
        StockItemDTO _stockItem;
        bool _closeButtonEnabled;

        
        #region Properties

        public ObservableCollection<WarehouseDTO> Warehouses
        {
            get => _warehouses;
            set => SetProperty(ref _warehouses, value);
        }

        public WarehouseDTO Warehouse
        {
            get => _warehouse;
            set => SetProperty(ref _warehouse, value);
        }

        public bool CloseButtonEnabled
        {
            get => _closeButtonEnabled;
            set => SetProperty(ref _closeButtonEnabled, value);
        }

        public ObservableCollection<BinItemDTO> BinItems
        {
            get
            {
                // Filtering builds a new collection on each read and never changes the backing
                // list. For example, a filter of "a1" matches bins named "A12" and "ZA1" because
                // case is ignored.
                if (!string.IsNullOrWhiteSpace(FilterEntry))
                {
                    return _binItems.Where(b => b.BinName.Contains(FilterEntry, StringComparison.OrdinalIgnoreCase)).ToObservableCollection();
                }
                return _binItems;
            }
            // The setter stores the unfiltered list; FilterEntry alone decides what the getter
            // returns.
            set => SetProperty(ref _binItems, value);
        }

        public BinItemDTO SelectedBin
        {
            get => _selectedBin;
            set => SetProperty(ref _selectedBin, value);
        }

        public string FilterEntry
        {
            get => _filterEntry;
            set
            {
                SetProperty(ref _filterEntry, value);
                // The filtered result has no field of its own, so a change to BinItems is raised
                // here so that bound lists read it again.
                OnPropertyChanged("BinItems");
            }
        }

        public bool ShowBinQty { get; private set; }

        public Color TitleColor { get; private set; }


        public StockItemDTO StockItem
        {
            get { return _stockItem; }
            set { SetProperty(ref _stockItem, value); }
        }
        #endregion


        public BinSelectViewModel(IWarehouseService warehouseService) : base(false)
        {
            _warehouseSvc = warehouseService;
            _binItems = new ObservableCollection<BinItemDTO>();
            Title = "Bin Select";
        }

        public ICommand SelectCommand =>
            new Command(async () => await OnSelect());

        Task OnSelect()
        {
            // With no selected bin, the task stays pending and the user is prompted instead.
            if (SelectedBin?.BinItemID != null)
            {
                _taskCs.TrySetResult(SelectedBin);

                return Task.CompletedTask;
            }
            else
            {
                return DialogService.ShowDialog("Select a BIN.", "No bin selected", "OK");
            }
        }

        protected override Task OnBack()
        {
            // When closing is not allowed, the modal stays open and GetValue keeps waiting until a
            // bin is selected.
            if (CloseButtonEnabled)
            {
                _taskCs.TrySetResult(null);
                return Task.CompletedTask;
            }
            else
            {
                return DialogService.ShowDialog("Must select a bin", "No bin selected", "OK");
            }
        }

        public Task<BinItemDTO> GetValue()
        {
            return _taskCs.Task;
        }

        private async Task LoadDataAsync()
        {
            // Loads warehouses for the device user, with the AllWarehouses flag passed through.
            // The first warehouse, if any, becomes Warehouse.
            Warehouses = (await _warehouseSvc.GetWarehousesByUserIdAsync(AppSettings.DeviceUser.Id, AppSettings.DeviceUser.AllWarehouses)).ToObservableCollection();
            if (Warehouses.Any())
            {
                Warehouse = Warehouses.First();
            }
        }

        public override Task InitializeAsync(object data)
        {
            return RunAsBusyAsync(async () =>
            {
                // The two type checks are independent. Only BinSelectPageDataDTO sets StockItem,
                // preselects the first bin and sets CloseButtonEnabled. With SIBinPageDataDTO
                // nothing is preselected and closing stays disabled.
                if (data is BinSelectPageDataDTO bin)
                {
                    Title = bin.Title;
                    BinItems = bin.BinItems.ToObservableCollection();
                    StockItem = bin.StockItem;
                    if (BinItems.Count > 0)
                    {
                        SelectedBin = BinItems.First();
                    }
                    CloseButtonEnabled = bin.CloseEnabled;
                }
                if (data is SIBinPageDataDTO sibin)
                {
                    Title = sibin.Title;
                    BinItems = sibin.binItems.ToObservableCollection();
                }
                // Runs for any data. When the data is neither page-data type, the bin list stays
                // the empty one from the constructor.
                await LoadDataAsync();
            });
        }

        
    }
}
