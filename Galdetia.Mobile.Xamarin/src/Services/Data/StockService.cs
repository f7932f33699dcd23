/*
 * Most methods wrap one stock route of the REST server: they build a URL with BaseService.GetUri
 * under the server URL stored in the settings and return the generic repository's task without
 * awaiting it. Reads go as GET, with ids either as path segments after an action or as escaped
 * query parameters, and DeleteOtherBatchCounts is the one POST, sending its DTO as the body. The
 * server URL is read on every call, so a changed setting takes effect on the next request. Failure
 * statuses surface only when the caller awaits the task, as the exceptions IGenericRepository
 * throws.
 */
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data
{
    public class StockService : BaseService, IStockService
    {
        public Task<PagedList<StockItemDTO>> GetStockItemsAsync(StockQueryParams queryParams)
        {
            // The URL is server/api/stock/search with searchMode, filterString and pageNumber as
            // query values, each turned to text with the invariant culture and escaped; a null
            // filter goes as an empty filterString=. A null queryParams throws here, before any
            // task exists, so the caller sees it at the call and not on await.
            var url = GetUri("api/stock", new Dictionary<string, object>
            {
                { "searchMode", queryParams.SearchMode },
                { "filterString", queryParams.FilterString },
                { "pageNumber", queryParams.PageNumber }
            }, "search");
            return GenericRepository.GetAsync<PagedList<StockItemDTO>>(url);
        }

        /// <summary>
        /// The scanned text and the way it was read; the server resolves it to an item, bin,
        /// pallet or label.
        /// </summary>
        public Task<ScannedItemDetailsDTO> CentralizedStockSearchAsync(ScanResult barcode)
        {
            // Escaping keeps scanned text with spaces, slashes or ampersands inside the one
            // barcode value, e.g. "A/1 B" goes as barcode=A%2F1%20B.
            var url = GetUri("api/stock", new Dictionary<string, object> { { "barcode", barcode.Data }, { "inputType", barcode.InputType } }, "scan");
            return GenericRepository.GetAsync<ScannedItemDetailsDTO>(url);
        }

        public Task<StockItemDetailDTO> GetItemDetailsByIdAsync(long itemId, long warehouseId)
        {
            // Both ids go in the query: itemId 5 and warehouseId 2 give server/api/stock/details
            // with itemId=5 and warehouseId=2.
            var url = GetUri("api/stock", new Dictionary<string, object> { { "itemId", itemId }, { "warehouseId", warehouseId } }, "details");
            return GenericRepository.GetAsync<StockItemDetailDTO>(url);
        }

        public Task<StockItemDTO> GetStockItemFromBinItemIdAsync(long binItemId)
        {
            // The three-argument overload puts the id in the path: binItemId 42 gives
            // server/api/stock/bin/42.
            var url = GetUri("api/stock", "bin", binItemId);
            return GenericRepository.GetAsync<StockItemDTO>(url);
        }

        public Task<StockItemDTO> GetStockItemByIdAsync(long id)
        {
            // A long cannot bind to the string action of the query overload, so this call takes
            // the path overload; its null action is dropped, and id 7 gives server/api/stock/7.
            var url = GetUri("api/stock", null, id);
            return GenericRepository.GetAsync<StockItemDTO>(url);
        }

        /// <summary>
        /// Nothing in the app calls this, and the server has no route for it.
        /// </summary>
        public Task<StockItemDTO> GetByStockCodeAsync(string stockCode)
        {
            throw new NotImplementedException();
        }

        public Task<bool> IsBinCodeAsync(string barcode)
        {
            var url = GetUri("api/stock", new Dictionary<string, object> { { "barcode", barcode } }, "isBinCode");
            return GenericRepository.GetAsync<bool>(url);
        }

        public Task<UnitDTO> GetDefaultStockUnitFromItemAsync(long itemId)
        {
            // Path form again: itemId 9 gives server/api/stock/defaultUnit/9, and
            // GetStockUnitOfMeasureByItemIdAsync below gives server/api/stock/units/9.
            var url = GetUri("api/stock", "defaultUnit", itemId);
            return GenericRepository.GetAsync<UnitDTO>(url);
        }

        public Task<IEnumerable<UnitDTO>> GetStockUnitOfMeasureByItemIdAsync(long itemId)
        {
            var url = GetUri("api/stock", "units", itemId);
            return GenericRepository.GetAsync<IEnumerable<UnitDTO>>(url);
        }

        /// <summary>
        /// Nothing in the app calls this, and the server has no route for it.
        /// </summary>
        public Task<IEnumerable<AnalysisDTO>> GetStockInReferenceAsync()
        {
            throw new NotImplementedException();
        }

        public Task<bool> IsStockItemStockedInWarehouseAsync(long itemId, long warehouseId)
        {
            var url = GetUri("api/stock", new Dictionary<string, object> { { "itemId", itemId }, { "warehouseId", warehouseId } }, "isStocked");
            return GenericRepository.GetAsync<bool>(url);
        }

        public Task<IEnumerable<BinItemDTO>> GetStockBinsForWarehouseAsync(long itemId, long warehouseId)
        {
            var url = GetUri("api/stock", new Dictionary<string, object> { { "itemId", itemId }, { "warehouseId", warehouseId } }, "bins");
            return GenericRepository.GetAsync<IEnumerable<BinItemDTO>>(url);
        }

        public Task<IEnumerable<BinItemDTO>> GetStockBinsByItemIdAndNameAsync(long itemId, string binName, long warehouseId)
        {
            // binName is escaped as a query value; a null name goes as an empty binName= rather
            // than being left out.
            var url = GetUri("api/stock", new Dictionary<string, object> { { "itemId", itemId }, { "binName", binName }, { "warehouseId", warehouseId } }, "binsByName");
            return GenericRepository.GetAsync<IEnumerable<BinItemDTO>>(url);
        }

        public Task<decimal> GetStockItemOnOrderQtyAsync(long itemId, long warehouseId)
        {
            var url = GetUri("api/stock", new Dictionary<string, object> { { "itemId", itemId }, { "warehouseId", warehouseId } }, "onOrder");
            return GenericRepository.GetAsync<decimal>(url);
        }

        public Task<decimal> GetAlreadyCountedAsync(string batchReference, long itemId, long binItemId)
        {
            // Counted builds the same three keys for this and GetAlreadyCountedOtherBatchesAsync;
            // only the action, counted here, differs.
            var url = GetUri("api/stock", Counted(batchReference, itemId, binItemId), "counted");
            return GenericRepository.GetAsync<decimal>(url);
        }

        public Task<IEnumerable<StockItemOpenPoDTO>> GetStockOpenPo(long itemId)
        {
            // itemId 3 gives server/api/stock/openPOs/3.
            var url = GetUri("api/stock", "openPOs", itemId);
            return GenericRepository.GetAsync<IEnumerable<StockItemOpenPoDTO>>(url);
        }

        public Task<List<StockTakeItemDto>> GetStockTakeItems(string barcode, long warehouseID)
        {
            // warehouseID is sent under the key warehouseId, the spelling the other stock routes
            // use.
            var url = GetUri("api/stock", new Dictionary<string, object> { { "barcode", barcode }, { "warehouseId", warehouseID } }, "stockTakeItems");
            return GenericRepository.GetAsync<List<StockTakeItemDto>>(url);
        }

        public Task<decimal> GetPickedForStockTake(long binItemID, string stockTakeDate)
        {
            // stockTakeDate goes as the caller's text, escaped but not parsed or reformatted, so
            // its format is whatever the caller built.
            var url = GetUri("api/stock", new Dictionary<string, object> { { "binItemId", binItemID }, { "stockTakeDate", stockTakeDate } }, "pickedForStockTake");
            return GenericRepository.GetAsync<decimal>(url);
        }

        public Task<decimal?> GetAlreadyCountedOtherBatchesAsync(string batchReference, long itemId, long binItemId)
        {
            // The reply is read as a nullable decimal, unlike GetAlreadyCountedAsync, which reads
            // a plain decimal from the counted route.
            var url = GetUri("api/stock", Counted(batchReference, itemId, binItemId), "countedOtherBatches");
            return GenericRepository.GetAsync<decimal?>(url);
        }

        public Task<decimal> GetStockLevelFromID(long? itemID)
        {
            // A null itemID is sent as an empty itemId= and not left out of the query.
            var url = GetUri("api/stock", new Dictionary<string, object> { { "itemId", itemID } }, "level");
            return GenericRepository.GetAsync<decimal>(url);
        }

        public Task<BatchDataDTO> DeleteOtherBatchCounts(BatchDataDTO batchData)
        {
            // POST to server/api/stock/deleteOtherBatchCounts with the DTO as the JSON body; the
            // reply is read back as the same DTO type.
            var url = GetUri("api/stock", "deleteOtherBatchCounts");
            return GenericRepository.PostAsync<BatchDataDTO, BatchDataDTO>(url, batchData);
        }

        /// <summary>
        /// Shared query for the two counted routes: batchReference "B1", item 5 and bin item 8 give
        /// batchReference=B1, itemId=5 and binItemId=8.
        /// </summary>
        private static Dictionary<string, object> Counted(string batchReference, long itemId, long binItemId)
        {
            return new Dictionary<string, object> { { "batchReference", batchReference }, { "itemId", itemId }, { "binItemId", binItemId } };
        }
    }
}
