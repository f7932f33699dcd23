using AutoMapper.QueryableExtensions;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Galdetia.Data.Services
{
    public partial class SalesOrderService
    {
        /// <summary>
        /// The allocation lines to pick for the given orders, one per allocation line.
        /// </summary>
        public Task<List<SOLineDTO>> GetAllocationLinesForSalesOrderIdsAsync(long[] orderIds)
        {
            return DataContext.BSMSOPAllocationVw.Where(a => orderIds.Contains(a.SOPOrderReturnID))
                .ProjectTo<SOLineDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }

        public Task<List<SOLineDTO>> GetAllocationLinesByLineIdBinItemIdAsync(long soLineId, long binItemId)
        {
            return DataContext.BSMSOPAllocationVw.Where(a => a.SOPOrderReturnLineID == soLineId && a.BinItemID == binItemId)
                .ProjectTo<SOLineDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }

        private Task<List<SOLineDTO>> GetAllocationLinesByLineIdAsync(long soLineId)
        {
            return DataContext.BSMSOPAllocationVw.Where(a => a.SOPOrderReturnLineID == soLineId)
                .ProjectTo<SOLineDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }

        /// <summary>
        /// The orders holding the item: one row per order with the quantity allocated to it.
        /// </summary>
        public Task<List<AllocationDTO>> GetAllocationLevelsByItemIdAsync(long itemId)
        {
            return DataContext.BSMSOPAllocationVw.Where(a => a.ItemID == itemId)
                .GroupBy(a => new { a.DocumentNumber, a.CustomerAccount })
                .Select(g => new AllocationDTO
                {
                    DocumentNo = g.Key.DocumentNumber,
                    CustomerAccountNumber = g.Key.CustomerAccount,
                    AllocatedQuantity = g.Sum(a => a.AllocatedQty)
                })
                .ToListAsync();
        }

        /// <summary>
        /// The order's document status by name (Live, OnHold, Completed ...), read from the order
        /// itself so that it is known for orders that are no longer live. Null for an unknown order.
        /// </summary>
        private async Task<string> GetOrderStatusAsync(long salesOrderId)
        {
            long? status = await DataContext.SOPOrderReturn.Where(o => o.SOPOrderReturnID == salesOrderId)
                .Select(o => (long?)o.DocumentStatusID).FirstOrDefaultAsync();
            return status.HasValue ? ((DocumentStatus)status.Value).ToString() : null;
        }
    }
}
