/*
 * Finds suppliers by name and lets the user pick one, with an outcome that depends on how the page
 * was opened. Shown modally, select completes the task from GetValue with the chosen supplier;
 * otherwise it opens the purchase order items page for that supplier. Back completes the same task
 * with null in both modes, and only in modal mode also runs the base back handling.
 */
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.ViewModels.PurchaseOrders;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Search
{
    public class SupplierSearchViewModel : ViewModelBase
    {
        /// <summary>
        /// Completed on back with null, or by select with the chosen supplier when the page is
        /// shown modally; otherwise select navigates on.
        /// </summary>
        private TaskCompletionSource<SupplierDTO> _diagResult = new TaskCompletionSource<SupplierDTO>();
        private readonly ISupplierService _supplierSvc;

        private BindingList<SupplierDTO> _suppliers;
        private SupplierDTO _selectedSupplier;

        private string _filterString;
        public string FilterString
        {
            get => _filterString;
            set => SetProperty(ref _filterString, value);
        }

        public BindingList<SupplierDTO> Suppliers {
            get => _suppliers;
            set => SetProperty(ref _suppliers, value);
        }
        public SupplierDTO SelectedSupplier
        {
            get => _selectedSupplier;
            set
            {
                SetProperty(ref _selectedSupplier, value);
                // SelectEnabled is derived from SelectedSupplier, so its change is raised here.
                OnPropertyChanged(nameof(SelectEnabled));
            }
        }

        /// <summary>
        /// Select needs a supplier with an ID.
        /// </summary>
        public bool SelectEnabled => SelectedSupplier?.ID != null;

        public SupplierSearchViewModel(ISupplierService supplierService)
            :base(false)
        {
            _supplierSvc = supplierService;
            // Starts with an empty filter and an empty list, so the bindings see non-null values
            // before the first search.
            _filterString = string.Empty;
            _suppliers = new BindingList<SupplierDTO>();
            Title = "Supplier Search";
        }

        public ICommand SearchCommand => new Command(async () => await SearchSuppliers());
        public ICommand SelectCommand => new Command(OnSelect);
        private async void OnSelect()
        {
            try
            {
                // In modal mode the supplier goes back to the awaiting caller, and this branch
                // does no navigation of its own.
                if (SelectedSupplier != null && PageNavigationMode == PageNavigationMode.Modal)
                {
                    _diagResult.TrySetResult(SelectedSupplier);
                }
                else if (SelectedSupplier != null)
                {
                    // Outside modal mode the supplier is passed as the parameter to
                    // POItemsViewModel, with the second argument set to true.
                    await NavigationService.NavigateToModalAsync<POItemsViewModel>(SelectedSupplier, true);
                }
                else
                {
                    // Reached in either mode when nothing is selected; the result task stays
                    // pending.
                    await DialogService.ShowDialog("Please select a supplier", "Select Supplier", "OK");
                }
            }
            catch (Exception ex)
            {
                // Errors from navigation or dialogs are caught here, because an exception leaving
                // an async void method cannot be awaited by the command.
                await DialogService.ShowDialog(ex.GetErrorMessage(), "Error", "OK");
            }
        }

        protected override Task OnBack()
        {
            // The base back handling runs only for modal pages.
            if (PageNavigationMode == PageNavigationMode.Modal)
                base.OnBack();

            // A second back leaves the result as it is, as the source is already complete.
            _diagResult.TrySetResult(null);
            return Task.CompletedTask;
        }

        public Task<SupplierDTO> GetValue()
        {
            return _diagResult.Task;
        }

        private Task SearchSuppliers()
        {
            return RunAsBusyAsync(async () =>
            {
                var suppliers = await _supplierSvc.GetSuppliersByNameAsync(FilterString);
                // Wraps the returned suppliers in a new BindingList and replaces the old one, so
                // the view rebinds to the fresh results.
                Suppliers = new BindingList<SupplierDTO>(suppliers);
            });
        }
    }
}
