/*
 * Reads bin and bin-stock records through the shared data context and projects them to DTOs with
 * the mapper's configuration, and also writes bin names and pending transaction settings. Most
 * reads are single queries against stock and bin-item views filtered by bin name, item and
 * warehouse. The deletion check runs one raw SQL sum of references and quantities. The stock-bin
 * lookup falls back from bin name to allocation priority to any remaining bin. The two update
 * methods load a tracked entity, copy fields from the DTO and return a mapped DTO only when the
 * save wrote something.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper.QueryableExtensions;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Data.Models;
using Microsoft.EntityFrameworkCore;

namespace Galdetia.Data.Services
{
    /// <summary>
    /// BinService retrieves and updates bins
    /// </summary>
    public class BinService : BaseService
    {
        /// <summary>
        /// Set only by the three-argument constructor; stays null when the single-argument
        /// constructor is used.
        /// </summary>
        private ServerSettingsDTO _settings;
        private BSMUser _user;

        public BinService(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }

        public BinService(IServiceProvider serviceProvider, ServerSettingsDTO settings, BSMUser user) : base(serviceProvider)
        {
            _settings = settings;
            _user = user;
        }


        /// <summary>
        /// Return Bins in stock
        /// </summary>
        /// <returns></returns>
        public Task<List<BinStockDTO>> GetStockBinItemsByBinNameAsync( string binName, long warehouseId)
        {
            // Matches bin name and warehouse exactly, and sorts by Code so callers get a stable
            // order.
            return DataContext.BSMStockVw
                .Where(b => b.BinName == binName && b.WarehouseID == warehouseId)
                .OrderBy(x => x.Code)
                .ProjectTo<BinStockDTO>(Mapper.ConfigurationProvider)
                .ToListAsync();
        }
        
        /// <summary>
        /// Return Bins in stock
        /// </summary>
        /// <returns></returns>
        public Task<List<BinStockDTO>> GetStockBinItemsByItemIDWarehouseIDAsync( long itemID, long warehouseId)
        {
            return DataContext.BSMStockVw
                .Where(b => b.ItemID == itemID && b.WarehouseID == warehouseId)
                .OrderBy(x => x.Code)
                .ProjectTo<BinStockDTO>(Mapper.ConfigurationProvider)
                .ToListAsync();
        }
        

        public Task<BinStockDTO> GetBinItemByNameItemWarehouseAsync(string binName, long itemId, long warehouseId)
        {
           // Only rows with positive stock qualify; returns null when no bin with stock matches
           // the name, item and warehouse.
           return DataContext.BSMBinItemVw
                .Where(b => b.BinName == binName && b.ItemID ==itemId && b.WarehouseID == warehouseId && b.BinQtyInStock > 0)
                .ProjectTo<BinStockDTO>(Mapper.ConfigurationProvider)
                .FirstOrDefaultAsync();
        }

        public Task<List<BinStockDTO>> GetBinItemsFromStockItemIdAsync(long itemId)
        {
            return DataContext.BSMStockVw
                .Where(b => b.ItemID == itemId)
                .ProjectTo<BinStockDTO>(Mapper.ConfigurationProvider)
                .ToListAsync();
        }

        public Task<BinItemDTO> GetBinItemByIdAsync(long binItemId)
        {
            return DataContext.BinItem
                .Where(b => b.BinItemID == binItemId)
                .ProjectTo<BinItemDTO>(Mapper.ConfigurationProvider)
                .FirstOrDefaultAsync();
        }

        public Task<decimal> GetBinItemAvailableQuantityByIdAsync(long binItemId)
        {
            // Available means confirmed plus unconfirmed stock, e.g. 10 + 2.5 gives 12.5; a
            // missing bin yields decimal's default of 0.
            return DataContext.BinItem
                .Where(b => b.BinItemID == binItemId)
                .Select(b=> b.ConfirmedQtyInStock + b.UnconfirmedQtyInStock)
                .FirstOrDefaultAsync();
        }

        private Task<List<BinStockDTO>> GetBinItemsFromStockItemIdAndWarehouseIdAsync(long itemId, long warehouseId)
        {
            return DataContext.BSMStockVw
                .Where(x=>x.ItemID == itemId && x.WarehouseID==warehouseId)
                .ProjectTo<BinStockDTO>(Mapper.ConfigurationProvider)
                .ToListAsync();
        }

        public Task<decimal> GetBinItemAllocatedQuantityFromBintItemID(long binItemId)
        {
            // Adds the SOP, stock and BOM allocations of the matching row; with no match the sum
            // is 0 rather than null.
            return DataContext.BinItem.Where(bi => bi.BinItemID == binItemId)
                .Select(bi => bi.QuantityAllocatedSOP + bi.QuantityAllocatedStock + bi.QuantityAllocatedBOM).SumAsync();

        }

        public Task<string> GetBinNameFromBinItemID(long binItemId)
        {
            return DataContext.BinItem.Where(bi => bi.BinItemID == binItemId).Select(bi=>bi.BinName)
                .FirstOrDefaultAsync();

        }

        public async Task<BinItemDTO> UpdateBin(BinItemDTO newBin)
        {
            // AsTracking makes the change-tracker watch this entity, so the name change below is
            // what SaveChangesAsync writes.
            var bin = DataContext.BinItem.Where(o => newBin.BinItemID == o.BinItemID).AsTracking().FirstOrDefault();


            if (bin != null)
            {
                bin.BinName = newBin.BinName;

            }

            // Returns null when nothing was written, for example when no bin matched the ID.
            return (await DataContext.SaveChangesAsync() > 0)
                ? Mapper.Map<BinItemDTO>(bin)
                : null;
        }

        public async Task<bool> CanDeleteBin(long binItemId)
        {
            var canDelete = false;
            try
            {
                // Adds up the reference counts from each dependent table and the bin's own
                // quantities and allocations; the {0} placeholders are passed as a parameter by
                // FromSqlRaw. Each branch has its own Source tag, so UNION keeps branches whose
                // counts are equal.
                var sql = @"Select Sum(B.Rec) as Value from (Select 'AB' as Source, Count(*) as Rec from AllocationBalance Where BinitemID = {0} 
UNION  Select 'PO' as Source, Count(*) as Rec from POPReceiptReturnLine Where BinitemID = {0}
UNION Select 'TL' as Source, Count(*) as Rec from TraceableBinItem Where BinitemID = {0} 
UNION Select 'MB' as Source, Count(*) as Rec From MovementBalance Where BinItemID = {0} 
UNION Select 'MF' as Source, Count(*) as Rec From MFGIssue Where BinItemID = {0} 
UNION Select 'ST' as Source, Count(*) as Rec From StocktakeLiveBinItem Where BinItemID = {0} 
UNION Select 'TB' as Source, Count(*) as Rec From TraceableBinItem Where BinItemID = {0} 
UNION Select 'SS' as Source, Count(*) as Rec From StocktakeCountSheetItem Where BinItemID = {0}
UNION Select 'BN' as Source, SUM(ConfirmedQtyInStock + UnconfirmedQtyInStock + QuantityAllocatedSOP +  QuantityAllocatedBOM + QuantityAllocatedStock + QuantityReserved) as Rec from Binitem Where BinItemID = {0}) as B";

                // A bin with two AllocationBalance rows and all quantities zero gives Value 2, so
                // it cannot be deleted.
                var test = await DataContext.BasicDecimalDto.FromSqlRaw(sql, binItemId).FirstOrDefaultAsync();


                // A missing result row or any exception leaves canDelete false, so deletion is
                // only allowed when the total is exactly zero.
                if (test != null)
                {
                    if (test.Value != 0)
                    {
                        canDelete = false;
                    }
                    else
                    {
                        canDelete = true;
                    }
                }


            }
            catch (Exception)
            {

            }

            return canDelete;
        }

        public async Task<bool> BinAllocationPriorityExistsByWarehouseIdAndItemId(long allocationPriority,long warehouseId, long itemId)
        {
            // BinItem carries no warehouse, so it is joined to WarehouseItem to filter on
            // WarehouseID.
            return await DataContext.BinItem.Join(DataContext.WarehouseItem, bi => bi.WarehouseItemID, wi => wi.WarehouseItemID, (bi, wi)=> new {bi, wi})
                .Where(h => h.bi.ItemID == itemId && h.wi.WarehouseID == warehouseId && h.bi.AllocationPriority == allocationPriority).Select(h=> h.bi).CountAsync()>0;
        }

        /// <summary>
        /// bin name must be unique regardless of Warehouse but on item
        /// </summary>
        /// <param name="binName"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public async Task<bool> CheckBinNameExists(string binName, long itemId)
        {
            // Counts existing bins with this name for the item in any warehouse.
            var b = await DataContext.BSMBinItemVw.Where(x => x.BinName == binName && x.ItemID == itemId).CountAsync();
            // Also counts bin names proposed by confirmed, error-free, undeleted ChangePriority
            // transactions that are not yet posted, so a pending rename reserves the name.
            var b2 = await DataContext.BSMTransaction.Where(x => x.NewBin == binName && x.TransactionTypeID == (long)TransactionTypeEnum.ChangePriority &&
                                                                 x.Confirmed == true && x.HasError == false && x.Deleted == false && x.Posted == false && x.StockItemID == itemId).CountAsync();
            return (b + b2) > 0;

        }

        public async Task<BinItemDTO> UpdateBinTransaction(BinItemDTO newBin)
        {
           // Looks up the pending transaction by the DTO's TransactionID, not by BinItemID, and
           // tracks it so the level, pick-face and priority edits are saved.
           var tran = DataContext.BSMTransaction.Where(x => x.ID == newBin.TransactionID ).AsTracking().FirstOrDefault();


            if (tran!= null)
            {
                tran.BinMaximumLevel = newBin.BinMaximumLevel;
                tran.BinMinimumLevel = newBin.BinMinimumLevel;
                tran.IsPickFace = newBin.IsPickFace;
                tran.AllocationPriority = newBin.AllocationPriority;

            }

            // The transaction entity itself is mapped to a BinItemDTO; null is returned when the
            // save wrote no rows.
            return (await DataContext.SaveChangesAsync() > 0)
                ? Mapper.Map<BinItemDTO>(tran)
                : null;
        }

        /// <summary>
        /// Return Bins in stock based on warehouseitemid and bin, falling back to priority, where the bin has not been stock taken yet
        /// </summary>
        /// <param name="binName"></param>
        /// <param name="warehouseItemID"></param>
        /// <param name="priority"></param>
        /// <returns></returns>
        public async Task<List<BinStockDTO>> GetStockBinsByWarehouseItemIDAndPriority(string binName, long warehouseItemID, long priority)
        {

            // This stays a query, not a list, so it runs as a subquery that excludes bins with a
            // confirmed but unposted stock take.
            var trans = DataContext.BSMTransaction.Where(tr => tr.TransactionTypeID == (long) TransactionTypeEnum.StockTake && tr.Confirmed == true && tr.Posted == false).Select(tr=>tr.BinItemID);

            var f = await
                DataContext.BSMBinItemVw.Where(b => !trans.Contains(b.BinItemID))
                    .Where(bv => bv.WarehouseItemID == warehouseItemID && bv.BinName == binName).ToListAsync();

            // Fallback order: first the named bin; if that finds none, bins with the given
            // priority; if those also find none, every other bin of the warehouse item. With
            // priority 2 and no bin of that name, bins at priority 2 are returned; if there are
            // none, bins at any other priority are returned.
            if (f.Count == 0)
            {

                f = await
                    DataContext.BSMBinItemVw.Where(b => !trans.Contains(b.BinItemID))
                        .Where(bv => bv.WarehouseItemID == warehouseItemID && bv.AllocationPriority == priority).ToListAsync(); 
                  
                        
                if (f.Count == 0)
                {
                   f =  await DataContext.BSMBinItemVw.Where(b => !trans.Contains(b.BinItemID))
                        .Where(bv => bv.WarehouseItemID == warehouseItemID && bv.AllocationPriority != priority).ToListAsync();
                }
            }




            // May be an empty list when every bin is excluded by the stock-take filter.
            return  Mapper.Map<List<BinStockDTO>>(f);



        }

        public async Task<bool> IsBinRemovable(long binItemId)
        {
            // A bin counts as removable exactly when its ID appears in the BSMRemovableBins set.
            return await DataContext.BSMRemovableBins.Where( bi => bi.BinItemID == binItemId).CountAsync()>0;
        }
    }
}
