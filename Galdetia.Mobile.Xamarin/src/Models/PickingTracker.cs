/*
 * Holds picking state for one selected sales order line group: the pending group, its transaction
 * list, a fresh GUID batch reference and the pick start time. InitializeAsync builds the tracker,
 * stamps PickStarted with the server's date and time and loads traceable lines for the pending
 * group's orders. The constructor alone leaves PickStarted at its default and SOTraceableLines
 * null. SOPickedLines is rebuilt from Transactions on every read, so it reflects any changes made
 * to that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.Services.General.Contracts;

namespace Galdetia.Mobile.Xamarin.Models
{
    public class PickingTracker
    {
        /// <summary>
        /// Transaction type codes compared with TransactionTypeID; SOLine and SOLineGroup declare
        /// the same two values.
        /// </summary>
        private const long SalesOrderPickTypeId = 8;
        private const long SalesOrderPalletPickTypeId = 10;

        public long? LastScannedItemID { get; set; }
        public SOLineGroupDTO PendingPick { get; set; }
        public List<SOLineGroupDTO> SOLineGroups { get; private set; }
        public DateTime PickStarted { get; set; }
        public bool IsFirstPick { get; set; }
        public string BatchReference { get; private set; }

        public int ViewStatus { get; set; }
        public List<SOLineDTO> SOLines { get; set; }
        /// <summary>
        /// Ordinary picks count only while unposted, undeleted and error-free, but confirmed pallet
        /// picks count whatever those flags say. A null BinItemID or StockItemID becomes 0, and the
        /// result is null only if Transactions is later set to null.
        /// </summary>
        public List<SOLineDTO> SOPickedLines => this.Transactions?
            .Where(t => (!t.Posted && !t.Deleted && !t.HasError
                         && t.TransactionTypeID == SalesOrderPickTypeId) 
                        || (t.TransactionTypeID == SalesOrderPalletPickTypeId && t.Confirmed))
            .Select(t => new SOLineDTO
            {
                BinItemID = t.BinItemID ?? 0,
                SOPOrderReturnLineID = t.SalesOrderLineID,
                ItemID = t.StockItemID ?? 0,
                QuantityPicked = t.Quantity,
                SOPAllocationLineID = t.SOPAllocationLineID
            }).ToList();
        public List<TraceableLineDTO> SOTraceableLines { get; set; }

        private readonly IAppSettings _appSettings;
        private readonly ISalesOrdersService _salesOrdersSvc;

        public PickingTracker(IAppSettings appSettings, ISalesOrdersService salesOrdersService, List<SOLineGroupDTO> soLineGroups, SOLineGroupDTO selectedGroup)
        {
            this._appSettings = appSettings;
            this._salesOrdersSvc = salesOrdersService;
            this.SOLineGroups = soLineGroups;
            // A null selectedGroup throws here; if the group has no transactions, the list is
            // replaced with an empty one below, so SOPickedLines starts empty rather than null.
            this.Transactions = selectedGroup.Transactions;
            this.PendingPick = selectedGroup;               // assume that the first group selected is the current pending group
            this.IsFirstPick = true;

            this.BatchReference = Guid.NewGuid().ToString();
            this.Transactions = this.Transactions ?? new List<TransactionDTO>();
            this.SOLines = new List<SOLineDTO>();
            this.ViewStatus = 1;
            this.LastScannedItemID = null;
        }

        public static async Task<PickingTracker> InitializeAsync(IAppSettings appSettings, ISalesOrdersService salesOrdersSvc, List<SOLineGroupDTO> soLineGroups, SOLineGroupDTO selectedGroup)
        {
            var tracker = new PickingTracker(appSettings, salesOrdersSvc, soLineGroups, selectedGroup);
            // Uses the server's date and time rather than the device clock, with the service
            // resolved from the container at this point.
            tracker.PickStarted = await AppContainer.Resolve<IServerSettingsService>().GetServerDateTimeAsync();
            await tracker.FetchSOTraceableLinesAsync();
            return tracker;
        }

        private async Task FetchSOTraceableLinesAsync()
        {
            // With no pending group or no lines, no service call is made and SOTraceableLines
            // stays null.
            if (this.PendingPick?.SOLines?.Any() == true)
            {
                // Passes one order ID per line without removing duplicates, so lines from the same
                // order repeat that order's ID.
                this.SOTraceableLines = await this._salesOrdersSvc.GetSOTraceableLinesAsync(this.PendingPick.SOLines.Select(l => l.SOPOrderReturnID).ToList());
            }
        }

        public List<TransactionDTO> Transactions { get; set; }
    }
}
