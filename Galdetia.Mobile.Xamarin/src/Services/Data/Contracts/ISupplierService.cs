/*
 * Declares awaitable supplier reads: suppliers matched by account name, and stock item DTOs listed
 * for a supplier code.
 */
using Galdetia.Common.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data.Contracts
{
    public interface ISupplierService
    {
        Task<List<SupplierDTO>> GetSuppliersByNameAsync(string accountName);
        Task<List<StockItemDTO>> GetStockItemsBySupplierCodeAsync(string supplierCode);
    }
}
