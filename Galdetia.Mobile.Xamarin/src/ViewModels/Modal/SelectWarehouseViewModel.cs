/*
 * Shows a list of warehouses and returns the one the user picks through the task that GetValue
 * exposes. InitializeAsync uses a list passed in as data, or otherwise asks the warehouse service
 * for the device user's warehouses. LoadCommand always reloads from the service.
 * ItemSelectedCommand completes the task with whatever Warehouse currently holds.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Modal
{
    public class SelectWarehouseViewModel : ViewModelScanBase
    {
        private TaskCompletionSource<WarehouseDTO> _taskCs = new TaskCompletionSource<WarehouseDTO>();

        private readonly IWarehouseService _warehouseService;

        private List<WarehouseDTO> _warehouses;
        /// <summary>
        /// This is the backing field of Warehouse. Because it is public, direct writes to it bypass
        /// SetProperty and raise no change notice.
        /// </summary>
        public WarehouseDTO _SelectedWarehouse;

        public List<WarehouseDTO> _WarehouseToList { get; set; }

        public long _SelectedWarehouseID { get; private set; }

        public bool _ShowOwnList { get; set; }
        #region Properties

        public List<WarehouseDTO> Warehouses
        {
            get => _warehouses;
            set => SetProperty(ref _warehouses, value);
        }

        public WarehouseDTO Warehouse
        {
            get => _SelectedWarehouse;
            set => SetProperty(ref _SelectedWarehouse, value);
        }

        #endregion

        #region Constructor

        public SelectWarehouseViewModel(IWarehouseService warehouseService)
        {

            Title = "Warehouse Search";
            _warehouseService = warehouseService;
            BackNavigationEnabled = false;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Calls LoadWarehouses with no argument, so it fetches from the service and replaces any
        /// list that was passed at initialization.
        /// </summary>
        public ICommand LoadCommand =>
            new Command(async () => await LoadWarehouses());

        public ICommand ItemSelectedCommand =>
            new Command(ItemSelected);

        #endregion

        #region Methods

        private async Task LoadWarehouses(List<WarehouseDTO> warehouses = null)
        {
            if (warehouses == null)
            {
                Warehouses = await _warehouseService.GetWarehousesByUserIdAsync(AppSettings.DeviceUser.Id, AppSettings.DeviceUser.AllWarehouses);
            }
            else
            {
                Warehouses = warehouses;
            }

            // Only a null result shows the message; an empty list is displayed as it is, with no
            // prompt.
            if (Warehouses == null)
            {
                await DialogService.ShowDialog($"No Warehouses are assiged to you", "No Warehouse", "OK");
            }
        }

        /// <summary>
        /// Completes with the current Warehouse, which is null if nothing has been selected yet.
        /// </summary>
        private void ItemSelected()
        {
            // Completes once; a second selection on the same instance is ignored.
            _taskCs.TrySetResult(Warehouse);
        }

        public Task<WarehouseDTO> GetValue()
        {
            return _taskCs.Task;
        }


        public override Task InitializeAsync(object data)
        {
            // A list passed as data is used as it is, even when empty, and the service is not
            // called.
            if (data is List<WarehouseDTO> warehouse)
            {
                return LoadWarehouses(warehouse);
            }
            else
            {
                return LoadWarehouses();
            }
        }
        #endregion
    }
}
