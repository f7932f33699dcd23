using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Data.Services;
using Microsoft.AspNetCore.Mvc;

namespace Galdetia.Api.Controllers
{
    [Route("api/warehouses")]
    public class WarehousesController : ApiControllerBase
    {
        [HttpGet("byUser")]
        public Task<List<WarehouseDTO>> GetByUserAsync(long userId, bool allWarehouses)
        {
            return new WarehouseService(Services).GetWarehousesByUserIdAsync(userId, allWarehouses);
        }

        [HttpGet("name/{warehouseId:long}")]
        public Task<string> GetNameAsync(long warehouseId)
        {
            return new WarehouseService(Services).GetNameFromIdAsync(warehouseId);
        }

        [HttpGet("binsWithStockCount")]
        public Task<int> CountBinsWithStockAsync(long itemId, long warehouseId)
        {
            return new WarehouseService(Services).GetNoBinsForWarehouseItemWithStockAsync(itemId, warehouseId);
        }

        [HttpGet("binsCount")]
        public Task<int> CountBinsAsync(long itemId, long warehouseId)
        {
            return new WarehouseService(Services).GetNoBinsForWarehouseItemAsync(itemId, warehouseId);
        }

        [HttpGet("bestBinWithStock")]
        public Task<BinItemDTO> GetBestBinWithStockAsync(long itemId, long warehouseId)
        {
            return new WarehouseService(Services).GetBestBinItemWithStockAsync(itemId, warehouseId);
        }

        [HttpGet("bestBin")]
        public Task<BinItemDTO> GetBestBinAsync(long itemId, long warehouseId)
        {
            return new WarehouseService(Services).GetBestBinItemAsync(itemId, warehouseId);
        }

        /// <summary>
        /// The warehouses of the item's open stock-take lines, the lines the stock take lists.
        /// </summary>
        [HttpGet("stockTakeWarehouseCount/{itemId:long}")]
        public async Task<int> CountStockTakeWarehousesAsync(long itemId)
        {
            // The item id goes in as the barcode text, with 0 as the warehouse.
            var lines = await new StockService(Services).GetStockTakeItems(itemId.ToString(), 0);
            // A warehouse with several lines counts once.
            return lines.Select(l => l.WarehouseId).Distinct().Count();
        }

        /// <summary>
        /// The same lookup the stock bin actions make with all warehouses and user 0, here with the
        /// caller's own values.
        /// </summary>
        [HttpGet("warehouseItemId")]
        public Task<long> GetWarehouseItemIdAsync(long itemId, long warehouseId, bool allWarehouses, long userId)
        {
            return new WarehouseService(Services).GetWarehouseItemIdFromItemIdAsync(itemId, warehouseId, allWarehouses, userId);
        }

        [HttpGet("warehouseItemIdFromBin/{binItemId:long}")]
        public Task<long> GetWarehouseItemIdFromBinAsync(long binItemId)
        {
            return new WarehouseService(Services).GetWarehouseItemIdFromBinItemIdAsync(binItemId);
        }

        [HttpGet("binStockLevel/{binItemId:long}")]
        public Task<decimal> GetBinStockLevelAsync(long binItemId)
        {
            return new WarehouseService(Services).GetBinStockLevelFromBinItemIdAsync(binItemId);
        }

        [HttpGet("binAllocatedLevel/{binItemId:long}")]
        public Task<decimal> GetBinAllocatedLevelAsync(long binItemId)
        {
            return new WarehouseService(Services).GetBinStockAllocatedLevelFromBinItemIdAsync(binItemId);
        }

        [HttpGet("warehouseIdFromWarehouseItem/{warehouseItemId:long}")]
        public Task<long> GetWarehouseIdAsync(long warehouseItemId)
        {
            return new WarehouseService(Services).GetWarehouseIdFromWarehouseItemIdAsync(warehouseItemId);
        }

        [HttpGet("itemBinsWithStockCount")]
        public Task<int> CountItemBinsWithStockAsync(long itemId, long warehouseId)
        {
            return new WarehouseService(Services).GetNoBinsForItemWareHouseWithStock(itemId, warehouseId);
        }

        [HttpGet("bestBinIdWithStock")]
        public Task<long> GetBestBinIdWithStockAsync(long itemId, long warehouseId)
        {
            return new WarehouseService(Services).GetBestBinItemIdWithStockAsync(itemId, warehouseId);
        }

        /// <summary>
        /// The item's bins in the warehouse, when the user may use it (the user's warehouses, or
        /// all of them); the bins carry the warehouse item.
        /// </summary>
        [HttpGet("stockBins")]
        public async Task<List<BinStockInDTO>> GetStockBinsAsync(long itemId, long warehouseId, long userId, bool allWarehouses)
        {
            var warehouseItemId = await new WarehouseService(Services).GetWarehouseItemIdFromItemIdAsync(itemId, warehouseId, allWarehouses, userId);
            // 0 means no warehouse item the user may use; the bins are then never read.
            if (warehouseItemId == 0)
            {
                return new List<BinStockInDTO>();
            }

            // The bins are read by item and warehouse, not by the warehouse item found above.
            var bins = await new BinService(Services).GetStockBinItemsByItemIDWarehouseIDAsync(itemId, warehouseId);
            // Every bin carries the one warehouse item found above.
            return bins.Select(b => new BinStockInDTO
            {
                BinItemID = b.BinItemId,
                BinName = b.BinName,
                WareHouseItemID = warehouseItemId,
                WareHouseName = b.WarehouseName
            }).ToList();
        }
    }
}
