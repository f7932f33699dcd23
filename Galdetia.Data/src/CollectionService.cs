/*
 * Reads and writes collection records for sales orders: collection bays, the collection view
 * joined to despatch receipts, despatch signatures and the BSMSOCollection rows themselves. Reads
 * use AutoMapper's ProjectTo, so the DTO mapping becomes part of the query and only mapped columns
 * are fetched. Writes load rows with AsTracking, change them in memory and persist them with one
 * SaveChangesAsync call per method. The DTO-returning writes return null when SaveChangesAsync
 * reports no rows written. UpsertCollection and UpdateCollection share one merge rule: a null or
 * non-positive incoming value keeps the stored value.
 */
using AutoMapper.QueryableExtensions;
using Galdetia.Common;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Common.Exceptions;
using Galdetia.Data.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Galdetia.Data.Services
{
    public class CollectionService : BaseService
    {

        private readonly List<int> _validLineTypes = new List<int> { 0,1 };

        public CollectionService(IServiceProvider serviceProvider) : base(serviceProvider)
        { }

        /// <summary>
        /// Returns the details of all collection bays that are not deleted
        /// </summary>
        /// <returns></returns>
        public Task<List<CollectionBayDTO>> GetAllCollectionBaysAsync()
        {
            // Rows flagged Deleted are left out here, unlike the lookup by ID below.
            return DataContext.BSMCollectionBay
                .Where(x => !x.Deleted)
                .ProjectTo<CollectionBayDTO>(Mapper.ConfigurationProvider)
                .ToListAsync();
        }

        /// <summary>
        /// Returns the details of specific collection bay by id
        /// </summary>
        /// <returns></returns>
        public Task<CollectionBayDTO> GetCollectionBayByIdAsync(long id)
        {
            // Has no Deleted filter, so a deleted bay is still returned; gives null when no bay
            // has the ID.
            return DataContext.BSMCollectionBay
                .Where(b => b.ID == id)
                .ProjectTo<CollectionBayDTO>(Mapper.ConfigurationProvider)
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Tries a despatch receipt first, then falls back to searching the collection view
        /// directly with the same ID used as collection ID, sales order ID or document number.
        /// </summary>
        public async Task<CollectionDTO> GetCollectionByIdAsync(long collectionId, CollectionStatus collectionStatus)
        {
            // Matches the receipt by exact ID or by a document number equal to the ID, plain or
            // zero-padded to ten characters; the first hit wins.
            var idText = collectionId.ToString();
            // For example, 4521 gives "0000004521"; an ID already ten digits long is unchanged.
            var paddedDocumentNo = idText.PadLeft(10, '0');
            var despatchReceipt = await DataContext.SOPDespatchReceipt
                .Where(x => x.SOPDespatchReceiptID == collectionId || x.DocumentNo == idText || x.DocumentNo == paddedDocumentNo).FirstOrDefaultAsync();
            if (despatchReceipt != null)
            {
                // Because && binds tighter than ||, the status only restricts the sales order
                // match; a row whose document number equals the receipt's is accepted whatever its
                // status.
                return await DataContext.BSMSOCollectionVw
                    .Where(c => c.BSMSOCollectionStatusID == (long)collectionStatus && c.SalesOrderID == despatchReceipt.SOPOrderID
                        || c.DocumentNo == despatchReceipt.DocumentNo)
                    .ProjectTo<CollectionDTO>(Mapper.ConfigurationProvider)
                    .FirstOrDefaultAsync();
            }
            else
            {
                // Document numbers may be stored zero-padded to ten characters, so 4521 is also
                // tried as "0000004521".
                // Only the collection ID match is restricted by status; sales order ID and
                // document number matches ignore it.
                return await DataContext.BSMSOCollectionVw
                    .Where(c => (c.ID == collectionId && c.BSMSOCollectionStatusID == (long)collectionStatus)
                        || c.SalesOrderID == collectionId || c.DocumentNo == idText || c.DocumentNo == paddedDocumentNo)
                    .ProjectTo<CollectionDTO>(Mapper.ConfigurationProvider)
                    .FirstOrDefaultAsync();
            }
        }

        /// <summary>
        /// Returns a list of collections which are of that status
        /// </summary>
        public Task<List<CollectionDTO>> GetCollectionsByStatusAsync(CollectionStatus status)
        {
            // Results are sorted by customer account name, so callers get a stable alphabetical
            // list.
            return DataContext.BSMSOCollectionVw
                .Where(c => c.BSMSOCollectionStatusID == (int)status)
                .OrderBy(c => c.CustomerAccountName)
                .ProjectTo<CollectionDTO>(Mapper.ConfigurationProvider)
                .ToListAsync();
        }

        /// <summary>
        /// True when at least one signature row references this sales order.
        /// </summary>
        public async Task<bool> CheckSalesOrderHasSignature(long orderID)
        {
           int sig = await DataContext.BSMDespatchSignatures.Where(x => x.SOPOrderReturnID == orderID).CountAsync();
            return sig > 0;
        }

        /// <summary>
        /// Same check as above, keyed on the despatch receipt instead of the sales order.
        /// </summary>
        public async Task<bool> CheckDespatchHasSignature(long despatchID)
        {
            int sig = await DataContext.BSMDespatchSignatures.Where(x => x.SOPDespatchReceiptID == despatchID).CountAsync();
            return sig > 0;
        }

        /// <summary>
        /// Checks whether a sales order has a specified Collection stock item
        /// </summary>
        /// <param name="sopOrderReturnID">Sales order ID</param>
        /// <param name="collectionPrefix">Collection item prefix</param>
        public async Task<bool> DoesSalesOrderHaveCollectionStockItem(long sopOrderReturnID, string collectionPrefix)
        {
            // Counts the order's lines whose item code begins with the prefix; any count above
            // zero means true.
            var hasItem = await DataContext.SOPOrderReturnLine
                .Where(x => x.SOPOrderReturnID == sopOrderReturnID && x.ItemCode.StartsWith(collectionPrefix))
                .CountAsync() > 0;
            return hasItem;
        }

        /// <summary>
        /// Loads the row with the DTO's ID, or creates a new one when none exists, then applies the
        /// shared merge rule before saving.
        /// </summary>
        public async Task<CollectionDTO> UpsertCollection(CollectionDTO collection)
        {
            var now = await this.GetDateTimeAsync();
            var insert = false;
            // AsTracking makes the context watch the loaded row, so the property assignments below
            // are written by SaveChangesAsync.
            var update = await DataContext.BSMSOCollection.Where(c => c.ID == collection.ID).AsTracking().FirstOrDefaultAsync();

            if (update == null)
            {
                update = new BSMSOCollection();
                update.CreatedDate = now;
                insert = true;
            }

            // A null in the DTO keeps the stored value, so these fields cannot be cleared to null
            // through this method; on insert the stored value is the new entity's default.
            update.BSMCollectionBayID = collection.BSMCollectionBayID ?? update.BSMCollectionBayID;
            update.BSMSOCollectionStatusID = collection.BSMSOCollectionStatusID ?? update.BSMSOCollectionStatusID;
            // A parcel count of 0 or less keeps the stored count; 3 replaces it.
            update.NumberOfParcels = collection.NumberOfParcels > 0 ? collection.NumberOfParcels : update.NumberOfParcels;
            update.PrintedName = collection.PrintedName ?? update.PrintedName;
            update.Signature = collection.Signature ?? update.Signature;
            update.DespatchReceiptID = collection.DespatchReceiptID ?? update.DespatchReceiptID;
            update.SalesOrderID = collection.SalesOrderID ?? update.SalesOrderID;
            update.SOPDespatchReceiptID = collection.SOPDespatchReceiptID ?? update.SOPDespatchReceiptID;
            // CollectedDate is overwritten on every call, not only when the status changes.
            update.CollectedDate = now;
            update.LastUpdated = now;

            // Only a new entity needs Add; an existing tracked row is saved through change
            // tracking.
            if (insert)
            {
                DataContext.BSMSOCollection.Add(update);
            }

            var result = await DataContext.SaveChangesAsync() > 0;

            if (result)
            {
                // Mapping after the save lets the DTO carry any key the database generated for an
                // inserted row.
                return Mapper.Map<CollectionDTO>(update);
            }

            return null;
        }

        /// <summary>
        /// Updates specified collection
        /// </summary>
        public async Task<CollectionDTO> UpdateCollection(CollectionDTO collection)
        {
            // Finds the view row whose delivery note equals the document number.
            var sop = await DataContext.BSMSOCollectionVw.Where(c => c.DeliveryNote == collection.DocumentNo).AsTracking().FirstOrDefaultAsync();
            BSMSOCollection updated;
            // When the document number matches a view row, a missing ID can still be resolved
            // through that row's sales order.
            if (sop != null)
            {
                // The row with the given ID is updated; the sales order from the view is the
                // fallback when no row has that ID.
                updated = await DataContext.BSMSOCollection.Where(c => c.ID == collection.ID).AsTracking().FirstOrDefaultAsync()
                    ?? await DataContext.BSMSOCollection.Where(c => c.SalesOrderID == sop.SalesOrderID).AsTracking().FirstOrDefaultAsync();
                // Neither the ID nor the sales order found a row.
                if (updated == null)
                {
                    throw new EntityNotFoundException($"Couldn't locate Collection for ID {collection.ID}");
                }
                    
            }
            else
            {
                // Without a view match, only the exact ID is tried.
                updated = await DataContext.BSMSOCollection.Where(c => c.ID == collection.ID).AsTracking().FirstOrDefaultAsync();
                if (updated == null)
                {
                    throw new EntityNotFoundException($"Couldn't locate Collection for ID {collection.ID}");
                }
            }

            // Taken after the lookups so CollectedDate and LastUpdated reflect the time of the
            // update itself.
            var now = await this.GetDateTimeAsync();

            // Same merge rule as UpsertCollection: null or non-positive incoming values keep what
            // is stored.
            updated.BSMCollectionBayID = collection.BSMCollectionBayID ?? updated.BSMCollectionBayID;
            updated.BSMSOCollectionStatusID = collection.BSMSOCollectionStatusID ?? updated.BSMSOCollectionStatusID;
            updated.NumberOfParcels = collection.NumberOfParcels > 0 ? collection.NumberOfParcels : updated.NumberOfParcels;
            updated.PrintedName = collection.PrintedName ?? updated.PrintedName;
            updated.Signature = collection.Signature ?? updated.Signature;
            updated.DespatchReceiptID = collection.DespatchReceiptID ?? updated.DespatchReceiptID;
            updated.SalesOrderID = collection.SalesOrderID ?? updated.SalesOrderID;
            updated.SOPDespatchReceiptID = collection.SOPDespatchReceiptID ?? updated.SOPDespatchReceiptID;
            updated.CollectedDate = now;
            updated.LastUpdated = now;

            // A null return means the save wrote no rows; a missing row has already thrown above.
            var result = await DataContext.SaveChangesAsync() > 0;

            if (result)
            {
                return Mapper.Map<CollectionDTO>(updated);
            }

            return null;
        }
        /// <summary>
        /// Creates or updates orders collection bay
        /// </summary>
        /// <returns></returns>
        public async Task<int> UpsertOrdersCollectionBayAsync(SOCollectionBayParamsDTO param)
        {
            // Loads tracked collection rows for every requested sales order in one query; orders
            // with no row are handled further down.
            var orders = await DataContext.BSMSOCollection
                .Where(o => param.SOPOrderReturnIds.Contains(o.SalesOrderID))
                .AsTracking().ToListAsync();

            //retrieves the default status, the one with the lowest id
            var defaultStatus = await DataContext.BSMSOCollectionStatus
                   .Select(s => s.ID)
                   .OrderBy(s => s)
                   .FirstOrDefaultAsync();

            // Orders that already have a collection are updated; the remaining orders get a new
            // row.
            if (orders.Any())
            {
                // this updates the collections bay in the orders
                orders.ForEach(o => { o.BSMCollectionBayID = param.CollectionBayId; o.BSMSOCollectionStatusID = defaultStatus; o.LastUpdated = System.DateTime.Now; });
            }
            // Checked in memory against the loaded rows; true when at least one requested order
            // has no collection yet.
            if (param.SOPOrderReturnIds.Any(id => !orders.Any(o => o.SalesOrderID == id)))
            {
                // New rows are made for orders without a collection; duplicate IDs
                // in the list give duplicate rows.
                var collections = param.SOPOrderReturnIds.Where(id => !orders.Any(o => o.SalesOrderID == id)).Select(id =>
                    new BSMSOCollection
                    {
                        SalesOrderID = id,
                        BSMCollectionBayID = param.CollectionBayId,
                        BSMSOCollectionStatusID = defaultStatus,
                        PreparedBy = param.PreparedBy,
                        NumberOfParcels = param.NumberOfParcels,
                        CreatedDate = System.DateTime.Now,
                        LastUpdated = System.DateTime.Now
                    });

                // The Select is lazy and is enumerated here, so each new entity is created once,
                // when AddRange adds it to the context.
                DataContext.BSMSOCollection.AddRange(collections);
            }

            // Returns the total count of rows written, updates and inserts together; 0 means
            // nothing changed.
            return await DataContext.SaveChangesAsync();
        }

        /// <summary>
        /// Inserts one signature row; a null DTO returns null without touching the database.
        /// </summary>
        public async Task<DespatchSignatureDTO> InsertDespatchSignature(DespatchSignatureDTO ds)
        {
            if (ds != null)
            {
                var re = new BSMDespatchSignatures
                {
                    SOPOrderReturnID = ds.SOPOrderReturnID,
                    Signature = ds.Signature,
                    PrintedName = ds.PrintedName,
                    SOPDespatchReceiptID = ds.SOPDespatchReceiptID
                };
                DataContext.BSMDespatchSignatures.Add(re);
                var result = await DataContext.SaveChangesAsync() > 0;
                if (result)
                {
                    // Returns the caller's DTO unchanged, so a key generated for the new row is
                    // not copied back into it.
                    return ds;
                }
            }
            return null;
        }

        /// <summary>
        /// Always inserts a new collection row with status PendingCollection; it does not look for
        /// an existing row for the same sales order.
        /// </summary>
        public async Task<SetCollectionDTO> SetOrderForCollection(SetCollectionDTO collection)
        {
            // Uses the local clock, not GetDateTimeAsync, for both timestamps.
            var now = DateTime.Now;
            var collect = new BSMSOCollection
            {
                BSMSOCollectionStatusID = (long)CollectionStatus.PendingCollection,
                CreatedDate = now,
                LastUpdated = now,
                SalesOrderID = Convert.ToInt64(collection.SalesOrderId),
                NumberOfParcels = collection.NumberOfParcels,
                BSMCollectionBayID = collection.CollectionBayId,
                PreparedBy = collection.UserName
            };

            DataContext.BSMSOCollection.Add(collect);
            // True when the insert wrote at least one row; otherwise the method returns null.
            var result = await DataContext.SaveChangesAsync() > 0;
            if (result)
            {
                return collection;
            }
            return null;

        }


    }
}
