using System.Collections.Generic;
using System.Threading.Tasks;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Data.Services;
using Microsoft.AspNetCore.Mvc;

namespace Galdetia.Api.Controllers
{
    [Route("api/salesorders")]
    public class SalesOrdersController : ApiControllerBase
    {
        [HttpGet("byBarcode")]
        public Task<SalesOrderSearchResult> GetFromBarcodeAsync(string barcode)
        {
            return new SalesOrderService(Services).GetSalesOrderFromBarcodeAsync(barcode);
        }

        [HttpGet("{salesOrderId:long}")]
        public Task<SalesOrderDTO> GetByIdAsync(long salesOrderId)
        {
            return new SalesOrderService(Services).GetSalesOrderByIdAsync(salesOrderId);
        }

        /// <summary>
        /// Every allocation line of the order, whatever its line type, as the list of all lines
        /// shows them.
        /// </summary>
        [HttpGet("allLines/{salesOrderId:long}")]
        public Task<List<SOLineDTO>> GetAllLinesAsync(long salesOrderId)
        {
            // The single id is wrapped in an array so the query for many orders serves one order.
            return new SalesOrderService(Services).GetAllocationLinesForSalesOrderIdsAsync(new[] { salesOrderId });
        }

        [HttpGet("line/{soLineId:long}")]
        public Task<SOLineDTO> GetLineAsync(long soLineId)
        {
            return new SalesOrderService(Services).GetSalesOrderLineByLineIdAsync(soLineId);
        }

        [HttpGet("allocationLines")]
        public Task<List<SOLineDTO>> GetAllocationLinesAsync(long soLineId, long binItemId)
        {
            return new SalesOrderService(Services).GetAllocationLinesByLineIdBinItemIdAsync(soLineId, binItemId);
        }

        [HttpGet("allocatedLines/{salesOrderId:long}")]
        public Task<List<SOLineDTO>> GetAllocatedLinesAsync(long salesOrderId)
        {
            return new SalesOrderService(Services).GetAllocatedSalesOrderLinesAsync(salesOrderId);
        }

        /// <summary>
        /// A POST so that a list of order ids can be sent; a list that binds as null throws at
        /// ToArray before the service is called.
        /// </summary>
        [HttpPost("allocatedLineGroups")]
        public Task<List<SOLineGroupDTO>> GetAllocatedLineGroupsAsync(List<long> salesOrderIds)
        {
            return new SalesOrderService(Services).GetGroupedLinesForSalesOrderIdsAsync(salesOrderIds.ToArray());
        }

        /// <summary>
        /// Same shape as allocatedLineGroups: the ids go to the service as an array, in one call
        /// for all orders.
        /// </summary>
        [HttpPost("traceableLines")]
        public Task<List<TraceableLineDTO>> GetTraceableLinesAsync(List<long> salesOrderIds)
        {
            return new SalesOrderService(Services).GetSOTraceableLinesForOrderIdsAsync(salesOrderIds.ToArray());
        }

        /// <summary>
        /// The quantity of the lines' live allocation transactions in the bin.
        /// </summary>
        [HttpPost("allocationsDespatchedQuantity")]
        public Task<decimal> GetAllocationsDespatchedQuantityAsync(List<long> lineIds, long binItemId)
        {
            // Read through TransactionService, since by its name the quantity comes from picked
            // transactions not yet posted rather than from the lines.
            return new TransactionService(Services).GetNonPostedPickedQuantityByLineIdsAsync(lineIds.ToArray(), binItemId);
        }

        [HttpGet("allocationLevels/{itemId:long}")]
        public Task<List<AllocationDTO>> GetAllocationLevelsAsync(long itemId)
        {
            return new SalesOrderService(Services).GetAllocationLevelsByItemIdAsync(itemId);
        }

        [HttpGet("readyForDespatch")]
        public Task<List<SalesOrderDespatchDTO>> GetReadyForDespatchAsync(long driverId, long warehouseId)
        {
            // The user id comes from CurrentUser, never from the request, and travels with the
            // driver and warehouse.
            return new SalesOrderService(Services).GetSOReadyForDespatchByDriverAsync(driverId, warehouseId, CurrentUser.ID);
        }

        [HttpGet("collectionBays")]
        public Task<List<CollectionBayDTO>> GetCollectionBaysAsync()
        {
            return new CollectionService(Services).GetAllCollectionBaysAsync();
        }

        [HttpGet("collectionBays/{id:long}")]
        public Task<CollectionBayDTO> GetCollectionBayAsync(long id)
        {
            return new CollectionService(Services).GetCollectionBayByIdAsync(id);
        }

        /// <summary>
        /// The status binds from the query string by enum name or by number.
        /// </summary>
        [HttpGet("collection")]
        public Task<CollectionDTO> GetCollectionAsync(long collectionId, CollectionStatus status)
        {
            return new CollectionService(Services).GetCollectionByIdAsync(collectionId, status);
        }

        [HttpGet("collections")]
        public Task<List<CollectionDTO>> GetCollectionsAsync(CollectionStatus status)
        {
            return new CollectionService(Services).GetCollectionsByStatusAsync(status);
        }

        [HttpPut("collection")]
        public Task<CollectionDTO> UpdateCollectionAsync(CollectionDTO collection)
        {
            return new CollectionService(Services).UpdateCollection(collection);
        }

        [HttpPost("driverOrders")]
        public Task<int> UpsertDriverOrdersAsync(DriverOrdersParamsDTO driverOrders)
        {
            return new SalesOrderService(Services).UpsertDriverOrdersAsync(driverOrders);
        }

        [HttpPost("ordersCollectionBay")]
        public Task<int> UpsertOrdersCollectionBayAsync(SOCollectionBayParamsDTO orders)
        {
            return new CollectionService(Services).UpsertOrdersCollectionBayAsync(orders);
        }

        /// <summary>
        /// Three reverse-pick routes follow: allocation lines in one bin, a single line with a
        /// quantity, and line and quantity pairs.
        /// </summary>
        [HttpPost("reversePickAllocations")]
        public Task<int> ReversePickAllocationsAsync(List<long> lineIds, long binItemId)
        {
            return new SalesOrderService(Services).ReversePickSOPAllocationsAsync(lineIds.ToArray(), binItemId);
        }

        /// <summary>
        /// Simple parameters bind from the query string even on this POST.
        /// </summary>
        [HttpPost("reversePickLine")]
        public Task<int> ReversePickLineAsync(long soLineId, decimal qtyPicked)
        {
            return new SalesOrderService(Services).ReversePickSOLineAsync(soLineId, qtyPicked);
        }

        [HttpPost("reversePickLines")]
        public Task<int> ReversePickLinesAsync(List<SOLineQtyPair> linesQuantities)
        {
            return new SalesOrderService(Services).ReversePickSOLinesMultiAsync(linesQuantities);
        }
    }
}
