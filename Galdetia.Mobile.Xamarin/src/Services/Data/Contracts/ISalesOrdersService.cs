/*
 * Declares the awaitable sales-order contract: barcode and identifier lookups, line and allocation
 * queries, despatch and collection-bay data, and write operations. Several reads come in
 * single-identifier and list-of-identifier forms, so callers can handle several orders in one
 * call. Write calls such as upserts and reverse picks return an int rather than a DTO, and the
 * interface does not specify what that number counts.
 */
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data.Contracts
{
    public interface ISalesOrdersService
    {
        Task<SalesOrderSearchResult> GetSalesOrderFromBarcodeAsync(string barcode);
        Task<SalesOrderDTO> GetSalesOrderByIdAsync(long salesOrderId);
        Task<List<SOLineDTO>> GetAllSalesOrderLinesAsync(long salesOrderId);
        Task<SOLineDTO> GetSalesOrderLineByLineIdAsync(long soLineId);
        Task<List<SOLineDTO>> GetAllocationLinesByLineIdAndBinItemAsync(long soLineId, long binItemId);
        Task<List<SOLineDTO>> GetAllocatedLinesBySalesOrderIdAsync(long salesOrderId);
        Task<List<SOLineGroup>> GetAllocatedLineGroupsBySalesOrderIdsAsync(List<long> salesOrderIds);
        Task<List<TraceableLineDTO>> GetSOTraceableLinesAsync(long salesOrderId);
        /// <summary>
        /// Overload of the previous method that takes a list of order identifiers instead of one;
        /// both return traceable-line DTOs.
        /// </summary>
        Task<List<TraceableLineDTO>> GetSOTraceableLinesAsync(List<long> salesOrderIds);
        Task<decimal> GetAllocationsDespatchedQuantityAsync(List<long> lineIds, long binItemId);
        Task<List<AllocationDTO>> GetAllocationLevelsByItemIdAsync(long stockItemId);
        Task<List<SalesOrderDTO>> GetOpenSalesOrdersAsync(long warehouseId);
        Task<List<SalesOrderDespatchDTO>> GetSOReadyForDespatchByDriverIdAsync(long driverId, long warehouseId);
        Task<List<CollectionBayDTO>> GetAllCollectionBaysAsync();
        Task<CollectionBayDTO> GetCollectionBayByIdAsync(long id);
        Task<CollectionDTO> GetCollectionByIdAsync(long collectionId, CollectionStatus status);
        Task<List<CollectionDTO>> GetCollectionsByStatusAsync(CollectionStatus status);
        Task<CollectionDTO> UpdateCollectionAsync(CollectionDTO collection);
        Task<int> UpsertDriverOrdersAsync(DriverOrdersParamsDTO driverOrders);
        Task<int> UpsertOrdersCollectionBayAsync(List<long> orderIds, long collectionBayId, string userName);
        Task<int> ReversePickSOPAllocationsAsync(long soLineId, long binItemId);
        /// <summary>
        /// List form of the previous reverse pick: several line identifiers share one bin item
        /// identifier.
        /// </summary>
        Task<int> ReversePickSOPAllocationsMultiAsync(List<long> lineIds, long binItemId);
        Task<int> ReversePickSOLineAsync(long soLineId, decimal qtyPicked);
        /// <summary>
        /// Takes a list of SOLineQtyPair values to cover several lines in one call, where the
        /// single-line form takes one line identifier and a decimal quantity.
        /// </summary>
        Task<int> ReversePickSOLinesAsync(List<SOLineQtyPair> linesQuantities);
    }
}
