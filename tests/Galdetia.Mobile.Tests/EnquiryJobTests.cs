using Galdetia.Mobile.Tests.Harness;
using Xunit;

namespace Galdetia.Mobile.Tests
{
    /// <summary>
    /// The item, bin level, allocation and on-order enquiries, barcode capture, and the
    /// stock and bin-stock look-ups they open (seed: EnquirySeed).
    /// </summary>
    public class EnquiryJobTests
    {
        /// <summary>
        /// This seeds the stock before signing in and opens the enquiry named by its menu button;
        /// useGS1 goes to the seed.
        /// </summary>
        private static TestDevice OnEnquiry(GaldetiaServer server, string enquiry, bool useGS1 = false)
        {
            server.SeedStock(useGS1);
            var device = TestDevice.SignedIn(server);
            device.Do("tap Enquiries", "tap " + enquiry);
            return device;
        }

        /// <summary>
        /// A GTIN finds the item. A bin label instead lists what the bin holds, and choosing a row
        /// opens that item.
        /// </summary>
        [Fact]
        public void ItemEnquiryShowsTheItemHereAndElsewhereAndABinLabelListsTheBinsItemsToChooseFrom()
        {
            using var server = new GaldetiaServer();
            using var device = OnEnquiry(server, "Item Enquiry");

            string screen = device.Do("scan 5012345678900");

            // Carriage returns are stripped, so the assertions hold whatever line endings the
            // screen uses.
            Assert.Contains("[1] {Code}: WIDGET\n[2] {Description}: Widget\nSupplier\n[3] : ACME-W1\nMain", screen.Replace("\r", ""));
            Assert.Contains("[4] : 17\n[5] : 15\n[6] : 3\n", screen.Replace("\r", ""));
            Assert.Contains("[7] : 3\n[8] : 8\n[9] : 0", screen.Replace("\r", ""));
            screen = device.Do("scan A1");
            Assert.Contains("=== A1 ===", screen);
            Assert.Contains("row 1: BOLT | A1 | 40", screen);
            Assert.Contains("row 2: WIDGET | A1 | 7", screen);
            screen = device.Do("row 1", "tap Select");
            Assert.Contains("[1] {Code}: BOLT", screen);
            Assert.Contains("[4] : 40", screen);
        }

        /// <summary>
        /// The description filter narrows the list as text is typed, and the chosen row opens in
        /// the item enquiry.
        /// </summary>
        [Fact]
        public void StockLookUpFiltersByDescriptionOrCodeAndGivesTheChosenItem()
        {
            using var server = new GaldetiaServer();
            using var device = OnEnquiry(server, "Item Enquiry");

            string screen = device.Do("tap Description", "type 1 e");

            Assert.Contains("=== Stock search ===", screen);
            Assert.Contains("row 1: NUT Hex nut", screen);
            Assert.Contains("row 2: WIDGET Widget", screen);
            screen = device.Do("tap Description 2 Items");
            Assert.Contains("row 1: WIDGET Widget", screen);
            Assert.DoesNotContain("row 2:", screen);
            screen = device.Do("row 1", "tap Select");
            Assert.Contains("=== Items Enquiry ===", screen);
            Assert.Contains("[2] {Description}: Widget", screen);
        }

        /// <summary>
        /// Bins of every warehouse are listed, Annex as well as Main.
        /// </summary>
        [Fact]
        public void LevelCheckListsTheItemsBinsInEveryWarehouse()
        {
            using var server = new GaldetiaServer();
            using var device = OnEnquiry(server, "Level Check");

            string screen = device.Do("tap Code", "row 3", "tap Select");

            Assert.Contains("[1] {Code}: WIDGET", screen);
            Assert.Contains("row 1: Main | A1 | 7 | 1", screen);
            Assert.Contains("row 2: Annex | B1 | 3 | 0", screen);
            Assert.Contains("row 3: Main | A2 | 10 | 2", screen);
            // An unknown item is reported; a bin label gives the item chosen from the bin's stock.
            screen = device.Do("scan NOPE");
            Assert.Contains("alert: Search: Scanned Item Not Found.", screen);
            Assert.Contains("row 3: Main | A2 | 10 | 2", device.Do("answer OK"));
            Assert.Contains("=== A1 ===", device.Do("scan A1"));
            screen = device.Do("row 1", "tap Select");
            Assert.Contains("[1] {Code}: BOLT", screen);
            Assert.Contains("row 1: Main | A1 | 40 | 4", screen);
        }

        [Fact]
        public void AllocationEnquiryListsTheOrdersHoldingTheItem()
        {
            using var server = new GaldetiaServer();
            using var device = OnEnquiry(server, "Allocations");

            string screen = device.Do("scan WIDGET");

            Assert.Contains("row 1: SO0700 | CUST01 | 1", screen);
            Assert.Contains("row 2: SO0701 | CUST02 | 2", screen);
        }

        [Fact]
        public void OnOrderEnquiryListsTheItemsOpenPurchaseOrders()
        {
            using var server = new GaldetiaServer();
            using var device = OnEnquiry(server, "On Order Check");

            string screen = device.Do("scan WIDGET");

            // The [^|]* lets any time or format after the date pass, up to the quantity column.
            Assert.Matches(@"row 1: PO0500 \| 2024-03-01[^|]*\| 15", screen);
            Assert.Matches(@"row 2: PO0501 \| 2024-03-08[^|]*\| 8", screen);
            // An item with no open purchase orders gives an empty list.
            Assert.DoesNotContain("row 1:", device.Do("scan BOLT"));
        }

