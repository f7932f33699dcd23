using System.Linq;
using Galdetia.Data.Models;
using Galdetia.Mobile.Tests.Harness;
using Xunit;

namespace Galdetia.Mobile.Tests
{
    /// <summary>
    /// A collection into a collection bay, handed over with a signature, cancelled.
    /// </summary>
    public class CollectionJobTests
    {
        /// <summary>
        /// The same scan "2" is read first as collection 2 (order 43, in BAY-A), then on the bay
        /// screen as bay 2 (BAY-B, Yard bay).
        /// </summary>
        [Fact]
        public void ScannedCollectionGoesIntoTheScannedBay()
        {
            using var server = SeedCollections();
            using var device = TestDevice.SignedIn(server);
            device.Do("tap Orders", "tap Collection", "tap Set Collection Bay");

            string screen = device.Do("scan 2");
            Assert.Contains("[1] Docket Number: 43", screen);
            Assert.Contains("[4] Current Collection Bay: BAY-A", screen);
            screen = device.Do("tap Select", "scan 2");
            Assert.Contains("=== Scan Collection Bay ===", screen);
            Assert.Contains("[4] Current Collection Description: Yard bay", screen);
            screen = device.Do("tap Set");

            // Setting the bay returns to an empty package scan and changes only collection 2;
            // collection 1 stays without a bay.
            Assert.Contains("=== Scan Package ===", screen);
            Assert.Contains("[1] Docket Number: _", screen);
            Assert.Equal(2, Collection(server, 2).BSMCollectionBayID);
            Assert.Null(Collection(server, 1).BSMCollectionBayID);
            // The next scan of the same collection shows the new bay.
            Assert.Contains("[4] Current Collection Bay: BAY-B", device.Do("scan 2"));
        }

        /// <summary>
        /// Collecting needs pad strokes and a printed name, and only the YES answer saves. The save
        /// sets status 2 and stores the signature as PNG, whose first bytes are 0x89 'P' 'N' 'G'.
        /// </summary>
        [Fact]
        public void CollectionChosenFromThePendingListIsSignedForAndCollected()
        {
            using var server = SeedCollections();
            using var device = TestDevice.SignedIn(server);
            device.Do("tap Orders", "tap Collection", "tap Collect");

            string screen = device.Do("tap Search");
            Assert.Contains("row 2: 43 | Brown and Co | 1 | BAY-A", screen);
            Assert.Contains("[1] Docket Number: 43", device.Do("row 2", "tap Select"));
            Assert.Contains("pad: blank", device.Do("tap Select"));
            Assert.Contains("pad: 2 strokes", device.Do("swipe pad 5,5 50,25", "swipe pad 20,40 60,40", "type 1 Bob Brown"));
            Assert.Contains("alert: Collection Signing: Save Signature?", device.Do("tap Save"));
            screen = device.Do("answer YES");

            Assert.Contains("=== Order Collection ===", screen);
            Assert.Contains("(Select, disabled)", screen);
            BSMSOCollection collected = Collection(server, 2);
            Assert.Equal(2, collected.BSMSOCollectionStatusID);
            Assert.Equal("Bob Brown", collected.PrintedName);
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, collected.Signature.Take(4));
            // Once collected, the collection is no longer pending, so a rescan finds nothing.
            Assert.Contains("alert: Order Collection: Collection not found.", device.Do("scan 2"));
        }

        /// <summary>
        /// NO leaves status 1; YES sets status 3 and drops the collection from the pending search
        /// list.
        /// </summary>
        [Fact]
        public void ScannedCollectionIsCancelledOnlyOnYes()
        {
            using var server = SeedCollections();
            using var device = TestDevice.SignedIn(server);
            device.Do("tap Orders", "tap Collection", "tap Cancel");

            Assert.Contains("[3] Customer Name: Carter plc", device.Do("scan 3"));
            Assert.Contains("alert: Cancel Collection: Are you sure you want to cancel this Collection?", device.Do("tap Cancel"));
            device.Do("answer NO");
            Assert.Equal(1, Collection(server, 3).BSMSOCollectionStatusID);
            string screen = device.Do("tap Cancel", "answer YES");

            Assert.Contains("=== Collection Menu ===", screen);
            Assert.Equal(3, Collection(server, 3).BSMSOCollectionStatusID);
            Assert.DoesNotContain("Carter plc", device.Do("tap Collect", "tap Search"));
        }

        /// <summary>
        /// An unknown collection, 77, raises no alert and only leaves Select disabled. On the bay
        /// screen, the code BAY-A is refused as an invalid barcode, while an unknown number, 99, is
        /// reported as not found.
        /// </summary>
        [Fact]
        public void BayScreensIgnoreAnUnknownCollectionAndRefuseWhatIsNotABay()
        {
            using var server = SeedCollections();
            using var device = TestDevice.SignedIn(server);
            device.Do("tap Orders", "tap Collection", "tap Set Collection Bay");

            string screen = device.Do("scan 77");
            Assert.DoesNotContain("alert:", screen);
            Assert.Contains("(Select, disabled)", screen);
            device.Do("scan 1", "tap Select");
            Assert.Contains("alert: Invalid Barcode: Scanned barcode is not a valid Collection Bay barcode", device.Do("scan BAY-A"));
            Assert.Contains("alert: Scan Collection Bay: Collection Bay not found.", device.Do("answer OK", "scan 99"));
            Assert.Contains("(Set, disabled)", device.Do("answer OK"));
        }

