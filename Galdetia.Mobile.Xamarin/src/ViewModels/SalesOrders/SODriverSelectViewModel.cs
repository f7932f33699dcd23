/*
 * Lets the user pair one driver with a set of sales orders by scanning barcodes, then saves the
 * pairing and opens a picking screen. InitializeAsync loads the list of known drivers. Each scan
 * is read as a number and tried first as a driver ID, which counts only if that driver is in the
 * loaded list, and otherwise as a sales order ID. Swiping a row removes an order, and Select sends
 * the order IDs with the driver to the sales order service before resetting the page. RefreshPage
 * re-raises the two derived flags, so it follows every change to Driver or SalesOrders.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Common.Attributes;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Exceptions;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    public class SODriverSelectViewModel : ViewModelScanBase
    {
        private readonly IDriverService _driverSvc;
        private readonly ISalesOrdersService _salesOrderSvc;

        private ObservableCollection<DriverDTO> _drivers;
        private DriverDTO _driver;
        private ObservableCollection<SalesOrderDTO> _salesOrders;

        public ObservableCollection<DriverDTO> Drivers
        {
            get { return _drivers; }
            set { SetProperty(ref _drivers, value); }
        }

        /// <summary>
        /// Setting Driver, including to null in ClearPage, re-raises SelectEnabled, so the select
        /// button follows the current choice.
        /// </summary>
        public DriverDTO Driver
        {
            get { return _driver; }
            set
            {
                SetProperty(ref _driver, value);
                RefreshPage();
            }
        }

        public ObservableCollection<SalesOrderDTO> SalesOrders
        {
            get { return _salesOrders; }
            set { SetProperty(ref _salesOrders, value); }
        }

        /// <summary>
        /// The Date column is shown as day/month/two-digit year, so an order dated 5 March 2024
        /// appears as 05/03/24.
        /// </summary>
        public override List<DraradorGridColumnAttribute> ColumnDefinitions => new List<DraradorGridColumnAttribute>
        {
            new DraradorGridColumnAttribute("Doc. No", nameof(SalesOrderDTO.DocumentNumber), ColumnType.TextBox, true),
            new DraradorGridColumnAttribute("Date", nameof(SalesOrderDTO.OrderDate), ColumnType.Date, true,
                dataFormat: "dd/MM/yy"),
            new DraradorGridColumnAttribute("Customer", nameof(SalesOrderDTO.CustomerAccountShortName), ColumnType.TextBox, true)
        };

        /// <summary>
        /// SalesOrdersVisible and SelectEnabled raise no notification of their own; RefreshPage
        /// raises them after the underlying values change.
        /// </summary>
        public bool SalesOrdersVisible => SalesOrders.Count > 0;

        public bool SelectEnabled => Driver != null && SalesOrders.Count > 0;

        public SODriverSelectViewModel(IDriverService driverService, ISalesOrdersService salesOrdersService)
        {
            _driverSvc = driverService;
            _salesOrderSvc = salesOrdersService;
            // Both collections start empty rather than null, so the Count checks in the derived
            // properties work before any data loads.
            _drivers = new ObservableCollection<DriverDTO>();
            _salesOrders = new ObservableCollection<SalesOrderDTO>();
            Title = "SO Driver Select";
        }

        public ICommand RowSwipedCommand => new Command(OnRowSwiped);

        /// <summary>
        /// Anything that is not a SalesOrderDTO already in the list is ignored, and the page is
        /// refreshed only when a row was actually removed.
        /// </summary>
        private void OnRowSwiped(object item)
        {
            var so = item as SalesOrderDTO;
            if (so != null && SalesOrders.Contains(so))
            {
                SalesOrders.Remove(so);
                RefreshPage();
            }
        }

        public ICommand SelectCommand => new Command(async () => await OnSelect());

        private Task OnSelect()
        {
            return RunAsBusyAsync(async () =>
                {
                    // SelectEnabled's condition is checked again here, so running the command with
                    // no driver or no orders does nothing.
                    if (Driver != null && SalesOrders.Count > 0)
                    {
                        var driverOrders = new DriverOrdersParamsDTO()
                        {
                            SOPOrderReturnIds = SalesOrders.Select(o => o.SOPOrderReturnId).ToList(),
                            Driver = Driver
                        };
                        // The pairing is saved before navigation, so the pick screen is opened
                        // only after the upsert call has completed.
                        await _salesOrderSvc.UpsertDriverOrdersAsync(driverOrders);
                        // The server setting chooses between the list-based and the group-based
                        // pick screen; both receive the same DriverOrdersParamsDTO.
                        if (AppSettings.ServerSettings.PickUsingList)
                        {
                            await NavigationService.NavigateToModalAsync<SODriverPickListViewModel>(driverOrders);
                        }
                        else
                        {
                            await NavigationService.NavigateToModalAsync<SODriverPickGroupViewModel>(driverOrders);
                        }
                        ClearPage();
                    }
                });
        }

        private void ClearPage()
        {
            Driver = null;
            SalesOrders?.Clear();
            RefreshPage();
        }

        /// <summary>
        /// Scanning "42" first looks up driver 42; if that driver is not in Drivers, the same 42 is
        /// looked up as a sales order. Data that is not a number skips both lookups and ends in the
        /// not-found error.
        /// </summary>
        protected override Task OnScanAsync(object source, ScanResult result)
        {
            return RunAsBusyAsync(async () =>
            {
                bool isDriver = false;
                bool isSalesOrder = false;
                DriverDTO driver = null;
                if (Int64.TryParse(result.Data, out var driverId))
                {
                    driver = await _driverSvc.GetDriverByIdAsync(driverId);
                }
                if (driver != null && Drivers.Any(d => d.ID == driver.ID))
                {
                    // The match from Drivers is used, not the fetched object, so Driver refers to
                    // the same instance the list holds.
                    Driver = Drivers.First(a => a.ID == driver.ID);
                    isDriver = true;
                }

                if (!isDriver && Int64.TryParse(result.Data, out var soId))
                {
                    var salesOrder = await _salesOrderSvc.GetSalesOrderByIdAsync(soId);
                    if (salesOrder != null)
                    {
                        if (SalesOrders.Any(a => a.SOPOrderReturnId == salesOrder.SOPOrderReturnId))
                        {
                            await DialogService.ShowDialog($"Document {salesOrder.DocumentNumber} is already in the orders list.",
                                Title, "OK");
                        }
                        else
                        {
                            SalesOrders.Add(salesOrder);
                            RefreshPage();
                        }
                        // A duplicate order still counts as found, so the user sees only the
                        // "already in the list" dialog and not the not-found error as well.
                        isSalesOrder = true;
                    }
                }

                if (!isDriver && !isSalesOrder)
                {
                    Sounds.Error();
                    await DialogService.ShowDialog("Scanned Barcode Not Found", "Search", "OK");
                }
            });
        }

        private void RefreshPage()
        {
            OnPropertyChanged(nameof(SalesOrdersVisible));
            OnPropertyChanged(nameof(SelectEnabled));
        }

        private Task LoadDataAsync()
        {
            return RunAsBusyAsync(async () =>
                {
                    // The whole collection is replaced through the property setter, so the Drivers
                    // binding is notified.
                    Drivers = (await _driverSvc.GetAllAsync()).ToObservableCollection();
                }, "Error while loading data.");
        }

        /// <summary>
        /// The navigation data is not used; the page always starts by loading drivers.
        /// </summary>
        public override Task InitializeAsync(object data)
        {
            return LoadDataAsync();
        }
    }
}
