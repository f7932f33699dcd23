using AutoMapper.QueryableExtensions;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Common.Exceptions;
using Galdetia.Data.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Galdetia.Data.Services {

    public class TransactionService : BaseService {

        #region Ctor
        private readonly SplitStickerTransactionService _splitStickerSvc;

        public TransactionService(IServiceProvider serviceProvider) : base(serviceProvider) {
            _splitStickerSvc = new SplitStickerTransactionService(serviceProvider);
        }
        #endregion

        /// <summary>
        /// A null SalesOrderID is compared as 0, so an order ID of 0 in the array would also match
        /// rows that have no sales order.
        /// </summary>
        public Task<List<TransactionDTO>> GetTransactionsBySalesOrderIdsAsync(long[] salesOrdersIds) =>
            DataContext.BSMTransaction.Where(t => !t.Deleted && !t.HasError && !t.Archived && salesOrdersIds.Contains(t.SalesOrderID ?? 0)).ProjectTo<TransactionDTO>(Mapper.ConfigurationProvider).ToListAsync();

        #region SalesOrder Serivce
        /// <summary>
        /// Only unconfirmed picks are soft-deleted. Confirmed rows are left untouched, and rows
        /// already deleted are matched again harmlessly.
        /// </summary>
        public async Task<int> DeleteUnconfirmedSalesOrderPicks(long salesOrdersId) {
            var trans = await DataContext.BSMTransaction.AsTracking().Where(t => t.SalesOrderID == salesOrdersId && !t.Confirmed).ToListAsync();
            // Soft delete transactions
            trans.ForEach(x => x.Deleted = true);
            // Returns the number of rows EF reports as changed, which can be lower than the number
            // matched when some were already deleted.
            return await DataContext.SaveChangesAsync();
        }

        public Task<List<TransactionDTO>> GetTransactionsBySalesOrderIdAsync(long salesOrdersId) =>
            DataContext.BSMTransaction.Where(t => !t.Deleted && !t.HasError && !t.Archived && t.SalesOrderID == salesOrdersId).ProjectTo<TransactionDTO>(Mapper.ConfigurationProvider).ToListAsync();

        /// <summary>
        /// Only open transactions are matched: not deleted, posted, errored or archived, as in the
        /// lookup below, so a confirmed row keeps its quantity. A missing row yields null, which
        /// callers treat as 0.
        /// </summary>
        private Task<decimal?> GetTransactionQuantityByTIDAsync(long tId) =>
            DataContext.BSMTransaction.Where(t => !t.Deleted && !t.Posted && !t.HasError && !t.Archived && t.ID == tId).Select(t => t.Quantity).FirstOrDefaultAsync();

        /// <summary>
        /// Returns the first matching open transaction for an allocation line and batch, or null
        /// when none exists. A confirmed transaction can match.
        /// </summary>
        private async Task<long?> GetTIDBySOPAllocationIdAndBatchRefAsync(long sopAllocationLineID, string batchReference) {
            var result = await DataContext.BSMTransaction.FirstOrDefaultAsync(t => !t.Deleted && !t.Posted && !t.HasError && !t.Archived && t.SOPAllocationLineID == sopAllocationLineID && t.BatchReference == batchReference);
            return result?.ID;
        }

        #endregion

        #region Batch Services

        /// <summary>
        /// Includes deleted transactions, unlike GetBatchActivityAsync. The inner join drops any
        /// transaction whose stock item has no match.
        /// </summary>
        public Task<List<TransactionStockItemDTO>> GetBatchAsync(String batchReference) =>
            DataContext.BSMTransaction
                                   .Join(DataContext.StockItem, t => t.StockItemID, s => s.ItemID, (t, s) => new { t, s })
                                   .Where(h => h.t.BatchReference == batchReference).Select(h => new TransactionStockItemDTO {
                                       Code = h.s.Code,
                                       Name = h.s.Name,
                                       Quantity = h.t.Quantity,
                                       BinItemId = h.t.BinItemID
                                   }).ToListAsync();

        public Task<List<TransactionActivityDTO>> GetBatchActivityAsync(String batchReference) =>
            DataContext.BSMTransaction
                                   .Join(DataContext.StockItem, t => t.StockItemID, s => s.ItemID, (t, s) => new { t, s })
                                   .Where(h => h.t.BatchReference == batchReference && !h.t.Deleted).Select(h => new TransactionActivityDTO {
                                       ID = h.t.ID,
                                       Code = h.s.Code,
                                       Name = h.s.Name,
                                       Quantity = h.t.Quantity,
                                       BinItemId = h.t.BinItemID
                                   }).ToListAsync();

        /// <summary>
        /// Get the non-deleted stock item lines of a batch as a queryable for paged grid requests.
        /// </summary>
        /// <param name="batchReference">batch reference</param>
        public IQueryable<TransactionStockItemDTO> GetBatchPagedAsync(String batchReference) {
            // Excludes deleted lines. Nothing is executed here; the caller applies paging and
            // sorting before the query runs.
            return DataContext.BSMTransaction
                                   .Join(DataContext.StockItem, t => t.StockItemID, s => s.ItemID, (t, s) => new { t, s })
                                   .Where(h => h.t.BatchReference == batchReference && !h.t.Deleted).Select(h => new TransactionStockItemDTO {
                                       Code = h.s.Code,
                                       Name = h.s.Name,
                                       Quantity = h.t.Quantity,
                                       BinItemId = h.t.BinItemID
                                   }).ProjectTo<TransactionStockItemDTO>(Mapper.ConfigurationProvider);
        }

        /// <summary>
        /// Get the activity lines of a batch as a queryable for paged grid requests.
        /// </summary>
        /// <param name="batchReference">batch reference</param>
        public IQueryable<TransactionActivityDTO> GetBatchActivityPagedAsync(String batchReference) {
            // Deleted lines are not filtered out here, unlike GetBatchActivityAsync.
            return DataContext.BSMTransaction
                                   .Join(DataContext.StockItem, t => t.StockItemID, s => s.ItemID, (t, s) => new { t, s })
                                   .Where(h => h.t.BatchReference == batchReference).Select(h => new TransactionActivityDTO {
                                       ID = h.t.ID,
                                       Code = h.s.Code,
                                       Name = h.s.Name,
                                       Quantity = h.t.Quantity,
                                       BinItemId = h.t.BinItemID
                                   }).ProjectTo<TransactionActivityDTO>(Mapper.ConfigurationProvider);
        }

        #endregion

        public Task<List<SOLineDTO>> GetSOPickedItemsBySalesOrderIdAsync(long[] orderIds) {
            // Sync transactions count as picked only once confirmed, while allocation transactions
            // count from the moment they are created. Null IDs are compared as 0.
            var transactions = DataContext.BSMTransaction.Where(t =>
                !t.Posted
                && !t.Deleted
                && !t.HasError
                && !t.Archived
                && orderIds.Contains(t.SalesOrderID ?? 0)
                && (
                    ((t.TransactionTypeID ?? 0) == (long)TransactionType.SalesOrderAllocation)
                    || (((t.TransactionTypeID ?? 0) == (long)TransactionType.Synchronisation) && t.Confirmed)
                )
            );

            // Null IDs and quantities are returned as 0 so the DTO never carries nulls.
            return transactions.Select(x => new SOLineDTO {
                BinItemID = x.BinItemID ?? 0,
                SOPOrderReturnLineID = x.SalesOrderLineID ?? 0,
                ItemID = x.StockItemID ?? 0,
                QuantityPicked = x.Quantity ?? 0,
                SOPAllocationLineID = x.SOPAllocationLineID ?? 0
            }).ToListAsync();
        }
        #region Search RF Device

        /// <summary>
        /// Return SOLine related transactions which are not posted, not deleted, not archived and haven't any error.
        /// </summary>
        /// <param name="lineId">Line id</param>
        public Task<List<TransactionDTO>> GetTransactionsByLineIdAsync(long lineId) {
            return DataContext.BSMTransaction.Where(t =>
                !t.Posted
                && !t.Deleted
                && !t.HasError
                && !t.Archived
                && t.SalesOrderLineID == lineId
                && t.TransactionTypeID == (long)TransactionType.SalesOrderAllocation
            )
            .ProjectTo<TransactionDTO>(Mapper.ConfigurationProvider)
            .ToListAsync();
        }

        /// <summary>
        /// Return SOLine related transactions of a bin item which are not posted, not deleted, not archived and haven't any error.
        /// </summary>
        /// <param name="lineId">Line id</param>
        /// <param name="binItemId">binItem id</param>
        public Task<List<TransactionDTO>> GetTransactionsByLineIdBinItemIDAsync(long lineId, long binItemId) {
            return DataContext.BSMTransaction.Where(t =>
                !t.Posted
                && !t.Deleted
                && !t.HasError
                && !t.Archived
                && t.SalesOrderLineID == lineId
                && t.BinItemID == binItemId
                && t.TransactionTypeID == (long)TransactionType.SalesOrderAllocation
            )
            .ProjectTo<TransactionDTO>(Mapper.ConfigurationProvider)
            .ToListAsync();
        }

        /// <summary>
        /// Task<decimal> GetNonPostedPickedQuantityByLineIdsAsync : Get the non-posted picked quantity of given lines and binItem.
        /// </summary>
        /// <param name="lineIds">ids of the lines</param>
        /// <param name="binItemId">binItem id</param>
        /// <returns>picked quantiy</returns>
        public Task<decimal> GetNonPostedPickedQuantityByLineIdsAsync(long[] lineIds, long binItemId) {
            // Returns 0 when nothing matches, since SumAsync over no rows gives zero and null
            // quantities count as 0.
            return DataContext.BSMTransaction.Where(t =>
                !t.Posted
                && !t.Deleted
                && !t.HasError
                && !t.Archived
                && lineIds.Contains(t.SalesOrderLineID.GetValueOrDefault())
                && t.TransactionTypeID == (long)TransactionType.SalesOrderAllocation
                && t.BinItemID == binItemId
            )
            .SumAsync(x => x.Quantity.GetValueOrDefault());
        }

        #endregion

        #region Create RF

        /// <summary>
        /// Task<int> ClearOutByBinItemIdAndBatchReferenceAsync : Clear traceable transactions by batchReference and binItem id
        /// </summary>
        /// <param name="binItemId">id of the bin item</param>
        /// <param name="batchReference">traceability id</param>
        /// <returns>effected rows</returns>
        private async Task<int> ClearOutByBinItemIdAndBatchReferenceAsync(long binItemId, string batchReference) {
            // Kept as an unexecuted query so it becomes a subquery of the traceable lookup below,
            // keeping everything in one database round trip.
            var transIds = DataContext.BSMTransaction.Where(t => t.BatchReference == batchReference
                && t.BinItemID == binItemId
            ).Select(t => t.ID);

            // Need to delete traceable transactions before deleting the bsm transactions
            // to avoid foreign key constraints
            var traces = await DataContext.BSMTraceableTransaction.Where(tt => transIds.Contains(tt.BSMTransactionID.GetValueOrDefault(0))).ToListAsync();
            // Traceable rows are removed physically, not soft-deleted, because the parent
            // transactions are removed physically straight after.
            DataContext.BSMTraceableTransaction.RemoveRange(traces);

            // This save must happen before the parent rows are removed, so the child rows are gone
            // by the time the foreign key is checked.
            return await DataContext.SaveChangesAsync();
        }

        /// <summary>
        /// Task<int> ClearOutByPOLineIDAndBatchReferenceAsync : Clear traceable transactions by batchReference and purchase order line id
        /// </summary>
        /// <param name="poLineID">id of the purchase order line</param>
        /// <param name="batchReference">traceability id</param>
        /// <returns>effected rows</returns>
        private async Task<int> ClearOutByPOLineIDAndBatchReferenceAsync(long poLineID, string batchReference) {
            // get all current transactions based on PO line id, batch reference
            var transIds = DataContext.BSMTransaction.Where(t => t.BatchReference == batchReference
                && t.PurchaseOrderLineID == poLineID
            ).Select(t => t.ID);

            // Need to delete traceable transactions before deleting the bsm transactions
            // to avoid foreign key constraints
            var traces = await DataContext.BSMTraceableTransaction.Where(tt => transIds.Contains(tt.BSMTransactionID.GetValueOrDefault(0))).ToListAsync();
            DataContext.BSMTraceableTransaction.RemoveRange(traces);

            return await DataContext.SaveChangesAsync();
        }



        /// <summary>
        /// Task<int> GetNumberOfLinesByBatchAsync : Get number of Transactions by batch_reference
        /// </summary>
        /// <param name="batchReference">selected traceability id from device</param>
        /// <returns>Result in number of transactions</returns>
        public async Task<int> GetNumberOfLinesByBatchAsync(String batchReference) {
            // Counts only lines that are neither deleted nor confirmed; the IDs are loaded into
            // memory just to be counted.
            var transactions = await DataContext.BSMTransaction.Where(t => t.BatchReference == batchReference && !t.Deleted && !t.Confirmed).Select(t => t.ID).ToListAsync();
            return transactions.Count;
        }

        /// <summary>
        /// Task<int> ClearOutDeviceTransactionsAsync : Clear transactions by batchReference and binItem id
        /// </summary>
        /// <param name="binItemId">id of the bin item</param>
        /// <param name="batchReference">traceability id</param>
        /// <returns>effected rows</returns>
        public async Task<int> ClearOutDeviceTransactionsAsync(long binItemId, string batchReference) {
            // Need to remove the traceable transactions before deleting the bsm transactions
            // to avoid foreign key constraints
            await ClearOutByBinItemIdAndBatchReferenceAsync(binItemId, batchReference);

            //get all current transactions based on Bin ID, batch reference
            var currentTrans = await DataContext.BSMTransaction.Where(t => t.BatchReference == batchReference && t.BinItemID == binItemId).ToListAsync();
            // Hard delete of every transaction for the bin item and batch, regardless of its
            // posted, confirmed or deleted state.
            DataContext.BSMTransaction.RemoveRange(currentTrans);

            return await DataContext.SaveChangesAsync();
        }

        /// <summary>
        /// Task<int> ClearOutDevicePOTransactionsAsync : Clear transactions by batchReference and purchase order line id
        /// </summary>
        /// <param name="poLineId">id of the purchase order line</param>
        /// <param name="batchReference">traceability id</param>
        /// <returns>effected rows</returns>
        public async Task<int> ClearOutDevicePOTransactionsAsync(long poLineId, string batchReference) {
            // Need to remove the traceable transactions before deleting the bsm transactions
            // to avoid foreign key constraints
            await ClearOutByPOLineIDAndBatchReferenceAsync(poLineId, batchReference);

            //get all current transactions based on PO line id, batch reference
            var currentTrans = await DataContext.BSMTransaction.Where(t => t.BatchReference == batchReference && t.PurchaseOrderLineID == poLineId).ToListAsync();
            // Hard delete of every transaction for the purchase order line and batch, whatever its
            // state.
            DataContext.BSMTransaction.RemoveRange(currentTrans);

            return await DataContext.SaveChangesAsync();
        }


        /// <summary>
        /// Create a new transaction
        /// </summary>
        /// <param name="tran">Tran dto</param>
        /// <returns>Created transaction dto</returns>
        public async Task<TransactionDTO> InsertAsync(TransactionDTO tran) {

            var currentDate = await GetDateTimeAsync();
            // An empty or null reference defaults to the database-side date from GetDateTimeAsync,
            // formatted with the current culture's short date pattern.
            tran.Reference = string.IsNullOrEmpty(tran.Reference) ? currentDate.ToShortDateString() : tran.Reference;
            // Lot number and new bin are stored as empty strings, never null.
            tran.LotNumber = tran.LotNumber ?? string.Empty;
            tran.NewBin = tran.NewBin ?? string.Empty;

            bool insertSplitStockTransaction = false;
            // The service is wrapped in Lazy, but the instance is created immediately, so
            // construction cost is paid even when no sticker is involved.
            var splitStickerTranSvc = new Lazy<SplitStickerTransactionService>(new SplitStickerTransactionService(this._serviceProvider));

            // A split-sticker scan is merged into the open transaction for the same allocation
            // line and batch instead of creating a new row. A new row is created only when no such
            // transaction exists yet.
            if (tran.BSMSplitStockStickerID != null) {
                // The lookup ignores deleted, posted, errored and archived rows, so a scan never
                // adds quantity to a transaction that has already been posted.
                var transactionId = await GetTIDBySOPAllocationIdAndBatchRefAsync(tran.SOPAllocationLineID, tran.BatchReference);

                //TID exits
                if (transactionId != null) {
                    decimal oldQty = 0;

                    // Get existing split sticker transaction for given TID
                    var existingSplitStickerTransaction = await splitStickerTranSvc.Value.GetSplitStickerTransactionAsync(tran.BSMSplitStockStickerID.Value, tran.BatchReference);

                    // if no match exists for TID and sticker, add new record
                    // else update existing record with the new quantity.
                    if (existingSplitStickerTransaction == null)
                        await splitStickerTranSvc.Value.InsertAsync(transactionId.Value, tran.BSMSplitStockStickerID.Value, tran.BatchReference, tran.Quantity, tran.SalesOrderLineID, tran.SOPAllocationLineID);
                    else {
                        // Capture the sticker's previous quantity before the update overwrites it;
                        // it is subtracted below so only the change is applied to the parent
                        // transaction.
                        oldQty = existingSplitStickerTransaction.Quantity;
                        await splitStickerTranSvc.Value.UpdateAsync(transactionId.Value, tran.BSMSplitStockStickerID.Value, tran.BatchReference, tran.Quantity, tran.SalesOrderLineID, tran.SOPAllocationLineID);
                    }

                    // Update quantity in BSMTransaction for given TID
                    // Get Existing qty
                    var existingQty = await GetTransactionQuantityByTIDAsync(transactionId.Value);
                    // existing qty - old qty + new qty
                    var newQty = (existingQty ?? 0.0M) - oldQty + tran.Quantity;

                    await UpdateTransactionQuantityAsync(transactionId.Value, newQty);

                    // Only the ID is returned on this path; callers must not rely on other fields
                    // of the result when a sticker was merged.
                    return new TransactionDTO { ID = transactionId.Value };
                }
                else
                    // Split sticker transaction is not exists.
                    insertSplitStockTransaction = true;
            }

            var newTrans = Mapper.Map<BSMTransaction>(tran); // Map tran dto to bsmTransaction
            // ExpDate is stored as text in the form "Jan 05 2024 3:07PM", built from the same
            // database time used for the reference.
            newTrans.ExpDate = currentDate.ToString("MMM dd yyyy h:mmtt"); // Set expired date
            DataContext.BSMTransaction.Add(newTrans);
            // Saving here populates newTrans.ID, which the split-sticker insert relies on.
            await DataContext.SaveChangesAsync();

            if (insertSplitStockTransaction)
                await splitStickerTranSvc.Value.InsertAsync(newTrans.ID, tran.BSMSplitStockStickerID.Value, tran.BatchReference, tran.Quantity, tran.SalesOrderLineID, tran.SOPAllocationLineID);

            return Mapper.Map<TransactionDTO>(newTrans);
        }

        /// <summary>
        /// Insert a list of transactions.
        /// </summary>
        /// <param name="transactions">transactions to insert</param>
        public async Task<List<TransactionDTO>> InsertListAsync(List<TransactionDTO> transactions) {
            var result = new List<TransactionDTO>();
            // Inserts run one by one in order because each call may merge into a transaction that
            // an earlier item in the same list created.
            foreach (var transaction in transactions) {
                var insertResult = await InsertAsync(transaction);
                if (insertResult != null)
                    result.Add(insertResult);
            }

            return result;
        }

        /// <summary>
        /// Insert or update transaction.
        /// </summary>
        /// <param name="trans">transaction dto</param>
        public async Task<TransactionDTO> UpsertTransaction(TransactionDTO trans) {
            // Matches on bin item and batch only, including deleted or posted rows, and updates
            // only the quantity of the first match.
            var lookupResult = DataContext.BSMTransaction
                .AsTracking()
                .Where(o => trans.BinItemID == o.BinItemID && trans.BatchReference == o.BatchReference).FirstOrDefault();

            if (lookupResult != null) {
                lookupResult.Quantity = trans.Quantity;
            }
            else {
                var newTrans = Mapper.Map<BSMTransaction>(trans);
                DataContext.BSMTransaction.Add(newTrans);
            }

            var success = await DataContext.SaveChangesAsync() > 0;
            // Returns the input DTO rather than the saved entity, so a newly generated ID is not
            // reported. It returns null when nothing changed, including when the quantity was
            // already equal.
            return success ? Mapper.Map<TransactionDTO>(trans) : null;
        }

        /// <summary>
        /// Insert or update transaction.
        /// </summary>
        /// <param name="trans">transaction dto</param>
        public async Task<TransactionDTO> UpsertPOLineTransaction(TransactionDTO trans) {
            // Same upsert as above, but keyed on purchase order line and batch.
            var lookupResult = DataContext.BSMTransaction
                .AsTracking()
                .Where(o => trans.PurchaseOrderLineID == o.PurchaseOrderLineID && trans.BatchReference == o.BatchReference).FirstOrDefault();

            if (lookupResult != null) {
                lookupResult.Quantity = trans.Quantity;
            }
            else {
                var newTrans = Mapper.Map<BSMTransaction>(trans);
                DataContext.BSMTransaction.Add(newTrans);
            }

            var success = await DataContext.SaveChangesAsync() > 0;
            return success ? Mapper.Map<TransactionDTO>(trans) : null;
        }

        /// <summary>
        /// Insert or update the transaction list.
        /// </summary>
        /// <param name="transactions">transactions to insert or update</param>
        public async Task<List<TransactionDTO>> UpsertListAsync(List<TransactionDTO> transactions) {
            // Rows with a null or zero ID are treated as new and inserted.
            var insertList = transactions.AsQueryable().Where(t => t.ID == null || t.ID == 0).ProjectTo<BSMTransaction>(Mapper.ConfigurationProvider).ToList();
            // The in-memory ID list is sent to the database; rows whose IDs are not found are
            // silently ignored.
            var updateList = await DataContext.BSMTransaction.AsTracking().Where(t => transactions.Select(tx => tx.ID).Contains(t.ID)).ToListAsync();
            var upsertedList = new List<BSMTransaction>();

            // Update transactions
            if (updateList.Any()) {
                foreach (var tx in updateList) {
                    var trans = transactions.FirstOrDefault(t => t.ID == tx.ID);
                    if (trans != null) {
                        // A zero quantity or stock level in the input means "leave unchanged", so
                        // these fields can never be set to zero here. A null shortfall likewise
                        // keeps the existing value.
                        tx.Quantity = trans.Quantity == Decimal.Zero ? tx.Quantity : trans.Quantity;
                        tx.ShortFall = trans.ShortFall ?? tx.ShortFall; // ShortFall
                        tx.StockLevel = trans.StockLevel == Decimal.Zero ? tx.StockLevel : trans.StockLevel;
                    }
                }
                upsertedList.AddRange(updateList);
            }

            // Insert transactions
            if (insertList.Any()) {
                DataContext.BSMTransaction.AddRange(insertList);
                upsertedList.AddRange(insertList);
            }

            var success = await DataContext.SaveChangesAsync() > 0;
            // Returns null when SaveChangesAsync reports no changes, for example when every update
            // matched existing values and there were no inserts.
            return success ? Mapper.Map<List<TransactionDTO>>(upsertedList) : null;
        }

        /// <summary>
        /// Delete a list of transactions based on the soline id.
        /// </summary>
        /// <param name="soLineId">sales order line id</param>
        /// <param name="binItemId">binItem id</param>
        /// <returns>deleted count</returns>
        public async Task<int> ReversePickAsync(long soLineId, long binItemId) {
            // ToListAsync returns an empty list rather than null, so when nothing matches no
            // exception is thrown and 0 is returned.
            var outList = await DataContext.BSMTransaction.AsTracking().Where(t => t.SalesOrderLineID == soLineId && t.BinItemID == binItemId).ToListAsync();

            if (outList == null) {
                throw new EntityNotFoundException($"Couldn't locate transaction for line ID {soLineId}");
            }

            foreach (BSMTransaction x in outList) { // Soft delete
                x.Deleted = true;
            }

            return await DataContext.SaveChangesAsync();
        }

        /// <summary>
        /// Delete a list of transactions based on the soline ids.
        /// </summary>
        /// <param name="lineIds">sales order line ids</param>
        /// <param name="binItemId">binItem id</param>
        /// <returns>deleted count</returns>
        public async Task<int> ReversePicksAsync(long[] lineIds, long binItemId) {
            // A null SalesOrderLineID is compared as 0.
            var outList = await DataContext.BSMTransaction.AsTracking().Where(t => lineIds.Contains(t.SalesOrderLineID.GetValueOrDefault()) && t.BinItemID == binItemId).ToListAsync();

            outList.ForEach(x => x.Deleted = true);

            return await DataContext.SaveChangesAsync();
        }

        private async Task<int> UpdateTransactionQuantityAsync(long tId, decimal quantity) {
            // FirstAsync throws when the ID is missing. Callers pass an ID they have just looked
            // up.
            var tran = await DataContext.BSMTransaction.AsTracking().FirstAsync(t => t.ID == tId);
            tran.Quantity = quantity;
            return await DataContext.SaveChangesAsync();
        }

        #endregion

        #region Update Services

        /// <summary>
        /// Update batch transactions confirmed state
        /// </summary>
        /// <param name="batchReference">batch reference</param>
        /// <param name="confirmed">new value of confirmed</param>
        /// <returns>updated rows count</returns>
        public async Task<int> UpdateBatchAsync(String batchReference, Boolean confirmed, Boolean deleted = false) {
            //update all transactions in a batch to the new confirmed value
            var transactions = await DataContext.BSMTransaction.AsTracking().Where(t => t.BatchReference == batchReference && t.Deleted == deleted).ToListAsync();

            foreach (var transaction in transactions) {
                transaction.Confirmed = confirmed;
            }

            return await DataContext.SaveChangesAsync();
        }

        /// <summary>
        /// Update multiple batches transactions confirmed state
        /// </summary>
        /// <param name="batchReferences">batch references</param>
        /// <param name="confirmed">new value of confirmed</param>
        /// <returns>updated rows count</returns>
        public async Task<int> UpdateBatchesAsync(List<String> batchReferences, Boolean confirmed, Boolean deleted = false) {
            //update all transactions in a batch to the new confirmed value
            var transactions = await DataContext.BSMTransaction.AsTracking().Where(t => batchReferences.Contains(t.BatchReference) && t.Deleted == deleted).ToListAsync();

            foreach (var transaction in transactions) {
                transaction.Confirmed = confirmed;
            }

            return await DataContext.SaveChangesAsync();
        }

        /// <summary>
        /// Update batch transactions collection date, internal area and analysis id
        /// </summary>
        /// <param name="batchReference">batch reference</param>
        /// <param name="transactionDate">new collection date</param>
        /// <param name="internalAreaId">new internal area id</param>
        /// <param name="analysisId">new analysis id</param>
        /// <returns>updated rows count</returns>
        public async Task<int> UpdateBatchDetailsAsync(String batchReference, DateTime transactionDate, long internalAreaId, long? analysisId) {
            //update all transactions in a batch to the new collection date, internal area and analysis id
            var transactions = await DataContext.BSMTransaction.AsTracking().Where(t => t.BatchReference == batchReference).ToListAsync();
            foreach (var transaction in transactions) {
                transaction.TransactionDate = transactionDate;
                transaction.InternalAreaID = internalAreaId;
                transaction.AnalysisID = analysisId;
            }

            return await DataContext.SaveChangesAsync();
        }

        #endregion

        #region Delete

        /// <summary>
        /// Batch Delete
        /// </summary>
        /// <param name="batchReferences">batch references</param>
        /// <exception cref="Exception">throw when error occurres</exception>
        /// <returns>Update rows count</returns>
        public async Task<int> DeleteBatchesAsync(String[] batchReferences) {
            // Batches are deleted one at a time. Each DeleteBatchAsync saves several times, so a
            // failure part way leaves the earlier batches deleted.
            int rowsAffected = 0;
            foreach (String batchReference in batchReferences) {
                rowsAffected += await DeleteBatchAsync(batchReference);
            }
            return rowsAffected;
        }

        public async Task<int> DeleteBatchByIDAsync(long id) {
            var sstSvc = new SplitStickerTransactionService(_serviceProvider); // Create Instance
            // Order matters: traceables are soft-deleted first, then sticker pending quantities
            // are reset, and only then are the sticker rows removed. Deleting the stickers first
            // would leave nothing to reset from.
            await DeleteTraceableTransactionByTranID(id);
            await sstSvc.ResetSplitStickerPendingQtyByIDAsync(id);
            await sstSvc.DeleteSplitStickerTransactionsByID(id);
            // Soft delete; the row stays for history and the count includes the earlier saves only
            // through the database changes.
            var currentTrans = await DataContext.BSMTransaction.AsTracking().Where(t => t.ID == id).ToListAsync();
            currentTrans.ForEach(x => x.Deleted = true); // Soft delete
            return await DataContext.SaveChangesAsync();
        }

        /// <summary>
        /// Batch Delete
        /// </summary>
        /// <param name="batchReference">reference string for transactions</param>
        /// <exception cref="Exception">throw when error occurres</exception>
        public async Task<int> DeleteBatchAsync(String batchReference) {
            var sstSvc = new SplitStickerTransactionService(_serviceProvider); // Create Instance
            int rowsAffected = 0;
            // Each step saves separately, so the returned total adds up the changes from all four
            // saves.
            rowsAffected += await DeleteTraceableTransactionByBatchReferenceAsync(batchReference);
            rowsAffected += await sstSvc.ResetSplitStickerPendingQtyAsync(batchReference);
            rowsAffected += await sstSvc.DeleteSplitStickerTransactions(batchReference);
            // All rows of the batch are marked deleted, including ones already posted.
            var currentTrans = await DataContext.BSMTransaction.AsTracking().Where(t => t.BatchReference == batchReference).ToListAsync();
            currentTrans.ForEach(x => x.Deleted = true); // Soft delete
            rowsAffected += await DataContext.SaveChangesAsync();
            return rowsAffected;
        }

        /// <summary>
        /// Batch Delete Traceable Transactions
        /// </summary>
        /// <param name="batchReference">reference string for transactions</param>
        /// <exception cref="Exception">throw when error occurres</exception>
        private async Task<int> DeleteTraceableTransactionByBatchReferenceAsync(string batchReference) {
            var currentTrans = await DataContext.BSMTraceableTransaction.AsTracking().Where(t => t.BatchReference == batchReference).ToListAsync();
            // Deleted rows are also marked unconfirmed so confirmed-only queries exclude them.
            foreach (var trans in currentTrans) { // Soft delete
                trans.Deleted = true;
                trans.Confirmed = false;
            }

            return await DataContext.SaveChangesAsync();
        }

        /// <summary>
        /// Task<int> DeleteTraceableTransactionByTranID : Delete traceable transactions by bsm transaction id
        /// </summary>
        /// <param name="id">Bsm transaction id</param>
        /// <returns>number of effected rows</returns>
        private async Task<int> DeleteTraceableTransactionByTranID(long id) {
            var currentTrans = await DataContext.BSMTraceableTransaction.AsTracking().Where(t => t.BSMTransactionID == id).ToListAsync();
            foreach (var trans in currentTrans) { // Soft delete
                trans.Deleted = true;
                trans.Confirmed = false;
            }

            return await DataContext.SaveChangesAsync();
        }

        /// <summary>
        /// Delete other batch records of the bin item which are not posted, by batch reference and bin item ID
        /// </summary>
        /// <param name="batchData">batch data</param>
        /// <returns>BatchDataDTO</returns>
        public async Task<BatchDataDTO> DeleteOtherBatchCounts(BatchDataDTO batchData) {
            // Soft-deletes unposted counts of the same bin item from other batches, so only the
            // given batch's count remains active for that item.
            var records = await DataContext.BSMTransaction.AsTracking().Where(t =>
                t.BatchReference != batchData.BatchRef
                && t.BinItemID == batchData.BinItemId
                && t.Posted == false
                && t.Deleted == false
                && t.Archived == false
                && t.TransactionTypeID == (long)TransactionType.Receipt)
                .ToListAsync();

            records.ForEach(x => x.Deleted = true);

            // Updated is set only when at least one row changed; otherwise the incoming value is
            // returned as it was.
            if (await DataContext.SaveChangesAsync() > 0) {
                batchData.Updated = true;
            }

            return batchData;
        }

        #endregion

        #region Despatch Conclude Service
        /// <summary>
        /// Writes each despatch transaction and attaches its serial or lot traceables. A
        /// split-sticker line that matches an existing transaction is merged into it, without
        /// traceables, and the remaining transactions follow.
        /// </summary>
        public async Task<DespatchTraceablesDTO> UpdateDespatchListWithTraceables(DespatchTraceablesDTO traceableTrans) {
            var inTransactions = traceableTrans.Transactions;
            var inTraceables = traceableTrans.Traceables;
            long tranID = 0;

            foreach (var tran in inTransactions) {
                if (tran.BSMSplitStockStickerID != null) {
                    var transactionId = await GetTIDBySOPAllocationIdAndBatchRefAsync(tran.SOPAllocationLineID, tran.BatchReference);

                    //TID exits
                    if (transactionId != null) {
                        decimal oldQty = 0;

                        // Get existing split sticker transaction for given TID
                        var existingSplitStickerTransaction = await _splitStickerSvc.GetSplitStickerTransactionAsync(tran.BSMSplitStockStickerID.Value, tran.BatchReference);
                        oldQty = existingSplitStickerTransaction?.Quantity ?? 0;

                        // if no match exists for TID and sticker, add new record
                        // else update existing record with the new quantity.
                        if (existingSplitStickerTransaction == null)
                            await _splitStickerSvc.InsertAsync(transactionId.Value, tran.BSMSplitStockStickerID.Value, tran.BatchReference, tran.Quantity, tran.SalesOrderLineID, tran.SOPAllocationLineID);
                        else
                            await _splitStickerSvc.UpdateAsync(transactionId.Value, tran.BSMSplitStockStickerID.Value, tran.BatchReference, tran.Quantity, tran.SalesOrderLineID, tran.SOPAllocationLineID);

                        // Update quantity in BSMTransaction for given TID
                        // Get Existing qty
                        var existingQty = await GetTransactionQuantityByTIDAsync(transactionId.Value);
                        // new qty - old qty + existing qty
                        var newQty = (existingQty ?? 0.0M) - oldQty + tran.Quantity;

                        await UpdateTransactionQuantityAsync(transactionId.Value, newQty);
                        tranID = transactionId.Value;
                        continue;
                    }
                }

                if (tran.Reference == null) {
                    // Uses the application server's local time, unlike InsertAsync, which takes
                    // the time from GetDateTimeAsync.
                    tran.Reference = DateTime.Now.ToShortDateString();
                }
                if (tran.LotNumber == null) {
                    tran.LotNumber = "";
                }
                if (tran.NewBin == null) {
                    tran.NewBin = "";
                }

                //insert into the bsm transaction table but with the values set to 0
                var newTrans = Mapper.Map<BSMTransaction>(tran);
                // Update on an entity whose key is 0 is treated by EF Core as an insert when the
                // key is store-generated; an entity with a non-zero ID is updated instead.
                DataContext.BSMTransaction.Update(newTrans);
                await DataContext.SaveChangesAsync();

                var id = newTrans.ID;

                // tranID keeps the previous transaction's ID if this save produced none, so
                // traceables are never linked to ID 0.
                if(id > 0)
                    tranID = id;

                if (tranID != 0 && inTraceables != null) {
                    // Traceables are matched to the transaction by sales order line. BinItemID and
                    // StockItemID must be set on the transaction, because .Value throws on null.
                    var listTraceables = inTraceables.Where(x => x.SOPOrderReturnLineID == tran.SalesOrderLineID).ToList();
                    foreach (var traceable in listTraceables) {
                        var newTraceable = new BSMTraceableTransaction {
                            BatchNumber = traceable.LotNumber,
                            BatchReference = tran.BatchReference,
                            BinItemID = tran.BinItemID.Value,
                            BSMTransactionID = tranID,
                            Confirmed = true,
                            Deleted = false,
                            ExpDate = traceable.ExpiryDate,
                            Quantity = traceable.Quantity,
                            SellByDate = null,
                            SerialNumber = traceable.SerialNumber,
                            StockItemID = tran.StockItemID.Value,
                            TraceableItemID = 0
                        };
                        DataContext.BSMTraceableTransaction.Add(newTraceable);
                    }
                }
            }

            // Saves the traceables added in the last pass; earlier passes are saved by the next
            // iteration's save.
            await DataContext.SaveChangesAsync();
            return traceableTrans;
        }

        public async Task<TransactionPhotoDTO> UpdateTransactionPhoto(TransactionPhotoDTO photo) {
            var newPhoto = Mapper.Map<BSMTransactionPhoto>(photo);                
            DataContext.BSMTransactionPhoto.Add(newPhoto);

            var success = await DataContext.SaveChangesAsync() > 0;
            return success ? Mapper.Map<TransactionPhotoDTO>(newPhoto) : null;
        }

        /// <summary>
        /// Applies parcel count, weight and the courier flag to every live row of the batch. An
        /// unknown courier code only updates parcels and weight.
        /// </summary>
        public async Task<TransactionDTO> GenerateCourierFile(TransactionDTO trans) {
            //update all transactions in a batch with the courier details
            var transactions = await DataContext.BSMTransaction.AsTracking().Where(t => 
                t.BatchReference == trans.BatchReference
                && t.Deleted == false 
                && t.Archived == false
            ).ToListAsync();

            foreach (var transaction in transactions) {
                transaction.NumberOfParcels = trans.NumberOfParcels;
                transaction.DespatchWeight = trans.DespatchWeight;
                switch (trans.Courier) {
                    case (short)Courier.DPD:
                        transaction.GenerateDPDFile = true;
                        break;

                    case (short)Courier.FASTWAY:
                        transaction.GenerateFastWayFile = true;
                        break;

                    case (short)Courier.TNT:
                        transaction.GenerateTNTFile = true;
                        transaction.DespatchWeight = trans.DespatchWeight;
                        transaction.DespatchCourierCode = trans.ServiceCode;
                        break;

                    case (short)Courier.ECOPARCEL:
                        transaction.GenerateEcoFile = true;
                        transaction.DespatchWeight = trans.DespatchWeight;
                        break;

                    case (short)Courier.CUSTOMERCOLLECTION:
                        transaction.ForCollection = true;
                        break;

                    default:
                        break;
                }

                // Update marks every property as modified, so all columns of the row are written
                // back, not just the courier fields.
                DataContext.BSMTransaction.Update(transaction);                
            }            

            var success = await DataContext.SaveChangesAsync() > 0;
            // Returns null when no rows changed, including when the batch has no live
            // transactions.
            return success ? trans : null;


        }
        #endregion
    }
}
