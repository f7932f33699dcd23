/*
 * Declares awaitable purchase-order reads: one order resolved from a barcode string, the orders
 * for a supplier, and one order's lines.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Galdetia.Common.DTO;

namespace Galdetia.Mobile.Xamarin.Services.Data.Contracts
{
    public interface IPurchaseOrdersService
    {
        Task<PurchaseOrderDTO> GetPurchaseOrderFromBarcodeAsync(string barcode);
        Task<List<PurchaseOrderDTO>> GetPurchaseOrdersBySupplierIdAsync(long supplierId);
        Task<List<POLineDTO>> GetPOLinesByIdAsync(long orderId);
    }
}
