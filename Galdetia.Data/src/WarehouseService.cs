/*
 * Runs read-only lookups over warehouses, warehouse items and bin items, each built as an EF Core
 * query on the shared DataContext and handed back as an unawaited Task, so the database call runs
 * when the caller awaits. DTO results use AutoMapper's ProjectTo, which turns the mapping into the
 * SQL select instead of loading entities first. Bin lookups join WarehouseItem to BinItem on
 * WarehouseItemID and then filter by item and warehouse, and some also require stock above zero.
 * Several scalar lookups end in SumAsync, so a missing row gives 0 instead of an exception. EF
 * Core does not support concurrent operations on one DbContext, so callers should await each task
 * before starting the next.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Data.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace Galdetia.Data.Services
{
    public class WarehouseService : BaseService
    {
        public WarehouseService(IServiceProvider serviceProvider) : base(serviceProvider) { }

        /// <summary>
        /// Picks the warehouse ids a user may see; when allWarehouses is true, userId is ignored
        /// and every warehouse id is returned.
        /// </summary>
        public Task<List<long>> GetIdsAsync(long userId, bool allWarehouses)
        {
            if (!allWarehouses)
            {
                // Reads only the user's links in BSMUserWarehouse, so a user with no links gets an
                // empty list, not null.
                var x = DataContext.BSMUserWarehouse
                                .Where(x => x.UserID == userId)
                                .Select(w => w.WarehouseID).ToListAsync();

                return x;
            }
            else
            {
                var x = DataContext.Warehouse
                                .Select(w => w.WarehouseID).ToListAsync();

                return x;
            }

        }

        /// <summary>
        /// FirstOrDefaultAsync gives null when no row matches; with no ordering, the choice among
        /// several matching rows is left to the database.
        /// </summary>
        public Task<WarehouseItemDTO> GetWarehouseItemByWarehouseIdItemIdAsync(long warehouseId, long itemId)
        {
            var query = DataContext.WarehouseItem.Where(x => x.WarehouseID == warehouseId && x.ItemID == itemId);

            return query.ProjectTo<WarehouseItemDTO>(Mapper.ConfigurationProvider).FirstOrDefaultAsync();
            
        }

        /// <summary>
        /// Walks from a bin item back to the warehouse item that owns it through the shared
        /// WarehouseItemID; an unknown binItemId gives null.
        /// </summary>
        public Task<WarehouseItemDTO> GetWarehouseItemFromBinItemIdAsync(long binItemId)
        {
            var warehouseItems = DataContext.WarehouseItem;
            var binItems = DataContext.BinItem;

            var query = warehouseItems.Join(
                binItems,
                w => w.WarehouseItemID,
                b => b.WarehouseItemID,
                (w, b) => new { w, b })
                .Where(h => h.b.BinItemID == binItemId)
                .Select(h => h.w);

            return query.ProjectTo<WarehouseItemDTO>(Mapper.ConfigurationProvider).FirstOrDefaultAsync();

        }

        /// <summary>
        /// Both branches project to WarehouseDTO but read different views, the user-filtered
        /// BSMUserWarehouseVw or the unfiltered BSMLocationVw, so AutoMapper needs a map from each.
        /// </summary>
        public Task<List<WarehouseDTO>> GetWarehousesByUserIdAsync(long userId, bool allWarehouses)
        {
            if (!allWarehouses)
            {
                var query = DataContext.BSMUserWarehouseVw
                            .Where(x => x.UserID == userId)
                            .ProjectTo<WarehouseDTO>(Mapper.ConfigurationProvider)
                            .ToListAsync();

                return query;
            }
            else
            {
                var query = DataContext.BSMLocationVw
                            .ProjectTo<WarehouseDTO>(Mapper.ConfigurationProvider)
                            .ToListAsync();

                return query;
            }
            
        }

        /// <summary>
        /// Returns null when no warehouse has that id.
        /// </summary>
        public Task<WarehouseDTO> GetWarehouseByIdAsync(long warehouseId)
        {
            var query = DataContext.Warehouse.Where(w => w.WarehouseID == warehouseId)
                            .ProjectTo<WarehouseDTO>(Mapper.ConfigurationProvider)
                            .FirstOrDefaultAsync();

            return query;
        }

        /// <summary>
        /// Projects only the Name column; gives null when the id is unknown.
        /// </summary>
        public Task<string> GetNameFromIdAsync(long warehouseId)
        {
            var query = DataContext.Warehouse.Where(w => w.WarehouseID == warehouseId)
                .Select(x => x.Name)
                .FirstOrDefaultAsync();

            return query;
        }

        /// <summary>
        /// Counts bins for the item in the warehouse whose confirmed plus unconfirmed stock is
        /// above zero; bins holding 0+0, 2+0 and -1+3 give a count of 2.
        /// </summary>
        public Task<int> GetNoBinsForWarehouseItemWithStockAsync(long itemId, long warehouseId)
        {
            var warehouseItems = DataContext.WarehouseItem;
            var binItems = DataContext.BinItem;

            var query = warehouseItems.Join(
                binItems,
                w => w.WarehouseItemID,
                b => b.WarehouseItemID,
                (w, b) => new { w, b })
                .Where(h => h.w.ItemID == itemId && h.w.WarehouseID == warehouseId && h.b.ConfirmedQtyInStock + h.b.UnconfirmedQtyInStock > 0)
                .Select(h => h.b.BinItemID);

                                                    
            return query.CountAsync();
        }

        /// <summary>
        /// Counts every bin row for the item in the warehouse, including bins with zero or negative
        /// stock.
        /// </summary>
        public Task<int> GetNoBinsForWarehouseItemAsync(long itemId, long warehouseId)
        {
            var warehouseItems = DataContext.WarehouseItem;
            var binItems = DataContext.BinItem;

            var query = warehouseItems.Join(
                binItems,
                w => w.WarehouseItemID,
                b => b.WarehouseItemID,
                (w, b) => new { w, b })
                .Where(h => h.w.ItemID == itemId && h.w.WarehouseID == warehouseId)
                .Select(h => h.b.BinItemID);

            return query.CountAsync();
        }

        /// <summary>
        /// Same join and filter as GetNoBinsForWarehouseItemWithStockAsync, so both give the same
        /// count for the same arguments.
        /// </summary>
        public Task<int> GetNoBinsForItemWareHouseWithStock(long itemId, long warehouseId)
        {
            var warehouseItems = DataContext.WarehouseItem;
            var binItems = DataContext.BinItem;

            var query = warehouseItems.Join(
                binItems,
                w => w.WarehouseItemID,
                b => b.WarehouseItemID,
                (w, b) => new { w, b })
                .Where(h => h.w.ItemID == itemId && h.w.WarehouseID == warehouseId && (h.b.ConfirmedQtyInStock + h.b.UnconfirmedQtyInStock > 0))
                .Select(h => h.b.BinItemID);

            return query.CountAsync();
        }

        /// <summary>
        /// With no OrderBy, the bin returned is whichever matching row the database yields first;
        /// null when no bin has positive stock.
        /// </summary>
        public Task<BinItemDTO> GetBestBinItemWithStockAsync(long itemId, long warehouseId)
        {
            var warehouseItems = DataContext.WarehouseItem;
            var binItems = DataContext.BinItem;

            var query = warehouseItems.Join(
                binItems,
                w => w.WarehouseItemID,
                b => b.WarehouseItemID,
                (w, b) => new { w, b })
                .Where(h => h.w.ItemID == itemId && h.w.WarehouseID == warehouseId && (h.b.ConfirmedQtyInStock + h.b.UnconfirmedQtyInStock > 0))
                .Select(h => h.b);

            return query.ProjectTo<BinItemDTO>(Mapper.ConfigurationProvider).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Same filter as GetBestBinItemWithStockAsync but returns only the id; no match gives the
        /// long default of 0.
        /// </summary>
        public Task<long> GetBestBinItemIdWithStockAsync(long itemId, long warehouseId)
        {
            var warehouseItems = DataContext.WarehouseItem;
            var binItems = DataContext.BinItem;

            var query = warehouseItems.Join(
                binItems,
                w => w.WarehouseItemID,
                b => b.WarehouseItemID,
                (w, b) => new { w, b })
                .Where(h => h.w.ItemID == itemId && h.w.WarehouseID == warehouseId && (h.b.ConfirmedQtyInStock + h.b.UnconfirmedQtyInStock > 0))
                .Select(h => h.b.BinItemID);

            return query.FirstOrDefaultAsync();
        }

            /// <summary>
            /// Has no stock filter, so the bin returned may be empty; null only when the item has
            /// no bin at all in that warehouse.
            /// </summary>
            public Task<BinItemDTO> GetBestBinItemAsync(long itemId, long warehouseId)
        {
            var warehouseItems = DataContext.WarehouseItem;
            var binItems = DataContext.BinItem;

            var query = warehouseItems.Join(
                binItems,
                w => w.WarehouseItemID,
                b => b.WarehouseItemID,
                (w, b) => new { w, b })
                .Where(h => h.w.ItemID == itemId && h.w.WarehouseID == warehouseId)
                .Select(h => h.b);

            return query.ProjectTo<BinItemDTO>(Mapper.ConfigurationProvider).FirstOrDefaultAsync();
        }


        /// <summary>
        /// Resolves the WarehouseItemID for an item in a given warehouse; both queries are only
        /// composed here, and just the one chosen below is sent to the database.
        /// </summary>
        public Task<long> GetWarehouseItemIdFromItemIdAsync(long itemID, long warehouseID, bool allWarehouses, long userId)
        {
            var singleWarehouseQuery =
                DataContext.WarehouseItem
                .Where(we => we.ItemID == itemID && we.WarehouseID == warehouseID)
                .Select(we => new { we.WarehouseItemID });

            // The join with BSMUserWarehouse keeps a row only when userId is linked to
            // warehouseID, so an unlinked user gets no rows.
            var multiWarehouseQuery =
                    DataContext.WarehouseItem.Join(
                                    DataContext.BSMUserWarehouse,
                                    we => we.WarehouseID,
                                    bw => bw.WarehouseID,
                                    (we, bw) => new { we, bw })
                                    .Where(h => h.we.ItemID == itemID && h.we.WarehouseID == warehouseID && h.bw.UserID == userId)
                                    .Select(h => new { h.we.WarehouseItemID });

            // When allWarehouses is false, the user-link check applies; when true, only the item
            // and warehouse ids are matched.
            if (!allWarehouses)
            {
                // Summing instead of taking the first row makes "not found or not permitted" come
                // back as 0 rather than an exception.
                var x = multiWarehouseQuery.Select(x => x.WarehouseItemID).SumAsync();

                return x;
            }
            else
            {
                var x = singleWarehouseQuery.Select(x => x.WarehouseItemID).SumAsync();

                return x;
            }

                
        }

        /// <summary>
        /// We dont have to worry about Rights/Permissions here because if dont we right i.e BinItem from the wrong warehouse Id then
        /// we wont find it and return 0 
        /// </summary>
        /// <param name="binItemID"></param>
        /// <returns></returns>
        public Task<long> GetWarehouseItemIdFromBinItemIdAsync(long binItemID)
        {
            // Sums the single column of the matching rows, so an unknown binItemID yields 0.
            var binItemQuery =
                DataContext.BinItem
                .Where(bi => bi.BinItemID == binItemID)
                .Select(bi => new { bi.WarehouseItemID });

            return binItemQuery.Select(x => x.WarehouseItemID).SumAsync();
        }

        public Task<decimal> GetBinStockLevelFromBinItemIdAsync(long binItemID)
        {
            // Groups by the bin's total of confirmed and unconfirmed stock and sums the group
            // keys; a bin with 5 confirmed and 2 unconfirmed gives 7, and an unknown id gives 0.
            var binStockQuery =
                DataContext.BinItem
                .Where(bi => bi.BinItemID == binItemID)
                .GroupBy( bi => new { Qty = bi.ConfirmedQtyInStock + bi.UnconfirmedQtyInStock })
                .Select(g => new { g.Key.Qty });

            return binStockQuery.Select(x => x.Qty).SumAsync();
        }

        public Task<decimal> GetBinStockAllocatedLevelFromBinItemIdAsync(long binItemID)
        {
            // Reads only QuantityAllocatedSOP; an unknown bin item gives 0 through the sum.
            var binStockQuery =
                DataContext.BinItem
                .Where(bi => bi.BinItemID == binItemID)
                .Select(bi => new { bi.QuantityAllocatedSOP });

            return binStockQuery.Select(x => x.QuantityAllocatedSOP).SumAsync();
        }

        /// <summary>
        /// We dont have to worry about Rights/Permissions here because an unknown WarehouseItem Id
        /// is not found and returns 0 
        /// </summary>
        /// <param name="warehouseItemId"></param>
        /// <returns></returns>
        public Task<long> GetWarehouseIdFromWarehouseItemIdAsync(long warehouseItemId)
        {
            var warehouses = DataContext.Warehouse;
            var warehouseItems = DataContext.WarehouseItem;

            // Joining through Warehouse means a warehouse item whose warehouse row is absent also
            // yields 0, the same as an unknown id.
            var warehouseQuery = warehouses
                                    .Join(
                                        warehouseItems,
                                        we => we.WarehouseID,
                                        wi => wi.WarehouseID,
                                        (we, wi) => new { we, wi })
                                        .Where(h => h.wi.WarehouseItemID == warehouseItemId)
                                        .Select(h => new { h.we.WarehouseID });

            return warehouseQuery.Select(x => x.WarehouseID).SumAsync();
        }

    }
}
