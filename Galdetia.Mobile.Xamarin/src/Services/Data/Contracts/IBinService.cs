/*
 * Declares the asynchronous contract for bin and bin-stock lookups and bin updates. Every member
 * returns a Task, so callers await results, and no implementation or shared state is defined here.
 */
using Galdetia.Common.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data.Contracts
{
    public interface IBinService
    {
        Task<List<BinStockDTO>> GetStockBinItemsByBinNameAsync(string binName, long warehouseId);
        Task<BinStockDTO> GetStockBinItemByNameItemWarehouseAsync(string binName, long itemId, long warehouseId);
        Task<BinItemDTO> GetBinItemByIdAsync(long binItemId);
        Task<List<BinStockDTO>> GetBinItemByStockItemIdAsync(long stockItemId);
        Task<decimal> GetBinItemAvailableQuantityByIdAsync(long binItemID);
        /// <summary>
        /// The warehouse item identifier is nullable, so callers may omit it; how a null is treated
        /// is left to the implementation.
        /// </summary>
        Task<List<BinItemDTO>> GetStockBins(long itemId, long? warehouseItemId);
        Task<decimal> GetBinItemAllocatedQuantityFromBinItemID(long binItemId);
        Task<string> GetBinNameFromBinItemID(long binItemId);
        Task<BinItemDTO> UpdateBinAsync(BinItemDTO bin);
        Task<int> CheckBinallocationPriorityExists(int allocationPriority, long warehouseId, long itemId);
        Task<bool> CheckBinNameExists(string binName, long itemId);
        Task<BinItemDTO> UpdateBinTransaction(BinItemDTO bin);

    }
}
