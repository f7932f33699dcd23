using System.Collections.Generic;
using System.Linq;
using Galdetia.Data.Models;
using Galdetia.Mobile.Tests.Harness;
using Xunit;

namespace Galdetia.Mobile.Tests
{
    /// <summary>
    /// Driver despatch and re-assigning an order to another driver. Orders picked by ann
    /// in warehouse Main, as the picking job leaves them: driver 3 Dave has order 43 (BETA, 3
    /// WIDGET) and 42 (ACME, 5 WIDGET and 2 BOLT), driver 4 Eve has 44 (ACME, 4 BOLT), driver 5
    /// Fred has 45 (BETA, 5 of 6 allocated WIDGET picked, 2 BOLT). Bay 7 is a collection bay;
    /// 5012345678900 is a pack of 6 WIDGET; NUT is on no order.
    /// </summary>
    public class DespatchJobTests
    {
        /// <summary>
        /// With scanConfirmDespatch set, an order's items must be scanned before it is despatched,
        /// and Despatch All is disabled.
        /// </summary>
        private static GaldetiaServer SeedPickedOrders(bool scanConfirmDespatch = false)
        {
            var server = new GaldetiaServer();
            server.SeedUser(defaultWarehouseId: 1);
            server.Seed(new BSMDriver { ID = 3, Driver = "Dave" }, new BSMDriver { ID = 4, Driver = "Eve" }, new BSMDriver { ID = 5, Driver = "Fred" },
                new BSMCollectionBay { ID = 7, Code = "BAY1" },
                new SLCustomerAccount { SLCustomerAccountID = 1, CustomerAccountShortName = "ACME" },
                new SLCustomerAccount { SLCustomerAccountID = 2, CustomerAccountShortName = "BETA" },
                new StockItem { ItemID = 100, Code = "WIDGET" }, new StockItem { ItemID = 101, Code = "BOLT" }, new StockItem { ItemID = 102, Code = "NUT" },
                new BSMBarcode { ItemID = 100, GTIN = "5012345678900", Multiplier = 6 });
            server.SeedSettings(settings => settings.ScanConfirmDespatch = scanConfirmDespatch);
            server.SeedWarehouse(1, "Main", 1);
            server.Execute($"INSERT INTO BSMStockListVw (ItemID, Code, Name, SageBatchTracked) VALUES (100, 'WIDGET', 'Widget', 0), (101, 'BOLT', 'Bolt', 0), (102, 'NUT', 'Nut', 0)");
            SeedOrder(server, 42, 1, 3, (4201, 100, 5, 5), (4202, 101, 2, 2));
            SeedOrder(server, 43, 2, 3, (4301, 100, 3, 3));
            SeedOrder(server, 44, 1, 4, (4401, 101, 4, 4));
            SeedOrder(server, 45, 2, 5, (4501, 100, 6, 5), (4502, 101, 2, 2));
            return server;
        }

