/*
 * Declares the awaitable stock contract for item lookup, bin queries, on-order and counting
 * figures, and stock-take data. Items can be reached by paged query, scan result, identifier,
 * stock code or bin item identifier. Most calls are reads; DeleteOtherBatchCounts takes and
 * returns a BatchDataDTO.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Galdetia.Common.DTO;

namespace Galdetia.Mobile.Xamarin.Services.Data.Contracts
{
    public interface IStockService
    {
        /// <summary>
        /// Results come back as a PagedList shaped by the StockQueryParams argument rather than as
        /// a full list.
        /// </summary>
        Task<PagedList<StockItemDTO>> GetStockItemsAsync(StockQueryParams queryParams);
        Task<ScannedItemDetailsDTO> CentralizedStockSearchAsync(ScanResult barcode);
        Task<StockItemDetailDTO> GetItemDetailsByIdAsync(long itemId, long warehouseId);
        Task<StockItemDTO> GetStockItemFromBinItemIdAsync(long binItemId);
        Task<StockItemDTO> GetStockItemByIdAsync(long id);
        Task<StockItemDTO> GetByStockCodeAsync(string stockCode);
        Task<bool> IsBinCodeAsync(string barcode);
        Task<UnitDTO> GetDefaultStockUnitFromItemAsync(long itemId);
        Task<IEnumerable<UnitDTO>> GetStockUnitOfMeasureByItemIdAsync(long itemId);
        Task<IEnumerable<AnalysisDTO>> GetStockInReferenceAsync();
        Task<bool> IsStockItemStockedInWarehouseAsync(long itemId, long warehouseId);
        Task<IEnumerable<BinItemDTO>> GetStockBinsForWarehouseAsync(long itemId, long warehouseId);
        Task<IEnumerable<BinItemDTO>> GetStockBinsByItemIdAndNameAsync(long itemId, string binName, long warehouseId);
        Task<decimal> GetStockItemOnOrderQtyAsync(long itemId, long warehouseId);
        Task<decimal> GetAlreadyCountedAsync(string batchReference, long itemId, long binItemId);
        Task<IEnumerable<StockItemOpenPoDTO>> GetStockOpenPo(long itemId);
        Task<List<StockTakeItemDto>> GetStockTakeItems(string barcode, long warehouseID);
        /// <summary>
        /// The stock-take date is passed as a string, not a DateTime, so its expected format is set
        /// by the implementation.
        /// </summary>
        Task<decimal> GetPickedForStockTake(long binItemID, string stockTakeDate);
        /// <summary>
        /// Unlike GetAlreadyCountedAsync, this returns a nullable decimal, so callers must handle a
        /// null result.
        /// </summary>
        Task<decimal?> GetAlreadyCountedOtherBatchesAsync(string batchReference, long itemId, long binItemId);
        Task<decimal> GetStockLevelFromID(long? itemID);
        Task<BatchDataDTO> DeleteOtherBatchCounts(BatchDataDTO batchData);

    }
}
