using Galdetia.Common.DTO;
using Galdetia.Data.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Galdetia.Data.Services
{
    /// <summary>
    /// Represents a service class for managing split sticker transactions.
    /// </summary>
    public class SplitStickerTransactionService : BaseService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SplitStickerTransactionService"/> class.
        /// </summary>
        /// <param name="serviceProvider">The service provider.</param>
        public SplitStickerTransactionService(IServiceProvider serviceProvider) : base(serviceProvider)
        {

        }

        /// <summary>
        /// Retrieves a split sticker transaction asynchronously based on the specified split stock sticker ID and batch reference.
        /// </summary>
        /// <param name="splitStockStickerId">The ID of the split stock sticker.</param>
        /// <param name="batchReference">The batch reference.</param>
        /// <returns>The split sticker transaction DTO.</returns>
        internal Task<SplitStickerTransactionDTO> GetSplitStickerTransactionAsync(long splitStockStickerId, string batchReference)
        {
            // Sums all live (not deleted, not despatched) rows for one sticker in one batch; for
            // example, rows of 2 and 3.5 give Quantity 5.5. Returns null when no rows match.
            return DataContext.BSMTransactionSplitSticker
                .Where(t => t.BSMSplitStockStickerID == splitStockStickerId && !t.Deleted && !t.Despatched && t.BatchReference == batchReference)
                .GroupBy(t => t.BSMSplitStockStickerID)
            .Select(x => new SplitStickerTransactionDTO { ID = x.Key, Quantity = x.Sum(y => y.Quantity) })
            .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Every transaction for the batch is joined, including deleted or despatched ones, and
        /// each row's Quantity is subtracted from its sticker. Calling this twice subtracts twice.
        /// </summary>
        internal async Task<int> ResetSplitStickerPendingQtyAsync(string batchReference)
        {
            //return only the sticker and the transaction based on the batch reference
            var stickerTransactions = await DataContext.BSMSplitStockSticker
                .Join(DataContext.BSMTransactionSplitSticker,
                    ss => new { ss.ID, BatchReference = batchReference },
                    tr => new { ID = tr.BSMSplitStockStickerID, tr.BatchReference },
                    (ss, tr) => new { ss, tr })
                .AsTracking()
                .ToListAsync();

            //reduce value from the originating split sticker and remove the batch reference
            foreach (var stickerTransaction in stickerTransactions)
            {
                // A sticker joined to several transactions is reduced once per row; for example,
                // QuantityPicked 10 with rows of 3 and 2 ends at 5.
                stickerTransaction.ss.QuantityPicked -= stickerTransaction.tr.Quantity;
                stickerTransaction.ss.PickedBatchReference = null;
            }

            return await DataContext.SaveChangesAsync();
        }

        /// <summary>
        /// Works the same way as the batch reset but matches on BSMTransactionID, so every sticker
        /// row under that transaction is reversed.
        /// </summary>
        internal async Task<int> ResetSplitStickerPendingQtyByIDAsync(long id)
        {
            //return only the sticker and the transaction based on the transaction ID
            var stickerTransactions = await DataContext.BSMSplitStockSticker
                .Join(DataContext.BSMTransactionSplitSticker,
                    ss => new { ss.ID, BSMTransactionID = id },
                    tr => new { ID = tr.BSMSplitStockStickerID, tr.BSMTransactionID },
                    (ss, tr) => new { ss, tr })
                .AsTracking()
                .ToListAsync();

            //reduce value from the originating split sticker and remove the batch reference
            foreach (var stickerTransaction in stickerTransactions)
            {
                stickerTransaction.ss.QuantityPicked -= stickerTransaction.tr.Quantity;
                stickerTransaction.ss.PickedBatchReference = null;
            }

            return await DataContext.SaveChangesAsync();
        }

        /// <summary>
        /// This is a soft delete that only sets flags; sticker quantities stay as they are, so the
        /// reset has to run separately to restore them.
        /// </summary>
        internal async Task<int> DeleteSplitStickerTransactions(string batchReference)
        {
            //first delete the split sticker transactions
            var splitStickerTransactions = await DataContext.BSMTransactionSplitSticker.Where(t => t.BatchReference == batchReference).AsTracking().ToListAsync();
            foreach (var splitStickerTransaction in splitStickerTransactions)
            {
                splitStickerTransaction.Deleted = true;
                // The timestamp is fetched again for each row, so rows in the same batch may get
                // slightly different LastUpdated values.
                splitStickerTransaction.LastUpdated = await GetDateTimeAsync();
            }

            return await DataContext.SaveChangesAsync();
        }

        /// <summary>
        /// Matches on BSMTransactionID, so every sticker row under that transaction is flagged.
        /// </summary>
        internal async Task<int> DeleteSplitStickerTransactionsByID(long id)
        {
            //first delete the split sticker transactions
            var splitStickerTransactions = await DataContext.BSMTransactionSplitSticker.Where(t => t.BSMTransactionID == id).AsTracking().ToListAsync();
            foreach (var splitStickerTransaction in splitStickerTransactions)
            {
                splitStickerTransaction.Deleted = true;
                splitStickerTransaction.LastUpdated = await GetDateTimeAsync();
            }

            return await DataContext.SaveChangesAsync();
        }

        /// <summary>
        /// New rows start with Printed false and Deleted left at its default; this does not change
        /// the sticker's QuantityPicked.
        /// </summary>
        internal Task<int> InsertAsync(long transactionId, long bsmSplitStockStickerId, string batchReference, decimal quantity, long salesOrderLineId, long sopAllocationLineId)
        {
            BSMTransactionSplitSticker transactionSplitSticker = new BSMTransactionSplitSticker()
            {
                BSMTransactionID = transactionId,
                BSMSplitStockStickerID = bsmSplitStockStickerId,
                BatchReference = batchReference,
                Quantity = quantity,
                Printed = false,
                SOPOrderReturnLineID = salesOrderLineId,
                SOPOrderAllocationLineID = sopAllocationLineId,
            };
            DataContext.BSMTransactionSplitSticker.Add(transactionSplitSticker);
            return DataContext.SaveChangesAsync();
        }

        /// <summary>
        /// Every key field must match, including the batch and both order line IDs, and only
        /// Quantity is replaced.
        /// </summary>
        internal async Task<int> UpdateAsync(long transactionId, long bsmSplitStockStickerId, string batchReference, decimal quantity, long salesOrderLineId, long sopAllocationLineId)
        {
            //try to find the sticker transaction
            var stickerTransaction = await DataContext.BSMTransactionSplitSticker.AsTracking()
                .Where(t => t.BSMTransactionID == transactionId && t.BSMSplitStockStickerID == bsmSplitStockStickerId && t.BatchReference == batchReference && t.SOPOrderReturnLineID == salesOrderLineId && t.SOPOrderAllocationLineID == sopAllocationLineId)
                .FirstOrDefaultAsync();
            // Returns 0 when no row matches, the same as when a save changes nothing, so callers
            // cannot tell the two cases apart.
            if (stickerTransaction == null) return default;

            stickerTransaction.Quantity = quantity;

            return await DataContext.SaveChangesAsync();
        }
    }
}
