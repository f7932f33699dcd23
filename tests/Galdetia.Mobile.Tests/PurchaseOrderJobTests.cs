using System;
using System.Collections.Generic;
using System.Linq;
using Galdetia.Data.Models;
using Galdetia.Mobile.Tests.Harness;
using Xunit;

namespace Galdetia.Mobile.Tests
{
    /// <summary>
    /// Receiving a purchase-order delivery (PO Goods In); booking in goods from a
    /// supplier (Purchase Order).
    /// </summary>
    public class PurchaseOrderJobTests
    {
        [Fact]
        public void GoodsInFindsTheOrderThroughTheSupplierReceivesScannedLinesAndConfirmsTheBatch()
        {
            // BOLT gets a second bin so that its scan opens a bin picker instead of going straight
            // to the line.
            using var server = SeedPurchaseOrders();
            AddSecondBoltBin(server);
            using var device = TestDevice.SignedIn(server);
            device.Do("tap PO's", "tap PO Goods In", "tap Search by Supplier", "type 1 acme", "row 1");

            // Supplier 1's orders are listed with the later document date first, so 1235 comes
            // above 1234. The trailing 1 is that order's NoOfItems from BSMOutstandingPOsVw.
            string screen = device.Do("tap Select");
            Assert.Contains("row 1: 0000001235 | " + new DateTime(2024, 3, 5).ToShortDateString() + " | 1", screen);
            Assert.Contains("row 2: 0000001234", screen);
            screen = device.Do("row 2", "tap Select");
            Assert.Contains("[1] Scan/Enter PO number: 0000001234", screen);
            Assert.Contains("[3] {Search by Supplier}: Acme Supplies", screen);
            Assert.Contains("=== PO: 1234 ===", device.Do("tap Select"));
            // The 3 is typed before the scan. A2 is seeded with priority 2 and no stock, so it is
            // row 2 and shows 0.
            Assert.Contains("row 2: A2 | Main | 0", device.Do("type 5 3", "scan BOLT"));
            screen = device.Do("row 2", "tap Select");
            // The quantity field starts at the line's outstanding 10, not at the 3 typed before
            // the scan.
            Assert.Contains("[5] : 10", screen);
            Assert.Contains("(Cancel Item)", screen);
            device.Do("type 5 8", "scan NUT");
            Assert.Contains("(Finish 2 Lines)", device.Do("type 5 4", "type 5 2"));
            Assert.Contains("alert: Save Batch?: Confirm Batch? There are 2 items in this Batch.", device.Do("tap Finish 2 Lines"));
            screen = device.Do("answer YES");

            Assert.Contains("=== PO Delivery ===", screen);
            Assert.Contains("[1] Scan/Enter PO number: _", screen);
            var lines = Transactions(server);
            Assert.Equal(new[] { (501L, 8m), (502L, 4m) }, lines.Select(t => (t.PurchaseOrderLineID.Value, t.Quantity.Value)));
            Assert.All(lines, t =>
            {
                Assert.Equal(4, t.TransactionTypeID);
                Assert.Equal(50, t.PurchaseOrderID);
                // The delivery date was left unchanged, so the reference carries today's date.
                Assert.Equal("Del - " + DateTime.Today.ToShortDateString(), t.Reference);
                Assert.True(t.Confirmed);
            });
            // BOLT is booked to A2 (1001), the bin chosen in the picker, and NUT to its only bin,
            // B1 (1100).
            Assert.Equal(new long?[] { 1001, 1100 }, lines.Select(t => t.BinItemID));
        }

