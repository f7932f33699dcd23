using System;
using System.Linq;
using System.Threading.Tasks;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Data.Models;
using Galdetia.Data.Services;
using Xunit;

namespace Galdetia.Data.Tests
{
    /// <summary>
    /// Stock enquiry, warehouses, bins and their stock, bin maintenance, stock take.
    /// </summary>
    public class StockTests
    {
        [Fact]
        public async Task StockEnquiryGivesLevelsUnitsAndSplits()
        {
            using var db = new TestDatabase();
            db.Seed(new BSMOutstandingPODetailsVw { POPOrderReturnID = 50, ItemID = 100, WarehouseID = 1, LineQuantity = 10, ReceiptReturnQuantity = 4 },
                new BSMOutstandingPODetailsVw { POPOrderReturnID = 51, ItemID = 100, WarehouseID = 2, LineQuantity = 5, ReceiptReturnQuantity = 0 },
                new StockItemUnit { ItemID = 100, UnitID = 3 }, new Unit { UnitID = 3, Name = "Box" },
                new BSMSplitStockItem { ID = 1, GivingStockItemID = 100, ReceivingStockItemID = 101, GivingQuantity = 1, ReceivingQuantity = 10 },
                new BSMLockedOrdersVw { ID = 70, Source = "SOP" }, new SOPOrderReturnLine { SOPOrderReturnLineID = 700, SOPOrderReturnID = 70, ItemCode = "WIDGET" });
            var stock = new StockService(db.Services);

            var detail = await stock.GetItemDetailsAsync(100, 1);

            // Main holds 7 with 1 allocated. On order in Main is 10 ordered minus 4 received,
            // giving 6. Elsewhere there are 3 in stock and 5 on order, from PO 51 with nothing
            // received.
            Assert.Equal(("Main", 7m, 1m, 6m, 3m, 5m), (detail.WarehouseName, detail.StockLevel, detail.Allocated, detail.OnOrder, detail.OtherStockLevel, detail.OtherOnOrder));
            // 10 matches the 7 in Main plus the 3 elsewhere.
            Assert.Equal(10, await stock.GetStockLevelFromID(100));
            Assert.False(await stock.IsStockItemStockedAtWarehouse(101, 2));
            Assert.True(await stock.CheckStockItemIsStockedAtWarehouse(100, 2));
            // Item 100 counts as locked because locked order 70 has a WIDGET line. Item 101 has no
            // such line.
            Assert.True(await stock.IsStockItemLockedInOrder(100, 1, 1));
            Assert.False(await stock.IsStockItemLockedInOrder(101, 1, 1));
            Assert.Equal(3, Assert.Single(await stock.GetStockUnitOfMeasureByItemId(100)).UnitId);
            Assert.Equal(101, (await stock.GetSplitItem(100)).ReceivingStockItemID);
            Assert.Equal("BOLT", Assert.Single(await stock.GetSplitItemsList(100)).Code);
        }

        [Fact]
        public async Task WarehousesAreReadForTheUser()
        {
            using var db = new TestDatabase();
            db.Seed(new BSMUserWarehouseVw { UserID = 1, WarehouseID = 1, Name = "Main" },
                new BSMLocationVw { WarehouseID = 1, Name = "Main" }, new BSMLocationVw { WarehouseID = 2, Name = "Annex" });
            var warehouses = new WarehouseService(db.Services);

            // The flag false limits warehouses to the user's own (1). True returns both.
            Assert.Equal(new long[] { 1 }, await warehouses.GetIdsAsync(1, false));
            Assert.Equal(2, (await warehouses.GetIdsAsync(1, true)).Count);
            Assert.Single(await warehouses.GetWarehousesByUserIdAsync(1, false));
            Assert.Equal(2, (await warehouses.GetWarehousesByUserIdAsync(1, true)).Count);
            Assert.NotNull(await warehouses.GetWarehouseByIdAsync(2));
            Assert.Equal("Annex", await warehouses.GetNameFromIdAsync(2));
            Assert.Equal(11, (await warehouses.GetWarehouseItemByWarehouseIdItemIdAsync(2, 100)).WarehouseItemID);
            Assert.Equal(101, (await warehouses.GetWarehouseItemFromBinItemIdAsync(1002)).ItemID);
            // With the flag false, warehouse 2, which user 1 is not linked to, gives 0. With true
            // it gives 11.
            Assert.Equal(0, await warehouses.GetWarehouseItemIdFromItemIdAsync(100, 2, false, 1));
            Assert.Equal(11, await warehouses.GetWarehouseItemIdFromItemIdAsync(100, 2, true, 1));
            Assert.Equal(10, await warehouses.GetWarehouseItemIdFromBinItemIdAsync(1000));
            Assert.Equal(2, await warehouses.GetWarehouseIdFromWarehouseItemIdAsync(11));
        }

