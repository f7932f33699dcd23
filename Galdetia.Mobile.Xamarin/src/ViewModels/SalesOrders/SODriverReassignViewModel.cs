/*
 * Lets the user choose a new driver for a sales order, either from the list or by scanning a
 * driver ID barcode, and reports through the task from GetValue whether the reassignment was
 * saved. InitializeAsync records the previous driver and the order, then LoadDataAsync fetches all
 * drivers except the previous one. Setting Driver, clearing the page and loading data all call
 * RefreshPage, because SalesOrdersVisible and SaveEnabled are computed and raise no change on
 * their own. A successful save clears the page and completes the task with true, and back
 * completes it with false.
 */
using Galdetia.Common.Attributes;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    public class SODriverReassignViewModel : ViewModelScanBase
    {
        // Services
        private readonly IDriverService _driverSvc;
        private readonly ISalesOrdersService _salesOrderSvc;

        #region View Properties

        /// <summary>
        /// Completed once, by a successful save or by back; a second completion is ignored.
        /// </summary>
        private TaskCompletionSource<bool> _diagResult = new TaskCompletionSource<bool>();

        /// <summary>
        /// Choices offered for the new driver; this list leaves out the order's previous driver.
        /// </summary>
        private ObservableCollection<DriverDTO> _drivers;

        private DriverDTO _driver;
        private BindingList<SalesOrderDTO> _salesOrders;

        public ObservableCollection<DriverDTO> Drivers
        {
            get => _drivers;
            set => this.SetProperty(ref _drivers, value);
        }

        public DriverDTO Driver
        {
            get => _driver;
            // RefreshPage follows the set so SaveEnabled is re-evaluated for the new selection.
            set
            {
                this.SetProperty(ref _driver, value);
                RefreshPage();
            }
        }

        public BindingList<SalesOrderDTO> SalesOrders => _salesOrders;

        public bool SalesOrdersVisible => this.SalesOrders != null && this.SalesOrders.Any();

        /// <summary>
        /// Save needs both a chosen driver and at least one order; OnSave checks the same
        /// conditions again.
        /// </summary>
        public bool SaveEnabled => this.Driver != null && this.SalesOrders != null && this.SalesOrders.Any();


        public override List<DraradorGridColumnAttribute> ColumnDefinitions =>
            new List<DraradorGridColumnAttribute>()
            {
                new DraradorGridColumnAttribute("Doc. No", nameof(SalesOrderDTO.DocumentNumber), ColumnType.DraradorEntry, true, true),
                new DraradorGridColumnAttribute("Date", nameof(SalesOrderDTO.OrderDate), ColumnType.DraradorDate, true, true, 1, "dd/MM/yy"),
                new DraradorGridColumnAttribute("Customer", nameof(SalesOrderDTO.CustomerAccountShortName), ColumnType.DraradorEntry, true, true),
            };
        #endregion

        public SODriverReassignViewModel(IDriverService driverService, ISalesOrdersService salesOrdersService)
        {
            // Services
            _driverSvc = driverService;
            _salesOrderSvc = salesOrdersService;

            // Data
            this._drivers = new ObservableCollection<DriverDTO>();
            this._salesOrders = new BindingList<SalesOrderDTO>();

            this.Title = "SO Driver Re-assignment";
        }

        #region Commands

        /// <summary>
        /// Creates a new Command each time the property is read.
        /// </summary>
        public ICommand SaveCommand => new Command(async () => await OnSave());

        private Task OnSave()
        {
            // Only the first order in SalesOrders is sent, even if more were present.
            if (this.Driver != null && this.SalesOrders?.FirstOrDefault() is SalesOrderDTO so && so != null)
            {
                return RunAsBusyAsync(async () =>
                {
                    var driverOrdersParams = new DriverOrdersParamsDTO()
                    {
                        SOPOrderReturnIds = new List<long>() { this.SalesOrders.First().SOPOrderReturnId },
                        Driver = this.Driver
                    };

                    // Any positive count from the service counts as saved.
                    var result = await this._salesOrderSvc.UpsertDriverOrdersAsync(driverOrdersParams) > 0;
                    if (result)
                    {
                        // The page is cleared before the task completes, so a later save finds no
                        // driver and does nothing.
                        ClearPage();
                        _diagResult.TrySetResult(result);
                    }
                    else
                    {
                        // On failure the task stays pending and the page keeps its data, so the
                        // user can save again.
                        throw new Exception($"Selection wasn't saved, please try again.");
                    }
                });
            }
            else
            {
                return Task.CompletedTask;
            }
        }

        #endregion

        /// <summary>
        /// Back completes with false; if a save already completed the task, this has no effect.
        /// </summary>
        protected override Task OnBack()
        {
            _diagResult.TrySetResult(false);
            return Task.CompletedTask;
        }

        public Task<bool> GetValue() => _diagResult.Task;



        /// <summary>
        /// Setting Driver to null already raises RefreshPage, and the explicit call here re-raises
        /// after the orders are cleared.
        /// </summary>
        private void ClearPage()
        {
            this.Driver = null;
            this.SalesOrders.Clear();

            RefreshPage();
        }
        


        #region Scanning

        protected override Task OnScanAsync(object source, ScanResult result)
        {
            return RunAsBusyAsync(async () =>
            {
                // The scan data must parse as a long, or long.Parse throws.
                var driver = await _driverSvc.GetDriverByIdAsync(long.Parse(result.Data)); // This function expects a Long ID

                // The scanned driver must also be in Drivers, so scanning the previous driver,
                // which is excluded from that list, reports not found.
                if (driver != null && this.Drivers.Any(d => d.ID == driver.ID))
                {
                    // Selects the instance held in Drivers rather than the object returned by the
                    // service.
                    this.Driver = this.Drivers.First(a => a.ID == driver.ID);

                    RefreshPage();
                }
                else
                {
                    Sounds.Error();
                    await this.DialogService.ShowDialog("Scanned Barcode Not Found", "Search", "OK");
                }
            });
        }

        #endregion

        #region Data Services

        private void RefreshPage()
        {
            // Signal change for all the props that aren't binded directly to their matching non-observable collections.
            OnPropertyChanged(nameof(this.SalesOrders));
            OnPropertyChanged(nameof(this.SalesOrdersVisible));
            OnPropertyChanged(nameof(this.SaveEnabled));
        }

        private Task LoadDataAsync()
        {
            return RunAsBusyAsync(async () =>
            {
                List<DriverDTO> lookups =
                    await this._driverSvc.GetAllAsync();
                // With no previous driver the filter compares IDs with 0, so only a driver whose
                // ID is 0 would be dropped.
                this.Drivers = lookups.Where(d => d.ID != (this._previousDriver?.ID ?? 0)).ToObservableCollection();

                RefreshPage();
            },
            "Error while loading data.");
        }
        #endregion

        #region Navigation

        /// <summary>
        /// Set in InitializeAsync before LoadDataAsync runs, which uses it to filter the driver
        /// list.
        /// </summary>
        private DriverDTO _previousDriver;

        public override Task InitializeAsync(object data)
        {
            // Other data adds no order and sets no previous driver, so SaveEnabled stays false.
            if (data is Tuple<DriverDTO, SalesOrderDTO> driverData)
            {
                this._previousDriver = driverData.Item1;
                this._salesOrders.Add(driverData.Item2);
            }

            return LoadDataAsync();
        }

        #endregion
    }
}
