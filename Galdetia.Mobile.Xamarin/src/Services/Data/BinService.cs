/*
 * Wraps the api/bins endpoints for bin stock and bin items: lookups by bin name, item, warehouse
 * or bin item id, quantity and allocation checks, and two PUT updates. Most lookups pass their
 * arguments as a dictionary of named values with the action name last, while the by-id calls pass
 * an action string and a single id. Every method hands back the repository task unawaited, so
 * callers await it and receive its exceptions.
 */
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data
{
    public class BinService : BaseService, IBinService
    {
        public Task<List<BinStockDTO>> GetStockBinItemsByBinNameAsync(string binName, long warehouseId)
        {
            // Here the second argument is a dictionary of named values and the third is the action
            // name, the reverse of the action-then-id order used by
            // GetBinItemAvailableQuantityByIdAsync.
            var url = GetUri("api/bins", new Dictionary<string, object> { { "binName", binName }, { "warehouseId", warehouseId } }, "stockbins");
            return GenericRepository.GetAsync<List<BinStockDTO>>(url);
        }

        public Task<BinStockDTO> GetStockBinItemByNameItemWarehouseAsync(string binName, long itemId, long warehouseId)
        {
            var url = GetUri("api/bins", new Dictionary<string, object> { { "binName", binName }, { "itemId", itemId }, { "warehouseId", warehouseId } }, "stockbin");
            return GenericRepository.GetAsync<BinStockDTO>(url);
        }

        public Task<BinItemDTO> GetBinItemByIdAsync(long binItemId)
        {
            var url = GetUri("api/bins", null, binItemId);
            return GenericRepository.GetAsync<BinItemDTO>(url);
        }

        public Task<List<BinStockDTO>> GetBinItemByStockItemIdAsync(long stockItemId)
        {
            // The key keeps the "stockItemID" casing, which differs from the "binItemId" style
            // used elsewhere in this class.
            var url = GetUri("api/bins", new Dictionary<string, object> { { "stockItemID", stockItemId } }, "binItemsByStock");
            return GenericRepository.GetAsync<List<BinStockDTO>>(url);
        }

        public Task<decimal> GetBinItemAvailableQuantityByIdAsync(long binItemId)
        {
            var url = GetUri("api/bins", "availablequantity", binItemId);
            return GenericRepository.GetAsync<decimal>(url);
        }

        public Task<List<BinItemDTO>> GetStockBins(long itemId, long? warehouseItemId)
        {
            // warehouseItemId is nullable and goes into the dictionary as is, so a null value is
            // handed to GetUri rather than left out.
            var url = GetUri("api/bins", new Dictionary<string, object> { { "itemId", itemId }, { "warehouseItemId", warehouseItemId } }, "getStockBins");
            return GenericRepository.GetAsync<List<BinItemDTO>>(url);
        }

        public Task<decimal> GetBinItemAllocatedQuantityFromBinItemID(long binItemId)
        {
            var url = GetUri("api/bins", new Dictionary<string, object> { { "binItemId", binItemId } }, "getBinItemAllocatedQty");
            return GenericRepository.GetAsync<decimal>(url);
        }

        public Task<string> GetBinNameFromBinItemID(long binItemId)
        {
            var url = GetUri("api/bins", new Dictionary<string, object> { { "binItemId", binItemId } }, "getBinNameFromBinItemID");
            return GenericRepository.GetAsync<string>(url);
        }

        public Task<BinItemDTO> UpdateBinAsync(BinItemDTO bin)
        {
            // With a null id and the "updateBin" action, the bin item travels only in the PUT
            // body; UpdateBinTransaction follows the same shape with its own action.
            var url = GetUri("api/bins", "updateBin", null);
            return GenericRepository.PutAsync<BinItemDTO>(url, bin);
        }

        public Task<int> CheckBinallocationPriorityExists(int allocationPriority, long warehouseId, long itemId)
        {
            var url = GetUri("api/bins", new Dictionary<string, object>
            {
                { "allocationPriority", allocationPriority },
                { "warehouseId", warehouseId },
                { "itemId", itemId }
            }, "binAllocationPriorityExists");
            // The server's answer is read as an int here, whereas CheckBinNameExists reads a bool.
            return GenericRepository.GetAsync<int>(url);
        }

        public Task<bool> CheckBinNameExists(string binName, long itemId)
        {
            var url = GetUri("api/bins", new Dictionary<string, object>
            {
                { "binName", binName },
                { "itemId", itemId }
            }, "checkBinNameExists");
            return GenericRepository.GetAsync<bool>(url);
        }

        public Task<BinItemDTO> UpdateBinTransaction(BinItemDTO bin)
        {
            var url = GetUri("api/bins", "updateBinTransaction", null);
            return GenericRepository.PutAsync<BinItemDTO>(url, bin);
        }
    }
}
