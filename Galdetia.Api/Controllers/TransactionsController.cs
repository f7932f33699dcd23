using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Data.Services;
using Microsoft.AspNetCore.Mvc;

namespace Galdetia.Api.Controllers
{
    [Route("api/transactions")]
    public class TransactionsController : ApiControllerBase
    {
        [HttpGet("salesOrder/{salesOrderId:long}")]
        public Task<List<TransactionDTO>> GetBySalesOrderAsync(long salesOrderId)
        {
            return new TransactionService(Services).GetTransactionsBySalesOrderIdAsync(salesOrderId);
        }

        [HttpGet("batch")]
        public Task<List<TransactionStockItemDTO>> GetBatchAsync(string batchReference)
        {
            return new TransactionService(Services).GetBatchAsync(batchReference);
        }

        [HttpPost]
        public Task<TransactionDTO> InsertAsync(TransactionDTO transaction)
        {
            return new TransactionService(Services).InsertAsync(transaction);
        }

        [HttpPost("list")]
        public Task<List<TransactionDTO>> InsertListAsync(List<TransactionDTO> transactions)
        {
            return new TransactionService(Services).InsertListAsync(transactions);
        }

        /// <summary>
        /// The quantity, shortfall and stock level of the transaction of this id, by the update half
        /// of UpsertListAsync; null when nothing changed.
        /// </summary>
        [HttpPut]
        public async Task<TransactionDTO> UpdateAsync(TransactionDTO transaction)
        {
            // One transaction is wrapped in a list so the list upsert serves it; a null result or
            // an empty list gives null.
            return (await new TransactionService(Services).UpsertListAsync(new List<TransactionDTO> { transaction }))?.FirstOrDefault();
        }

        [HttpPut("upsert")]
        public Task<TransactionDTO> UpsertAsync(TransactionDTO transaction)
        {
            // Unlike the plain PUT, this goes through UpsertTransaction and returns its result
            // directly.
            return new TransactionService(Services).UpsertTransaction(transaction);
        }

        /// <summary>
        /// A POST whose values bind from the query string; the number is the service's result.
        /// </summary>
        [HttpPost("clear")]
        public Task<int> ClearAsync(long binItemId, string batchReference)
        {
            return new TransactionService(Services).ClearOutDeviceTransactionsAsync(binItemId, batchReference);
        }

        /// <summary>
        /// Every batch in the list takes the same confirmed value.
        /// </summary>
        [HttpPost("updateBatches")]
        public Task<int> UpdateBatchesAsync(List<string> batchReferences, bool confirmed)
        {
            return new TransactionService(Services).UpdateBatchesAsync(batchReferences, confirmed);
        }

        [HttpPost("updateBatch")]
        public Task<int> UpdateBatchAsync(string batchReference, bool confirmed)
        {
            return new TransactionService(Services).UpdateBatchAsync(batchReference, confirmed);
        }

        [HttpPost("deleteBatch")]
        public Task<int> DeleteBatchAsync(string batchReference)
        {
            return new TransactionService(Services).DeleteBatchAsync(batchReference);
        }

        [HttpPost("updateBatchDetails")]
        public Task<int> UpdateBatchDetailsAsync(string batchReference, DateTime issueDate, long internalAreaId, long? analysisId)
        {
            return new TransactionService(Services).UpdateBatchDetailsAsync(batchReference, issueDate, internalAreaId, analysisId);
        }

        /// <summary>
        /// reversePick takes one line and reversePicks many, both within one bin.
        /// </summary>
        [HttpPost("reversePick")]
        public Task<int> ReversePickAsync(long lineId, long binItemId)
        {
            return new TransactionService(Services).ReversePickAsync(lineId, binItemId);
        }

        [HttpPost("reversePicks")]
        public Task<int> ReversePicksAsync(List<long> lineIds, long binItemId)
        {
            return new TransactionService(Services).ReversePicksAsync(lineIds.ToArray(), binItemId);
        }
    }
}
