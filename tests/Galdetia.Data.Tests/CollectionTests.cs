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
    /// Customer collections and pallet contents.
    /// </summary>
    public class CollectionTests
    {
        [Fact]
        public async Task OrdersAreSetForCollectionCollectedAndSigned()
        {
            using var db = new TestDatabase();
            db.Seed(new BSMCollectionBay { ID = 1 }, new BSMCollectionBay { ID = 2, Deleted = true },
                new BSMSOCollectionStatus { ID = 1 }, new BSMSOCollectionStatus { ID = 2 },
                new SOPDespatchReceipt { SOPDespatchReceiptID = 90, SOPOrderID = 42, DocumentNo = "0000000090" },
                new SOPOrderReturnLine { SOPOrderReturnLineID = 4201, SOPOrderReturnID = 42, ItemCode = "COLLECT" },
                new BSMSOCollectionVw { ID = 1, SalesOrderID = 42, BSMSOCollectionStatusID = 1, DocumentNo = "0000000042", DeliveryNote = "0000000090", CustomerAccountName = "Acme" });
            var collections = new CollectionService(db.Services);

            // The list leaves out bay 2, which is marked deleted, yet looking it up by id below
            // still finds it.
            Assert.Single(await collections.GetAllCollectionBaysAsync());
            Assert.NotNull(await collections.GetCollectionBayByIdAsync(2));
            // The call returns how many orders it set, here 1.
            Assert.Equal(1, await collections.UpsertOrdersCollectionBayAsync(new SOCollectionBayParamsDTO { SOPOrderReturnIds = new List<long> { 42 }, CollectionBayId = 1, PreparedBy = "bob" }));
            // 42 now has a collection, which is updated; 46 gets its own.
            Assert.Equal(2, await collections.UpsertOrdersCollectionBayAsync(new SOCollectionBayParamsDTO { SOPOrderReturnIds = new List<long> { 42, 46 }, CollectionBayId = 1, PreparedBy = "bob" }));
            // Here the sales order id is passed as text.
            Assert.NotNull(await collections.SetOrderForCollection(new SetCollectionDTO { SalesOrderId = "43", NumberOfParcels = 2, CollectionBayId = 1, UserName = "bob" }));
            // Order 44 has no collection yet, so the upsert creates one.
            Assert.Equal(44, (await collections.UpsertCollection(new CollectionDTO { SalesOrderID = 44, NumberOfParcels = 3 })).SalesOrderID);
            // "0000000090" is the delivery note of order 42's collection, so the printed name is
            // written to that collection, as the next line checks.
            Assert.Equal("Ann", (await collections.UpdateCollection(new CollectionDTO { DocumentNo = "0000000090", PrintedName = "Ann" })).PrintedName);
            Assert.Equal("Ann", db.Context.BSMSOCollection.Single(c => c.SalesOrderID == 42).PrintedName);
            // 90 is the despatch receipt id. The collection comes back with its document number
            // "0000000042" stripped to "42".
            Assert.Equal("42", (await collections.GetCollectionByIdAsync(90, CollectionStatus.PendingCollection)).DocumentNo);
            // 9's digits stand in the receipt number 0000000090, which is not 9.
            Assert.Null(await collections.GetCollectionByIdAsync(9, CollectionStatus.PendingCollection));
            Assert.Single(await collections.GetCollectionsByStatusAsync(CollectionStatus.PendingCollection));
            // The order's only line has the code "COLLECT", so the code passed only needs to match
            // part of it.
            Assert.True(await collections.DoesSalesOrderHaveCollectionStockItem(42, "COLL"));
            Assert.NotNull(await collections.InsertDespatchSignature(new DespatchSignatureDTO { SOPOrderReturnID = 42, Signature = new byte[] { 1 }, PrintedName = "Ann", SOPDespatchReceiptID = 90 }));
            Assert.True(await collections.CheckSalesOrderHasSignature(42));
            Assert.True(await collections.CheckDespatchHasSignature(90));
            // Receipt 91 has no signature.
            Assert.False(await collections.CheckDespatchHasSignature(91));
        }

        [Fact]
        public async Task UnknownCollectionCannotBeUpdated()
        {
            using var db = new TestDatabase();

            await Assert.ThrowsAsync<EntityNotFoundException>(() => new CollectionService(db.Services).UpdateCollection(new CollectionDTO { ID = 5, DocumentNo = "X" }));
        }

        [Fact]
        public async Task UpdateGoesToTheCollectionWithTheIdPassed()
        {
            using var db = new TestDatabase();
            // The delivery notes "5012" and "50" share the digits "50", so matching on the text
            // alone would hit both collections.
            db.Seed(new BSMSOCollection { ID = 51, SalesOrderID = 5012 }, new BSMSOCollection { ID = 52, SalesOrderID = 50 },
                new BSMSOCollectionVw { ID = 51, SalesOrderID = 5012, DeliveryNote = "5012" }, new BSMSOCollectionVw { ID = 52, SalesOrderID = 50, DeliveryNote = "50" });

            // Only collection 52 is meant to change here; 51 must keep a null bay and its own
            // sales order.
            await new CollectionService(db.Services).UpdateCollection(new CollectionDTO { ID = 52, DocumentNo = "50", SalesOrderID = 50, BSMCollectionBayID = 3 });

            Assert.Equal(new long?[] { null, 3 }, db.Context.BSMSOCollection.OrderBy(c => c.ID).Select(c => c.BSMCollectionBayID));
            Assert.Equal(5012, db.Context.BSMSOCollection.Single(c => c.ID == 51).SalesOrderID);
            // A document number that only stands inside a delivery note leads to no other collection.
            await Assert.ThrowsAsync<EntityNotFoundException>(() => new CollectionService(db.Services).UpdateCollection(new CollectionDTO { ID = 53, DocumentNo = "5" }));
        }

        [Fact]
        public async Task PalletHoldsItsContentRows()
        {
            using var db = new TestDatabase();
            // Two content rows for the same pallet and item, told apart by lot number.
            db.Seed(new BSMPalletContentVw { BSMPalletContentID = 8, BSMPalletID = 42, StockItemID = 101, LotNumber = "L1", NumberOfCases = 3 },
                new BSMPalletContentVw { BSMPalletContentID = 9, BSMPalletID = 42, StockItemID = 101, LotNumber = "L2", NumberOfCases = 2 });
            var pallets = new PalletService(db.Services);

            var pallet = await pallets.GetPalletEntity(42, 101);

            Assert.Equal((42L, 101L), (pallet.BSMPalletID, pallet.StockItemID));
            Assert.Equal(new[] { "L1", "L2" }, pallet.PalletContentList.Select(c => c.LotNumber).OrderBy(l => l));
            // The pallet has no rows for item 100, so there is nothing to return.
            Assert.Null(await pallets.GetPalletEntity(42, 100));
        }
    }
}