        [Fact]
        public void LinesListReceivesConfirmedAndTypedQuantitiesAndADeclinedBatchCanBeDeleted()
        {
            using var server = SeedPurchaseOrders();
            using var device = TestDevice.SignedIn(server);
            device.Do("tap PO's", "tap PO Goods In", "type 1 1234", "tap Select", "tap Lines", "row 1", "tap Confirm One");

            string screen = device.Do("answer YES");
            // Confirm One receives the full outstanding quantity: 10 expected, 10 received.
            Assert.Contains("row 1: BOLT Bolt M6 | 10 | 10", screen);
            // NUT's expected quantity is its outstanding 4, which is LineQuantity 6 less the 2
            // already received.
            Assert.Contains("[2] Expected Qty: 4", device.Do("swipe 2 Enter Received"));
            // The list row shows LineQuantity 6 beside the 3 received, not the outstanding 4.
            Assert.Contains("row 2: NUT Nut M6 | 6 | 3", device.Do("type 3 3", "tap Confirm"));
            Assert.Contains("(Finish 2 Lines)", device.Do("tap Finish"));
            // Transactions are written as lines are received, before the batch is saved.
            Assert.Equal(new[] { 10m, 3m }, Transactions(server).Select(t => t.Quantity.Value));
            Assert.Contains("Item not found on PO", device.Do("scan BOLT"));
            device.Do("answer OK", "tap Finish 2 Lines");
            // Declining the save prompt leads to the delete prompt.
            Assert.Contains("alert: Delete Batch?: Do you want to delete this batch? There are 2 items in this Batch.", device.Do("answer NO"));
            // Deleting returns to the lines page, where the Finish button carries no line count.
            Assert.Contains("(Finish)", device.Do("answer YES"));

            // Deleting a batch flags its transactions Deleted and leaves them unconfirmed; the
            // rows remain.
            Assert.All(Transactions(server), t => Assert.True(t.Deleted && !t.Confirmed));
        }

        [Fact]
        public void GoodsInRefusesMissingOrEmptyOrdersAndItemsOffTheOrderAndAsksAboutAnotherDate()
        {
            using var server = SeedPurchaseOrders();
            // PIN is on order 52 with BinItemID 0 and has no WarehouseItem or BinItem rows, which
            // drives the no-bins alert below.
            server.Execute($"INSERT INTO BSMStockListVw (ItemID, Code, Name, SageBatchTracked) VALUES (103, 'PIN', 'Pin', 0)");
            server.Execute($"INSERT INTO BSMOutstandingPODetailsVw (POPOrderReturnID, ItemID, WarehouseID, LineQuantity, ReceiptReturnQuantity) VALUES (52, 103, 1, 2, 0)");
            server.Execute($"INSERT INTO BSMPOPExpectedStockItems (POPOrderReturnLineID, POPOrderReturnID, ItemID, WarehouseItemID, WarehouseID, BinItemID, OnOrderQuantity, LineQuantity, ReceiptReturnQuantity, ItemCode, ItemDescription, Outstanding, ThisReceipt, LineTypeID) VALUES (522, 52, 103, 13, 1, 0, 2, 2, 0, 'PIN', 'Pin', 2, 0, 0)");
            using var device = TestDevice.SignedIn(server);
            device.Do("tap PO's", "tap PO Goods In");

            Assert.Contains("alert: No Doc Found: Please enter / scan a document number", device.Do("tap Select"));
            // Order 1237 exists in POPOrderReturn but is absent from the outstanding-order views,
            // so it has nothing to deliver.
            Assert.Contains("alert: PO Delivery: Nothing to deliver on order #0000001237", device.Do("answer OK", "type 1 1237"));
            // The search text matches supplier 2, whose only outstanding order is 1236.
            device.Do("answer OK", "tap Search by Supplier", "type 1 bolt", "row 1");
            Assert.Contains("[1] Scan/Enter PO number: 0000001236", device.Do("tap Select"));
            // A delivery date other than today must be confirmed. NO stays on the delivery page
            // without opening the order.
            device.Do("date 1 2024-03-10");
            Assert.Contains("alert: PO Delivery: Is the delivery date correct? " + new DateTime(2024, 3, 10).ToShortDateString(), device.Do("tap Select"));
            Assert.Contains("=== PO Delivery ===", device.Do("answer NO"));
            device.Do("tap Select", "answer YES");
            Assert.Contains("alert: PO: 1236: Item not found on PO", device.Do("scan WASHER"));
            Assert.Contains("alert: Search: Scanned Item Not Found.", device.Do("answer OK", "scan BOGUS"));
            // The alert does not block the line: PIN is still received below, with BinItemID 0.
            Assert.Contains("alert: PO: 1236: The selected item has no bins in the current warehouse.", device.Do("answer OK", "scan PIN"));
            device.Do("answer OK", "type 5 2", "tap Finish 1 Lines", "answer YES");

            var line = Assert.Single(Transactions(server));
            Assert.Equal((522L, 0L, 2m), (line.PurchaseOrderLineID.Value, line.BinItemID.Value, line.Quantity.Value));
            // The transaction date is the confirmed delivery date rather than today.
            Assert.Equal(new DateTime(2024, 3, 10), line.TransactionDate);
        }