        /// <summary>
        /// An order on a driver's despatch, its lines allocated and picked (the picks confirmed),
        /// and the ERP's views of it.
        /// </summary>
        private static void SeedOrder(GaldetiaServer server, long orderId, long customerId, long driverId, params (long LineId, long ItemId, decimal Allocated, decimal Picked)[] lines)
        {
            // D10 zero-pads to 10 digits: 42 gives "0000000042", while the screens show the order
            // as 42.
            string documentNo = orderId.ToString("D10");
            server.Seed(new SOPOrderReturn { SOPOrderReturnID = orderId, DocumentNo = documentNo }, new BSMDriverOrder { SOPOrderReturnID = orderId, DriverID = driverId });
            server.Execute($"INSERT INTO BSMSalesOrdersLiveVw (SOPOrderReturnID, CustomerID, DocumentNo, DocumentStatusID, PartShip, DocumentDate, WarehouseID) VALUES ({orderId}, {customerId}, {documentNo}, 0, 0, '2024-04-01', 1)");
            server.Execute($"INSERT INTO BSMDespatchVw (DriverID, WarehouseID, SOPOrderReturnID) VALUES ({driverId}, 1, {orderId})");
            foreach (var line in lines)
            {
                long allocationLineId = line.LineId + 1000;
                // SpareNumber1 and QuantityPicked both hold the picked quantity. The pick
                // transaction is type 10, confirmed, in batch "PICK-<order>", e.g. "PICK-42".
                server.Seed(new SOPOrderReturnLine { SOPOrderReturnLineID = line.LineId, SOPOrderReturnID = orderId, LineQuantity = line.Allocated, SpareNumber1 = line.Picked },
                    new SOPAllocationLine { SOPAllocationLineID = allocationLineId, SOPOrderReturnLineID = line.LineId, BinItemID = line.ItemId * 10, QuantityPicked = line.Picked },
                    new BSMTransaction { TransactionTypeID = 10, BatchReference = "PICK-" + orderId, SalesOrderID = orderId, SalesOrderLineID = line.LineId, SOPAllocationLineID = allocationLineId, StockItemID = line.ItemId, BinItemID = line.ItemId * 10, Quantity = line.Picked, Confirmed = true });
                server.Execute($"INSERT INTO BSMSOPAllocationVw (SOPAllocationLineID, SOPOrderReturnID, SOPOrderReturnLineID, CustomerID, StockItemTypeID, LineTypeID, BinItemID, ItemID, WarehouseID, WarehouseItemID, PrintSequenceNumber, AllocatedQty, LineQty, QuantityPicked, OrderedQty, DespatchedQty, BinFreeOrderLine, BinFreeStock, BinStock) VALUES ({allocationLineId}, {orderId}, {line.LineId}, {customerId}, 1, 0, {line.ItemId * 10}, {line.ItemId}, 1, {line.ItemId}, 1, {line.Allocated}, {line.Allocated}, {line.Picked}, {line.Allocated}, 0, 0, 20, 20)");
                // Item codes written here cover WIDGET (item 100) only; every other item is
                // written as BOLT.
                server.Execute($"INSERT INTO BSMSODespatchLinesVw (DespatchConfirmed, SOPOrderReturnLineID, SOPOrderReturnID, BSMUserID, ItemTypeID, PrintSequenceNumber, LineTypeID, ItemCode, LineQuantity, AllocatedQuantity, DespatchReceiptQuantity, PickedQuantity, BackOrderQuantity, ItemID, SOPDespatchReceiptQuantity, LotTracked, SerialTracked, TrackOnDespatch, WarehouseItemID, WarehouseID, StockLevel, TotalCartons, TotalSqauredMetres, TotalWeight, TotalCubicMeters) VALUES (0, {line.LineId}, {orderId}, 1, 1, 1, 0, {(line.ItemId == 100 ? "WIDGET" : "BOLT")}, {line.Allocated}, {line.Allocated}, 0, {line.Picked}, 0, {line.ItemId}, 0, 0, 0, 0, {line.ItemId}, 1, 20, 0, 0, 0, 0)");
            }
        }

        /// <summary>
        /// The despatch transactions (type 11) as (order line, quantity, confirmed).
        /// </summary>
        private static List<(long?, decimal?, bool)> Despatched(GaldetiaServer server)
        {
            // A tuple literal cannot appear in an expression tree, so the rows are read into
            // memory before the tuples are built. Ordering by order line keeps the list
            // comparable.
            return server.Query(context => context.BSMTransaction.Where(t => t.TransactionTypeID == 11).OrderBy(t => t.SalesOrderLineID)
                .AsEnumerable().Select(t => (t.SalesOrderLineID, t.Quantity, t.Confirmed)).ToList());
        }

        /// <summary>
        /// Dave's two orders come as 43, then 42. Despatching 43 alone removes it, and Despatch All
        /// then takes 42. Each despatched line becomes a confirmed type-11 transaction at its
        /// picked quantity.
        /// </summary>
        [Fact]
        public void DriversOrdersAreDespatchedOneByOneOrAllTogether()
        {
            using var server = SeedPickedOrders();
            using var device = TestDevice.SignedIn(server);

            string screen = device.Do("tap Orders", "tap Despatch", "pick 1 Dave");
            Assert.Contains("row 1: 43 | 01/04/24 | BETA", screen);
            Assert.Contains("row 2: 42 | 01/04/24 | ACME", screen);
            Assert.Contains("alert: Despatch Orders: Dispatch order #43?", device.Do("swipe 1 Despatch"));
            screen = device.Do("answer YES");
            Assert.Contains("toast: Order #43 despatched", screen);
            Assert.DoesNotContain("BETA", screen);

            Assert.Contains("alert: Despatch Orders: Dispatch all orders?", device.Do("tap Despatch All"));
            screen = device.Do("answer YES");

            Assert.Contains("toast: All orders despatched", screen);
            Assert.Contains("(Despatch All, disabled)", screen);
            Assert.Equal(new List<(long?, decimal?, bool)> { (4201, 5m, true), (4202, 2m, true), (4301, 3m, true) }, Despatched(server));
        }

