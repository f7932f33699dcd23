using System.Collections.Generic;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Data.Services;
using Microsoft.AspNetCore.Mvc;

namespace Galdetia.Api.Controllers
{
    [Route("api/bins")]
    public class BinsController : ApiControllerBase
    {
        /// <summary>
        /// No route parameters: binName and warehouseId come from the query string.
        /// </summary>
        [HttpGet("stockbins")]
        public Task<List<BinStockDTO>> GetStockBinsByNameAsync(string binName, long warehouseId)
        {
            return new BinService(Services).GetStockBinItemsByBinNameAsync(binName, warehouseId);
        }

        /// <summary>
        /// Literal segments such as stockbins take precedence, and :long rejects any other
        /// non-numeric value.
        /// </summary>
        [HttpGet("{binItemId:long}")]
        public Task<BinItemDTO> GetByIdAsync(long binItemId)
        {
            return new BinService(Services).GetBinItemByIdAsync(binItemId);
        }

        /// <summary>
        /// stockItemID is read from the query string.
        /// </summary>
        [HttpGet("binItemsByStock")]
        public Task<List<BinStockDTO>> GetByStockItemAsync(long stockItemID)
        {
            return new BinService(Services).GetBinItemsFromStockItemIdAsync(stockItemID);
        }

        /// <summary>
        /// Only a numeric binItemId matches this route.
        /// </summary>
        [HttpGet("availablequantity/{binItemId:long}")]
        public Task<decimal> GetAvailableQuantityAsync(long binItemId)
        {
            return new BinService(Services).GetBinItemAvailableQuantityByIdAsync(binItemId);
        }

        /// <summary>
        /// The item's bins with stock in the warehouse of the warehouse item, as the bin pickers
        /// list them; no warehouse item gives no bins.
        /// </summary>
        [HttpGet("getStockBins")]
        public async Task<List<BinItemDTO>> GetStockBinsAsync(long itemId, long? warehouseItemId)
        {
            // A missing warehouseItemId is looked up as 0, and the same 0 is passed on below.
            var warehouseId = await new WarehouseService(Services).GetWarehouseIdFromWarehouseItemIdAsync(warehouseItemId ?? 0);
            return await GetStockBinItemsAsync(itemId, warehouseId, warehouseItemId ?? 0);
        }

        [HttpGet("getBinItemAllocatedQty")]
        public Task<decimal> GetAllocatedQuantityAsync(long binItemId)
        {
            return new BinService(Services).GetBinItemAllocatedQuantityFromBintItemID(binItemId);
        }

        [HttpGet("getBinNameFromBinItemID")]
        public Task<string> GetBinNameAsync(long binItemId)
        {
            return new BinService(Services).GetBinNameFromBinItemID(binItemId);
        }

        [HttpPut("updateBin")]
        public Task<BinItemDTO> UpdateBinAsync(BinItemDTO bin)
        {
            return new BinService(Services).UpdateBin(bin);
        }

        /// <summary>
        /// The app reads a count: 1 when a bin of the item in the warehouse has the priority, else 0.
        /// </summary>
        [HttpGet("binAllocationPriorityExists")]
        public async Task<int> AllocationPriorityExistsAsync(int allocationPriority, long warehouseId, long itemId)
        {
            // await binds tighter than ?:, so the awaited bool picks 1 or 0.
            return await new BinService(Services).BinAllocationPriorityExistsByWarehouseIdAndItemId(allocationPriority, warehouseId, itemId) ? 1 : 0;
        }

        /// <summary>
        /// binName and itemId both come from the query string.
        /// </summary>
        [HttpGet("checkBinNameExists")]
        public Task<bool> BinNameExistsAsync(string binName, long itemId)
        {
            return new BinService(Services).CheckBinNameExists(binName, itemId);
        }

        [HttpPut("updateBinTransaction")]
        public Task<BinItemDTO> UpdateBinTransactionAsync(BinItemDTO bin)
        {
            // Same body type as updateBin; only the path selects this service call.
            return new BinService(Services).UpdateBinTransaction(bin);
        }
    }
}
