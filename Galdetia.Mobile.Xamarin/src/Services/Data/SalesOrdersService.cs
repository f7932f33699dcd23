using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Models;
using Galdetia.Mobile.Xamarin.Services.Data.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data
{
    /// <summary>
    /// Lists of ids travel in the body of a POST, so reads that take them are POSTs too.
    /// </summary>
    public class SalesOrdersService : BaseService, ISalesOrdersService
    {
        /// <summary>
        /// The barcode goes as a named query value, so text that is not a number can still be sent.
        /// </summary>
        public Task<SalesOrderSearchResult> GetSalesOrderFromBarcodeAsync(string barcode)
        {
            var url = GetUri("api/salesorders", new Dictionary<string, object> { { "barcode", barcode } }, "byBarcode");
            return GenericRepository.GetAsync<SalesOrderSearchResult>(url);
        }

        public Task<SalesOrderDTO> GetSalesOrderByIdAsync(long salesOrderId)
        {
            var url = GetUri("api/salesorders", null, salesOrderId);
            return GenericRepository.GetAsync<SalesOrderDTO>(url);
        }

        public Task<List<SOLineDTO>> GetAllSalesOrderLinesAsync(long salesOrderId)
        {
            var url = GetUri("api/salesorders", "allLines", salesOrderId);
            return GenericRepository.GetAsync<List<SOLineDTO>>(url);
        }

        public Task<SOLineDTO> GetSalesOrderLineByLineIdAsync(long soLineId)
        {
            var url = GetUri("api/salesorders", "line", soLineId);
            return GenericRepository.GetAsync<SOLineDTO>(url);
        }

        public Task<List<SOLineDTO>> GetAllocationLinesByLineIdAndBinItemAsync(long soLineId, long binItemId)
        {
            // Both ids go as query values under one action; neither is a path id.
            var url = GetUri("api/salesorders", new Dictionary<string, object> { { "soLineId", soLineId }, { "binItemId", binItemId } }, "allocationLines");
            return GenericRepository.GetAsync<List<SOLineDTO>>(url);
        }

        public Task<List<SOLineDTO>> GetAllocatedLinesBySalesOrderIdAsync(long salesOrderId)
        {
            var url = GetUri("api/salesorders", "allocatedLines", salesOrderId);
            return GenericRepository.GetAsync<List<SOLineDTO>>(url);
        }

        /// <summary>
        /// An empty list is still posted; no request is skipped on the client.
        /// </summary>
        public Task<List<SOLineGroup>> GetAllocatedLineGroupsBySalesOrderIdsAsync(List<long> salesOrderIds)
        {
            var url = GetUri("api/salesorders", "allocatedLineGroups");
            return GenericRepository.PostAsync<List<long>, List<SOLineGroup>>(url, salesOrderIds);
        }

        public Task<List<TraceableLineDTO>> GetSOTraceableLinesAsync(long salesOrderId)
        {
            // A single id is wrapped in a one-item list so both overloads use the same POST route.
            return GetSOTraceableLinesAsync(new List<long> { salesOrderId });
        }

        public Task<List<TraceableLineDTO>> GetSOTraceableLinesAsync(List<long> salesOrderIds)
        {
            var url = GetUri("api/salesorders", "traceableLines");
            return GenericRepository.PostAsync<List<long>, List<TraceableLineDTO>>(url, salesOrderIds);
        }

        public Task<decimal> GetAllocationsDespatchedQuantityAsync(List<long> lineIds, long binItemId)
        {
            // Only one value can be the POST body, so the line ids go there and the bin item id
            // goes in the query string.
            var url = GetUri("api/salesorders", new Dictionary<string, object> { { "binItemId", binItemId } }, "allocationsDespatchedQuantity");
            return GenericRepository.PostAsync<List<long>, decimal>(url, lineIds);
        }

        public Task<List<AllocationDTO>> GetAllocationLevelsByItemIdAsync(long stockItemId)
        {
            var url = GetUri("api/salesorders", "allocationLevels", stockItemId);
            return GenericRepository.GetAsync<List<AllocationDTO>>(url);
        }

        /// <summary>
        /// Nothing in the app calls this, and the server has no route for it.
        /// </summary>
        public Task<List<SalesOrderDTO>> GetOpenSalesOrdersAsync(long warehouseId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The orders of the driver that the signed-in user is despatching.
        /// </summary>
        public Task<List<SalesOrderDespatchDTO>> GetSOReadyForDespatchByDriverIdAsync(long driverId, long warehouseId)
        {
            var url = GetUri("api/salesorders", new Dictionary<string, object> { { "driverId", driverId }, { "warehouseId", warehouseId } }, "readyForDespatch");
            return GenericRepository.GetAsync<List<SalesOrderDespatchDTO>>(url);
        }

        public Task<List<CollectionBayDTO>> GetAllCollectionBaysAsync()
        {
            var url = GetUri("api/salesorders", "collectionBays");
            return GenericRepository.GetAsync<List<CollectionBayDTO>>(url);
        }

        /// <summary>
        /// Same "collectionBays" action as the list above; the id argument picks one bay.
        /// </summary>
        public Task<CollectionBayDTO> GetCollectionBayByIdAsync(long id)
        {
            var url = GetUri("api/salesorders", "collectionBays", id);
            return GenericRepository.GetAsync<CollectionBayDTO>(url);
        }

        public Task<CollectionDTO> GetCollectionByIdAsync(long collectionId, CollectionStatus status)
        {
            // The status goes along with the id, so the server is asked for the collection in that
            // status only.
            var url = GetUri("api/salesorders", new Dictionary<string, object> { { "collectionId", collectionId }, { "status", status } }, "collection");
            return GenericRepository.GetAsync<CollectionDTO>(url);
        }

        public Task<List<CollectionDTO>> GetCollectionsByStatusAsync(CollectionStatus status)
        {
            var url = GetUri("api/salesorders", new Dictionary<string, object> { { "status", status } }, "collections");
            return GenericRepository.GetAsync<List<CollectionDTO>>(url);
        }

        /// <summary>
        /// The result is the collection the server returns, not the instance passed in.
        /// </summary>
        public Task<CollectionDTO> UpdateCollectionAsync(CollectionDTO collection)
        {
            var url = GetUri("api/salesorders", "collection");
            return GenericRepository.PutAsync<CollectionDTO>(url, collection);
        }

        /// <summary>
        /// The int the server replies with is passed through unchanged.
        /// </summary>
        public Task<int> UpsertDriverOrdersAsync(DriverOrdersParamsDTO driverOrders)
        {
            var url = GetUri("api/salesorders", "driverOrders");
            return GenericRepository.PostAsync<DriverOrdersParamsDTO, int>(url, driverOrders);
        }

        /// <summary>
        /// The request object is built here: the order ids go in SOPOrderReturnIds and the user
        /// name in PreparedBy.
        /// </summary>
        public Task<int> UpsertOrdersCollectionBayAsync(List<long> orderIds, long collectionBayId, string userName)
        {
            var url = GetUri("api/salesorders", "ordersCollectionBay");
            return GenericRepository.PostAsync<SOCollectionBayParamsDTO, int>(url, new SOCollectionBayParamsDTO
            {
                SOPOrderReturnIds = orderIds,
                CollectionBayId = collectionBayId,
                PreparedBy = userName
            });
        }

        public Task<int> ReversePickSOPAllocationsAsync(long soLineId, long binItemId)
        {
            // One line is sent as a one-item list through the multi-line route, so both paths
            // reach the same server action.
            return ReversePickSOPAllocationsMultiAsync(new List<long> { soLineId }, binItemId);
        }

        public Task<int> ReversePickSOPAllocationsMultiAsync(List<long> lineIds, long binItemId)
        {
            var url = GetUri("api/salesorders", new Dictionary<string, object> { { "binItemId", binItemId } }, "reversePickAllocations");
            return GenericRepository.PostAsync<List<long>, int>(url, lineIds);
        }

        /// <summary>
        /// Both values travel in the query string, so the POST body is null.
        /// </summary>
        public Task<int> ReversePickSOLineAsync(long soLineId, decimal qtyPicked)
        {
            var url = GetUri("api/salesorders", new Dictionary<string, object> { { "soLineId", soLineId }, { "qtyPicked", qtyPicked } }, "reversePickLine");
            return GenericRepository.PostAsync<object, int>(url, null);
        }

        /// <summary>
        /// Each pair carries its own line and quantity, so one request can reverse picks on many
        /// lines.
        /// </summary>
        public Task<int> ReversePickSOLinesAsync(List<SOLineQtyPair> linesQuantities)
        {
            var url = GetUri("api/salesorders", "reversePickLines");
            return GenericRepository.PostAsync<List<SOLineQtyPair>, int>(url, linesQuantities);
        }
    }
}
