using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data
{
    public class WarehouseService : BaseService, IWarehouseService
    {
        /// <summary>
        /// The allWarehouses flag goes to the server with the user id; the client does no
        /// filtering.
        /// </summary>
        public Task<List<WarehouseDTO>> GetWarehousesByUserIdAsync(long userId, bool allWarehouses)
        {
            var url = GetUri("api/warehouses", new Dictionary<string, object> { { "userId", userId }, { "allWarehouses", allWarehouses } }, "byUser");
            return GenericRepository.GetAsync<List<WarehouseDTO>>(url);
        }

        public Task<string> GetNameFromIdAsync(long warehouseId)
        {
            var url = GetUri("api/warehouses", "name", warehouseId);
            return GenericRepository.GetAsync<string>(url);
        }

        public Task<int> GetNoBinsForWarehouseItemWithStockAsync(long itemId, long warehouseId)
        {
            var url = GetUri("api/warehouses", ItemWarehouse(itemId, warehouseId), "binsWithStockCount");
            return GenericRepository.GetAsync<int>(url);
        }

        public Task<int> GetNoBinsForWarehouseItemAsync(long itemId, long warehouseId)
        {
            var url = GetUri("api/warehouses", ItemWarehouse(itemId, warehouseId), "binsCount");
            return GenericRepository.GetAsync<int>(url);
        }

        /// <summary>
        /// Same query values as GetBestBinItemIdAsync; only the action differs, "bestBinWithStock"
        /// against "bestBin".
        /// </summary>
        public Task<BinItemDTO> GetBestBinItemWithStockAsync(long itemId, long warehouseId)
        {
            var url = GetUri("api/warehouses", ItemWarehouse(itemId, warehouseId), "bestBinWithStock");
            return GenericRepository.GetAsync<BinItemDTO>(url);
        }

        public Task<BinItemDTO> GetBestBinItemIdAsync(long itemId, long warehouseId)
        {
            var url = GetUri("api/warehouses", ItemWarehouse(itemId, warehouseId), "bestBin");
            return GenericRepository.GetAsync<BinItemDTO>(url);
        }

        /// <summary>
        /// No warehouse argument: the count is asked for per item alone.
        /// </summary>
        public Task<int> GetNoOfWarehousesForStockTakeItem(long itemID)
        {
            var url = GetUri("api/warehouses", "stockTakeWarehouseCount", itemID);
            return GenericRepository.GetAsync<int>(url);
        }

        /// <summary>
        /// All four values go as query values under one action; none is a path id.
        /// </summary>
        public Task<int> GetWareHouseItemIDFromItemID(long itemID, long warehouseID, bool allWarehouses, long userId)
        {
            var url = GetUri("api/warehouses", new Dictionary<string, object>
            {
                { "itemId", itemID },
                { "warehouseId", warehouseID },
                { "allWarehouses", allWarehouses },
                { "userId", userId }
            }, "warehouseItemId");
            return GenericRepository.GetAsync<int>(url);
        }

        public Task<int> GetWareHouseItemIDFromBinItemID(long itemID)
        {
            // The argument is a bin item id, as every caller passes.
            var url = GetUri("api/warehouses", "warehouseItemIdFromBin", itemID);
            return GenericRepository.GetAsync<int>(url);
        }

        public Task<decimal> GetBinStockLevelFromBinItemID(long binItemID)
        {
            var url = GetUri("api/warehouses", "binStockLevel", binItemID);
            return GenericRepository.GetAsync<decimal>(url);
        }

        public Task<decimal> GetBinStockAllocatedLevelFromBinItemID(long binItemID)
        {
            var url = GetUri("api/warehouses", "binAllocatedLevel", binItemID);
            return GenericRepository.GetAsync<decimal>(url);
        }

        public Task<long> GetWareHouseIDFromWareHouseItemID(long warehouseItemId)
        {
            var url = GetUri("api/warehouses", "warehouseIdFromWarehouseItem", warehouseItemId);
            return GenericRepository.GetAsync<long>(url);
        }

        public Task<long> GetNoBinsForItemWareHouseWithStock(long itemId, long warehouseItemId)
        {
            // The callers pass the warehouse id here, and the server takes a warehouse id.
            var url = GetUri("api/warehouses", ItemWarehouse(itemId, warehouseItemId), "itemBinsWithStockCount");
            return GenericRepository.GetAsync<long>(url);
        }

        public Task<long> GetBestBinItemIdWithStockAsync(long itemId, long warehouseItemId)
        {
            // The callers pass the warehouse id here too; 0 means no bin holds stock.
            var url = GetUri("api/warehouses", ItemWarehouse(itemId, warehouseItemId), "bestBinIdWithStock");
            return GenericRepository.GetAsync<long>(url);
        }

        /// <summary>
        /// Takes the same four inputs as the warehouse item lookup above, under the "stockBins"
        /// action.
        /// </summary>
        public Task<List<BinStockInDTO>> GetStockBinsForWarehouse(long itemId, long warehouseId, long userId, bool allWarehouses)
        {
            var url = GetUri("api/warehouses", new Dictionary<string, object>
            {
                { "itemId", itemId },
                { "warehouseId", warehouseId },
                { "userId", userId },
                { "allWarehouses", allWarehouses }
            }, "stockBins");
            return GenericRepository.GetAsync<List<BinStockInDTO>>(url);
        }

        /// <summary>
        /// Builds the itemId and warehouseId pair shared by the bin lookups. The parameter is named
        /// warehouseId, so values passed in as warehouseItemId go out under the "warehouseId" key.
        /// </summary>
        private static Dictionary<string, object> ItemWarehouse(long itemId, long warehouseId)
        {
            return new Dictionary<string, object> { { "itemId", itemId }, { "warehouseId", warehouseId } };
        }
    }
}
