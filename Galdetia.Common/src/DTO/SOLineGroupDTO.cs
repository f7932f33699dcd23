using System.Collections.Generic;
using System.Linq;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// The lines of several sales orders for one item in one bin, picked together.
    /// </summary>
    public class SOLineGroupDTO
    {
        public long ItemID { get; set; }
        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        public string ItemFull { get { return ItemCode + System.Environment.NewLine + ItemDescription; } }
        public string SellingUnitDescription { get; set; }
        public long LineTypeID { get; set; }
        public long BinItemID { get; set; }
        public string BinName { get; set; }
        public long WarehouseID { get; set; }
        public string WarehouseName { get; set; }
        public long WarehouseItemID { get; set; }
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
        public List<SOLineDTO> SOLines { get; set; }
        public List<TransactionDTO> Transactions { get; set; }
        public List<TraceableLineDTO> TraceableLines { get; set; }

        /// <summary>
        /// The allocation line of each line in the group.
        /// </summary>
        public List<long> AllocationLinesIds => SOLines?.Select(l => l.SOPAllocationLineID).ToList();

        /// <summary>
        /// The sales orders the group's lines belong to, each once.
        /// </summary>
        public List<long> SOIdList => SOLines?.Select(l => l.SOPOrderReturnID).Distinct().ToList();
    }
}
