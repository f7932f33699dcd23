using System.Collections.Generic;
using System.Linq;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A sales order line to pick from one bin, with the allocation lines it was built from and
    /// the pick transactions made against it.
    /// </summary>
    public class SOLineDTO
    {
        public long SOPOrderReturnLineID { get; set; }
        public long SOPOrderReturnID { get; set; }
        public long SOPAllocationLineID { get; set; }
        public string DocumentNumber { get; set; }
        public long CustomerId { get; set; }
        public string CustomerAccount { get; set; }
        public string CustomerName { get; set; }
        public string CustomerAccountShortName { get; set; }
        public long StockItemTypeID { get; set; }
        public long LineTypeID { get; set; }
        public short PrintSequenceNumber { get; set; }
        public long ItemID { get; set; }
        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        public string ItemFull { get { return ItemCode + System.Environment.NewLine + ItemDescription; } }
        public string SellingUnitDescription { get; set; }
        public long BinItemID { get; set; }
        public string BinName { get; set; }
        public long WarehouseID { get; set; }
        public string WarehouseName { get; set; }
        public long WarehouseItemID { get; set; }
        public decimal LineQty { get; set; }
        public decimal OrderedQty { get; set; }
        public decimal AllocatedQty { get; set; }
        public decimal QuantityPicked { get; set; }
        public decimal DespatchedQty { get; set; }
        public decimal BinFreeOrderLine { get; set; }
        public decimal BinFreeStock { get; set; }
        public decimal BinStock { get; set; }
        public bool IsReversePickEnabled { get; set; }
        public bool PickSaved { get; set; }
        public bool PickSavedPartial { get; set; }
        public bool PickConfirmed { get; set; }
        public List<SOLineDTO> AllocationLines { get; set; }
        public List<TransactionDTO> Transactions { get; set; }
        public List<TraceableLineDTO> TraceableLines { get; set; }

        /// <summary>
        /// The IDs of the allocation lines this line was built from; null when it was not built
        /// from any.
        /// </summary>
        public List<long> AllocationLinesIds => AllocationLines?.Select(a => a.SOPAllocationLineID).ToList();
    }
}