        /// <summary>
        /// A numeric scan is read as a driver ID and switches the list to that driver's orders. 7,
        /// the collection bay, is taken without an alert, 99 matches nothing, and a non-numeric
        /// scan fails to parse. The list stays on Eve after each alert.
        /// </summary>
        [Fact]
        public void ScansOnTheDespatchListTakeDriversAndBays()
        {
            using var server = SeedPickedOrders();
            using var device = TestDevice.SignedIn(server);
            device.Do("tap Orders", "tap Despatch", "pick 1 Dave");

            string screen = device.Do("scan 4");
            Assert.Contains("picker 1 (Select or Scan a Driver): Eve", screen);
            Assert.Contains("row 1: 44 | 01/04/24 | ACME", screen);
            Assert.DoesNotContain("row 2:", screen);
            Assert.DoesNotContain("alert:", device.Do("scan 7"));
            Assert.Contains("alert: Search: Scanned Barcode Not Found", device.Do("scan 99"));
            Assert.Contains("alert: Despatch Orders: Error scanning barcode. The input string 'ABC' was not in a correct format.", device.Do("answer OK", "scan ABC"));
            Assert.Contains("row 1: 44", device.Do("answer OK"));
        }

        /// <summary>
        /// Order 45 has WIDGET 6 allocated and 5 picked. Switch cycles To Despatch, Unpicked (only
        /// the short WIDGET line) and Not Picked. Confirm asks about the 1 unpicked line, and YES
        /// despatches the picked quantities, 5 and 2, not the 6 allocated.
        /// </summary>
        [Fact]
        public void ViewingAnOrderFiltersItsLinesAndAsksAboutUnpickedOnes()
        {
            using var server = SeedPickedOrders();
            using var device = TestDevice.SignedIn(server);
            device.Do("tap Orders", "tap Despatch", "scan 5");

            string screen = device.Do("tap View Order");
            Assert.Contains("=== SO #45 (To Despatch) ===", screen);
            Assert.Contains("grid: Item | To Despatch | Despatched", screen);
            screen = device.Do("tap Switch");
            Assert.Contains("=== SO #45 (Unpicked) ===", screen);
            Assert.Contains("grid: Item | Ordered | Despatched", screen);
            Assert.DoesNotContain("BOLT", screen);
            Assert.DoesNotContain("row 1:", device.Do("tap Switch"));
            Assert.Contains("alert: Unpicked: There are 1 unpicked lines on this order. Continue?", device.Do("tap Confirm"));
            Assert.Contains("=== SO #45 (Not Picked) ===", device.Do("answer NO"));
            screen = device.Do("tap Confirm", "answer YES");

            Assert.Contains("toast: Order #45 despatched", screen);
            Assert.Contains("=== Despatch Orders ===", screen);
            Assert.Equal(new List<(long?, decimal?, bool)> { (4501, 5m, true), (4502, 2m, true) }, Despatched(server));
        }

