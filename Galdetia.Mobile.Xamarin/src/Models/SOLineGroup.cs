/*
 * Extends the line group DTO with client-side pick state, a batch reference derived on demand, ID
 * lists drawn from its lines and a status colour taken from the app resources. The ID lists drive
 * both ConfirmedPickedQuantity, which filters transactions by allocation line, and
 * CheckReversePickEnabledAsync, which filters by sales order line and queries the despatched
 * quantity for the group's bin. The companion extensions let several groups share one batch
 * reference: callers read an existing reference or create a GUID, then write it into the groups
 * that have none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.Models
{
    public class SOLineGroup : SOLineGroupDTO
    {
        private const long SalesOrderPickTypeId = 8;
        private const long SalesOrderPalletPickTypeId = 10;

        private string _batchReference;

        public long LastScannedItemID { get; set; }
        public bool ItemConfirmed { get; set; }
        public bool BinLabelConfirmed { get; set; }

        /// <summary>
        /// Returns the stored value if it is non-empty. Otherwise it adopts, and caches, the
        /// reference of the first transaction that is neither deleted nor confirmed, so later
        /// changes to Transactions do not replace it. If no such transaction exists it returns null
        /// and caches nothing, and the lookup runs again on the next read.
        /// </summary>
        public string BatchReference
        {
            get
            {
                if (!string.IsNullOrEmpty(this._batchReference))
                {
                    return this._batchReference;
                }
                if (this.Transactions != null && this.Transactions.Any(t => !t.Deleted && !t.Confirmed))
                {
                    // get it from the pending transactions instead
                    this._batchReference = this.Transactions.First(t => !t.Deleted && !t.Confirmed).BatchReference;
                    return this._batchReference;
                }
                return null;
            }
            set => this._batchReference = value;
        }

        public DateTime PickStarted { get; set; }
        public bool IsFirstPick { get; set; }

        /// <summary>
        /// Only transactions whose allocation line belongs to this group's lines count;
        /// SOAllocationLineIdList is rebuilt for each transaction tested, and a group with no lines
        /// sums to 0.
        /// </summary>
        public decimal ConfirmedPickedQuantity => this.Transactions?
            .Where(t => this.SOAllocationLineIdList.Contains(t.SOPAllocationLineID) && !t.Posted && !t.Deleted && !t.HasError && (t.TransactionTypeID == SalesOrderPickTypeId || (t.TransactionTypeID == SalesOrderPalletPickTypeId && t.Confirmed)))
            .Sum(x => x.Quantity) ?? 0;

        private readonly ISalesOrdersService _salesOrdersSvc = AppContainer.Resolve<ISalesOrdersService>();

        public async Task<bool> CheckReversePickEnabledAsync()
        {
            if (this.Transactions != null && this.Transactions.Any()) 
            {
                var validTransactions = this.Transactions.Where(t => !t.Posted && !t.Deleted && !t.HasError).ToList();
                var totalPicked = validTransactions.Where(t => this.SOLineIdList.Contains(t.SalesOrderLineID)).Sum(x => x.Quantity);
                var allocationDespatchedQty = await this._salesOrdersSvc.GetAllocationsDespatchedQuantityAsync(this.SOLineIdList, this.BinItemID);
                // Any live transaction returns true on its own, even one outside SOLineIdList. The
                // despatched quantity decides only when there are no live transactions, for
                // example none live with 4 despatched gives true. An empty or null list returns
                // false without a query.
                return (totalPicked + allocationDespatchedQty) > 0 || validTransactions.Count > 0;
            }
            return false;
        }

        public List<TraceableLineDTO> SOTraceableLines { get; set; }

        /// <summary>
        /// Distinct IDs taken from the group's lines; the list is empty rather than null when
        /// SOLines is null.
        /// </summary>
        public List<long> SOIdList => this.SOLines?.Select(l => l.SOPOrderReturnID).Distinct().ToList() ?? new List<long>();
        
        public List<long> SOLineIdList => this.SOLines?.Select(l => l.SOPOrderReturnLineID).Distinct().ToList() ?? new List<long>();

        /// <summary>
        /// Unlike the others, this one refers to the sales order lines from the sales order dispatch and not the line id's from the sales order itself
        /// </summary>
        public List<long> SOAllocationLineIdList => this.SOLines?.Select(l => l.SOPAllocationLineID).ToList() ?? new List<long>();
        
        /// <summary>
        /// PickSaved takes precedence over PickSavedPartial: saved shows AppGreen, partially saved
        /// shows AppYellow, and anything else shows AppInvalid, each cast to Color from the app
        /// resources.
        /// </summary>
        public Color StatusColor => !this.PickSaved 
            ? (!this.PickSavedPartial 
                ? (Color) Application.Current.Resources["AppInvalid"] 
                : (Color) Application.Current.Resources["AppYellow"]) 
            : (Color) Application.Current.Resources["AppGreen"];
    }
    
    public static class SOLineGroupListExtensions
    {
        /// <summary>
        /// Reading BatchReference may itself derive and cache a value from a group's transactions;
        /// if no group yields one, a new GUID string is returned but not stored.
        /// </summary>
        public static string GetExistingOrNewBatchReference(this IEnumerable<SOLineGroup> lineGroups)
        {
            return lineGroups.FirstOrDefault(g => g.BatchReference != null)
                       ?.BatchReference
                   ?? Guid.NewGuid().ToString();
        }
        
        /// <summary>
        /// Fills only groups whose reference is null or empty, leaving existing ones intact; ToList
        /// fixes the selection before any assignment, and the filter's read of BatchReference may
        /// cache a reference taken from a transaction.
        /// </summary>
        public static void SetBatchReference(this IEnumerable<SOLineGroup> lineGroups, string batchReference)
        {
            lineGroups.Where(g => string.IsNullOrEmpty(g.BatchReference)).ToList().ForEach(g => g.BatchReference = batchReference);
        }
    }
}
