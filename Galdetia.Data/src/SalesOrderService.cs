/*
 * Reads and updates sales orders for warehouse picking and despatch through the EF Core
 * DataContext, mapping rows to DTOs with AutoMapper. A scanned barcode is resolved to an order ID
 * from an allocation line ID, an order ID or a document number, and GetSalesOrderByIdAsync then
 * builds the order header with its line counts. Line queries load allocation rows, transactions
 * and traceable lines in separate queries. They then group them in memory and derive pick flags
 * (saved, partial, confirmed, reverse-pick) from the attached transactions. Despatch queries first
 * collect order IDs, then load transactions, despatch lines and headers for those IDs and sort
 * them by a server setting. Reverse-pick, driver, lock and print methods change rows and return
 * either the SaveChangesAsync count or a DTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Galdetia.Data.Models;
using Galdetia.Common.DTO;
using Galdetia.Common.Exceptions;
using AutoMapper;
using AutoMapper.QueryableExtensions;

namespace Galdetia.Data.Services
{
    public partial class SalesOrderService : BaseService
    {
        /// <summary>
        /// Line types kept by GetSalesOrderLinesSingleAsync; rows with any other LineTypeID are
        /// dropped before grouping. GetGroupedLinesForSalesOrderIdsAsync does not apply this
        /// filter.
        /// </summary>
        private readonly List<int> _validLineTypes = new List<int>() { 0, 1 };

        public SalesOrderService(IServiceProvider serviceProvider) : base(serviceProvider) { }

        public async Task<SalesOrderSearchResult> GetSalesOrderFromBarcodeAsync(string barcode)
        {
            long salesOrderId = 0;
            string salesOrderNo = string.Empty;
            long pickWarehouseId = 0;
            // A barcode that isn't numeric skips both ID lookups and goes straight to the document
            // number match below.
            if (long.TryParse(barcode, out long scannedId))
            {
                salesOrderNo = await GetDocNoFromSOAllocationLineIdAsync(scannedId);
                if (string.IsNullOrEmpty(salesOrderNo))
                {
                    salesOrderNo = await GetDocNoFromSalesOrderIdAsync(scannedId);
                }
                else
                {
                    // The allocation line holds the order number, not the order ID, so the number
                    // is turned back into an ID. That ID overwrites barcode so the parse below
                    // reads it. When nothing matches, the 0 becomes "0" and the method returns
                    // null.
                    long result = await CheckForDocumentNumberAsync(salesOrderNo);
                    barcode = result.ToString();
                    pickWarehouseId = await GetWarehouseIdFromAllocationLineId(scannedId);
                }
            }
            // Reached with no document number when the barcode isn't numeric or matched neither
            // ID. The barcode itself is then tried as a document number, so "4567" also matches
            // "0000004567".
            if (string.IsNullOrEmpty(salesOrderNo))
            {
                salesOrderId = await CheckForDocumentNumberAsync(barcode);
            }
            else
            {
                // A document number was found. In the order-ID branch barcode still holds the scanned
                // order ID; in the allocation-line branch it holds the order ID worked out above.
                salesOrderId = long.Parse(barcode);
            }
            // Zero means every lookup missed, since FirstOrDefaultAsync yields 0 for a long when
            // no row exists.
            if (salesOrderId > 0)
            {
                // SalesOrder can be null when the order has no row in the live orders view joined
                // to a customer account; the status is fetched either way.
                SalesOrderDTO salesOrder = await GetSalesOrderByIdAsync(salesOrderId);
                SalesOrderSearchResult soSearchResult = new SalesOrderSearchResult
                {
                    SalesOrder = salesOrder,
                    SalesOrderStatus = await GetOrderStatusAsync(salesOrderId),
                    PickWarehouseId = pickWarehouseId
                };

                return soSearchResult;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Joins the allocation line to its allocation balance by AllocationID and returns that
        /// balance's warehouse, or 0 when the line or balance is missing. When an allocation has
        /// several balances, whichever row the database returns first is used.
        /// </summary>
        private Task<long> GetWarehouseIdFromAllocationLineId(long allocLineId)
        {
            return (from al in DataContext.BSMSOPAllocationLine
                    join ab in DataContext.AllocationBalance on al.AllocationID equals ab.AllocationID
                    where al.SOPAllocationLineID == allocLineId
                    select ab.WarehouseID)
                    .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Loads transactions, traceable lines and allocation rows for one order in three separate
        /// queries, then merges them in memory into one DTO per order line and bin.
        /// </summary>
        public async Task<List<SOLineDTO>> GetAllocatedSalesOrderLinesAsync(long salesOrderId)
        {
            List<TransactionDTO> transactions = await new TransactionService(_serviceProvider).GetTransactionsBySalesOrderIdsAsync(new long[] { salesOrderId });
            List<TraceableLineDTO> traceableLines = await GetSOTraceableLinesForOrderIdsAsync(new[] { salesOrderId });
            List<SOLineDTO> lines = await GetAllocationLinesForSalesOrderIdsAsync(new[] { salesOrderId });

            return await GetSalesOrderLinesSingleAsync(lines, transactions, traceableLines);
        }

        /// <summary>
        /// Same merge as above, narrowed to one order line in one bin. Returns null when no
        /// allocation row of a kept line type exists.
        /// </summary>
        public async Task<SOLineDTO> GetSalesOrderLineByLineIdBinItemIDAsync(long soLineId, long binItemId)
        {
            List<TransactionDTO> transactions = await new TransactionService(_serviceProvider).GetTransactionsByLineIdBinItemIDAsync(soLineId, binItemId);
            List<TraceableLineDTO> traceableLines = await GetSOTraceableLinesForSOLineIdBinItemIdAsync(soLineId, binItemId);
            List<SOLineDTO> lines = await GetAllocationLinesByLineIdBinItemIdAsync(soLineId, binItemId);

            return (await GetSalesOrderLinesSingleAsync(lines, transactions, traceableLines)).FirstOrDefault();
        }

        /// <summary>
        /// As above but across every bin of the line; when the line spans several bins, only the
        /// first group is returned.
        /// </summary>
        public async Task<SOLineDTO> GetSalesOrderLineByLineIdAsync(long soLineId)
        {
            List<TransactionDTO> transactions = await new TransactionService(_serviceProvider).GetTransactionsByLineIdAsync(soLineId);
            List<TraceableLineDTO> traceableLines = await GetSOTraceableLinesForSOLineIdAsync(soLineId);
            List<SOLineDTO> lines = await GetAllocationLinesByLineIdAsync(soLineId);

            return (await GetSalesOrderLinesSingleAsync(lines, transactions, traceableLines)).FirstOrDefault();
        }

        /// <summary>
        /// Groups allocation rows of line types 0 and 1 by order line plus bin, item, warehouse and
        /// display fields, and sums the quantity and stock columns. A line allocated from two bins
        /// therefore yields two DTOs. SOPAllocationLineID is set to 0 because a group can hold
        /// several allocation rows, which are kept in AllocationLines. Transactions and traceable
        /// lines are matched by order line ID only, so groups of the same line in different bins
        /// get the same lists.
        /// </summary>
        private async Task<List<SOLineDTO>> GetSalesOrderLinesSingleAsync(List<SOLineDTO> lines, List<TransactionDTO> transactions,
                                                                           List<TraceableLineDTO> traceableLines)
        {
            List<SOLineDTO> soLines = lines.Where(l => _validLineTypes.Contains((int)l.LineTypeID))
                .GroupBy(l => new
                {
                    l.SOPOrderReturnLineID,
                    l.SOPOrderReturnID, // header ID
                    l.StockItemTypeID,
                    l.LineTypeID,
                    l.BinItemID,
                    l.BinName,
                    l.ItemID,
                    l.ItemCode,
                    l.ItemDescription,
                    l.WarehouseID,
                    l.WarehouseName,
                    l.WarehouseItemID,
                    l.PrintSequenceNumber,
                    l.SellingUnitDescription
                }).Select(g => new SOLineDTO
                {
                    SOPOrderReturnLineID = g.Key.SOPOrderReturnLineID,
                    SOPOrderReturnID = g.Key.SOPOrderReturnID,
                    SOPAllocationLineID = 0,
                    StockItemTypeID = g.Key.StockItemTypeID,
                    LineTypeID = g.Key.LineTypeID,
                    ItemID = g.Key.ItemID,
                    ItemCode = g.Key.ItemCode,
                    ItemDescription = g.Key.ItemDescription,
                    BinItemID = g.Key.BinItemID,
                    BinName = g.Key.BinName,
                    WarehouseID = g.Key.WarehouseID,
                    WarehouseItemID = g.Key.WarehouseItemID,
                    WarehouseName = g.Key.WarehouseName,
                    AllocatedQty = g.Sum(x => x.AllocatedQty),
                    QuantityPicked = g.Sum(x => x.QuantityPicked),
                    OrderedQty = g.Sum(x => x.OrderedQty),
                    DespatchedQty = g.Sum(x => x.DespatchedQty),
                    SellingUnitDescription = g.Key.SellingUnitDescription,
                    BinFreeOrderLine = g.Sum(x => x.BinFreeOrderLine),
                    BinFreeStock = g.Sum(x => x.BinFreeStock),
                    BinStock = g.Sum(x => x.BinStock),
                    PrintSequenceNumber = g.Key.PrintSequenceNumber,
                    AllocationLines = g.ToList(),
                    Transactions = transactions.Where(t => t.SalesOrderLineID == g.Key.SOPOrderReturnLineID).ToList(),
                    TraceableLines = traceableLines.Where(l => l.SOPOrderReturnLineID == g.Key.SOPOrderReturnLineID).ToList()
                })
                .ToList();

            // Flags are set after grouping because they read each DTO's own Transactions. That
            // list is never null here, so the reverse-pick check reads it without querying. A line
            // counts as pick saved when every ID in its AllocationLinesIds has a non-deleted
            // transaction.
            foreach (SOLineDTO line in soLines)
            {
                line.IsReversePickEnabled = await GetIsReversePickEnabledAsync(line.SOPOrderReturnLineID, line.BinItemID, line.Transactions);
                line.PickSaved = GetPickSaved(new List<SOLineDTO>() { line }, line.Transactions, line.AllocationLinesIds);
                line.PickSavedPartial = GetPickSavedPartial(line.PickSaved, line.Transactions);
                line.PickConfirmed = GetPickConfirmed(line.Transactions);
            }

            return soLines;
        }

        /// <summary>
        /// Returns the allocation line's OrderNumber, or null when no such line exists; the caller
        /// treats null and empty alike.
        /// </summary>
        private Task<string> GetDocNoFromSOAllocationLineIdAsync(long lineId)
        {
            return DataContext.BSMSOPAllocationLine.Where(l => l.SOPAllocationLineID == lineId)
                .Select(l => l.OrderNumber).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Document number of the order with this ID, or null when there is none.
        /// </summary>
        private Task<string> GetDocNoFromSalesOrderIdAsync(long orderId)
        {
            return DataContext.SOPOrderReturn.Where(s => s.SOPOrderReturnID == orderId)
                .Select(o => o.DocumentNo).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Finds an order whose DocumentNo equals the text as given or left-padded with zeros to
        /// ten characters, so "4567" also matches "0000004567". Text of ten or more characters is
        /// compared unchanged twice. Returns 0 when nothing matches; with several matches, the
        /// database decides which row comes first.
        /// </summary>
        private Task<long> CheckForDocumentNumberAsync(string documentNo)
        {
            return DataContext.SOPOrderReturn
                .Where(o => o.DocumentNo == documentNo || o.DocumentNo == documentNo.PadLeft(10, '0'))
                .Select(o => o.SOPOrderReturnID)
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Matches by order ID, or by a document number equal to the ID, plain or zero-padded to
        /// ten characters; the first hit wins.
        /// </summary>
        public async Task<SalesOrderDTO> GetSalesOrderByIdAsync(long sopOrderReturnId)
        {
            var idText = sopOrderReturnId.ToString();
            var paddedDocumentNo = idText.PadLeft(10, '0');
            // The inner join drops orders with no matching customer account, so such an order
            // gives null even when its ID exists.
            SalesOrderDTO result = await DataContext.BSMSalesOrdersLiveVw.Join(
                DataContext.SLCustomerAccount,
                so => so.CustomerID,
                ca => ca.SLCustomerAccountID,
                (so, ca) => new { so, ca })
                .Where(x => x.so.SOPOrderReturnID == sopOrderReturnId || x.so.DocumentNo == idText || x.so.DocumentNo == paddedDocumentNo)
                .Select(x => new SalesOrderDTO
                {
                    SOPOrderReturnId = x.so.SOPOrderReturnID,
                    DocumentNumber = x.so.DocumentNo,
                    DocumentStatusId = x.so.DocumentStatusID,
                    RaisedBy = x.so.DocumentCreatedBy,
                    PartShip = x.so.PartShip,
                    BackOrder = x.so.BackOrder ?? 0,
                    CustomerId = x.ca.SLCustomerAccountID,
                    CustomerName = x.ca.CustomerAccountName,
                    CustomerAccountShortName = x.ca.CustomerAccountShortName,
                    CustomerAccount = x.ca.CustomerAccountNumber,
                    OrderDate = x.so.DocumentDate.GetValueOrDefault(),
                    WarehouseId = x.so.WarehouseID
                })
                .FirstOrDefaultAsync();

            if (result != null)
            {
                // TotalLines counts distinct order lines with at least one allocation row where
                // QuantityPicked differs from AllocatedQty. A line with rows picked 2 of 2 and 0
                // of 3 counts once; a line with every row fully picked doesn't count.
                result.TotalLines = await DataContext.BSMSOPAllocationVw.Where(a => a.SOPOrderReturnID == result.SOPOrderReturnId &&
                                                            a.QuantityPicked != a.AllocatedQty)
                                                .Select(a => a.SOPOrderReturnLineID)
                                                .Distinct()
                                                .CountAsync();

                // NoOfLines counts every line of stock item type 0 or 1, picked or not. Both
                // counts use result.SOPOrderReturnId, which differs from the argument when the
                // match came through a document number.
                result.NoOfLines = await SalesOrderTotalLinesCount(result.SOPOrderReturnId);
                result.IsFullyDespatched = await IsFullyDespatchedAsync(result.SOPOrderReturnId);
            }

            return result;
        }

        /// <summary>
        /// True when no line of the order has LineQuantity different from DespatchReceiptQuantity;
        /// an order with no lines, or an unknown ID, also gives true.
        /// </summary>
        public async Task<bool> IsFullyDespatchedAsync(long salesOrderId)
        {
            return await DataContext.SOPOrderReturnLine
                .Where(l => l.LineQuantity != l.DespatchReceiptQuantity && l.SOPOrderReturnID == salesOrderId)
                .CountAsync() == 0;
        }

        /// <summary>
        /// Counts lines of stock item types 0 and 1. With the casts to long?, a null
        /// StockItemTypeID compares as unequal, so such lines aren't counted.
        /// </summary>
        public Task<int> SalesOrderTotalLinesCount(long salesOrderId)
        {
            return DataContext.SOPOrderReturnLine
               .CountAsync(l => l.SOPOrderReturnID == salesOrderId && ((long?)l.StockItemTypeID == 0L || (long?)l.StockItemTypeID == 1L));
        }

        /// <summary>
        /// Builds pick groups across several orders. Allocation rows are grouped by item, bin,
        /// warehouse and display fields only, so the same item in the same bin on different orders
        /// or lines forms one group. Quantities are summed, LineTypeID comes from the group's first
        /// row, and no line type filter is applied.
        /// </summary>
        public async Task<List<SOLineGroupDTO>> GetGroupedLinesForSalesOrderIdsAsync(long[] orderIds)
        {
            List<SOLineDTO> lines = await GetAllocationLinesForSalesOrderIdsAsync(orderIds);
            List<TransactionDTO> transactions = await new TransactionService(_serviceProvider).GetTransactionsBySalesOrderIdsAsync(orderIds);
            List<TraceableLineDTO> traceableLines = await GetSOTraceableLinesForOrderIdsAsync(orderIds);
            // Settings are read once; SortPickByBin orders the groups by bin name when set and by
            // item code otherwise.
            ServerSettingsDTO settings = await new ServerSettingService(_serviceProvider).GetAsync();

            // The projection runs in memory over the loaded lists. A transaction joins a group
            // when its order line ID and its allocation line ID each appear among the group's
            // rows, not necessarily on the same row.
            List<SOLineGroupDTO> groups = lines.GroupBy(l => new { l.ItemID, l.ItemCode, l.BinItemID, l.BinName, l.ItemDescription, l.WarehouseID, l.WarehouseItemID, l.WarehouseName, l.SellingUnitDescription })
                .Select(g =>
                {
                    SOLineGroupDTO group = new SOLineGroupDTO
                    {
                        ItemID = g.Key.ItemID,
                        ItemCode = g.Key.ItemCode,
                        ItemDescription = g.Key.ItemDescription,
                        BinItemID = g.Key.BinItemID,
                        BinName = g.Key.BinName,
                        WarehouseID = g.Key.WarehouseID,
                        WarehouseItemID = g.Key.WarehouseItemID,
                        WarehouseName = g.Key.WarehouseName,
                        QuantityPicked = g.Sum(x => x.QuantityPicked),
                        AllocatedQty = g.Sum(x => x.AllocatedQty),
                        OrderedQty = g.Sum(x => x.OrderedQty),
                        DespatchedQty = g.Sum(x => x.DespatchedQty),
                        SellingUnitDescription = g.Key.SellingUnitDescription,
                        BinFreeOrderLine = g.Sum(x => x.BinFreeOrderLine),
                        BinFreeStock = g.Sum(x => x.BinFreeStock),
                        BinStock = g.Sum(x => x.BinStock),
                        LineTypeID = g.Select(x => x.LineTypeID).FirstOrDefault(),
                        SOLines = g.Select(x => x).ToList(),
                        Transactions = transactions.Where(t => g.Select(x => x.SOPOrderReturnLineID).Contains(t.SalesOrderLineID) &&
                                                               g.Select(x => x.SOPAllocationLineID).Contains(t.SOPAllocationLineID)).ToList()
                    };
                    // Traceable lines are matched by order ID through SOIdList, so every traceable
                    // line of an order in the group is attached, whatever its item. The assignment
                    // comes after the initializer because it reads a property of the finished
                    // group.
                    group.TraceableLines = traceableLines.Where(l => group.SOIdList.Contains(l.SOPOrderReturnID)).ToList();
                    // Same rules as for single lines: saved when each allocation line ID has a
                    // live transaction, partial when some live transaction exists without that,
                    // and confirmed when every transaction is confirmed.
                    group.PickSaved = GetPickSaved(group.SOLines, group.Transactions, group.AllocationLinesIds);
                    group.PickSavedPartial = GetPickSavedPartial(group.PickSaved, group.Transactions);
                    group.PickConfirmed = GetPickConfirmed(group.Transactions);
                    return group;
                }).OrderBy(g => settings.SortPickByBin ? g.BinName : g.ItemCode)
                .ToList();

            // Runs after sorting and awaits one group at a time; because Transactions is already
            // set, each check reads that list and issues no query.
            foreach (SOLineGroupDTO group in groups)
            {
                group.IsReversePickEnabled = await GetIsReversePickEnabledAsync(group.SOLines.Select(l => l.SOPOrderReturnLineID), group.BinItemID, group.Transactions);
            }

            return groups;
        }

        /// <summary>
        /// True only when at least one transaction exists and every allocation line ID has a
        /// non-deleted transaction with that ID. An empty ID list passes the All check, so any
        /// transaction at all then gives true. Any exception, such as a null ID list, gives false.
        /// </summary>
        private bool GetPickSaved(List<SOLineDTO> soLines, List<TransactionDTO> transactions, List<long> allocationLineIds)
        {
            try
            {
                return (transactions != null && transactions.Any() &&
                        allocationLineIds.All(id => transactions.Any(t => t.SOPAllocationLineID == id && !t.Deleted)));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Partial means not fully saved while some non-deleted transaction exists, for example two
        /// allocation lines with a live transaction on only one. A null or empty list gives false.
        /// </summary>
        private bool GetPickSavedPartial(bool pickSaved, List<TransactionDTO> transactions)
        {
            return !pickSaved &&
                   transactions != null &&
                   transactions.Any(t => !t.Deleted);
        }

        /// <summary>
        /// Needs at least one transaction, and every transaction confirmed, deleted ones included;
        /// an empty or null list counts as not confirmed.
        /// </summary>
        private bool GetPickConfirmed(List<TransactionDTO> transactions)
        {
            return transactions != null &&
                   transactions.Any() &&
                   transactions.All(t => t.Confirmed);
        }

        /// <summary>
        /// Wraps the single line ID in a list for the overload below.
        /// </summary>
        private async Task<bool> GetIsReversePickEnabledAsync(long soLineId, long binItemId, List<TransactionDTO> transactions)
        {
            return await GetIsReversePickEnabledAsync(new List<long>() { soLineId }, binItemId, transactions);
        }

        /// <summary>
        /// True when any transaction is neither deleted nor flagged with an error. When a list is
        /// passed, only that list is checked. When null is passed, transactions for these lines in
        /// this bin are loaded, with a null SalesOrderLineID reading as 0.
        /// </summary>
        public async Task<bool> GetIsReversePickEnabledAsync(IEnumerable<long> soLineIds, long binItemId,
                                                             List<TransactionDTO> transactions = null)
        {
            if (transactions == null)
            {
                transactions = await DataContext.BSMTransaction
                    .Where(t => soLineIds.Contains(t.SalesOrderLineID.GetValueOrDefault()) &&
                                t.BinItemID == binItemId)
                    .ProjectTo<TransactionDTO>(Mapper.ConfigurationProvider).ToListAsync();
            }

            return transactions.Count(t => !t.Deleted && !t.HasError) > 0;
        }

        /// <summary>
        /// Selects orders from despatch lines that belong to this user and whose item type isn't 3,
        /// where the order also appears in the despatch view for the given driver and warehouse.
        /// Transactions, despatch lines and headers for those orders are then loaded separately and
        /// combined per order. Headers without a customer account drop out of the inner join, and
        /// IsFullyDespatched is set to true for every order.
        /// </summary>
        public async Task<List<SalesOrderDespatchDTO>> GetSOReadyForDespatchByDriverAsync(long driverId, long warehouseId, long userId)
        {
            List<long> orderIds = await DataContext.BSMSODespatchLinesVw
                .Where(l => DataContext.BSMDespatchVw
                                .Where(d => d.DriverID == driverId && d.WarehouseID == warehouseId)
                                .Select(d => d.SOPOrderReturnID).Contains(l.SOPOrderReturnID)
                                && l.BSMUserID == userId
                                && l.ItemTypeID != 3
                            ).Select(l => l.SOPOrderReturnID)
                            .Distinct()
                            .ToListAsync();

            List<TransactionDTO> transactions = await new TransactionService(_serviceProvider).GetTransactionsBySalesOrderIdsAsync(orderIds.ToArray());
            List<SODespatchLineDTO> lines = await GetSalesOrderDespatchLines(orderIds.ToArray());

            List<SalesOrderDTO> orders = await DataContext.BSMSalesOrdersLiveVw.Join(
                DataContext.SLCustomerAccount,
                so => so.CustomerID,
                ca => ca.SLCustomerAccountID,
                (so, ca) => new { so, ca })
                .Where(s => orderIds.Contains(s.so.SOPOrderReturnID))
                .Select(s => new SalesOrderDTO
                {
                    SOPOrderReturnId = s.so.SOPOrderReturnID,
                    DocumentNumber = s.so.DocumentNo,
                    DocumentStatusId = s.so.DocumentStatusID,
                    CustomerAccountShortName = s.ca.CustomerAccountShortName,
                    OrderDate = s.so.DocumentDate.GetValueOrDefault(),
                    WarehouseId = s.so.WarehouseID,
                    IsFullyDespatched = true
                })
                .ToListAsync();

            // Mapper.Map copies each header into a despatch DTO; transactions and lines are then
            // filtered in memory by order ID, so each order receives only its own.
            List<SalesOrderDespatchDTO> salesOrders = orders.Select(so =>
            {
                SalesOrderDespatchDTO despatch = Mapper.Map<SalesOrderDespatchDTO>(so);
                despatch.Transactions = transactions.Where(t => t.SalesOrderID == so.SOPOrderReturnId).ToList();
                despatch.Lines = lines.Where(l => l.SOPOrderReturnID == so.SOPOrderReturnId).ToList();
                return despatch;
            }).ToList();

            ServerSettingsDTO settings = await new ServerSettingService(_serviceProvider).GetAsync();

            // With SortDespatchByDocNo on, document numbers sort as strings in ascending order, so
            // "100" comes before "99" unless both share a padded width. Otherwise they are parsed
            // and sorted numerically in descending order. Convert.ToInt32 throws on text that
            // isn't a whole number within int range, and a null number reads as 0.
            if (settings.SortDespatchByDocNo)
            {
                salesOrders = salesOrders.OrderBy(s => s.DocumentNumber).ToList();
            }
            else
            {
                salesOrders = (from so in salesOrders.AsEnumerable()
                               let soNumber = Convert.ToInt32(so.DocumentNumber)
                               orderby soNumber descending
                               select so).ToList();

            }

            return salesOrders;
        }

        /// <summary>
        /// Like the driver query, but orders come from the despatch view by warehouse, with
        /// returnId matching DriverPoolCarrierDealerID, CarrierPoolPoolID or DealerPoolDealerID.
        /// After sorting, cartons, square metres, weight and cubic metres are summed from each
        /// order's lines.
        /// </summary>
        public async Task<List<SalesOrderDespatchDTO>> GetSOReadyForDespatchByReturnIdWarehouseIdAsync(long returnId, long warehouseId)
        {
            List<long> orderIds = await DataContext.BSMDespatchVw.Where(d => d.WarehouseID == warehouseId
                                        && (d.DriverPoolCarrierDealerID == returnId || d.CarrierPoolPoolID == returnId || d.DealerPoolDealerID == returnId))
                                        .Select(d => d.SOPOrderReturnID)
                                        .ToListAsync();

            // Rebuilds orderIds from the first list, keeping only orders with at least one
            // despatch line whose item type isn't 3 and removing duplicates.
            orderIds = await DataContext.BSMSODespatchLinesVw
                .Where(l => orderIds.Contains(l.SOPOrderReturnID) && l.ItemTypeID != 3)
                .Select(l => l.SOPOrderReturnID)
                .Distinct()
                .ToListAsync();

            List<TransactionDTO> transactions = await new TransactionService(_serviceProvider).GetTransactionsBySalesOrderIdsAsync(orderIds.ToArray());
            List<SODespatchLineDTO> lines = await GetSalesOrderDespatchLines(orderIds.ToArray());

            List<SalesOrderDTO> orders = await DataContext.BSMSalesOrdersLiveVw.Join(
                                                            DataContext.SLCustomerAccount,
                                                            so => so.CustomerID,
                                                            ca => ca.SLCustomerAccountID,
                                                            (so, ca) => new { so, ca })
                                                .Where(s => orderIds.Contains(s.so.SOPOrderReturnID))
                                                .Select(s => new SalesOrderDTO
                                                {
                                                    SOPOrderReturnId = s.so.SOPOrderReturnID,
                                                    DocumentNumber = s.so.DocumentNo,
                                                    DocumentStatusId = s.so.DocumentStatusID,
                                                    CustomerAccountShortName = s.ca.CustomerAccountShortName,
                                                    OrderDate = s.so.DocumentDate.GetValueOrDefault(),
                                                    WarehouseId = s.so.WarehouseID,
                                                    IsFullyDespatched = true
                                                })
                                                .ToListAsync();

            List<SalesOrderDespatchDTO> salesOrders = orders.Select(so =>
            {
                SalesOrderDespatchDTO despatch = Mapper.Map<SalesOrderDespatchDTO>(so);
                despatch.Transactions = transactions.Where(t => t.SalesOrderID == so.SOPOrderReturnId).ToList();
                despatch.Lines = lines.Where(l => l.SOPOrderReturnID == so.SOPOrderReturnId).ToList();
                return despatch;
            }).ToList();

            ServerSettingsDTO settings = await new ServerSettingService(_serviceProvider).GetAsync();

            // Same ordering rule as in the driver query, with the same parse behaviour for
            // document numbers.
            if (settings.SortDespatchByDocNo)
            {
                salesOrders = salesOrders.OrderBy(s => s.DocumentNumber).ToList();
            }
            else
            {
                salesOrders = (from s in salesOrders.AsEnumerable()
                               let soNumber = Convert.ToInt32(s.DocumentNumber)
                               orderby soNumber descending
                               select s).ToList();
            }

            // Each total is the sum over the order's despatch lines; an order with no lines gets
            // 0.
            salesOrders.ForEach(so => so.TotalCartons = so.Lines.Sum(l => l.TotalCartons));
            salesOrders.ForEach(so => so.TotalSqauredMetres = so.Lines.Sum(l => l.TotalSqauredMetres));
            salesOrders.ForEach(so => so.TotalWeight = so.Lines.Sum(l => l.TotalWeight));
            salesOrders.ForEach(so => so.TotalCubicMeters = so.Lines.Sum(l => l.TotalCubicMeters));

            return salesOrders;
        }

        /// <summary>
        /// Same flow as the method above, but orders are chosen only by PoolID equal to returnId,
        /// with no warehouse filter.
        /// </summary>
        public async Task<List<SalesOrderDespatchDTO>> GetSOReadyForDespatchByReturnIdAsync(long returnId)
        {
            List<long> orderIds = await DataContext.BSMDespatchVw.Where(d => d.PoolID == returnId)
                                                             .Select(d => d.SOPOrderReturnID)
                                                             .ToListAsync();
            orderIds = await DataContext.BSMSODespatchLinesVw
                .Where(l => orderIds.Contains(l.SOPOrderReturnID) && l.ItemTypeID != 3)
                .Select(l => l.SOPOrderReturnID)
                .Distinct()
                .ToListAsync();

            List<TransactionDTO> transactions = await new TransactionService(_serviceProvider).GetTransactionsBySalesOrderIdsAsync(orderIds.ToArray());
            List<SODespatchLineDTO> lines = await GetSalesOrderDespatchLines(orderIds.ToArray());

            List<SalesOrderDTO> orders = await DataContext.BSMSalesOrdersLiveVw.Join(
                                                            DataContext.SLCustomerAccount,
                                                            so => so.CustomerID,
                                                            ca => ca.SLCustomerAccountID,
                                                            (so, ca) => new { so, ca })
                                                .Where(s => orderIds.Contains(s.so.SOPOrderReturnID))
                                                .Select(s => new SalesOrderDTO
                                                {
                                                    SOPOrderReturnId = s.so.SOPOrderReturnID,
                                                    DocumentNumber = s.so.DocumentNo,
                                                    DocumentStatusId = s.so.DocumentStatusID,
                                                    CustomerAccountShortName = s.ca.CustomerAccountShortName,
                                                    OrderDate = s.so.DocumentDate.GetValueOrDefault(),
                                                    WarehouseId = s.so.WarehouseID,
                                                    IsFullyDespatched = true
                                                })
                                                .ToListAsync();

            List<SalesOrderDespatchDTO> salesOrders = orders.Select(so =>
            {
                SalesOrderDespatchDTO despatch = Mapper.Map<SalesOrderDespatchDTO>(so);
                despatch.Transactions = transactions.Where(t => t.SalesOrderID == so.SOPOrderReturnId).ToList();
                despatch.Lines = lines.Where(l => l.SOPOrderReturnID == so.SOPOrderReturnId).ToList();
                return despatch;
            }).ToList();

            ServerSettingsDTO settings = await new ServerSettingService(_serviceProvider).GetAsync();

            if (settings.SortDespatchByDocNo)
            {
                salesOrders = salesOrders.OrderBy(s => s.DocumentNumber).ToList();
            }
            else
            {
                salesOrders = (from s in salesOrders.AsEnumerable()
                               let soNumber = Convert.ToInt32(s.DocumentNumber)
                               orderby soNumber descending
                               select s).ToList();
            }

            salesOrders.ForEach(so => so.TotalCartons = so.Lines.Sum(l => l.TotalCartons));
            salesOrders.ForEach(so => so.TotalSqauredMetres = so.Lines.Sum(l => l.TotalSqauredMetres));
            salesOrders.ForEach(so => so.TotalWeight = so.Lines.Sum(l => l.TotalWeight));
            salesOrders.ForEach(so => so.TotalCubicMeters = so.Lines.Sum(l => l.TotalCubicMeters));

            return salesOrders;
        }

        /// <summary>
        /// Matches despatch rows whose DespatchDocumentNo contains the text, which also covers an
        /// exact match, so "12" finds "0000123" as well. Joins to the customer by account number
        /// and returns the first pair, or null.
        /// </summary>
        public async Task<DriverDespatchItemDTO> GetSOReadyForDespatchByDoc(string documentNo)
        {
            return await DataContext.BSMDespatchVw.Where(d => d.DespatchDocumentNo == documentNo || d.DespatchDocumentNo.Contains(documentNo))
            .Join(
                DataContext.SLCustomerAccount,
                dd => dd.CustomerAccountNumber,
                sl => sl.CustomerAccountNumber,
                (dd, sl) => new DriverDespatchItemDTO()
                {
                    DocumentNo = dd.DespatchDocumentNo,
                    CustomerAccountName = sl.CustomerAccountName,
                    SOPOrderReturnID = dd.SOPOrderReturnID
                }
                ).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Despatch lines for any of the given orders, projected through the AutoMapper
        /// configuration inside the query.
        /// </summary>
        private Task<List<SODespatchLineDTO>> GetSalesOrderDespatchLines(long[] orderIds)
        {
            return DataContext.BSMSODespatchLinesVw.Where(l => orderIds.Contains(l.SOPOrderReturnID))
                .ProjectTo<SODespatchLineDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }

        /// <summary>
        /// Same as above, read from the partial despatch lines view.
        /// </summary>
        private Task<List<SODespatchLineDTO>> GetSalesOrderPartialDespatchLines(long[] orderIds)
        {
            return DataContext.BSMSOPartialDespatchLinesVw.Where(l => orderIds.Contains(l.SOPOrderReturnID))
                .ProjectTo<SODespatchLineDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }

        /// <summary>
        /// Single-order form of the full despatch lines loader.
        /// </summary>
        private Task<List<SODespatchLineDTO>> GetSpecificSalesOrderDespatchLines(long orderId)
        {
            return DataContext.BSMSODespatchLinesVw.Where(l => l.SOPOrderReturnID == orderId)
                .ProjectTo<SODespatchLineDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }

        /// <summary>
        /// Single-order form of the partial despatch lines loader.
        /// </summary>
        private Task<List<SODespatchLineDTO>> GetSpecificSalesOrderPartialDespatchLines(long orderId)
        {
            return DataContext.BSMSOPartialDespatchLinesVw.Where(l => l.SOPOrderReturnID == orderId)
                .ProjectTo<SODespatchLineDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }

        /// <summary>
        /// Traceable lines for any of the given orders.
        /// </summary>
        public Task<List<TraceableLineDTO>> GetSOTraceableLinesForOrderIdsAsync(long[] ids)
        {
            return DataContext.BSMSalesOrderTraceableLineVw.Where(l => ids.Contains(l.SOPOrderReturnID))
                .ProjectTo<TraceableLineDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }

        /// <summary>
        /// Traceable lines for one order line, restricted to one bin.
        /// </summary>
        private Task<List<TraceableLineDTO>> GetSOTraceableLinesForSOLineIdBinItemIdAsync(long soLineId, long binItemId)
        {
            return DataContext.BSMSalesOrderTraceableLineVw.Where(l => l.SOPOrderReturnLineID == soLineId &&
                                                                       l.BinItemID == binItemId)
                .ProjectTo<TraceableLineDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }

        private Task<List<TraceableLineDTO>> GetSOTraceableLinesForSOLineIdAsync(long soLineId)
        {
            return DataContext.BSMSalesOrderTraceableLineVw.Where(l => l.SOPOrderReturnLineID == soLineId)
                .ProjectTo<TraceableLineDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }

        /// <summary>
        /// Clears picking for the given order lines by setting QuantityPicked on their allocation
        /// lines, and BSMQtyPicked on the pick rows of those allocation lines, to 0. A binItemId of
        /// 0 selects every bin; any other value restricts both steps to that bin. Returns the
        /// number of rows SaveChangesAsync writes.
        /// </summary>
        public async Task<int> ReversePickSOPAllocationsAsync(long[] lineIds, long binItemId)
        {
            ServerSettingsDTO settings = await new ServerSettingService(_serviceProvider).GetAsync();

            // SOPAllocationLine
            List<SOPAllocationLine> lines = await DataContext.SOPAllocationLine.Where(l => lineIds.Contains(l.SOPOrderReturnLineID) &&
                                                                                           (l.BinItemID == binItemId || binItemId == default(long)))
                                                                               .AsTracking()
                                                                               .ToListAsync();
            lines.ForEach(l => l.QuantityPicked = 0);

            // BSMSOPPicked of the allocation lines just zeroed
            List<long> allocationLineIds = lines.Select(l => l.SOPAllocationLineID).ToList();
            // Pick rows are found through the allocation line IDs loaded above, so only rows
            // belonging to these order lines are touched.
            List<BSMSOPPicked> pickLines = await DataContext.BSMSOPPicked.Where(l => allocationLineIds.Contains(l.SOPAllocationLineID) &&
                                                                                        (l.BinItemID == binItemId || binItemId == default(long)))
                                                                         .AsTracking()
                                                                         .ToListAsync();
            pickLines.ForEach(l => l.BSMQtyPicked = 0);

            // UpdateRange marks every loaded row as modified; the rows are already tracked, so the
            // zeroed quantities are saved in any case.
            DataContext.UpdateRange(lines);
            DataContext.UpdateRange(pickLines);

            return await DataContext.SaveChangesAsync();
        }

        /// <summary>
        /// Takes qtyPicked off the line's SpareNumber1, so 10 minus 4 leaves 6; no lower bound is
        /// applied, so the result can fall below zero. Throws EntityNotFoundException when the line
        /// doesn't exist.
        /// </summary>
        public async Task<int> ReversePickSOLineAsync(long soLineId, decimal qtyPicked)
        {
            SOPOrderReturnLine line = await DataContext.SOPOrderReturnLine
                                    .Where(l => l.SOPOrderReturnLineID == soLineId)
                                    .AsTracking()
                                    .FirstOrDefaultAsync();

            if (line == null)
            {
                throw new EntityNotFoundException($"Couldn't locate SO line for ID {soLineId}");
            }

            line.SpareNumber1 -= qtyPicked;

            return await DataContext.SaveChangesAsync();
        }

        public async Task<int> ReversePickSOLinesMultiAsync(List<SOLineQtyPair> linesQuantities)
        {
            List<SOPOrderReturnLine> lines = await DataContext.SOPOrderReturnLine
                                    .Where(l => linesQuantities.Select(x => x.SOLineId).Contains(l.SOPOrderReturnLineID))
                                    .AsTracking()
                                    .ToListAsync();

            lines.ForEach(l => l.SpareNumber1 -= linesQuantities.Where(x => x.SOLineId == l.SOPOrderReturnLineID)
                                                                .Select(y => y.PickedQty)
                                                                .FirstOrDefault());

            return await DataContext.SaveChangesAsync();
        }

        /// <summary>
        /// Orders that already have a driver row are reassigned; the rest get a new row.
        /// </summary>
        public async Task<int> UpsertDriverOrdersAsync(DriverOrdersParamsDTO param)
        {
            // Existing driver rows are loaded as tracked entities, so setting DriverID is enough
            // for SaveChangesAsync to write the change.
            List<BSMDriverOrder> orders = await DataContext.BSMDriverOrder.Where(o => param.SOPOrderReturnIds.Contains(o.SOPOrderReturnID))
                                                                          .AsTracking()
                                                                          .ToListAsync();

            if (orders.Any())
            {
                orders.ForEach(o => o.DriverID = param.Driver.ID);
            }
            // The lazy query is enumerated by AddRange, after orders has been loaded. An ID listed
            // twice with no existing row yields two new rows, because the request list isn't
            // de-duplicated.
            IEnumerable<BSMDriverOrder> dos = param.SOPOrderReturnIds.Where(id => !orders.Any(o => o.SOPOrderReturnID == id)).Select(id => new BSMDriverOrder()
            {
                SOPOrderReturnID = id,
                DriverID = param.Driver.ID
            }
            );
            DataContext.BSMDriverOrder.AddRange(dos);

            return await DataContext.SaveChangesAsync();
        }

        /// <summary>
        /// Returns this order's row from the locked-orders view, or null when the order isn't in
        /// it.
        /// </summary>
        public Task<LockedOrderDTO> CheckOrderLockedAsync(long orderId)
        {
            return DataContext.BSMLockedOrdersVw.Where(x => x.ID == orderId)
                                                .Select(x => new LockedOrderDTO()
                                                {
                                                    Id = x.ID,
                                                    Source = x.Source,
                                                    DocumentNo = x.DocumentNo,
                                                    UserName = x.UserName,
                                                    Workstation = x.Workstation,
                                                    DateTimeCreated = x.DateTimeCreated
                                                })
                                                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Reads the latest lock row by LockedStartTime; a year of 1 is DateTime's default and
        /// means no row exists. The order counts as being picked when that lock has no end time and
        /// belongs to another user, so the caller's own open lock gives false. Any exception leaves
        /// the result false.
        /// </summary>
        public async Task<bool> CheckOrderBeingPickedAlready(long sopOrderReturnId, long userId)
        {
            bool locked = false;
            try
            {
                DateTime startTime = await DataContext.BSMOrderReturn
                            .Where(x => x.SOPOrderReturnID == sopOrderReturnId)
                            .OrderByDescending(x => x.LockedStartTime)
                            .Select(x => x.LockedStartTime)
                            .FirstOrDefaultAsync();

                if (startTime.Year != 1)
                {
                    BSMOrderReturn order = await DataContext.BSMOrderReturn
                                              .Where(x => x.SOPOrderReturnID == sopOrderReturnId &&
                                                          x.LockedStartTime == startTime)
                                              .FirstOrDefaultAsync();

                    if (!order.LockedEndTime.HasValue && order.BSMUserID != userId)
                    {
                        locked = true;
                    }
                }
            }
            catch (Exception) { }

            return locked;
        }

        /// <summary>
        /// Adds a lock row stamped with local DateTime.Now and returns the DTO passed in. For null
        /// input nothing is added, but SaveChangesAsync still runs on whatever the context tracks,
        /// and null is returned.
        /// </summary>
        public async Task<SOLockDTO> LockSalesOrder(SOLockDTO salesOrder)
        {
            BSMOrderReturn newOrder = new BSMOrderReturn();

            if (salesOrder != null)
            {
                newOrder.SOPOrderReturnID = salesOrder.SOPOrderReturnID;
                newOrder.BSMUserID = salesOrder.BSMUserID;
                newOrder.LockedStartTime = DateTime.Now;
                DataContext.BSMOrderReturn.Add(newOrder);
            }
            else
            {
                newOrder = null;
            }

            await DataContext.SaveChangesAsync();

            return newOrder != null ? salesOrder : null;
        }

        /// <summary>
        /// Ends the latest lock by setting LockedEndTime when it belongs to the caller, then
        /// returns the DTO; a lock the same user already ended gets a new end time. A lock owned by
        /// another user returns null and changes nothing. With no lock row, or a lock whose
        /// BSMUserID is 0, the DTO is returned and nothing is saved.
        /// </summary>
        public async Task<SOLockDTO> UnlockSalesOrder(SOLockDTO salesOrder)
        {
            DateTime startTime = await DataContext.BSMOrderReturn
                             .Where(x => x.SOPOrderReturnID == salesOrder.SOPOrderReturnID)
                             .OrderByDescending(x => x.LockedStartTime)
                             .Select(x => x.LockedStartTime)
                             .FirstOrDefaultAsync();

            if (startTime.Year != 1)
            {
                BSMOrderReturn order = await DataContext.BSMOrderReturn
                                          .Where(x => x.SOPOrderReturnID == salesOrder.SOPOrderReturnID &&
                                                      x.LockedStartTime == startTime)
                                          .FirstOrDefaultAsync();

                if (order.BSMUserID != 0)
                {
                    if (order.BSMUserID == salesOrder.BSMUserID)
                    {
                        order.LockedEndTime = DateTime.Now;
                        DataContext.BSMOrderReturn.Update(order);
                        await DataContext.SaveChangesAsync();
                    }
                    else
                    {
                        salesOrder = null;
                    }
                }
            }

            return salesOrder;
        }

        /// <summary>
        /// Sets the order's DocumentPrintStatusID to 1 and saves. Null input or an unknown order is
        /// returned without changes. The order is read synchronously.
        /// </summary>
        public async Task<SOLockDTO> SetPickPrintedStatus(SOLockDTO salesOrder)
        {
            if (salesOrder != null)
            {
                SOPOrderReturn order = DataContext.SOPOrderReturn
                                                  .Where(x => x.SOPOrderReturnID == salesOrder.SOPOrderReturnID)
                                                  .FirstOrDefault();
                if (order != null)
                {
                    order.DocumentPrintStatusID = 1;
                    DataContext.SOPOrderReturn.Update(order);
                    await DataContext.SaveChangesAsync();
                }
            }

            return salesOrder;
        }

        /// <summary>
        /// True when BSMRequireScan has any row with this item code.
        /// </summary>
        public bool CheckItemScanRequired(string itemCode)
        {
            return DataContext.BSMRequireScan.Where(x => x.ItemCode == itemCode)
                                             .Count() > 0;
        }

        /// <summary>
        /// Same check, matched against the bin name instead.
        /// </summary>
        public bool CheckBinScanRequired(string binName)
        {
            return DataContext.BSMRequireScan.Where(x => x.BinName == binName)
                                             .Count() > 0;
        }

        /// <summary>
        /// For each docket, points the order's existing driver row at the new driver or adds a new
        /// row, with one query per docket. Two dockets for an order with no row each add a row,
        /// because the query doesn't see unsaved rows. Update marks an existing row modified even
        /// when the driver is unchanged, so it still counts as saved. Returns the mapped DTO when
        /// anything was saved, otherwise null, as for an empty docket list.
        /// </summary>
        public async Task<DriverDespatchDTO> UpsertDriverDespatch(DriverDespatchDTO despatchDTO)
        {
            foreach (var item in despatchDTO.Dockets)
            {
                BSMDriverOrder order = await DataContext.BSMDriverOrder
                                                        .Where(d => d.SOPOrderReturnID == item.SOPOrderReturnID)
                                                        .FirstOrDefaultAsync();
                if (order != null)
                {
                    order.DriverID = despatchDTO.DriverID;
                    DataContext.BSMDriverOrder.Update(order);
                }
                else
                {
                    BSMDriverOrder newOrder = new BSMDriverOrder()
                    {
                        DriverID = despatchDTO.DriverID,
                        SOPOrderReturnID = item.SOPOrderReturnID
                    };

                    DataContext.BSMDriverOrder.Add(newOrder);
                }
            }

            return (await DataContext.SaveChangesAsync()) > 0 ? Mapper.Map<DriverDespatchDTO>(despatchDTO) : null;
        }

        public async Task<DespatchDetailsDTO> GetSalesDespatchDetailsById(long sopOrderReturnID)
        {
            // A document number equal to the ID, plain or zero-padded to ten characters, also
            // matches, and the first row returned wins.
            var idText = sopOrderReturnID.ToString();
            var paddedDocumentNo = idText.PadLeft(10, '0');
            return await DataContext.BSMOrderLineDespatchVw
                                    .Where(x => x.SOPOrderReturnID == sopOrderReturnID || x.DocumentNo == idText || x.DocumentNo == paddedDocumentNo)
                                    .Select(x => new DespatchDetailsDTO
                                    {
                                        DocumentNo = x.DocumentNo,
                                        CustomerAccountNumber = x.CustomerAccountNumber,
                                        DocumentCreatedBy = x.DocumentCreatedBy,
                                        NoOfLines = x.NoOfLines,
                                        CustomerAccountName = x.CustomerAccountName,
                                        DocumentDate = x.DocumentDate,
                                        CustomerID = x.CustomerID,
                                        UnPickedLines = x.UnPickedLines,
                                        BackOrderLines = x.BackOrderLines,
                                        SOPOrderReturnID = x.SOPOrderReturnID,
                                        DocumentStatusID = x.DocumentStatusID
                                    })
                                    .FirstOrDefaultAsync();
        }

        /// <summary>
        /// True when any line of the order has an item code starting with prefixCheck.
        /// </summary>
        public async Task<bool> DoesSalesOrderHaveStockItemPrefix(long sopOrderReturnID, string prefixCheck)
        {
            return await DataContext.SOPOrderReturnLine.Where(x => x.SOPOrderReturnID == sopOrderReturnID && x.ItemCode.StartsWith(prefixCheck))
                                                       .CountAsync() > 0;
        }

        public async Task<DespatchReceiptDTO> GetDespatchReceiptAsync(long receiptId)
        {
            // Filters after the projection. The ID is matched against the receipt ID, the order
            // ID, or a document number equal to it, plain or zero-padded to ten characters; the
            // receipt with that ID is ordered last, so it is the one returned.
            var idText = receiptId.ToString();
            var paddedDocumentNo = idText.PadLeft(10, '0');
            List<DespatchReceiptDTO> receipt = await DataContext.SOPDespatchReceipt
                                   .ProjectTo<DespatchReceiptDTO>(Mapper.ConfigurationProvider)
                                   .Where(x => x.SOPDespatchReceiptID == receiptId ||
                                               x.SOPOrderID == receiptId ||
                                               x.DocumentNo == idText || x.DocumentNo == paddedDocumentNo)
                                   .OrderBy(x => x.SOPDespatchReceiptID == receiptId)
                                   .ToListAsync();

            // LastOrDefault gives null when nothing matched; otherwise it returns the receipt with
            // this ID if one exists, or else the last of the other matches.
            return receipt == null ? null :
                   receipt.LastOrDefault();
        }
    }
}