        [Fact]
        public void BarcodeCaptureLinksANewBarcodeToTheItemWithItsQuantity()
        {
            using var server = new GaldetiaServer();
            using var device = OnEnquiry(server, "Item Enquiry");
            device.Do("scan BOLT");

            // The fourth field takes the quantity, saved as multiplier 12. The unit shows as Each
            // and is saved as UnitID 1.
            string screen = device.Do("tap Barcode Capture", "scan 4000000000001", "type 4 12");
            Assert.Contains("=== Capture Barcode ===", screen);
            Assert.Contains("[3] : Each", screen);
            screen = device.Do("tap Save");

            Assert.Contains("toast: Barcode saved.", screen);
            Assert.Contains("=== Items Enquiry ===", screen);
            var barcode = server.Barcode("4000000000001");
            Assert.Equal(101, barcode.ItemID);
            Assert.Equal(12, barcode.Multiplier);
            Assert.Equal(1, barcode.UnitID);
        }

        /// <summary>
        /// NO leaves the barcode on WIDGET. YES moves it to BOLT, and the toast then says updated
        /// rather than saved.
        /// </summary>
        [Fact]
        public void BarcodeInUseMovesToTheItemOnlyWhenOverwriteIsConfirmed()
        {
            using var server = new GaldetiaServer();
            using var device = OnEnquiry(server, "Item Enquiry");
            device.Do("scan BOLT", "tap Barcode Capture");

            string screen = device.Do("scan 5012345678900", "tap Save");
            Assert.Contains("alert: Barcode in Use: Barcode is assigned to WIDGET : Widget. Overwrite?", screen);
            screen = device.Do("answer NO");
            Assert.Contains("=== Capture Barcode ===", screen);
            Assert.Equal(100, server.Barcode("5012345678900").ItemID);
            // An empty label saves nothing.
            Assert.DoesNotContain("alert:", device.Do("tap Save"));

            screen = device.Do("scan 5012345678900", "tap Save", "answer YES");
            Assert.Contains("toast: Barcode updated.", screen);
            Assert.Equal(101, server.Barcode("5012345678900").ItemID);
        }

        [Fact]
        public void WithGS1OnlyTheGtinOfTheScanIsCaptured()
        {
            using var server = new GaldetiaServer();
            using var device = OnEnquiry(server, "Item Enquiry", useGS1: true);
            device.Do("scan BOLT", "tap Barcode Capture");

            // Under GS1, the scan is read by application identifier. (01) carries the 14-digit
            // GTIN 04000000000018, and the (10) batch, LOT7, is not captured.
            Assert.Contains("04000000000018", device.Do("scan 010400000000001810LOT7"));
            device.Do("tap Save");

            Assert.Equal(101, server.Barcode("04000000000018").ItemID);
        }

        /// <summary>
        /// Capture from a bin row takes that row's item, BOLT, and returns to the bin screen, not
        /// to the item enquiry.
        /// </summary>
        [Fact]
        public void BarcodeCapturedFromABinSearchRowIsLinkedToThatBinsItem()
        {
            using var server = new GaldetiaServer();
            using var device = OnEnquiry(server, "Item Enquiry");

            string screen = device.Do("scan A1", "swipe 1 Barcode Capture");
            Assert.Contains("[1] Code: BOLT", screen);
            Assert.Contains("[3] : Each", screen);
            screen = device.Do("scan 4000000000001", "tap Save");

            Assert.Contains("toast: Barcode saved.", screen);
            Assert.Contains("=== A1 ===", screen);
            Assert.Equal(101, server.Barcode("4000000000001").ItemID);
        }

        [Fact]
        public void ScanOfNoItemAlertsOnTheItemAllocationAndOnOrderEnquiries()
        {
            using var server = new GaldetiaServer();
            using var device = OnEnquiry(server, "Item Enquiry");
            device.Do("scan WIDGET");

            Assert.Contains("alert: Search: Scanned Item Not Found.", device.Do("scan NOPE"));
            // Answering the alert also clears the WIDGET shown before the scan.
            Assert.Contains("[1] {Code}: _", device.Do("answer OK"));
            device.Do("back", "tap Allocations");
            Assert.Contains("alert: Search: Scanned Item Not Found.", device.Do("scan NOPE"));
            device.Do("answer OK", "back", "tap On Order Check");
            Assert.Contains("alert: Search: Scanned Item Not Found.", device.Do("scan NOPE"));
        }

        [Fact]
        public void BinLabelWithNoStockHereSaysSoAndClosingTheBinSearchEndsTheScanQuietly()
        {
            using var server = new GaldetiaServer();
            using var device = OnEnquiry(server, "Item Enquiry");

            // B1 holds stock only in Annex; the search is of the user's warehouse, Main.
            string screen = device.Do("scan B1");
            Assert.Contains("=== B1 ===", screen);
            Assert.Contains("alert: Search: No Stock Items found for Bin: B1", screen);
            // After the alert, another bin label still opens its own search.
            Assert.Contains("row 2: WIDGET | A1 | 7", device.Do("answer OK", "scan A1"));
            screen = device.Do("tap Close");

            Assert.Contains("=== Items Enquiry ===", screen);
            Assert.Contains("[1] {Code}: _", screen);
            Assert.DoesNotContain("alert:", screen);
        }
    }
}
