/*
 * Collects the source and destination warehouses, the transfer date and a reference, and passes
 * them to the transfer screen. InitializeAsync loads the user's warehouses and the server date as
 * a busy operation. The select command then checks the choices and navigates with a
 * TransferWarehousePageData built from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Common;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Adjustments
{
    public class TransferSelectViewModel : ViewModelScanBase
    {
        private readonly IWarehouseService _warehouseService;
        private List<WarehouseDTO> _warehouses;
        private WarehouseDTO _warehouseFrom;
        private WarehouseDTO _warehouseTo;
        private AnalysisDTO _analysis;
        private DateTime _issueDate;
        private TransferWarehousePageData _pageData;
        private string _reference;


        /// <summary>
        /// Warehouses the device user may use, filled by LoadLists during initialization.
        /// </summary>
        public List<WarehouseDTO> Warehouses
        {
            get => _warehouses;
            set => SetProperty(ref _warehouses, value);
        }

        public DateTime IssueDate
        {
            get => _issueDate;
            set => SetProperty(ref _issueDate, value);
        }

        public WarehouseDTO WarehouseFrom
        {
            get => _warehouseFrom;
            set => SetProperty(ref _warehouseFrom, value);
        }

        public WarehouseDTO WarehouseTo
        {
            get => _warehouseTo;
            set => SetProperty(ref _warehouseTo, value);
        }

        public string Reference
        {
            get => _reference;
            set => SetProperty(ref _reference, value);
        }

        public TransferSelectViewModel(IAnalysisService analysisService, IWarehouseService warehouseService)
        {
            Title = "Transfer";

            _warehouseService = warehouseService;

            BarBackgroundColor = (Color)Application.Current.Resources["AppPink"];
        }

        public ICommand SelectButtonCommand => new Command(OnButtonSelect);

        /// <summary>
        /// Checks run in the order source, destination, reference; the first one missing shows its
        /// dialog and stops the command. A null or empty reference counts as missing.
        /// </summary>
        private async void OnButtonSelect()
        {
            if (WarehouseFrom == null)
            {
                await DialogService.ShowDialog("Please select a warehouse to move from", "Warehouse From", "OK");
                return;

            }

            if (WarehouseTo == null)
            {
                await DialogService.ShowDialog("Please select a warehouse to move to", "Warehouse To", "OK");
                return;
            }

            if (String.IsNullOrEmpty(Reference))
            {
                await DialogService.ShowDialog("Please enter a reference", "No Reference", "OK");
                return;
            }

            // Both warehouses' IDs and names, the issue date and the reference are copied into the
            // page data, which becomes the navigation parameter for the transfer screen.
            _pageData = new TransferWarehousePageData
            {
                WarehouseFromID = WarehouseFrom.WarehouseID,
                WarehouseFromName = WarehouseFrom.Name,
                WarehouseToID = WarehouseTo.WarehouseID,
                WarehouseToName = WarehouseTo.Name,
                TransferDate = IssueDate,
                Reference = Reference
            };

            await NavigationService.NavigateToAsync<TransferViewModel>(_pageData);

        }

        /// <summary>
        /// The navigation data is ignored; initialization only loads the lists.
        /// </summary>
        public override Task InitializeAsync(object data)
        {
            return LoadLists();

        }
        private Task LoadLists()
        {
            return RunAsBusyAsync(async () =>
            {
                // The warehouse query is limited by the device user's ID and all-warehouses flag.
                // The issue date defaults to the server's current date and time, not the device
                // clock.
                Warehouses = await _warehouseService.GetWarehousesByUserIdAsync(AppSettings.DeviceUser.Id, AppSettings.DeviceUser.AllWarehouses);
                IssueDate = await ServerSettingsSvc.GetServerDateTimeAsync();
            });
        }
    }
}
