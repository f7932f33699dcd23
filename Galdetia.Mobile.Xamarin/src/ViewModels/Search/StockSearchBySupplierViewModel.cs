/*
 * Lists stock items for a supplier code: the search command sends the bound SupplierCode to the
 * supplier service and replaces Stock with the returned list, for the view to show.
 */
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Search
{
    public class StockSearchBySupplierViewModel : ViewModelScanBase
    {
        private readonly ISupplierService _supplierSvc;

        private List<StockItemDTO> _stock;

        private string _supplierCode;
        public string SupplierCode
        {
            get => _supplierCode;
            set => SetProperty(ref _supplierCode, value);
        }

        public List<StockItemDTO> Stock
        {
            get => _stock;
            set => SetProperty(ref _stock, value);
        }

        public StockSearchBySupplierViewModel(ISupplierService supplierService)
        {
            _supplierSvc = supplierService;
            Title = "Supplier Stock Search";
        }

        public ICommand SearchCommand => new Command(async () => await SearchSuppliers());
        private async Task SearchSuppliers()
        {
            // Each search replaces the list rather than adding to it, so the previous results are
            // gone after every search.
            Stock = await _supplierSvc.GetStockItemsBySupplierCodeAsync(SupplierCode);
        }
    }
}
