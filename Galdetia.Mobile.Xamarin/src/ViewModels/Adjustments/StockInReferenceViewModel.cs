/*
 * Lets the user pick a warehouse, an optional analysis and an issue date, then opens the stock-in
 * screen with those choices. InitializeAsync ignores its argument and fills the warehouse and
 * analysis lists and the default date through LoadLists. The pickers set Warehouse, Analysis and
 * IssueDate by binding. OnButtonSelect then checks them and hands them to StockInViewModel as a
 * StockInPageDataDTO.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Adjustments
{
    public class StockInReferenceViewModel : ViewModelScanBase
    {
        private readonly IAnalysisService _analysisService;
        private readonly IWarehouseService _warehouseService;
        /// <summary>
        /// Set by OnButtonSelect just before navigating: the chosen analysis's ID, or 0 when no
        /// analysis is picked.
        /// </summary>
        private long _AnalysisID;
        private string _AnalysisDesc;
        private long _WarehouseID;
        private string _Warehouse;
        private List<WarehouseDTO> _warehouses;
        private WarehouseDTO _warehouse;
        private IEnumerable<AnalysisDTO> _analysisList;
        private AnalysisDTO _analysis;
        private DateTime _issueDate;

        public List<WarehouseDTO> Warehouses
        {
            get { return _warehouses; }
            set { SetProperty(ref _warehouses, value); }
        }
        public IEnumerable<AnalysisDTO> AnalysisList
        {
            get { return _analysisList; }
            set { SetProperty(ref _analysisList, value); }
        }


        public DateTime IssueDate
        {
            get { return _issueDate; }
            set { SetProperty(ref _issueDate, value); }
        }

        public WarehouseDTO Warehouse
        {
            get { return _warehouse; }
            set { SetProperty(ref _warehouse, value); }
        }

        public AnalysisDTO Analysis
        {
            get { return _analysis; }
            set { SetProperty(ref _analysis, value); }
        }

        public StockInReferenceViewModel(IAnalysisService analysisService, IWarehouseService warehouseService)
        {
            Title = "Stock In";

            _analysisService = analysisService;
            _warehouseService = warehouseService;

            BarBackgroundColor = Color.Red;
        }

        public ICommand SelectButtonCommand
        {
            get { return new Command(OnButtonSelect); }
        }
        public ICommand ExitButtonCommand
        {
            get { return new Command(OnButtonExit); }
        }

        /// <summary>
        /// Runs as async void from the command, so nothing awaits it. A missing warehouse stops
        /// here with a warning. A missing analysis does not stop it: for example, warehouse chosen
        /// and Analysis null gives AnalysisId 0 in the page data.
        /// </summary>
        private async void OnButtonSelect()
        {
            if (Warehouse == null)
            {
                await DialogService.ShowDialog("Please select a warehouse", "Warning", "OK");
                return;
            }
            if (Analysis != null)
            {
                _AnalysisID = Analysis.ID;
            }
            else
            {
                _AnalysisDesc = "";
                _AnalysisID = 0;
            }
            if (Warehouse != null)
            {
                StockInPageDataDTO pagedata = new StockInPageDataDTO()
                {
                    WarehouseID = Warehouse.WarehouseID,
                    WarehouseName = Warehouse.Name,
                    AnalysisId = _AnalysisID,
                    IssueDate = IssueDate
                };
                // StockInViewModel.InitializeAsync reads WarehouseID, WarehouseName and IssueDate
                // from this object.
                await NavigationService.NavigateToAsync<StockInViewModel>(pagedata);
            }
        }

        private async void OnButtonExit()
        {
        }
        private async void GetItem(ScannedItemDetailsDTO result, ScanResult sResult)
        {
        }

        /// <summary>
        /// The navigation data is ignored; the returned task is the whole list load, so callers
        /// that await it see the lists filled.
        /// </summary>
        public override Task InitializeAsync(object data)
        {
            return LoadLists();
        }

        /// <summary>
        /// The three loads run one after another; IsBusy is cleared even if any of them throws.
        /// </summary>
        private async Task LoadLists()
        {
            IsBusy = true;
            try
            {
                // Depends on AppSettings.DeviceUser being set before this page opens; both list
                // queries are scoped to that user.
                Warehouses = await _warehouseService.GetWarehousesByUserIdAsync(AppSettings.DeviceUser.Id, AppSettings.DeviceUser.AllWarehouses);
                AnalysisList = await _analysisService.GetAnalysisByUserIdAsync(AppSettings.DeviceUser.Id);
                // The default issue date comes from the server's clock rather than the device's.
                IssueDate = await ServerSettingsSvc.GetServerDateTimeAsync();
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