        [Fact]
        public async Task BinsAndTheirStockAreFound()
        {
            using var db = new TestDatabase();
            var bins = new BinService(db.Services);
            var warehouses = new WarehouseService(db.Services);

            Assert.Single(await bins.GetStockBinItemsByBinNameAsync("A1", 1));
            Assert.Equal(3, Assert.Single(await bins.GetStockBinItemsByItemIDWarehouseIDAsync(100, 2)).BinQtyInStock);
            // A2 with item 101 in warehouse 1 finds nothing, while A1 with item 100 is found.
            Assert.Null(await bins.GetBinItemByNameItemWarehouseAsync("A2", 101, 1));
            Assert.NotNull(await bins.GetBinItemByNameItemWarehouseAsync("A1", 100, 1));
            Assert.Equal(2, (await bins.GetBinItemsFromStockItemIdAsync(100)).Count);
            Assert.Equal(7, (await bins.GetBinItemByIdAsync(1000)).Qty);
            // Available equals the bin quantity, 7, even though 1 of it is allocated.
            Assert.Equal(7, await bins.GetBinItemAvailableQuantityByIdAsync(1000));
            Assert.Equal(1, await bins.GetBinItemAllocatedQuantityFromBintItemID(1000));
            Assert.Equal("A2", await bins.GetBinNameFromBinItemID(1002));
            Assert.Single(await bins.GetStockBinsByWarehouseItemIDAndPriority("A1", 10, 9));
            // The name "ZZ" matches no bin, yet warehouse item 12 still returns one.
            Assert.Single(await bins.GetStockBinsByWarehouseItemIDAndPriority("ZZ", 12, 9));
            Assert.Equal(1, await warehouses.GetNoBinsForWarehouseItemWithStockAsync(100, 1));
            Assert.Equal(1, await warehouses.GetNoBinsForWarehouseItemAsync(101, 1));
            // Item 101 has one bin but none with stock. That also gives 0 below, while the best
            // bin ignoring stock is 1002.
            Assert.Equal(0, await warehouses.GetNoBinsForItemWareHouseWithStock(101, 1));
            Assert.Equal(1000, (await warehouses.GetBestBinItemWithStockAsync(100, 1)).BinItemID);
            Assert.Equal(0, await warehouses.GetBestBinItemIdWithStockAsync(101, 1));
            Assert.Equal(1002, (await warehouses.GetBestBinItemAsync(101, 1)).BinItemID);
            Assert.Equal(7, await warehouses.GetBinStockLevelFromBinItemIdAsync(1000));
            Assert.Equal(1, await warehouses.GetBinStockAllocatedLevelFromBinItemIdAsync(1000));
        }

        [Fact]
        public async Task BinBeingStockTakenIsNotOfferedAgain()
        {
            using var db = new TestDatabase();
            db.Seed(new BSMTransaction { ID = 1, BinItemID = 1000, TransactionTypeID = (long)TransactionTypeEnum.StockTake, Confirmed = true });

            // A confirmed stock-take transaction on bin 1000 hides it from the lookup that finds
            // it at 411.
            Assert.Empty(await new BinService(db.Services).GetStockBinsByWarehouseItemIDAndPriority("A1", 10, 1));
        }

        [Fact]
        public async Task BinsAreRenamedRelevelledAndCheckedBeforeCreateOrDelete()
        {
            using var db = new TestDatabase();
            db.Seed(new BSMRemovableBins { BinItemID = 1002 },
                new BSMTransaction { ID = 5, BinItemID = 1002, StockItemID = 101, NewBin = "NEW", TransactionTypeID = (long)TransactionTypeEnum.ChangePriority, Confirmed = true });
            var bins = new BinService(db.Services);

            Assert.Equal("A3", (await bins.UpdateBin(new BinItemDTO { BinItemID = 1002, BinName = "A3" })).BinName);
            var relevelled = await bins.UpdateBinTransaction(new BinItemDTO { TransactionID = 5, BinMaximumLevel = 50, BinMinimumLevel = 5, IsPickFace = true });
            Assert.Equal(((long?)5, 50m), (relevelled.TransactionID, relevelled.BinMaximumLevel));
            Assert.Equal(50, db.Context.BSMTransaction.Single().BinMaximumLevel);
            // Bin 1002 is removable only because it is listed in BSMRemovableBins.
            Assert.True(await bins.IsBinRemovable(1002));
            Assert.False(await bins.IsBinRemovable(1000));
            Assert.True(await bins.CheckBinNameExists("A1", 100));
            // "NEW" exists only as a pending bin on confirmed transaction 5, and that counts.
            Assert.True(await bins.CheckBinNameExists("NEW", 101));
            // Bin names are checked per item, so A1 does not exist for item 101.
            Assert.False(await bins.CheckBinNameExists("A1", 101));
            Assert.True(await bins.BinAllocationPriorityExistsByWarehouseIdAndItemId(2, 1, 101));
        }

