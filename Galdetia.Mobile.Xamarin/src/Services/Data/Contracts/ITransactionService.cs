/*
 * Declares the awaitable transaction contract: reads by sales order or batch reference, single and
 * list inserts, updates and upserts, and batch-wide operations keyed by batch reference strings.
 * The batch-wide calls return an int instead of DTOs.
 */
using Galdetia.Common.DTO;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data.Contracts
{
    public interface ITransactionService
    {
        Task<List<TransactionDTO>> GetTransactionsBySalesOrderIdAsync(long salesOrderId);
        Task<List<TransactionDTO>> GetTransactionsBySalesOrderIdsAsync(List<long> idList);
        Task<List<TransactionStockItemDTO>> GetBatchAsync(string batchReference);
        Task<TransactionDTO> InsertAsync(TransactionDTO trans);
        Task<List<TransactionDTO>> InsertListAsync(List<TransactionDTO> transactions);
        Task<TransactionDTO> UpdateAsync(TransactionDTO trans);
        Task<TransactionDTO> UpsertAsync(TransactionDTO trans);
        Task<int> ClearTransactionsAsync(long binItemId, string batchReference);
        /// <summary>
        /// List form of UpdateBatchAsync; the single confirmed flag applies to every reference
        /// passed.
        /// </summary>
        Task<int> UpdateBatchesAsync(List<string> batchReferences, bool confirmed);
        Task<int> UpdateBatchAsync(string batchReference, bool confirmed);
        Task<int> DeleteBatchesAsync(List<string> batchReferences);
        Task<int> DeleteBatchAsync(string batchReference);
        /// <summary>
        /// analysisId is nullable, so batch details can be set without an analysis value.
        /// </summary>
        Task<int> UpdateBatchDetailsAsync(string batchReference, DateTime issueDate, long internalAreaId, long? analysisId);
        Task<int> ReversePickAsync(long lineId, long binItemId);
        Task<int> ReversePicksAsync(List<long> lineIds, long binItemId);
    }
}
