/*
 * Tests SalesOrderService and TransactionService against a fresh TestDatabase per test, seeded by
 * SeedOrders and topped up with each test's own rows. The services are built over db.Services, and
 * results are checked both from what they return and by reading rows back through db.Context. View
 * rows (the ones named ...Vw) are seeded directly beside the tables, so each must be kept
 * consistent with its tables by hand. No state is shared between tests, since every test disposes
 * its own database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Common.Exceptions;
using Galdetia.Data.Models;
using Galdetia.Data.Services;
using Xunit;

namespace Galdetia.Data.Tests
{
    /// <summary>
    /// Finding a sales order, picking it, reversing picks, locking it, despatching it.
    /// Order 42 (live, customer Acme) has line 4201 of 5 WIDGET allocated in bin A1 (allocation
    /// line 5001, also known as 500 to the scanner) and line 4202 of 2 BOLT in bin A2 (5002).
    /// Order 43 is completed.
    /// </summary>
    public class SalesOrderTests
    {
        private static TestDatabase SeedOrders()
        {
            var db = new TestDatabase();
            // SpareNumber1 starts equal to LineQuantity (5 and 2), and PicksAreReversed traces it
            // down. BSMSOPAllocationLine 500 and the AllocationBalance row share AllocationID 9,
            // which ties it to warehouse 1 and bin 1000.
            db.Seed(new SLCustomerAccount { SLCustomerAccountID = 1, CustomerAccountNumber = "C001", CustomerAccountName = "Acme Ltd", CustomerAccountShortName = "ACME" },
                new SOPOrderReturn { SOPOrderReturnID = 42, DocumentNo = "0000000042" },
                new SOPOrderReturn { SOPOrderReturnID = 43, DocumentNo = "0000000043", DocumentStatusID = (long)DocumentStatus.Completed },
                new BSMSalesOrdersLiveVw { SOPOrderReturnID = 42, CustomerID = 1, DocumentNo = "0000000042", DocumentDate = new DateTime(2024, 4, 1), WarehouseID = 1 },
                new BSMSOPAllocationLine { SOPAllocationLineID = 500, AllocationID = 9, OrderNumber = "0000000042" },
                new AllocationBalance { AllocationID = 9, WarehouseID = 1, BinItemID = 1000 },
                new SOPOrderReturnLine { SOPOrderReturnLineID = 4201, SOPOrderReturnID = 42, ItemCode = "WIDGET", LineQuantity = 5, SpareNumber1 = 5 },
                new SOPOrderReturnLine { SOPOrderReturnLineID = 4202, SOPOrderReturnID = 42, ItemCode = "BOLT", LineQuantity = 2, SpareNumber1 = 2 },
                new SOPAllocationLine { SOPAllocationLineID = 5001, SOPOrderReturnLineID = 4201, BinItemID = 1000, QuantityPicked = 5 },
                new BSMSOPAllocationVw { SOPAllocationLineID = 5001, SOPOrderReturnID = 42, SOPOrderReturnLineID = 4201, BinItemID = 1000, BinName = "A1", ItemID = 100, ItemCode = "WIDGET", WarehouseID = 1, WarehouseItemID = 10, AllocatedQty = 5, OrderedQty = 5 },
                new BSMSOPAllocationVw { SOPAllocationLineID = 5002, SOPOrderReturnID = 42, SOPOrderReturnLineID = 4202, BinItemID = 1002, BinName = "A2", ItemID = 101, ItemCode = "BOLT", WarehouseID = 1, WarehouseItemID = 12, AllocatedQty = 2, OrderedQty = 2 });
            return db;
        }

        private static BSMTransaction Pick(long lineId, long allocationLineId, long binItemId, decimal quantity) => new BSMTransaction
        {
            BatchReference = "PICK", SalesOrderID = 42, SalesOrderLineID = lineId, SOPAllocationLineID = allocationLineId, BinItemID = binItemId,
            StockItemID = 100, Quantity = quantity, TransactionTypeID = (long)TransactionType.SalesOrderAllocation,
        };

        [Fact]
        public async Task OrderIsFoundByAllocationLineOrderIdOrNumber()
        {
            using var db = SeedOrders();
            db.Seed(new BSMRequireScan { ItemCode = "WIDGET", BinName = "A1" });
            var orders = new SalesOrderService(db.Services);

            // "500" is the scanner's allocation line ID. "43" finds the completed order and
            // reports its status, but SalesOrder comes back null.
            var byLine = await orders.GetSalesOrderFromBarcodeAsync("500");
            var completed = await orders.GetSalesOrderFromBarcodeAsync("43");
            var order = await orders.GetSalesOrderByIdAsync(42);

            Assert.Equal((42L, 1L, "Live"), (byLine.SalesOrder.SOPOrderReturnId, byLine.PickWarehouseId, byLine.SalesOrderStatus));
            Assert.Null(completed.SalesOrder);
            Assert.Equal("Completed", completed.SalesOrderStatus);
            // The full ten-digit document number also finds the order.
            Assert.Equal(42, (await orders.GetSalesOrderFromBarcodeAsync("0000000042")).SalesOrder.SOPOrderReturnId);
            // An ID whose digits only appear inside an order's number finds no order.
            Assert.Null(await orders.GetSalesOrderByIdAsync(4));
            // A code that matches no allocation line, ID or number gives null rather than a
            // result.
            Assert.Null(await orders.GetSalesOrderFromBarcodeAsync("99"));
            Assert.Equal(("42", "Acme Ltd", 2, 2, false), (order.DocumentNumber, order.CustomerName, order.TotalLines, order.NoOfLines, order.IsFullyDespatched));
            Assert.True(await orders.DoesSalesOrderHaveStockItemPrefix(42, "WID"));
            Assert.True(orders.CheckItemScanRequired("WIDGET"));
            Assert.False(orders.CheckBinScanRequired("B1"));
        }

        [Fact]
        public async Task LinesArePickedAndTheirPicksTotalled()
        {
            using var db = SeedOrders();
            db.Seed(Pick(4201, 5001, 1000, 5));
            var orders = new SalesOrderService(db.Services);
            var transactions = new TransactionService(db.Services);

            var lines = await orders.GetAllocatedSalesOrderLinesAsync(42);
            var picked = lines.Single(l => l.SOPOrderReturnLineID == 4201);
            var groups = await orders.GetGroupedLinesForSalesOrderIdsAsync(new long[] { 42 });

            Assert.Equal(2, lines.Count);
            Assert.Equal((true, true, false), (picked.PickSaved, picked.IsReversePickEnabled, picked.PickConfirmed));
            Assert.False(lines.Single(l => l.SOPOrderReturnLineID == 4202).PickSaved);
            // Groups come out ordered by item code, so groups[1] is WIDGET, the one with the pick.
            Assert.Equal(new[] { "BOLT", "WIDGET" }, groups.Select(g => g.ItemCode));
            Assert.True(groups[1].PickSaved);
            Assert.Equal(5, (await orders.GetSalesOrderLineByLineIdAsync(4201)).AllocatedQty);
            Assert.Single((await orders.GetSalesOrderLineByLineIdBinItemIDAsync(4201, 1000)).Transactions);
            Assert.True(await orders.GetIsReversePickEnabledAsync(new long[] { 4201 }, 1000));
            Assert.Equal(5, Assert.Single(await transactions.GetSOPickedItemsBySalesOrderIdAsync(new long[] { 42 })).QuantityPicked);
            Assert.Equal(5, await transactions.GetNonPostedPickedQuantityByLineIdsAsync(new long[] { 4201 }, 1000));
            Assert.Single(await transactions.GetTransactionsByLineIdAsync(4201));
            Assert.Single(await transactions.GetTransactionsBySalesOrderIdsAsync(new long[] { 42 }));
            // The single unconfirmed pick is deleted, leaving order 42 with no transactions.
            Assert.Equal(1, await transactions.DeleteUnconfirmedSalesOrderPicks(42));
            Assert.Empty(await transactions.GetTransactionsBySalesOrderIdAsync(42));
        }

        [Fact]
        public async Task PicksAreReversed()
        {
            using var db = SeedOrders();
            db.Seed(Pick(4201, 5001, 1000, 5), Pick(4202, 5002, 1002, 2), new BSMSOPPicked { SOPAllocationLineID = 5001, BinItemID = 1000, BSMQtyPicked = 5 });
            var orders = new SalesOrderService(db.Services);
            var transactions = new TransactionService(db.Services);

            Assert.Equal(2, await orders.ReversePickSOPAllocationsAsync(new long[] { 4201 }, 0));
            Assert.Equal(0, db.Context.SOPAllocationLine.Single().QuantityPicked);
            Assert.Equal(0, db.Context.BSMSOPPicked.Single().BSMQtyPicked);
            await orders.ReversePickSOLineAsync(4201, 2);
            await orders.ReversePickSOLinesMultiAsync(new List<SOLineQtyPair> { new SOLineQtyPair { SOLineId = 4201, PickedQty = 1 }, new SOLineQtyPair { SOLineId = 4202, PickedQty = 2 } });
            Assert.Equal(new decimal[] { 2, 0 }, db.Context.SOPOrderReturnLine.OrderBy(l => l.SOPOrderReturnLineID).Select(l => l.SpareNumber1));
            Assert.Equal(1, await transactions.ReversePickAsync(4201, 1000));
            Assert.Equal(1, await transactions.ReversePicksAsync(new long[] { 4202 }, 1002));
            // Each reversal of a line in a bin marks its one transaction, so both end up Deleted.
            Assert.All(db.Context.BSMTransaction, t => Assert.True(t.Deleted));
            // A line ID with no row throws instead of doing nothing.
            await Assert.ThrowsAsync<EntityNotFoundException>(() => orders.ReversePickSOLineAsync(9999, 1));
        }

        [Fact]
        public async Task OrderIsLockedForOneUserAndMarkedPrinted()
        {
            using var db = SeedOrders();
            db.Seed(new BSMLockedOrdersVw { ID = 42, Source = "SOP", UserName = "bob" });
            var orders = new SalesOrderService(db.Services);

            await orders.LockSalesOrder(new SOLockDTO { SOPOrderReturnID = 42, BSMUserID = 1 });
            db.NextRequest();

            // The order counts as being picked only for a user other than the one holding the
            // lock.
            Assert.True(await orders.CheckOrderBeingPickedAlready(42, 2));
            Assert.False(await orders.CheckOrderBeingPickedAlready(42, 1));
            // Only the user holding the lock can release it; a non-null result means it was
            // released.
            Assert.NotNull(await orders.UnlockSalesOrder(new SOLockDTO { SOPOrderReturnID = 42, BSMUserID = 1 }));
            Assert.False(await orders.CheckOrderBeingPickedAlready(42, 2));
            // bob's row is still reported after user 1 unlocks.
            Assert.Equal("bob", (await orders.CheckOrderLockedAsync(42)).UserName);
            Assert.Null(await orders.CheckOrderLockedAsync(43));
            await orders.SetPickPrintedStatus(new SOLockDTO { SOPOrderReturnID = 42 });
            Assert.Equal(1, db.Context.SOPOrderReturn.Single(o => o.SOPOrderReturnID == 42).DocumentPrintStatusID);
        }

        [Fact]
        public async Task LockedOrderCannotBeUnlockedByAnotherUser()
        {
            using var db = SeedOrders();
            var orders = new SalesOrderService(db.Services);
            await orders.LockSalesOrder(new SOLockDTO { SOPOrderReturnID = 42, BSMUserID = 1 });

            // Unlocking as a user who does not hold the lock gives null and keeps the lock in
            // place.
            Assert.Null(await orders.UnlockSalesOrder(new SOLockDTO { SOPOrderReturnID = 42, BSMUserID = 2 }));
            Assert.True(await orders.CheckOrderBeingPickedAlready(42, 2));
        }

        [Fact]
        public async Task OrdersAreDespatchedByDriverRouteOrPool()
        {
            using var db = SeedOrders();
            db.Seed(new BSMDespatchVw { DriverID = 3, WarehouseID = 1, SOPOrderReturnID = 42, PoolID = 8, DriverPoolCarrierDealerID = 8, DespatchDocumentNo = "D0042", CustomerAccountNumber = "C001" },
                new BSMSODespatchLinesVw { SOPOrderReturnLineID = 4201, SOPOrderReturnID = 42, BSMUserID = 1, TotalWeight = 2.5m, TotalCartons = 1 },
                new BSMSODespatchLinesVw { SOPOrderReturnLineID = 4202, SOPOrderReturnID = 42, BSMUserID = 1, TotalWeight = 1 },
                new BSMOrderLineDespatchVw { SOPOrderReturnID = 42, DocumentNo = "0000000042", CustomerAccountName = "Acme Ltd", NoOfLines = 2 },
                new SOPDespatchReceipt { SOPDespatchReceiptID = 90, SOPOrderID = 42, DocumentNo = "0000000090" },
                new BSMTransaction { BatchReference = "DSP", SalesOrderID = 42 });
            var orders = new SalesOrderService(db.Services);

            var byDriver = Assert.Single(await orders.GetSOReadyForDespatchByDriverAsync(3, 1, 1));
            var byRoute = Assert.Single(await orders.GetSOReadyForDespatchByReturnIdWarehouseIdAsync(8, 1));
            var byPool = Assert.Single(await orders.GetSOReadyForDespatchByReturnIdAsync(8));

            Assert.Equal((42L, 2, 1), (byDriver.SOPOrderReturnId, byDriver.Lines.Count, byDriver.Transactions.Count));
            // Totals summed over the two lines: 2.5 + 1 = 3.5 weight, and 1 + 0 = 1 carton.
            Assert.Equal((3.5m, 1m), (byRoute.TotalWeight, byRoute.TotalCartons));
            Assert.Equal("42", byPool.DocumentNumber);
            // The fragment "0042" is enough to find the despatch.
            Assert.Equal("Acme Ltd", (await orders.GetSOReadyForDespatchByDoc("0042")).CustomerAccountName);
            Assert.NotNull(await orders.UpsertDriverDespatch(new DriverDespatchDTO { DriverID = 5, Dockets = new List<DriverDespatchItemDTO> { new DriverDespatchItemDTO { SOPOrderReturnID = 42 } } }));
            // 42 has a driver row and is reassigned; 43 has none and gets one.
            Assert.Equal(2, await orders.UpsertDriverOrdersAsync(new DriverOrdersParamsDTO { SOPOrderReturnIds = new List<long> { 42, 43 }, Driver = new DriverDTO { ID = 3 } }));
            // Both orders end up with driver 3: 42 by reassignment, 43 with a new row.
            Assert.Equal(new[] { (42L, 3L), (43L, 3L) }, db.Context.BSMDriverOrder.AsEnumerable().OrderBy(o => o.SOPOrderReturnID).Select(o => (o.SOPOrderReturnID, o.DriverID)));
            Assert.Equal(2, (await orders.GetSalesDespatchDetailsById(42)).NoOfLines);
            Assert.Null(await orders.GetSalesDespatchDetailsById(4));
            Assert.Equal("0000000090", (await orders.GetDespatchReceiptAsync(90)).DocumentNo);
            Assert.Null(await orders.GetDespatchReceiptAsync(9));
            // The courier details are written onto the transaction whose batch reference is "DSP",
            // checked on the next line.
            Assert.NotNull(await new TransactionService(db.Services).GenerateCourierFile(new TransactionDTO { BatchReference = "DSP", NumberOfParcels = 2, Courier = (short)Courier.TNT, ServiceCode = "X" }));
            Assert.Equal((2, true, "X"), (db.Context.BSMTransaction.Single().NumberOfParcels, db.Context.BSMTransaction.Single().GenerateTNTFile, db.Context.BSMTransaction.Single().DespatchCourierCode));
        }

        [Fact]
        public async Task DespatchIsConfirmedWithTraceablesAfterAStickerRescan()
        {
            using var db = SeedOrders();
            db.Seed(new BSMTransaction { ID = 7, BatchReference = "DSP", SOPAllocationLineID = 5002, Quantity = 3, Confirmed = true },
                new BSMTransactionSplitSticker { BSMTransactionID = 7, BSMSplitStockStickerID = 5, BatchReference = "DSP", Quantity = 3, SOPOrderReturnLineID = 4202, SOPOrderAllocationLineID = 5002 });
            var despatch = new DespatchTraceablesDTO
            {
                Transactions = new List<TransactionDTO>
                {
                    new TransactionDTO { BatchReference = "DSP", SalesOrderLineID = 4202, SOPAllocationLineID = 5002, BSMSplitStockStickerID = 5, Quantity = 4 },
                    new TransactionDTO { BatchReference = "DSP", SalesOrderLineID = 4201, SOPAllocationLineID = 5001, StockItemID = 100, BinItemID = 1000, Quantity = 5 },
                },
                Traceables = new List<SalesOrderDespatchTraceableLineDTO> { new SalesOrderDespatchTraceableLineDTO { SOPOrderReturnLineID = 4201, LotNumber = "L1", Quantity = 5 } },
            };

            await new TransactionService(db.Services).UpdateDespatchListWithTraceables(despatch);

            Assert.Equal(4, db.Context.BSMTransaction.Single(t => t.ID == 7).Quantity);
            var traceable = db.Context.BSMTraceableTransaction.Single();
            Assert.Equal(("L1", 5m, 1000L), (traceable.BatchNumber, traceable.Quantity, traceable.BinItemID));
        }
    }
}
