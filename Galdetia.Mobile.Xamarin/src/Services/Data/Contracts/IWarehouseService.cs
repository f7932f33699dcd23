/*
 * Declares the awaitable warehouse contract: warehouses for a user, names, bin counts, best-bin
 * choices, bin stock levels, and conversions between item, warehouse item and warehouse
 * identifiers. Several methods take either a warehouse identifier or a warehouse item identifier,
 * so callers must pass the kind that the parameter name asks for.
 */
using Galdetia.Common.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data.Contracts
{
    public interface IWarehouseService
    {
        Task<List<WarehouseDTO>> GetWarehousesByUserIdAsync(long userId, bool allWarehouses);
        Task<string> GetNameFromIdAsync(long warehouseId);
        Task<int> GetNoBinsForWarehouseItemWithStockAsync(long itemId, long warehouseId);
        Task<int> GetNoBinsForWarehouseItemAsync(long itemId, long warehouseId);
        Task<BinItemDTO> GetBestBinItemWithStockAsync(long itemId, long warehouseId);
        Task<BinItemDTO> GetBestBinItemIdAsync(long itemId, long warehouseId);
        Task<int> GetNoOfWarehousesForStockTakeItem(long itemID);
        Task<int> GetWareHouseItemIDFromItemID(long itemID, long warehouseID, bool allWarehouses, long userId);
        Task<int> GetWareHouseItemIDFromBinItemID(long itemID);
        Task<decimal> GetBinStockLevelFromBinItemID(long binItemID);
        Task<decimal> GetBinStockAllocatedLevelFromBinItemID(long binItemID);
        Task<long> GetWareHouseIDFromWareHouseItemID(long warehouseItemId);
        Task<long> GetNoBinsForItemWareHouseWithStock(long itemId, long warehouseItemId);
        /// <summary>
        /// Returns only a long identifier, whereas GetBestBinItemWithStockAsync returns a full
        /// BinItemDTO.
        /// </summary>
        Task<long> GetBestBinItemIdWithStockAsync(long itemId, long warehouseItemId);
        Task<List<BinStockInDTO>> GetStockBinsForWarehouse(long itemId, long warehouseId, long userId, bool allWarehouses);
    }
}
