/*
 * Runs the app on a simulated handheld against an in-process server, then checks both the screen
 * text and the BSMTransaction rows the server saved. Each test calls Seed for a fresh server
 * holding the shared world, turns on any settings it needs, and may add rows or SQL updates before
 * the device is created. TestDevice.SignedIn signs in the seeded user, and Do returns the screen
 * after its last command. Because of the using declarations, the device is disposed before the
 * server. DriverOrders and OpenLine share steps between tests, and Transactions reads back what
 * the picks recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galdetia.Data.Models;
using Galdetia.Mobile.Tests.Harness;
using Xunit;

namespace Galdetia.Mobile.Tests
{
    /// <summary>
    /// Picking a single sales order, assigning orders to a driver and picking them (group and list
    /// mode), reversing a pick. World: items 100 WIDGET (bin 1000 A1, 20 in stock, barcode
    /// 5012345678900) and 101 BOLT (bin 1002 A2, 10 in stock, barcode 5000000001012 a pack of 2);
    /// order 50 for ACME01 allocates 4 WIDGET (line 501) and 4 BOLT (line 502), order 53 for BETA01
    /// 3 WIDGET (line 531); driver 7 Dave; collection bay 5 BAY5.
    /// </summary>
    public class SalesOrderPickTests
    {
        /// <summary>
        /// Barcode row 1 has multiplier 1, so each scan picks one WIDGET.
        /// </summary>
        private const string Widget = "5012345678900";
        /// <summary>
        /// Barcode row 2 has multiplier 2, so each scan picks two BOLT and two scans fill the
        /// allocation of 4.
        /// </summary>
        private const string Bolt = "5000000001012";

        /// <summary>
        /// A null settings action leaves every setting off, because SeedSettings only invokes the
        /// action when one is given.
        /// </summary>
        private static GaldetiaServer Seed(Action<BSMSetting> settings = null)
        {
            var server = new GaldetiaServer();
            // The defaults match SignedIn's defaults (ann, PIN 1234), and the user is given every
            // warehouse.
            server.SeedUser();
            server.SeedSettings(settings);
            // The model rows go in through the harness's Seed. The view rows below carry the
            // figures the pick screens show, so tests change the pick state by updating
            // BSMSOPAllocationVw.
            server.Seed(
                new StockItem { ItemID = 100, Code = "WIDGET", Name = "Widget" }, new StockItem { ItemID = 101, Code = "BOLT", Name = "Bolt" },
                new BinItem { BinItemID = 1000, ItemID = 100, WarehouseItemID = 10, BinName = "A1", ConfirmedQtyInStock = 20 },
                new BinItem { BinItemID = 1002, ItemID = 101, WarehouseItemID = 12, BinName = "A2", ConfirmedQtyInStock = 10 },
                new BSMBarcode { ID = 1, ItemID = 100, GTIN = Widget, Multiplier = 1 }, new BSMBarcode { ID = 2, ItemID = 101, GTIN = Bolt, Multiplier = 2 },
                new SLCustomerAccount { SLCustomerAccountID = 3, CustomerAccountNumber = "ACME01", CustomerAccountName = "Acme Ltd", CustomerAccountShortName = "ACME" },
                new SLCustomerAccount { SLCustomerAccountID = 4, CustomerAccountNumber = "BETA01", CustomerAccountName = "Beta plc", CustomerAccountShortName = "BETA" },
                new SOPOrderReturn { SOPOrderReturnID = 50, DocumentNo = "0000000050" }, new SOPOrderReturn { SOPOrderReturnID = 53, DocumentNo = "0000000053" },
                new SOPOrderReturnLine { SOPOrderReturnLineID = 501, SOPOrderReturnID = 50, ItemCode = "WIDGET", LineQuantity = 4 },
                new SOPOrderReturnLine { SOPOrderReturnLineID = 502, SOPOrderReturnID = 50, ItemCode = "BOLT", LineQuantity = 4 },
                new SOPOrderReturnLine { SOPOrderReturnLineID = 531, SOPOrderReturnID = 53, ItemCode = "WIDGET", LineQuantity = 3 },
                new SOPAllocationLine { SOPAllocationLineID = 5001, SOPOrderReturnLineID = 501, BinItemID = 1000 },
                new SOPAllocationLine { SOPAllocationLineID = 5002, SOPOrderReturnLineID = 502, BinItemID = 1002 },
                new SOPAllocationLine { SOPAllocationLineID = 5301, SOPOrderReturnLineID = 531, BinItemID = 1000 },
                new BSMDriver { ID = 7, Driver = "Dave" }, new BSMCollectionBay { ID = 5, Code = "BAY5", Description = "Bay 5" });
            // The stock list view needs a row for each item, with SageBatchTracked 0.
            server.Execute($"INSERT INTO BSMStockListVw (ItemID, Code, Name, SageBatchTracked) VALUES (100, 'WIDGET', 'Widget', 0), (101, 'BOLT', 'Bolt', 0)");
            // Both orders are part-ship with no back orders and status 0, so the search accepts
            // them. Their dates put order 50 before order 53.
            server.Execute($"INSERT INTO BSMSalesOrdersLiveVw (SOPOrderReturnID, CustomerID, DocumentNo, DocumentStatusID, DocumentCreatedBy, PartShip, BackOrder, DocumentDate) VALUES (50, 3, '0000000050', 0, 'Bob', 1, 0, '2024-03-01'), (53, 4, '0000000053', 0, 'Sue', 1, 0, '2024-03-02')");
            // The columns after PrintSequenceNumber are allocated, line, picked, ordered and
            // despatched quantities, then the bin figures. BinFreeStock 13 for bin 1000 is 20 in
            // stock minus the 4 and 3 allocated to orders 50 and 53. The 6 for bin 1002 is 10
            // minus 4.
            server.Execute($@"INSERT INTO BSMSOPAllocationVw (SOPAllocationLineID, SOPOrderReturnID, SOPOrderReturnLineID, DocumentNumber, CustomerID, CustomerAccount, CustomerName, StockItemTypeID, LineTypeID,
                BinItemID, BinName, ItemID, ItemCode, ItemDescription, WarehouseID, WarehouseItemID, PrintSequenceNumber, AllocatedQty, LineQty, QuantityPicked, OrderedQty, DespatchedQty, BinFreeOrderLine, BinFreeStock, BinStock)
                VALUES (5001, 50, 501, '0000000050', 3, 'ACME01', 'Acme Ltd', 0, 0, 1000, 'A1', 100, 'WIDGET', 'Widget', 1, 10, 1, 4, 4, 0, 4, 0, 0, 13, 20),
                (5002, 50, 502, '0000000050', 3, 'ACME01', 'Acme Ltd', 0, 0, 1002, 'A2', 101, 'BOLT', 'Bolt', 1, 12, 2, 4, 4, 0, 4, 0, 0, 6, 10),
                (5301, 53, 531, '0000000053', 4, 'BETA01', 'Beta plc', 0, 0, 1000, 'A1', 100, 'WIDGET', 'Widget', 1, 10, 1, 3, 3, 0, 3, 0, 0, 13, 20)");
            return server;
        }

        /// <summary>
        /// Each call runs a new query, so it sees every row saved up to that point. Ordering by ID
        /// lets assertions compare rows in the order the picks created them.
        /// </summary>
        private static List<BSMTransaction> Transactions(GaldetiaServer server)
        {
            return server.Query(context => context.BSMTransaction.OrderBy(t => t.ID).ToList());
        }

        /// <summary>
        /// The pick list opens the line page 200 ms after Select; the device waits for it, as a user would.
        /// </summary>
        private static string OpenLine(TestDevice device, int row)
        {
            // Rows are numbered from 1 in the order the list shows them: row 1 is WIDGET and row 2
            // is BOLT while both are listed.
            return device.Do("row " + row, "tap Select");
        }

        /// <summary>
        /// Scans driver 7 and then orders 50 and 53 on the driver select page. This only matches
        /// the group tests when the server was seeded with PickByDriver.
        /// </summary>
        private static TestDevice DriverOrders(GaldetiaServer server)
        {
            var device = TestDevice.SignedIn(server);
            device.Do("tap Orders", "tap Pick Order", "scan 7", "scan 50", "scan 53");
            return device;
        }

        [Fact]
        public void OrderIsFoundByItsNumberPickedByScansAndConfirmed()
        {
            using var server = Seed();
            using var device = TestDevice.SignedIn(server);

            // Typing into field 1 searches by order number, and the customer's name confirms that
            // order 50 was found.
            string screen = device.Do("tap Orders", "tap Pick Order", "type 1 50");
            Assert.Contains("[3] Customer name: Acme Ltd", screen);
            Assert.Contains("(Clear)", screen);
            screen = device.Do("tap Pick", "tap Remaining");
            Assert.Contains("=== SO #: 50 (Allocated) ===", screen);
            Assert.Contains("(Allocated)", screen);
            // After switching modes the list shows remaining lines again, and three WIDGET scans
            // show 3 picked of 4 allocated.
            screen = device.Do("tap Allocated", "tap Picked", "tap All Order Lines", "scan " + Widget, "scan " + Widget, "scan " + Widget);
            Assert.Contains("=== SO #: 50 (Remaining) ===", screen);
            Assert.Contains("Widget | 4 | 3", screen);
            // The fourth scan completes the line, so it leaves the remaining list.
            screen = device.Do("scan " + Widget);
            Assert.DoesNotContain("WIDGET", screen);
            Assert.Contains("alert: Search: Nothing to Pick for this item.", device.Do("scan " + Widget));
            // Two BOLT scans at multiplier 2 pick the full 4.
            screen = device.Do("answer OK", "scan " + Bolt, "scan " + Bolt, "tap Finish");
            Assert.Contains("alert: Order Pick: Confirm picked quantities?", screen);
            Assert.Contains("=== Sales Order Search ===", device.Do("answer YES"));

            // Repeated scans of a line add to one transaction, so there are two rows (one per
            // order line) rather than one per scan. Confirming marks them Confirmed with type 10.
            var picks = Transactions(server);
            Assert.Equal(new[] { (501L, 4m), (502L, 4m) }, picks.Select(t => (t.SalesOrderLineID.Value, t.Quantity.Value)));
            Assert.All(picks, t => Assert.True(t.Confirmed && t.TransactionTypeID == 10 && t.TranDescription == "SO Picked"));
        }

        [Fact]
        public void ScanOfALineAllocatedTwiceInItsBinIsRecordedOnce()
        {
            using var server = Seed();
            // Adds a second allocation of 2 for the same order line in the same bin, on top of
            // allocation 5001's 4.
            server.Seed(new SOPAllocationLine { SOPAllocationLineID = 5003, SOPOrderReturnLineID = 501, BinItemID = 1000 });
            server.Execute($@"INSERT INTO BSMSOPAllocationVw (SOPAllocationLineID, SOPOrderReturnID, SOPOrderReturnLineID, DocumentNumber, CustomerID, CustomerAccount, CustomerName, StockItemTypeID, LineTypeID,
                BinItemID, BinName, ItemID, ItemCode, ItemDescription, WarehouseID, WarehouseItemID, PrintSequenceNumber, AllocatedQty, LineQty, QuantityPicked, OrderedQty, DespatchedQty, BinFreeOrderLine, BinFreeStock, BinStock)
                VALUES (5003, 50, 501, '0000000050', 3, 'ACME01', 'Acme Ltd', 0, 0, 1000, 'A1', 100, 'WIDGET', 'Widget', 1, 10, 1, 2, 4, 0, 4, 0, 0, 13, 20)");
            using var device = TestDevice.SignedIn(server);

            // The two allocations are listed together as 6 allocated, and one scan shows 1 picked.
            Assert.Contains("Widget | 6 | 1", device.Do("tap Orders", "tap Pick Order", "type 1 50", "tap Pick", "scan " + Widget));

            // The single scan is recorded once, against the first allocation 5001 only.
            Assert.Equal(new[] { (5001L, 1m) }, Transactions(server).Select(t => (t.SOPAllocationLineID.Value, t.Quantity.Value)));
        }

        [Fact]
        public void RemainingAndPickedModesListOnlyTheirLines()
        {
            using var server = Seed();
            // Marks BOLT as fully picked (4 of 4) in the view.
            server.Execute($"UPDATE BSMSOPAllocationVw SET QuantityPicked = 4 WHERE SOPAllocationLineID = 5002");
            using var device = TestDevice.SignedIn(server);

            // The starting list holds only lines with something left to pick, so BOLT is missing.
            string screen = device.Do("tap Orders", "tap Pick Order", "type 1 50", "tap Pick");
            Assert.Contains("Widget | 4 | 0", screen);
            Assert.DoesNotContain("Bolt", screen);
            // The next two modes list BOLT as 4 of 4, and the last one leaves out the unpicked
            // WIDGET.
            Assert.Contains("Bolt | 4 | 4", device.Do("tap Remaining"));
            screen = device.Do("tap Allocated");
            Assert.Contains("Bolt | 4 | 4", screen);
            Assert.DoesNotContain("Widget", screen);
        }

        [Fact]
        public void OrdersThatCannotBePickedAreRefusedWithTheirReason()
        {
            // With PartShip on, order 55's refusal comes from the back-order check rather than
            // from part shipping.
            using var server = Seed(settings => settings.PartShip = true);
            // Order 51 has status 1 (on hold), order 52's only line is despatched 2 of 2, order 54
            // has status 2, and order 55 is marked as a back order but not part ship in the view
            // row.
            server.Seed(new SOPOrderReturn { SOPOrderReturnID = 51, DocumentNo = "0000000051", DocumentStatusID = 1 },
                new SOPOrderReturn { SOPOrderReturnID = 52, DocumentNo = "0000000052" }, new SOPOrderReturn { SOPOrderReturnID = 54, DocumentNo = "0000000054", DocumentStatusID = 2 },
                new SOPOrderReturn { SOPOrderReturnID = 55, DocumentNo = "0000000055" },
                new SOPOrderReturnLine { SOPOrderReturnLineID = 511, SOPOrderReturnID = 51, LineQuantity = 1 },
                new SOPOrderReturnLine { SOPOrderReturnLineID = 521, SOPOrderReturnID = 52, LineQuantity = 2, DespatchReceiptQuantity = 2 },
                new SOPOrderReturnLine { SOPOrderReturnLineID = 551, SOPOrderReturnID = 55, LineQuantity = 2 });
            server.Execute($"INSERT INTO BSMSalesOrdersLiveVw (SOPOrderReturnID, CustomerID, DocumentNo, DocumentStatusID, PartShip, BackOrder) VALUES (51, 3, '0000000051', 1, 1, 0), (52, 3, '0000000052', 0, 1, 0), (55, 3, '0000000055', 0, 0, 1)");
            using var device = TestDevice.SignedIn(server);
            device.Do("tap Orders", "tap Pick Order");

            // Order 99 does not exist.
            Assert.Contains("alert: SO Search: Scanned SO Not Found", device.Do("scan 99"));
            Assert.Contains("alert: Error: Order is on Hold!", device.Do("answer OK", "type 1 51"));
            Assert.Contains("alert: Error: Order is Fully Despatched.", device.Do("answer OK", "type 1 52"));
            Assert.Contains("alert: Unable to Pick: Status - Completed", device.Do("answer OK", "type 1 54"));
            Assert.Contains("alert: Unable to Pick: Order has Back Order Lines and is not Part Ship.", device.Do("answer OK", "type 1 55"));
            // With no order selected, Pick leaves the device on the search page.
            string screen = device.Do("answer OK", "tap Pick");
            Assert.Contains("=== Sales Order Search ===", screen);
            Assert.Contains("(Close)", screen);
        }

        [Fact]
        public void ScansOverTheAllocationAndFinishingWithoutConfirmingDeleteThePicks()
        {
            using var server = Seed();
            // Lowers BOLT's allocation to 3, so the second scan at multiplier 2 (2 + 2 = 4) would
            // overpick and is refused.
            server.Execute($"UPDATE BSMSOPAllocationVw SET AllocatedQty = 3 WHERE SOPAllocationLineID = 5002");
            using var device = TestDevice.SignedIn(server);
            device.Do("tap Orders", "tap Pick Order", "type 1 50", "tap Pick");

            string screen = device.Do("scan " + Bolt, "scan " + Bolt);
            Assert.Contains("alert: Pick: Scanned Barcode has a multiplyer of 2" + Environment.NewLine + "Cannot over picked.", screen);
            // Four WIDGET scans fill its 4, and the fifth is refused.
            screen = device.Do("answer OK", "scan " + Widget, "scan " + Widget, "scan " + Widget, "scan " + Widget, "scan " + Widget);
            Assert.Contains("alert: Search: Nothing to Pick for this item.", screen);
            // Scanning the item code BOLT adds 1, which brings that pick to 3. Refusing to confirm
            // then asks whether to drop the work.
            screen = device.Do("answer OK", "scan BOLT", "tap Finish", "answer NO");
            Assert.Contains("alert: Exit: Do you wish to exit? All work will be lost.", screen);
            Assert.Contains("=== Sales Order Search ===", device.Do("answer YES"));
            // The BOLT row was created first (3), then the WIDGET row (4). Leaving without
            // confirming marks both rows Deleted rather than removing them.
            Assert.Equal(new[] { 3m, 4m }, Transactions(server).Select(t => t.Quantity.Value));
            Assert.All(Transactions(server), t => Assert.True(t.Deleted));
        }

        [Fact]
        public void LinePageChecksTheQuantityAndWarnsOverTheBinsStock()
        {
            using var server = Seed();
            // Leaves bin A2 with 1 in stock, below any pick of 2.
            server.Execute($"UPDATE BinItem SET ConfirmedQtyInStock = 1 WHERE BinItemID = 1002");
            using var device = TestDevice.SignedIn(server);
            device.Do("tap Orders", "tap Pick Order", "type 1 50", "tap Pick");

            Assert.Contains("=== Pick BOLT ===", OpenLine(device, 2));
            // Field 9 is the pick quantity on the line page. 5 is refused because it exceeds the 4
            // required.
            Assert.Contains("alert: Pick BOLT: Pick Quantity 5 is greater than Required Quantity 4.", device.Do("type 9 5"));
            // Quantities are limited to 5 decimal places, so 1.123456 is refused.
            Assert.Contains("alert: Pick BOLT: Pick Quantity cannot have more than 5 decimal places.", device.Do("answer OK", "type 9 1.123456"));
            string screen = device.Do("answer OK", "type 9 2");
            Assert.Contains("alert: Continue: Pick Qty is greater than available Stock, do you wish to continue?", screen);
            // Answering NO to the stock warning keeps the line page open and saves nothing.
            Assert.Contains("=== Pick BOLT ===", device.Do("answer NO"));
            Assert.Empty(Transactions(server));
            Assert.Contains("=== SO #: 50 (Remaining) ===", device.Do("type 9 2", "answer YES"));

            // The saved pick records quantity 2, shortfall 4 and the bin's stock level of 1 at the
            // time of the pick.
            var pick = Assert.Single(Transactions(server));
            Assert.Equal((5002L, 2m, 4m, 1m, "Order Pick"), (pick.SOPAllocationLineID.Value, pick.Quantity.Value, pick.ShortFall.Value, pick.StockLevel.Value, pick.TranDescription));
        }

        [Fact]
        public void LinePageSavesOnlyOnceTheBinAndTheItemAreScanned()
        {
            // With both settings on, a quantity saves only after the allocated bin and the line's
            // item have been scanned.
            using var server = Seed(settings => { settings.ScanBinLabel = true; settings.ConfirmPickItem = true; });
            using var device = TestDevice.SignedIn(server);
            device.Do("tap Orders", "tap Pick Order", "type 1 50", "tap Pick");
            OpenLine(device, 2);

            Assert.Contains("alert: Pick BOLT: Picked Item requires a Barcode Scan to confirm the item has been picked", device.Do("type 9 2"));
            // Scanning bin A1 is refused because BOLT is allocated in A2.
            string screen = device.Do("answer OK", "scan A1");
            Assert.Contains("alert: Scan Bin: The Allocated Bin is A2." + Environment.NewLine + "The Scanned Bin is A1.", screen);
            // The right bin is accepted, but a WIDGET barcode is not the selected item.
            Assert.Contains("alert: Search: Scanned Item is not the selected item", device.Do("answer OK", "scan A2", "scan " + Widget));
            // The bin scan alone does not satisfy the item scan.
            Assert.Contains("alert: Pick BOLT: Picked Item requires a Barcode Scan", device.Do("answer OK", "type 9 2"));
            // The BOLT scan is accepted with a tone, and the next quantity then saves, giving one
            // transaction of 2.
            Assert.Contains("tone: PropBeep", device.Do("answer OK", "scan " + Bolt));
            Assert.Contains("=== SO #: 50 (Remaining) ===", device.Do("type 9 2"));
            Assert.Equal(2m, Assert.Single(Transactions(server)).Quantity);
        }

        [Fact]
        public void LinePagePicksShowOnTheListWhereScansAddToTheSamePick()
        {
            using var server = Seed();
            using var device = TestDevice.SignedIn(server);
            device.Do("tap Orders", "tap Pick Order", "type 1 50", "tap Pick");
            OpenLine(device, 1);

            // A quantity typed on the line page returns to the list showing 2 of 4 picked.
            Assert.Contains("Widget | 4 | 2", device.Do("type 9 2"));
            // The two scans add to that same pick, reaching 4, so WIDGET leaves the remaining
            // list.
            Assert.DoesNotContain("WIDGET", device.Do("scan " + Widget, "scan " + Widget));
            // With WIDGET gone, row 1 is now BOLT.
            OpenLine(device, 1);
            // A line picked in full leaves the remaining lines.
            Assert.DoesNotContain("Bolt", device.Do("type 9 4"));
            Assert.Contains("alert: Order Pick: Confirm picked quantities?", device.Do("tap Finish"));

            // There is one row per allocation, so the scans were added to the line page's pick
            // rather than saved as new rows.
            Assert.Equal(new[] { (5001L, 4m), (5002L, 4m) }, Transactions(server).Select(t => (t.SOPAllocationLineID.Value, t.Quantity.Value)));
        }

        [Fact]
        public void PickIsReversedFromTheLinePage()
        {
            using var server = Seed();
            server.Seed(new BSMTransaction { TransactionTypeID = 10, SalesOrderID = 50, SalesOrderLineID = 502, SOPAllocationLineID = 5002, BinItemID = 1002, Quantity = 2, BatchReference = "earlier" });
            server.Execute($"UPDATE SOPAllocationLine SET QuantityPicked = 2 WHERE SOPAllocationLineID = 5002");
            // Gives the line a despatched quantity of 1 in the view.
            server.Execute($"UPDATE BSMSOPAllocationVw SET DespatchedQty = 1 WHERE SOPAllocationLineID = 5002");
            using var device = TestDevice.SignedIn(server);
            Assert.Contains("Bolt | 4 | 2", device.Do("tap Orders", "tap Pick Order", "type 1 50", "tap Pick"));

            // A line with a pick offers Reverse Pick on its toolbar.
            Assert.Contains("toolbar: [Reverse Pick] [Barcode Capture]", OpenLine(device, 2));
            Assert.Contains("alert: Pick Cancel: Reverse Pick BOLT?", device.Do("tap Reverse Pick"));
            // After reversing, the toolbar no longer offers Reverse Pick.
            Assert.Contains("toolbar: [Barcode Capture]", device.Do("answer YES"));
            Assert.Contains("Bolt | 4 | 0", device.Do("tap Cancel Item"));

            // Reversal marks the earlier transaction Deleted, sets the allocation's picked
            // quantity back to 0, and writes -1 into the order line's SpareNumber1.
            Assert.True(Assert.Single(Transactions(server)).Deleted);
            Assert.Equal(0m, server.Query(context => context.SOPAllocationLine.Single(l => l.SOPAllocationLineID == 5002).QuantityPicked));
            Assert.Equal(-1m, server.Query(context => context.SOPOrderReturnLine.Single(l => l.SOPOrderReturnLineID == 502).SpareNumber1));
        }

        [Fact]
        public void DriverOrdersArePickedByGroupSpreadAcrossOrdersAndConfirmedToABay()
        {
            using var server = Seed(settings => { settings.PickByDriver = true; settings.PromptCollectionBay = true; });
            using var device = TestDevice.SignedIn(server);
            device.Do("tap Orders", "tap Pick Order");

            // In driver mode the first scan looks for a driver, so 99 is not found.
            Assert.Contains("alert: Search: Scanned Barcode Not Found", device.Do("scan 99"));
            // Order 50 scanned a second time is refused as a duplicate.
            string screen = device.Do("answer OK", "scan 7", "scan 50", "scan 53", "scan 50");
            Assert.Contains("alert: SO Driver Select: Document 50 is already in the orders list.", screen);
            // Removing row 1 (order 50) and scanning it again puts order 50 on row 2.
            screen = device.Do("answer OK", "swipe 1 Remove", "scan 50");
            Assert.Contains("picker 1 (Driver): Dave", screen);
            Assert.Contains("row 2: 50 | 01/03/24 | ACME", screen);
            // Only order 50 needs BOLT, so that group needs 4. The page checks scanned items
            // against it.
            Assert.Contains("=== Pick BOLT ===", device.Do("tap Select"));
            Assert.Contains("alert: Search: Scanned Item is not the selected item", device.Do("scan " + Widget));
            // Filling BOLT moves on to the WIDGET group, which needs 7 (4 for order 50 and 3 for
            // order 53).
            screen = device.Do("answer OK", "scan " + Bolt, "scan " + Bolt);
            Assert.Contains("=== Pick WIDGET ===", screen);
            // A pick of 5 shared by two orders opens the spread page before saving.
            Assert.Contains("=== WIDGET quantity spread ===", device.Do("type 9 5", "tap Save"));
            // Setting only row 1 does not account for all 5.
            Assert.Contains("alert: Error: Picked quantity of 5 isn't spread correctly.", device.Do("double 1", "tap Set"));
            screen = device.Do("answer OK", "double 2", "tap Set", "tap Quantity Spread");
            // The spread gives BETA01 1 of its 3, so ACME01 has 4.
            Assert.Contains("row 2: BETA01 Beta plc | 3 | 1", screen);
            // Typing 2 more brings WIDGET to 7, which completes every group.
            screen = device.Do("tap Done", "type 9 2");
            Assert.Contains("alert: Pick completed: All items have been picked.", screen);
            Assert.Contains("alert: Order Pick: Confirm all picks?", device.Do("answer OK", "tap Confirm All"));
            Assert.Contains("=== Select Collection Bay ===", device.Do("answer YES"));
            Assert.Contains("=== SO Driver Select ===", device.Do("scan BAY5", "tap Select"));

            // Rows follow the group order: BOLT first, then WIDGET for each order. BETA01's 1 and
            // 2 end in one row of 3.
            var picks = Transactions(server);
            Assert.Equal(new[] { (5002L, 4m), (5001L, 4m), (5301L, 3m) }, picks.Select(t => (t.SOPAllocationLineID.Value, t.Quantity.Value)));
            Assert.All(picks, t => Assert.True(t.Confirmed && t.TranDescription == "Piece Qty Pick"));
            // Confirming links both orders to bay 5 and to driver 7.
            Assert.Equal(new[] { 50L, 53L }, server.Query(context => context.BSMSOCollection.Where(c => c.BSMCollectionBayID == 5).Select(c => c.SalesOrderID).OrderBy(id => id).ToList()));
            Assert.Equal(new[] { 7L, 7L }, server.Query(context => context.BSMDriverOrder.Select(o => o.DriverID).ToList()));
        }

        [Fact]
        public void GroupPicksAreReversedOneGroupAndAllThenTheWorkIsDropped()
        {
            using var server = Seed(settings => settings.PickByDriver = true);
            using var device = DriverOrders(server);
            // The BOLT group is filled by two scans, and 7 typed into the WIDGET group completes
            // it across both orders.
            device.Do("tap Select", "scan " + Bolt, "scan " + Bolt, "type 9 7");

            // The OK closes the completion alert before the reversal.
            Assert.Contains("alert: Pick Cancel: Reverse Pick WIDGET?", device.Do("answer OK", "tap Reverse Pick"));
            string screen = device.Do("answer YES");
            Assert.Contains("[7] Picked: 0", screen);
            Assert.Contains("toolbar: [Show List] [Quantity Spread] [Reverse Pick All] [Barcode Capture]", screen);
            // Reversing WIDGET deletes its two rows and keeps the BOLT row.
            Assert.Equal(new[] { false, true, true }, Transactions(server).Select(t => t.Deleted));
            Assert.Contains("alert: Cancel All: Reverse Pick All?", device.Do("tap Reverse Pick All"));
            screen = device.Do("answer YES");
            // Reverse Pick All deletes every row and goes back to the first group, BOLT.
            Assert.Contains("=== Pick BOLT ===", screen);
            Assert.Contains("(Next)", screen);
            Assert.All(Transactions(server), t => Assert.True(t.Deleted));
            // Cancelling still asks before dropping the driver's work.
            Assert.Contains("alert: Exit: Do you wish to exit? All work will be lost.", device.Do("tap Cancel"));
            Assert.Contains("=== SO Driver Select ===", device.Do("answer YES"));
        }

        [Fact]
        public void ListModePicksEachGroupInItsModalReversesOneAndConfirmsAll()
        {
            using var server = Seed(settings => { settings.PickByDriver = true; settings.PickUsingList = true; });
            using var device = DriverOrders(server);

            // List mode opens a summary of the driver's orders, with swipe actions per group.
            string screen = device.Do("tap Select");
            Assert.Contains("=== SO Pick (Dave, 2 orders) ===", screen);
            Assert.Contains("swipe: Pick | Reverse Pick", screen);
            Assert.Contains("=== Pick BOLT ===", device.Do("swipe 1 Pick"));
            Assert.Contains("=== BOLT Quantity Summary ===", device.Do("scan " + Bolt, "scan " + Bolt));
            // WIDGET is picked as 5 and spread by double-tapping rows 1 and 2. ACME01 then shows 4
            // of 4, leaving 1 for BETA01.
            screen = device.Do("tap Done", "swipe 2 Pick", "type 9 5", "tap Finish", "double 1", "double 2", "tap Set");
            Assert.Contains("row 1: ACME01 Acme Ltd | 4 | 4", screen);
            Assert.Contains("alert: Pick Cancel: Reverse Pick WIDGET?", device.Do("tap Done", "swipe 2 Reverse Pick"));
            device.Do("answer YES");
            // Reversing WIDGET from the list deletes its two rows and keeps the BOLT row, as in
            // group mode.
            Assert.Equal(new[] { false, true, true }, Transactions(server).Select(t => t.Deleted));
            // Picking WIDGET again as 7 creates new rows.
            Assert.Contains("=== WIDGET Quantity Summary ===", device.Do("swipe 2 Pick", "type 9 7"));
            Assert.Contains("alert: Order Pick: Confirm all picks?", device.Do("tap Done", "tap Confirm All"));
            Assert.Contains("=== SO Driver Select ===", device.Do("answer YES"));

            // Counting only confirmed and undeleted rows gives one row for each allocation: 4, 4
            // and 3.
            Assert.Equal(new[] { 4m, 4m, 3m }, Transactions(server).Where(t => t.Confirmed && !t.Deleted).Select(t => t.Quantity.Value));
        }

        [Fact]
        public void GroupPickRulesZeroPickUnspreadPickMissingBayAndNothingLeft()
        {
            using var server = Seed(settings => { settings.PickByDriver = true; settings.PromptCollectionBay = true; });
            // A zero pick already recorded for BOLT. With it, Select opens on the WIDGET group.
            server.Seed(new BSMTransaction { TransactionTypeID = 10, SalesOrderID = 50, SalesOrderLineID = 502, SOPAllocationLineID = 5002, BinItemID = 1002, Quantity = 0, BatchReference = "earlier" });
            using var device = DriverOrders(server);

            // Saving 1 of the 7 needed across two orders without a spread is refused.
            string screen = device.Do("tap Select", "type 9 1", "tap Save", "tap Cancel");
            Assert.Contains("alert: Pick WIDGET: Define pick quantity spread before saving.", screen);
            // 8 is refused because the group requires only 7.
            Assert.Contains("alert: Pick WIDGET: Pick Quantity 8 is greater than Required Quantity 7.", device.Do("answer OK", "type 9 8", "tap Save"));
            // A quantity of 0 on BOLT offers Save & Next, which asks before saving a zero pick.
            screen = device.Do("answer OK", "tap Show List", "row 1", "tap Select", "type 9 0");
            Assert.Contains("(Save & Next)", screen);
            Assert.Contains("alert: Pick BOLT: Confirm zero pick?", device.Do("tap Save & Next"));
            screen = device.Do("answer YES", "type 9 7", "tap Confirm All", "answer YES", "tap Select");
            // With PromptCollectionBay on, confirming without a scanned bay is refused.
            Assert.Contains("alert: Pick BOLT: Collection Bay needs to be defined.", screen);
            // At this point every transaction row still carries the seeded batch reference.
            Assert.All(Transactions(server), t => Assert.Equal("earlier", t.BatchReference));
            Assert.Contains("=== SO Driver Select ===", device.Do("answer OK", "tap Confirm All", "answer YES", "scan BAY5", "tap Select"));

            // After the confirmed picks, selecting the same driver and orders finds nothing left
            // to pick.
            Assert.Contains("alert: Pick: No items left to pick for specified orders.", device.Do("scan 7", "scan 50", "scan 53", "tap Select"));
            Assert.Contains("=== SO Driver Select ===", device.Do("answer OK"));
        }
    }
}