        [Fact]
        public void BookingInFromASupplierRecordsEachItemInItsBinAndARescanCanDeleteIt()
        {
            using var server = SeedPurchaseOrders();
            AddSecondBoltBin(server);
            using var device = TestDevice.SignedIn(server);
            device.Do("tap PO's", "tap Purchase Order", "type 1 acme", "row 1");

            // The page title is the supplier's short name.
            Assert.Contains("=== PO: ACME ===", device.Do("tap Select"));
            string screen = device.Do("scan BOLT", "row 1", "tap Select");
            Assert.Contains("[2] {Description}: Bolt M6", screen);
            Assert.Contains("[3] Bin: A1", screen);
            Assert.Contains("[5] On Order: 13", screen);
            device.Do("type 6 7", "scan NUT", "type 6 3");
            // Rescanning an item already in the batch reopens its entry with the quantity typed
            // before.
            screen = device.Do("scan BOLT", "row 1", "tap Select");
            Assert.Contains("[6] Order: 7", screen);
            Assert.Contains("alert: Delete Item?: Delete this item from the batch?", device.Do("tap Delete Item"));
            Assert.Contains("(Finish 1 Lines)", device.Do("answer YES"));
            Assert.Contains("alert: Search: Scanned Item Not Found.", device.Do("scan BOGUS"));
            device.Do("answer OK", "tap Finish 1 Lines", "answer YES");

            var line = Assert.Single(Transactions(server));
            // Only NUT is left. It is type 7, booked to its single bin 1100 with the 3 typed.
            Assert.Equal((7L, "Purchase Order", 101L, 1100L, 3m), (line.TransactionTypeID.Value, line.TranDescription, line.StockItemID.Value, line.BinItemID.Value, line.Quantity.Value));
            // The reference is NUT's part number, and NewBin is its bin name.
            Assert.Equal(("N-6", "B1", 1L, true), (line.Reference, line.NewBin, line.SupplierID.Value, line.Confirmed));
            Assert.Contains("=== Supplier Search ===", device.Do("tap Finish"));
        }