        /// <summary>
        /// Collection 4 is in both the table and the view but has status 2, so Collect and Cancel
        /// both report it as not found. The non-numeric X1 is refused as an invalid barcode.
        /// </summary>
        [Fact]
        public void CollectAndCancelFindOnlyPendingCollections()
        {
            using var server = SeedCollections();
            server.Seed(new BSMSOCollection { ID = 4, SalesOrderID = 45, BSMSOCollectionStatusID = 2, NumberOfParcels = 1 });
            // The view is seeded apart from the table, and each needs its own row.
            server.Execute($"INSERT INTO BSMSOCollectionVw (ID, SalesOrderID, BSMSOCollectionStatusID, NumberOfParcels, DocumentNo, CreatedDate, LastUpdated) VALUES (4, 45, 2, 1, '0000000045', '2024-05-01', '2024-05-01')");
            using var device = TestDevice.SignedIn(server);
            device.Do("tap Orders", "tap Collection", "tap Collect");

            Assert.Contains("alert: Invalid Barcode: Scanned barcode is not a valid Collection barcode", device.Do("scan X1"));
            Assert.Contains("alert: Order Collection: Collection not found.", device.Do("answer OK", "scan 4"));
            device.Do("answer OK", "tap Close", "tap Cancel");
            Assert.Contains("alert: Invalid Barcode: Scanned barcode is not a valid Collection barcode", device.Do("scan X1"));
            Assert.Contains("alert: Cancel Collection: Collection not found.", device.Do("answer OK", "scan 4"));
            Assert.Contains("(Cancel, disabled)", device.Do("answer OK"));
        }

        /// <summary>
        /// Save needs both a pad stroke and a printed name, and clearing the pad disables it again.
        /// </summary>
        [Fact]
        public void SaveNeedsAStrokeAndAPrintedNameAndTheListAChoice()
        {
            using var server = SeedCollections();
            using var device = TestDevice.SignedIn(server);
            device.Do("tap Orders", "tap Collection", "tap Collect", "scan 1", "tap Select");

            Assert.Contains("(Save, disabled)", device.Do("type 1 Ann Acme"));
            Assert.Contains("(Save)", device.Do("swipe pad 10,10 40,30"));
            Assert.Contains("(Save, disabled)", device.Do("tap Clear pad"));
            device.Do("tap Close");
            // With the view empty, the search lists nothing, so Select has no row and alerts.
            server.Execute($"DELETE FROM BSMSOCollectionVw");
            Assert.Contains("alert: No Collection selected: Select a Collection.", device.Do("tap Search", "tap Select"));
            // None of the steps above saved the printed name.
            Assert.Null(Collection(server, 1).PrintedName);
        }

        /// <summary>
        /// Three pending collections (IDs 1 to 3, of orders 42 to 44; the 2nd in bay 1), as the
        /// collections view and its table hold them, and two bays.
        /// </summary>
        private static GaldetiaServer SeedCollections()
        {
            var server = new GaldetiaServer();
            server.SeedUser();
            server.SeedSettings();
            server.Seed(new BSMSOCollectionStatus { ID = 1 }, new BSMSOCollectionStatus { ID = 2 }, new BSMSOCollectionStatus { ID = 3 },
                new BSMCollectionBay { ID = 1, Code = "BAY-A", Description = "Front door bay" },
                new BSMCollectionBay { ID = 2, Code = "BAY-B", Description = "Yard bay" });
            SeedCollection(server, 1, 3, "Acme Ltd");
            SeedCollection(server, 2, 1, "Brown and Co", 1, "BAY-A");
            SeedCollection(server, 3, 2, "Carter plc");
            return server;
        }

        private static void SeedCollection(GaldetiaServer server, long id, long parcels, string customer, long? bayId = null, string bayCode = null)
        {
            // Collections 1 to 3 belong to orders 42 to 44, and DocumentNo is zero-padded to 10
            // digits, e.g. "0000000042".
            long order = 41 + id;
            server.Seed(new BSMSOCollection { ID = id, SalesOrderID = order, BSMCollectionBayID = bayId, BSMSOCollectionStatusID = 1, NumberOfParcels = parcels });
            server.Execute($"INSERT INTO BSMSOCollectionVw (ID, SalesOrderID, BSMCollectionBayID, CollectionBayCode, BSMSOCollectionStatusID, NumberOfParcels, DocumentNo, CustomerAccountName, CreatedDate, LastUpdated) VALUES ({id}, {order}, {bayId}, {bayCode}, 1, {parcels}, {"00000000" + order}, {customer}, '2024-05-01', '2024-05-01')");
        }

        private static BSMSOCollection Collection(GaldetiaServer server, long id)
        {
            return server.Query(context => context.BSMSOCollection.Single(c => c.ID == id));
        }
    }
}
