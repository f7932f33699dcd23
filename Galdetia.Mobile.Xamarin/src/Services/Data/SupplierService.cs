using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data
{
    public class SupplierService : BaseService, ISupplierService
    {
        /// <summary>
        /// The name goes as a query value under "byName"; the matching is done on the server.
        /// </summary>
        public Task<List<SupplierDTO>> GetSuppliersByNameAsync(string accountName)
        {
            var url = GetUri("api/suppliers", new Dictionary<string, object> { { "accountName", accountName } }, "byName");
            return GenericRepository.GetAsync<List<SupplierDTO>>(url);
        }

        /// <summary>
        /// The supplier code is text, not a numeric id, so it goes as a query value rather than in
        /// the path.
        /// </summary>
        public Task<List<StockItemDTO>> GetStockItemsBySupplierCodeAsync(string supplierCode)
        {
            var url = GetUri("api/suppliers", new Dictionary<string, object> { { "supplierCode", supplierCode } }, "stockItems");
            return GenericRepository.GetAsync<List<StockItemDTO>>(url);
        }
    }
}
