/*
 * Sends transaction and batch requests to the server's api/transactions routes; most methods build
 * their URL with BaseService.GetUri and return the repository's task unawaited, so failures
 * surface on await. Many writes put every input in the query string with a null body and read back
 * an int from the server. UpdateBatchesAsync and ReversePicksAsync instead send their lists as the
 * body, keeping only the flag or bin id in the query. The Batch helper builds the one-key query
 * that GetBatchAsync and DeleteBatchAsync share.
 */
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data
{
    /// <summary>
    /// Reads go as GET; writes go as POST, or as PUT where the reply is the transaction sent.
    /// </summary>
    public class TransactionService : BaseService, ITransactionService
    {
        public Task<List<TransactionDTO>> GetTransactionsBySalesOrderIdAsync(long salesOrderId)
        {
            // Path form: salesOrderId 12 gives server/api/transactions/salesOrder/12.
            var url = GetUri("api/transactions", "salesOrder", salesOrderId);
            return GenericRepository.GetAsync<List<TransactionDTO>>(url);
        }

        /// <summary>
        /// Nothing in the app calls this, and the server has no route for it.
        /// </summary>
        public Task<List<TransactionDTO>> GetTransactionsBySalesOrderIdsAsync(List<long> idList)
        {
            throw new NotImplementedException();
        }

        public Task<List<TransactionStockItemDTO>> GetBatchAsync(string batchReference)
        {
            // The reference goes in the query, escaped; a null reference is sent as an empty
            // batchReference=.
            var url = GetUri("api/transactions", Batch(batchReference), "batch");
            return GenericRepository.GetAsync<List<TransactionStockItemDTO>>(url);
        }

        public Task<TransactionDTO> InsertAsync(TransactionDTO trans)
        {
            var url = GetUri("api/transactions");
            // POST to the bare controller route; UpdateAsync uses the same route with PUT, so the
            // HTTP method alone tells the two apart.
            return GenericRepository.PostAsync<TransactionDTO, TransactionDTO>(url, trans);
        }

        public Task<List<TransactionDTO>> InsertListAsync(List<TransactionDTO> transactions)
        {
            var url = GetUri("api/transactions", "list");
            // The whole list goes in one request to /list, and the server's list comes back in its
            // place.
            return GenericRepository.PostAsync<List<TransactionDTO>, List<TransactionDTO>>(url, transactions);
        }

        /// <summary>
        /// Sets the quantity, shortfall and stock level of the transaction with this id.
        /// </summary>
        public Task<TransactionDTO> UpdateAsync(TransactionDTO trans)
        {
            var url = GetUri("api/transactions");
            return GenericRepository.PutAsync<TransactionDTO>(url, trans);
        }

        public Task<TransactionDTO> UpsertAsync(TransactionDTO trans)
        {
            var url = GetUri("api/transactions", "upsert");
            // PUT to /upsert, with the reply read as one TransactionDTO.
            return GenericRepository.PutAsync<TransactionDTO>(url, trans);
        }

        public Task<int> ClearTransactionsAsync(long binItemId, string batchReference)
        {
            var url = GetUri("api/transactions", new Dictionary<string, object> { { "binItemId", binItemId }, { "batchReference", batchReference } }, "clear");
            // Both keys travel in the query and the body is null; the result is the int the server
            // answers.
            return GenericRepository.PostAsync<object, int>(url, null);
        }

        public Task<int> UpdateBatchesAsync(List<string> batchReferences, bool confirmed)
        {
            var url = GetUri("api/transactions", new Dictionary<string, object> { { "confirmed", confirmed } }, "updateBatches");
            // The references are the JSON body, while confirmed goes in the query as True or
            // False, the text Convert.ToString gives a bool.
            return GenericRepository.PostAsync<List<string>, int>(url, batchReferences);
        }

        public Task<int> UpdateBatchAsync(string batchReference, bool confirmed)
        {
            var url = GetUri("api/transactions", new Dictionary<string, object> { { "batchReference", batchReference }, { "confirmed", confirmed } }, "updateBatch");
            // Single-batch form of UpdateBatchesAsync: the reference moves into the query beside
            // confirmed and the body is null.
            return GenericRepository.PostAsync<object, int>(url, null);
        }

        /// <summary>
        /// Nothing in the app calls this, and the server has no route for it.
        /// </summary>
        public Task<int> DeleteBatchesAsync(List<string> batchReferences)
        {
            throw new NotImplementedException();
        }

        public Task<int> DeleteBatchAsync(string batchReference)
        {
            var url = GetUri("api/transactions", Batch(batchReference), "deleteBatch");
            // Sent as POST to /deleteBatch, not as an HTTP DELETE, with the reference in the
            // query.
            return GenericRepository.PostAsync<object, int>(url, null);
        }

        public Task<int> UpdateBatchDetailsAsync(string batchReference, DateTime issueDate, long internalAreaId, long? analysisId)
        {
            // issueDate is written in the invariant culture's general format, month before day,
            // then escaped, so its slashes, space and colons become %2F, %20 and %3A; a null
            // analysisId goes as an empty analysisId=.
            var url = GetUri("api/transactions", new Dictionary<string, object>
            {
                { "batchReference", batchReference },
                { "issueDate", issueDate },
                { "internalAreaId", internalAreaId },
                { "analysisId", analysisId }
            }, "updateBatchDetails");
            return GenericRepository.PostAsync<object, int>(url, null);
        }

        public Task<int> ReversePickAsync(long lineId, long binItemId)
        {
            var url = GetUri("api/transactions", new Dictionary<string, object> { { "lineId", lineId }, { "binItemId", binItemId } }, "reversePick");
            // Both ids go in the query and the body is null.
            return GenericRepository.PostAsync<object, int>(url, null);
        }

        public Task<int> ReversePicksAsync(List<long> lineIds, long binItemId)
        {
            var url = GetUri("api/transactions", new Dictionary<string, object> { { "binItemId", binItemId } }, "reversePicks");
            // The line ids go as a JSON array body, with one binItemId in the query for the whole
            // list.
            return GenericRepository.PostAsync<List<long>, int>(url, lineIds);
        }

        private static Dictionary<string, object> Batch(string batchReference)
        {
            // One-key query shared by GetBatchAsync and DeleteBatchAsync.
            return new Dictionary<string, object> { { "batchReference", batchReference } };
        }
    }
}