        /// <summary>
        /// Scans count towards order 42's picked quantities, WIDGET 5 and BOLT 2. Save is enabled
        /// only once both are reached.
        /// </summary>
        [Fact]
        public void ScanConfirmedDespatchCountsScansUpToThePickedQuantity()
        {
            using var server = SeedPickedOrders(scanConfirmDespatch: true);
            using var device = TestDevice.SignedIn(server);
            string screen = device.Do("tap Orders", "tap Despatch", "pick 1 Dave");
            Assert.Contains("(Despatch All, disabled)", screen);

            screen = device.Do("swipe 2 Despatch");
            Assert.Contains("grid: Item | Picked | Confirmed", screen);
            Assert.Contains("(Save, disabled)", screen);
            Assert.Contains("alert: Search: Scanned item not found.", device.Do("scan NOPE"));
            Assert.Contains("Nothing to pick for this item.", device.Do("answer OK", "scan NUT"));
            // The pack barcode counts 6, more than the 5 picked, so it is refused and adds
            // nothing; the count is 1 after the single scan that follows.
            Assert.Contains("alert: Despatch: Over despatch on this item", device.Do("answer OK", "scan 5012345678900"));
            device.Do("answer OK", "scan WIDGET");
            // Leaving with uncounted changes unsaved asks first, and NO keeps the 1 counted.
            Assert.Contains("alert: Confirm: Exit without saving 1 confirmed lines?", device.Do("tap Back"));
            Assert.Contains("| 5 | 1", device.Do("answer NO"));
            // Four more scans reach 5, and switching away and back keeps the counts.
            device.Do("scan WIDGET", "scan WIDGET", "scan WIDGET", "scan WIDGET", "tap Switch", "tap Switch");
            Assert.Contains("alert: Despatch: Item is fully despatched", device.Do("scan WIDGET"));
            screen = device.Do("answer OK", "tap Switch", "scan BOLT", "scan BOLT");
            Assert.Contains("(Save)", screen);
            screen = device.Do("tap Save");

            Assert.Contains("toast: Order #42 despatched", screen);
            Assert.DoesNotContain("row 2:", screen);
            Assert.Equal(new List<(long?, decimal?, bool)> { (4201, 5m, true), (4202, 2m, true) }, Despatched(server));
        }

        /// <summary>
        /// The picker offers only the other drivers, Eve and Fred. Saving moves the order to Eve in
        /// BSMDriverOrder and takes it off Dave's list.
        /// </summary>
        [Fact]
        public void OrderIsReassignedToAnotherDriver()
        {
            using var server = SeedPickedOrders();
            using var device = TestDevice.SignedIn(server);
            device.Do("tap Orders", "tap Despatch", "pick 1 Dave");

            string screen = device.Do("swipe 1 Reassign");
            Assert.Contains("=== SO Driver Re-assignment ===", screen);
            Assert.Contains("picker 1 (Driver): -  [Eve | Fred]", screen);
            Assert.Contains("row 1: 43 | 01/04/24 | BETA", screen);
            screen = device.Do("pick 1 Eve", "tap Save");

            Assert.Contains("=== Despatch Orders ===", screen);
            Assert.DoesNotContain("BETA", screen);
            Assert.Equal(4, server.Query(context => context.BSMDriverOrder.Single(o => o.SOPOrderReturnID == 43).DriverID));
            Assert.Contains("BETA", device.Do("pick 1 Eve"));
            Assert.DoesNotContain("BETA", device.Do("pick 1 Dave"));
        }

        /// <summary>
        /// Scanning 3, the order's own driver, finds no driver to reassign to, and a non-numeric
        /// scan fails to parse.
        /// </summary>
        [Fact]
        public void ReassigningTakesOnlyAnotherKnownDriverAndReportsANothingSaved()
        {
            using var server = SeedPickedOrders();
            using var device = TestDevice.SignedIn(server);
            device.Do("tap Orders", "tap Despatch", "pick 1 Dave", "swipe 1 Reassign");

            Assert.Contains("alert: Search: Scanned Barcode Not Found", device.Do("scan 3"));
            Assert.Contains("alert: SO Driver Re-assignment: The input string 'X' was not in a correct format.", device.Do("answer OK", "scan X"));
            Assert.Contains("picker 1 (Driver): Fred", device.Do("answer OK", "scan 5"));
            // Another device moved the order to Fred meanwhile: nothing changes.
            server.Execute($"UPDATE BSMDriverOrder SET DriverID = 5 WHERE SOPOrderReturnID = 43");

            Assert.Contains("alert: SO Driver Re-assignment: Selection wasn't saved, please try again.", device.Do("tap Save"));
            Assert.Contains("row 1: 43 | 01/04/24 | BETA", device.Do("answer OK", "tap Close"));
        }
    }
}