        /// <summary>
        /// Warehouse Main (1) with the user's default; BOLT (bin A1), NUT (B1) and WASHER (C1);
        /// Acme Supplies with orders 1234 (BOLT 10, NUT 4 of 6) and 1235, Bolt Brothers with 1236
        /// (BOLT 3), Empty Co with 1237 and nothing outstanding.
        /// </summary>
        private static GaldetiaServer SeedPurchaseOrders()
        {
            var server = new GaldetiaServer();
            server.SeedUser(defaultWarehouseId: 1);
            server.SeedSettings();
            server.SeedWarehouse(1, "Main", 1);
            server.Seed(new PLSupplierAccount { PLSupplierAccountID = 1, SupplierAccountNumber = "ACME01", SupplierAccountName = "Acme Supplies", SupplierAccountShortName = "ACME" },
                new PLSupplierAccount { PLSupplierAccountID = 2, SupplierAccountNumber = "BOLT01", SupplierAccountName = "Bolt Brothers", SupplierAccountShortName = "BOLTB" },
                new PLSupplierAccount { PLSupplierAccountID = 3, SupplierAccountNumber = "EMPT01", SupplierAccountName = "Empty Co", SupplierAccountShortName = "EMPTY" },
                new POPOrderReturn { POPOrderReturnID = 50, SupplierID = 1, DocumentNo = "0000001234", DocumentDate = new DateTime(2024, 3, 1), WarehouseID = 1 },
                new POPOrderReturn { POPOrderReturnID = 51, SupplierID = 1, DocumentNo = "0000001235", DocumentDate = new DateTime(2024, 3, 5), WarehouseID = 1 },
                new POPOrderReturn { POPOrderReturnID = 52, SupplierID = 2, DocumentNo = "0000001236", DocumentDate = new DateTime(2024, 3, 2), WarehouseID = 1 },
                new POPOrderReturn { POPOrderReturnID = 53, SupplierID = 3, DocumentNo = "0000001237", DocumentDate = new DateTime(2024, 3, 3), WarehouseID = 1 },
                new WarehouseItem { WarehouseItemID = 10, WarehouseID = 1, ItemID = 100 },
                new WarehouseItem { WarehouseItemID = 11, WarehouseID = 1, ItemID = 101 },
                new WarehouseItem { WarehouseItemID = 12, WarehouseID = 1, ItemID = 102 },
                new BinItem { BinItemID = 1000, ItemID = 100, WarehouseItemID = 10, BinName = "A1", ConfirmedQtyInStock = 5 },
                new BinItem { BinItemID = 1100, ItemID = 101, WarehouseItemID = 11, BinName = "B1", ConfirmedQtyInStock = 2 },
                new BinItem { BinItemID = 1200, ItemID = 102, WarehouseItemID = 12, BinName = "C1" });
            server.Execute($"INSERT INTO BSMStockListVw (ItemID, Code, Name, PartNumber, SageBatchTracked) VALUES (100, 'BOLT', 'Bolt M6', 'B-6', 0), (101, 'NUT', 'Nut M6', 'N-6', 0), (102, 'WASHER', 'Washer', 'W-1', 0)");
            server.Execute($"INSERT INTO BSMStockVw (ItemID, SageBatchTracked, BinItemID, BinName, WarehouseID, WarehouseName, WarehouseItemID, BinQtyInStock, Allocated, AllocationPriority) VALUES (100, 0, 1000, 'A1', 1, 'Main', 10, 5, 0, 1), (101, 0, 1100, 'B1', 1, 'Main', 11, 2, 0, 1), (102, 0, 1200, 'C1', 1, 'Main', 12, 0, 0, 1)");
            // Order 1237 is left out of this view and the details view, so it exists but has
            // nothing outstanding.
            server.Execute($"INSERT INTO BSMOutstandingPOsVw (POPOrderReturnID, PLSupplierAccountID, SupplierAccountName, NoOfItems, DocumentNo, DocumentDate, DocumentTypeID, DocumentStatusID, DocumentPrintStatusID) VALUES (50, 1, 'Acme Supplies', 2, '0000001234', '2024-03-01', 0, 0, 0), (51, 1, 'Acme Supplies', 1, '0000001235', '2024-03-05', 0, 0, 0), (52, 2, 'Bolt Brothers', 1, '0000001236', '2024-03-02', 0, 0, 0)");
            server.Execute($"INSERT INTO BSMOutstandingPODetailsVw (POPOrderReturnID, ItemID, WarehouseID, LineQuantity, ReceiptReturnQuantity) VALUES (50, 100, 1, 10, 0), (50, 101, 1, 6, 2), (51, 101, 1, 4, 0), (52, 100, 1, 3, 0)");
            server.Execute($"INSERT INTO BSMPOPExpectedStockItems (POPOrderReturnLineID, POPOrderReturnID, ItemID, WarehouseItemID, WarehouseID, BinItemID, OnOrderQuantity, LineQuantity, ReceiptReturnQuantity, ItemCode, ItemDescription, Outstanding, ThisReceipt, LineTypeID) VALUES (501, 50, 100, 10, 1, 1000, 10, 10, 0, 'BOLT', 'Bolt M6', 10, 0, 0), (502, 50, 101, 11, 1, 1100, 4, 6, 2, 'NUT', 'Nut M6', 4, 0, 0), (511, 51, 101, 11, 1, 1100, 4, 4, 0, 'NUT', 'Nut M6', 4, 0, 0), (521, 52, 100, 10, 1, 1000, 3, 3, 0, 'BOLT', 'Bolt M6', 3, 0, 0)");
            return server;
        }

        /// <summary>
        /// BOLT's second bin, A2, so its scan asks for a bin.
        /// </summary>
        private static void AddSecondBoltBin(GaldetiaServer server)
        {
            // A2 has priority 2 and no stock, and it is listed after A1 in the bin picker.
            server.Seed(new BinItem { BinItemID = 1001, ItemID = 100, WarehouseItemID = 10, BinName = "A2" });
            server.Execute($"INSERT INTO BSMStockVw (ItemID, SageBatchTracked, BinItemID, BinName, WarehouseID, WarehouseName, WarehouseItemID, BinQtyInStock, Allocated, AllocationPriority) VALUES (100, 0, 1001, 'A2', 1, 'Main', 10, 0, 0, 2)");
        }

        private static List<BSMTransaction> Transactions(GaldetiaServer server)
        {
            // Ordered by ID so that assertions follow the order in which the lines were written.
            return server.Query(context => context.BSMTransaction.OrderBy(t => t.ID).ToList());
        }
    }
}