        [Fact]
        public async Task BinCanBeDeletedOnlyWhenEmptyAndUnused()
        {
            using var db = new TestDatabase();
            var bins = new BinService(db.Services);

            Assert.True(await bins.CanDeleteBin(1002));
            // Bin 1000 holds 7, so it cannot be deleted.
            Assert.False(await bins.CanDeleteBin(1000));
            db.Sql("INSERT INTO TraceableBinItem (TraceableBinItemID, BinItemID) VALUES (1, 1002)");
            // A TraceableBinItem pointing at bin 1002 blocks deleting it, even with no stock.
            Assert.False(await bins.CanDeleteBin(1002));
        }

        [Fact]
        public async Task StockTakeLinesAreFoundByBarcodeOrBin()
        {
            using var db = new TestDatabase();
            // This insert lists no columns, so its values follow the table's column order.
            db.Sql("INSERT INTO Stocktake VALUES (1, 1, 3, '2024-01-01 08:00:00');"
                + "INSERT INTO StocktakeCountSheetItem (StocktakeCountSheetItemID, StocktakeID, BinItemID, RecordedQuantityInStock) VALUES (1, 1, 1000, 7)");
            db.Seed(new StockItemSupplier { ItemID = 100, Preferred = true, SupplierStockCode = "AC-100" });
            var stock = new StockService(db.Services);

            var byBarcode = Assert.Single(await stock.GetStockTakeItems("5012345678900", 0));
            var byBin = Assert.Single(await stock.GetStockTakeItems("1000", 1));

            Assert.Equal((100L, 1000L, 7m, "AC-100", "Main"), (byBarcode.ItemId, byBarcode.BinItemId, byBarcode.BinQtyInStock, byBarcode.PartNumber, byBarcode.WarehouseName));
            Assert.Equal(1000, byBin.BinItemId);
            // The same "1000" finds a line with second argument 1 but nothing with 2.
            Assert.Empty(await stock.GetStockTakeItems("1000", 2));
            Assert.Equal("WIDGET", (await stock.GetStockTakeItemByBinItemId(1000)).Code);
            // Bin 1002 has no count sheet item, so it gives null.
            Assert.Null(await stock.GetStockTakeItemByBinItemId(1002));
        }

        [Fact]
        public async Task StockTakeCountsAndPicksAreTotalled()
        {
            using var db = new TestDatabase();
            var counted = (long)TransactionTypeEnum.StockTakeCount;
            db.Seed(new BSMTransaction { BatchReference = "ST1", StockItemID = 100, BinItemID = 1000, Quantity = 3 },
                new BSMTransaction { BatchReference = "ST1", StockItemID = 100, BinItemID = 1000, Quantity = 2 },
                new BSMTransaction { BatchReference = "ST1", StockItemID = 100, BinItemID = 1000, Quantity = 9, Deleted = true },
                new BSMTransaction { BatchReference = "ST0", StockItemID = 100, BinItemID = 1000, Quantity = 4, TransactionTypeID = counted },
                new BSMTransaction { BatchReference = "P", BinItemID = 1000, Quantity = 2, TransactionTypeID = 10, TransactionDate = new DateTime(2024, 2, 1) },
                new BSMTransaction { BatchReference = "P", BinItemID = 1000, Quantity = 5, TransactionTypeID = 10, TransactionDate = new DateTime(2024, 2, 1), Deleted = true },
                new BSMTransaction { BatchReference = "GRN", BinItemID = 1000, Quantity = 1, TransactionTypeID = (long)TransactionType.POReceipt });
            var stock = new StockService(db.Services);

            // In ST1, 3 + 2 = 5. The deleted 9 is left out.
            Assert.Equal(5, await stock.GetCountedAlreadyAsync("ST1", 100, 1000));
            // Only the 4 in ST0 belongs to another batch.
            Assert.Equal(4, await stock.GetCountedAlreadyOtherBatches("ST1", 100, 1000));
            // Of the picks on 1 February, only the undeleted 2 count. The GRN receipt is not a
            // pick.
            Assert.Equal(2, await stock.GetPickedForStockTake(1000, new DateTime(2024, 1, 1)));
            Assert.True((await new TransactionService(db.Services).DeleteOtherBatchCounts(new BatchDataDTO { BatchRef = "ST1", BinItemId = 1000 })).Updated);
            Assert.True(db.Context.BSMTransaction.Single(t => t.BatchReference == "ST0").Deleted);
            // Deleting other batch counts marks ST0 deleted but leaves the GRN receipt in the same
            // bin untouched.
            Assert.False(db.Context.BSMTransaction.Single(t => t.BatchReference == "GRN").Deleted);
        }
    }
}
