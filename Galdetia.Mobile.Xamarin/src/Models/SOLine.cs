/*
 * Extends the sales order line DTO with client-side pick state: scan and confirmation flags, pick
 * timing, traceable lines and a derived picked quantity. The copy constructor moves the DTO's
 * fields one by one and shares the AllocationLines and Transactions list references rather than
 * cloning them. ConfirmedPickedQuantity works only from local transactions, while
 * CheckReversePickEnabledAsync also asks the server for the quantity already despatched against
 * this line and bin. The sales orders service is resolved from the container each time an instance
 * is created.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;

namespace Galdetia.Mobile.Xamarin.Models
{
    public class SOLine : SOLineDTO
    {
        private const long SalesOrderPickTypeId = 8;
        private const long SalesOrderPalletPickTypeId = 10;

        public long LastScannedItemID { get; set; }
        public bool ItemConfirmed { get; set; }
        public bool BinLabelConfirmed { get; set; }

        /// <summary>
        /// Here pallet picks must be confirmed and also unposted, undeleted and error-free; a null
        /// list gives 0. Example: a live ordinary pick of 3 and a live confirmed pallet pick of 2
        /// sum to 5.
        /// </summary>
        public decimal ConfirmedPickedQuantity => this.Transactions?
            .Where(t => !t.Posted && !t.Deleted && !t.HasError && (t.TransactionTypeID == SalesOrderPickTypeId || (t.TransactionTypeID == SalesOrderPalletPickTypeId && t.Confirmed)))
            .Sum(x => x.Quantity) ?? 0;

        private readonly ISalesOrdersService _salesOrdersSvc = AppContainer.Resolve<ISalesOrdersService>();

        public async Task<bool> CheckReversePickEnabledAsync()
        {
            // With no transactions the server is not queried and the result is false, so a
            // despatched quantity alone never enables reverse pick.
            if (this.Transactions != null && this.Transactions.Any())
            {
                // Every live transaction counts whatever its type, so this can differ from
                // ConfirmedPickedQuantity; live picks of 2 and -2 with 0 despatched give 0, and
                // the result is false.
                var totalPicked = this.Transactions.Where(t => !t.Posted && !t.Deleted && !t.HasError).Sum(x => x.Quantity);
                var allocationDespatchedQty = await this._salesOrdersSvc.GetAllocationsDespatchedQuantityAsync(new List<long>{this.SOPOrderReturnLineID}, this.BinItemID);
                return (totalPicked + allocationDespatchedQty) > 0;
            }
            return false;
        }

        public SOLine()
        {
        }

        public SOLine(SOLineDTO dto)
        {
            this.SOPOrderReturnLineID = dto.SOPOrderReturnLineID;
            this.SOPOrderReturnID = dto.SOPOrderReturnID;
            this.SOPAllocationLineID = dto.SOPAllocationLineID;
            this.ItemID = dto.ItemID;
            this.ItemCode = dto.ItemCode;
            this.ItemDescription = dto.ItemDescription;
            this.BinItemID = dto.BinItemID;
            this.BinName = dto.BinName;
            this.LineQty = dto.LineQty;
            this.OrderedQty = dto.OrderedQty;
            this.BinFreeStock = dto.BinFreeStock;
            this.AllocatedQty = dto.AllocatedQty;
            this.QuantityPicked = dto.QuantityPicked;
            this.DespatchedQty = dto.DespatchedQty;
            this.AllocationLines = dto.AllocationLines;
            this.Transactions = dto.Transactions;
            this.IsReversePickEnabled = dto.IsReversePickEnabled;
            this.PickSaved = dto.PickSaved;
            this.PickSavedPartial = dto.PickSavedPartial;
            this.PickConfirmed = dto.PickConfirmed;
        }

        #region Pick tracking

        public System.DateTime PickStarted { get; internal set; }
        public bool IsFirstPick { get; internal set; }

        #endregion

        #region SO Pick Specific

        public List<TraceableLineDTO> SOTraceableLines { get; internal set; }

        #endregion
    }
}
