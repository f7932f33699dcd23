using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data
{
    public class PurchaseOrdersService : BaseService, IPurchaseOrdersService
    {
        /// <summary>
        /// Null when no order has this id or document number.
        /// </summary>
        public Task<PurchaseOrderDTO> GetPurchaseOrderFromBarcodeAsync(string barcode)
        {
            // The barcode goes as a named query value under the "byBarcode" action, not as a path
            // id like the two calls below.
            var url = GetUri("api/purchaseorders", new Dictionary<string, object> { { "barcode", barcode } }, "byBarcode");
            return GenericRepository.GetAsync<PurchaseOrderDTO>(url);
        }

        public Task<List<PurchaseOrderDTO>> GetPurchaseOrdersBySupplierIdAsync(long supplierId)
        {
            var url = GetUri("api/purchaseorders", "supplier", supplierId);
            return GenericRepository.GetAsync<List<PurchaseOrderDTO>>(url);
        }

        /// <summary>
        /// The id is the order id; the reply is that order's lines, under the "lines" action.
        /// </summary>
        public Task<List<POLineDTO>> GetPOLinesByIdAsync(long orderId)
        {
            var url = GetUri("api/purchaseorders", "lines", orderId);
            return GenericRepository.GetAsync<List<POLineDTO>>(url);
        }
    }
}
