using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Data.Services;
using Microsoft.AspNetCore.Mvc;

namespace Galdetia.Api.Controllers
{
    [Route("api/stock")]
    public class StockController : ApiControllerBase
    {
        /// <summary>
        /// [FromQuery] binds each property of StockQueryParams from its own query key.
        /// </summary>
        [HttpGet("search")]
        public Task<PagedList<StockItemDTO>> SearchAsync([FromQuery] StockQueryParams queryParams)
        {
            return new StockService(Services, CurrentUser).GetStockItemsAsync(queryParams);
        }

        [HttpGet("scan")]
        public Task<ScannedItemDetailsDTO> ScanAsync(string barcode, ScanInputType inputType)
        {
            return new ScanService(Services, CurrentUser).CentralizedStockSearchAsync(barcode, inputType);
        }

        [HttpGet("details")]
        public Task<StockItemDetailDTO> GetDetailsAsync(long itemId, long warehouseId)
        {
            return new StockService(Services, CurrentUser).GetItemDetailsAsync(itemId, warehouseId);
        }

        [HttpGet("bin/{binItemId:long}")]
        public Task<StockItemDTO> GetFromBinAsync(long binItemId)
        {
            return new StockService(Services, CurrentUser).GetStockItemFromBinItemIdAsync(binItemId);
        }

        [HttpGet("{id:long}")]
        public Task<StockItemDTO> GetByIdAsync(long id)
        {
            return new StockService(Services, CurrentUser).GetStockItemAsync(id);
        }

        [HttpGet("isBinCode")]
        public async Task<bool> IsBinCodeAsync(string barcode)
        {
            // One or more bins with this code makes it a bin code; a count of zero does not.
            return await new StockService(Services, CurrentUser).BinCodeCountAsync(barcode) > 0;
        }

        /// <summary>
        /// The item's unit of the lowest id stands as its default: the units carry no default mark.
        /// </summary>
        [HttpGet("defaultUnit/{itemId:long}")]
        public async Task<UnitDTO> GetDefaultUnitAsync(long itemId)
        {
            // An item with no units gives null, as FirstOrDefault of an empty list; the whole list
            // is fetched and sorted here.
            return (await new StockService(Services, CurrentUser).GetStockUnitOfMeasureByItemId(itemId)).OrderBy(u => u.UnitId).FirstOrDefault();
        }

        [HttpGet("units/{itemId:long}")]
        public Task<List<UnitDTO>> GetUnitsAsync(long itemId)
        {
            return new StockService(Services, CurrentUser).GetStockUnitOfMeasureByItemId(itemId);
        }

        [HttpGet("isStocked")]
        public Task<bool> IsStockedAsync(long itemId, long warehouseId)
        {
            return new StockService(Services, CurrentUser).IsStockItemStockedAtWarehouse(itemId, warehouseId);
        }

        /// <summary>
        /// The item's bins in the warehouse with their stock, as the bin pickers list them.
        /// </summary>
        [HttpGet("bins")]
        public async Task<List<BinItemDTO>> GetBinsAsync(long itemId, long warehouseId)
        {
            // Passed as all warehouses and user 0, so the user's own warehouses do not narrow the
            // lookup.
            var warehouseItemId = await new WarehouseService(Services).GetWarehouseItemIdFromItemIdAsync(itemId, warehouseId, true, 0);
            return await GetStockBinItemsAsync(itemId, warehouseId, warehouseItemId);
        }

        [HttpGet("binsByName")]
        public async Task<List<BinItemDTO>> GetBinsByNameAsync(long itemId, string binName, long warehouseId)
        {
            // Bin names are compared exactly, with case and spaces counting.
            var bins = (await GetBinsAsync(itemId, warehouseId)).Where(b => b.BinName == binName).ToList();
            var binService = new BinService(Services);
            // The move screen checks a single match's confirmed stock.
            foreach (var bin in bins)
            {
                // A bin item that no longer loads counts as 0 confirmed; each match costs one more
                // query.
                bin.ConfirmedQtyInStock = (await binService.GetBinItemByIdAsync(bin.BinItemID))?.ConfirmedQtyInStock ?? 0;
            }
            return bins;
        }

        [HttpGet("onOrder")]
        public Task<decimal> GetOnOrderAsync(long itemId, long warehouseId)
        {
            return new StockService(Services, CurrentUser).GetStockItemOnOrderQtyAsync(itemId, warehouseId);
        }

        [HttpGet("counted")]
        public Task<decimal> GetCountedAsync(string batchReference, long itemId, long binItemId)
        {
            // Counts under this batch only; countedOtherBatches gives those of the other batches.
            return new StockService(Services, CurrentUser).GetCountedAlreadyAsync(batchReference, itemId, binItemId);
        }

        /// <summary>
        /// The item's open orders in every warehouse.
        /// </summary>
        [HttpGet("openPOs/{itemId:long}")]
        public Task<List<StockItemOpenPoDTO>> GetOpenPOsAsync(long itemId)
        {
            return new StockService(Services, CurrentUser).GetStockItemOpenPOs(itemId, 0);
        }

        [HttpGet("stockTakeItems")]
        public Task<List<StockTakeItemDto>> GetStockTakeItemsAsync(string barcode, long warehouseId)
        {
            return new StockService(Services, CurrentUser).GetStockTakeItems(barcode, warehouseId);
        }

        [HttpGet("pickedForStockTake")]
        public async Task<decimal> GetPickedForStockTakeAsync(long binItemId, DateTime? stockTakeDate)
        {
            // A null from the service comes back as 0.
            return await new StockService(Services, CurrentUser).GetPickedForStockTake(binItemId, stockTakeDate) ?? 0;
        }

        [HttpGet("countedOtherBatches")]
        public Task<decimal> GetCountedOtherBatchesAsync(string batchReference, long itemId, long binItemId)
        {
            return new StockService(Services, CurrentUser).GetCountedAlreadyOtherBatches(batchReference, itemId, binItemId);
        }

        [HttpGet("level")]
        public Task<decimal> GetLevelAsync(long? itemId)
        {
            // A missing item id is sent on as 0.
            return new StockService(Services, CurrentUser).GetStockLevelFromID(itemId ?? 0);
        }

        [HttpPost("deleteOtherBatchCounts")]
        public Task<BatchDataDTO> DeleteOtherBatchCountsAsync(BatchDataDTO batchData)
        {
            return new TransactionService(Services).DeleteOtherBatchCounts(batchData);
        }
    }
}
