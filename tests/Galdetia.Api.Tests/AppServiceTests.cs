using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Data.Models;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Xunit;

namespace Galdetia.Api.Tests
{
    /// <summary>
    /// The app's REST services against the server, one job's calls a test; each test seeds its own
    /// rows with ids of its own.
    /// </summary>
    [Collection(AppServerCollection.Name)]
    public class AppServiceTests
    {
        /// <summary>
        /// One server is shared by every test of the collection, and xUnit does not run them in
        /// parallel; distinct ids keep one test's rows out of another's results.
        /// </summary>
        private readonly AppServer _server;

        public AppServiceTests(AppServer server)
        {
            _server = server;
        }

        [Fact]
        public async Task ServerSettingsAndClockAreRead()
        {
            var service = _server.Resolve<IServerSettingsService>();

            Assert.True((await service.GetSettingsAsync()).PickByDriver);
            // The one-minute window either side allows for the call's delay and holds only while
            // the server's clock and time zone match this machine's.
            Assert.InRange(await service.GetServerDateTimeAsync(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public async Task WarehousesOfTheUserAndTheBinsOfAnItemAreFound()
        {
            _server.Seed(
                new StockItem { ItemID = 200, Code = "BOLT", Name = "Bolt" },
                new Warehouse { WarehouseID = 2, Name = "Yard" },
                new WarehouseItem { WarehouseItemID = 20, WarehouseID = 2, ItemID = 200 },
                new WarehouseItem { WarehouseItemID = 21, WarehouseID = 1, ItemID = 200 },
                new BinItem { BinItemID = 2000, ItemID = 200, WarehouseItemID = 20, BinName = "Y1", ConfirmedQtyInStock = 4 },
                new BinItem { BinItemID = 2001, ItemID = 200, WarehouseItemID = 20, BinName = "Y2" },
                new BinItem { BinItemID = 2100, ItemID = 200, WarehouseItemID = 21, BinName = "M1" });
            _server.Execute($"INSERT INTO BSMUserWarehouse (UserID, WarehouseID) VALUES (1, 2)");
            _server.Execute($"INSERT INTO BSMUserWarehouseVw (UserID, WarehouseID, Name) VALUES (1, 2, 'Yard')");
            _server.Execute($"INSERT INTO BSMStockVw (ItemID, SageBatchTracked, BinItemID, BinName, WarehouseID, WarehouseName, WarehouseItemID, BinQtyInStock, Allocated, AllocationPriority) VALUES (200, 0, 2000, 'Y1', 2, 'Yard', 20, 4, 0, 1), (200, 0, 2001, 'Y2', 2, 'Yard', 20, 0, 0, 2)");
            _server.Execute($"INSERT INTO Stocktake (StocktakeID, WarehouseID, StocktakeStatusID, DateTimeCreated) VALUES (1, 2, 3, '2024-01-01'), (2, 1, 3, '2024-01-01')");
            _server.Execute($"INSERT INTO StocktakeCountSheetItem (StocktakeCountSheetItemID, StocktakeID, BinItemID) VALUES (1, 1, 2000), (2, 2, 2100)");
            var service = _server.Resolve<IWarehouseService>();

            Assert.Equal("Yard", Assert.Single(await service.GetWarehousesByUserIdAsync(1, false)).Name);
            // Warehouse 2 holds bins Y1 and Y2 of item 200, giving 2; only Y1 has stock (4),
            // giving 1. M1 sits under warehouse item 21, in warehouse 1.
            Assert.Equal((2, 1), (await service.GetNoBinsForWarehouseItemAsync(200, 2), await service.GetNoBinsForWarehouseItemWithStockAsync(200, 2)));
            // Y1 (BinItemID 2000) is the only bin with stock and also has allocation priority 1.
            Assert.Equal(2000, await service.GetBestBinItemIdWithStockAsync(200, 2));
            Assert.Equal(20, await service.GetWareHouseItemIDFromItemID(200, 2, false, 1));
            // Answers 0, not 21, for warehouse 1, although WarehouseItem 21 pairs it with item
            // 200.
            Assert.Equal(0, await service.GetWareHouseItemIDFromItemID(200, 1, false, 1));
            // Stocktake 1 (warehouse 2) counts bin 2000 and stocktake 2 (warehouse 1) counts bin
            // 2100, both bins of item 200.
            Assert.Equal(2, await service.GetNoOfWarehousesForStockTakeItem(200));
            var bins = await service.GetStockBinsForWarehouse(200, 2, 1, false);
            Assert.Equal(new[] { "Y1", "Y2" }, bins.Select(b => b.BinName).OrderBy(n => n));
            Assert.All(bins, b => Assert.Equal(20, b.WareHouseItemID));
            // BSMStockVw has rows for item 200 only in warehouse 2, so warehouse 1 gives no bins.
            Assert.Empty(await service.GetStockBinsForWarehouse(200, 1, 1, false));
            Assert.Equal("Yard", await service.GetNameFromIdAsync(2));
        }

        [Fact]
        public async Task StockIsSearchedPageByPageScannedAndCounted()
        {
            _server.Seed(
                new Warehouse { WarehouseID = 3, Name = "Shop" },
                new WarehouseItem { WarehouseItemID = 30, WarehouseID = 3, ItemID = 300 },
                new Unit { UnitID = 2, Name = "Box" },
                new Unit { UnitID = 1, Name = "Each" },
                new BSMTransaction { TransactionTypeID = 10, BinItemID = 3000, Quantity = 2, TransactionDate = new DateTime(2024, 1, 1, 15, 0, 0) });
            _server.Execute($"INSERT INTO BSMStockListVw (ItemID, Code, Name, SageBatchTracked) VALUES (300, 'NUT-M6', 'Nut', 0), (301, 'NUT-M8', 'Nut large', 0)");
            _server.Execute($"INSERT INTO BSMStockVw (ItemID, SageBatchTracked, BinItemID, BinName, WarehouseID, WarehouseName, WarehouseItemID, BinQtyInStock, Allocated, AllocationPriority) VALUES (300, 0, 3000, 'S1', 3, 'Shop', 30, 9, 1, 1), (300, 0, 3001, 'S2', 3, 'Shop', 30, 0, 0, 2)");
            _server.Execute($"INSERT INTO StockItemUnit (ItemID, UnitID) VALUES (300, 2), (300, 1)");
            var service = _server.Resolve<IStockService>();

            var page = await service.GetStockItemsAsync(new StockQueryParams { SearchMode = StockSearchMode.StockCode, FilterString = "NUT", PageNumber = 1 });
            // Both codes contain "NUT" and fit on page 1, so there is no next page.
            Assert.Equal(new[] { "NUT-M6", "NUT-M8" }, page.Items.Select(i => i.Code));
            Assert.False(page.HasNext);
            // Only "Nut large" contains "large", so a description search finds item 301 alone.
            Assert.Equal("NUT-M8", Assert.Single((await service.GetStockItemsAsync(new StockQueryParams { SearchMode = StockSearchMode.Description, FilterString = "large", PageNumber = 1 })).Items).Code);
            Assert.Equal(300, (await service.CentralizedStockSearchAsync(new ScanResult("test", "NUT-M6", ScanInputType.CODE128))).StockItem.ItemID);
            var bin = Assert.Single(await service.GetStockBinsByItemIdAndNameAsync(300, "S1", 3));
            // Bin S1 maps to BinItemID 3000, warehouse item 30, 9 in stock (BinQtyInStock) and 1
            // allocated.
            Assert.Equal((3000L, 30L, 9m, 1m), (bin.BinItemID, bin.WarehouseItemID, bin.Qty, bin.QuantityAllocatedSOP));
            // Each (UnitID 1) is seeded after Box (UnitID 2) in both tables, so taking the first
            // unit inserted would give Box and fail here.
            Assert.Equal("Each", (await service.GetDefaultStockUnitFromItemAsync(300)).Name);
            // The one transaction of bin 3000 is at 15:00 on 1 Jan 2024 with quantity 2: a 02:00
            // start counts it, giving 2; a 16:00 start leaves it out, giving 0.
            Assert.Equal(2, await service.GetPickedForStockTake(3000, "01-Jan-2024 02:00:00"));
            Assert.Equal(0, await service.GetPickedForStockTake(3000, "01-Jan-2024 16:00:00"));
        }

        [Fact]
        public async Task BatchLinesAreWrittenUpdatedConfirmedAndDeleted()
        {
            _server.Seed(new StockItem { ItemID = 400, Code = "WASHER", Name = "Washer" });
            var service = _server.Resolve<ITransactionService>();
            var line = new TransactionDTO { TransactionTypeID = 6, BatchReference = "batch-400", StockItemID = 400, BinItemID = 4000, Quantity = 3, TransactionDate = DateTime.Now };

            var inserted = await service.InsertAsync(line);
            inserted.Quantity = 5;
            Assert.Equal(5, (await service.UpdateAsync(inserted)).Quantity);
            Assert.Equal(5, Assert.Single(await service.GetBatchAsync("batch-400")).Quantity);
            // Each batch call answers 1, matching the single line in batch-400.
            Assert.Equal(1, await service.UpdateBatchAsync("batch-400", true));
            Assert.Equal(1, await service.UpdateBatchDetailsAsync("batch-400", new DateTime(2024, 2, 3), 7, null));
            Assert.Equal(1, await service.ClearTransactionsAsync(4000, "batch-400"));
            // Clearing by bin 4000 and batch-400 removes the line, so the batch reads back empty.
            Assert.Empty(await service.GetBatchAsync("batch-400"));
        }

        [Fact]
        public async Task OrdersAllocationsAndCollectionBaysAreRead()
        {
            _server.Seed(new BSMCollectionBay { ID = 5, Description = "Bay 5" });
            _server.Execute($"INSERT INTO BSMSOPAllocationVw (SOPAllocationLineID, SOPOrderReturnID, SOPOrderReturnLineID, DocumentNumber, CustomerID, CustomerAccount, StockItemTypeID, LineTypeID, BinItemID, BinName, ItemID, ItemCode, WarehouseID, WarehouseItemID, PrintSequenceNumber, AllocatedQty, LineQty, QuantityPicked, OrderedQty, DespatchedQty, BinFreeOrderLine, BinFreeStock, BinStock) VALUES (51, 50, 501, '0000000050', 3, 'ACME01', 0, 0, 1000, 'A1', 100, 'ITEM', 1, 10, 1, 4, 4, 0, 4, 0, 0, 0, 7), (52, 50, 502, '0000000050', 3, 'ACME01', 0, 0, 1000, 'A1', 100, 'ITEM', 1, 10, 2, 2, 2, 0, 2, 0, 0, 0, 7)");
            _server.Seed(new BSMTransaction { TransactionTypeID = 8, SalesOrderID = 50, SalesOrderLineID = 501, SOPAllocationLineID = 51, BinItemID = 1000, Quantity = 1 });
            var service = _server.Resolve<ISalesOrdersService>();

            var allocation = Assert.Single(await service.GetAllocationLevelsByItemIdAsync(100));
            Assert.Equal(("0000000050", "ACME01", 6m), (allocation.DocumentNo, allocation.CustomerAccountNumber, allocation.AllocatedQuantity));
            var group = Assert.Single(await service.GetAllocatedLineGroupsBySalesOrderIdsAsync(new List<long> { 50 }));
            Assert.Equal((6m, 2), (group.AllocatedQty, group.SOLines.Count));
            Assert.Equal(52, Assert.Single(await service.GetAllocationLinesByLineIdAndBinItemAsync(502, 1000)).SOPAllocationLineID);
            Assert.Equal(1, await service.GetAllocationsDespatchedQuantityAsync(new List<long> { 501, 502 }, 1000));
            Assert.Equal("Bay 5", (await service.GetCollectionBayByIdAsync(5)).Description);
        }

        [Fact]
        public async Task PurchaseOrderIsFoundByNumberAndItsLinesInTheUsersWarehouses()
        {
            _server.Seed(
                new PLSupplierAccount { PLSupplierAccountID = 60, SupplierAccountNumber = "BOLTS1", SupplierAccountName = "Bolt Supplies" },
                new POPOrderReturn { POPOrderReturnID = 61, SupplierID = 60, DocumentNo = "0000000612", WarehouseID = 6 });
            _server.Execute($"INSERT INTO BSMUserWarehouse (UserID, WarehouseID) VALUES (1, 6)");
            _server.Execute($"INSERT INTO BSMPOPExpectedStockItems (POPOrderReturnLineID, POPOrderReturnID, WarehouseID, OnOrderQuantity, LineQuantity, ReceiptReturnQuantity, ThisReceipt, LineTypeID, ItemCode) VALUES (62, 61, 6, 5, 5, 0, 0, 0, 'BOLT'), (63, 61, 8, 5, 5, 0, 0, 0, 'BOLT')");
            var service = _server.Resolve<IPurchaseOrdersService>();

            // "612" finds document "0000000612", so a short barcode must match the number with its
            // leading zeros.
            var order = await service.GetPurchaseOrderFromBarcodeAsync("612");
            Assert.Equal((61L, "Bolt Supplies"), (order.ID, order.SupplierAccountName));
            Assert.Null(await service.GetPurchaseOrderFromBarcodeAsync("999"));
            Assert.Equal(62, Assert.Single(await service.GetPOLinesByIdAsync(61)).POPOrderReturnLineID);
        }

        [Fact]
        public async Task SuppliersAreFoundByNameAndItemsByTheirPartCode()
        {
            _server.Seed(
                new PLSupplierAccount { PLSupplierAccountID = 70, SupplierAccountNumber = "SCR01", SupplierAccountName = "Screw World" },
                new StockItem { ItemID = 700, Code = "SCREW", Name = "Screw" });
            _server.Execute($"INSERT INTO StockItemSupplier (ItemID, Preferred, SupplierStockCode) VALUES (700, 1, 'SW-4711')");
            var service = _server.Resolve<ISupplierService>();

            // "screw" matches "Screw World", so the name search ignores case and matches part of
            // the name.
            Assert.Equal("SCR01", Assert.Single(await service.GetSuppliersByNameAsync("screw")).SupplierAccountNumber);
            // "4711" is only part of the supplier code "SW-4711" and still finds item 700.
            Assert.Equal("SCREW", Assert.Single(await service.GetStockItemsBySupplierCodeAsync("4711")).Code);
        }

        [Fact]
        public async Task InternalAreasOfTheUserAndByIdAreRead()
        {
            // Area 80 is only in BSMInternalArea and linked to user 1; area 81 is in both tables
            // and unlinked; no area 82 exists, so that lookup gives null.
            _server.Seed(new BSMInternalArea { InternalAreaID = 80, InternalAreaName = "Workshop" }, new BSMInternalArea { InternalAreaID = 81, InternalAreaName = "Office" }, new InternalArea { InternalAreaID = 81, InternalAreaName = "Office" });
            _server.Execute($"INSERT INTO BSMInternalAreasUser (InternalAreaID, UserID) VALUES (80, 1)");
            var service = _server.Resolve<IInternalAreasService>();

            Assert.Equal("Workshop", Assert.Single(await service.GetInternalAreasByUserIdAsync(1)).InternalAreaName);
            Assert.Equal("Office", (await service.GetInternalAreaByIdAsync(81)).InternalAreaName);
            Assert.Null(await service.GetInternalAreaByIdAsync(82));
        }
    }
}
