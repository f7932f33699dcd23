using System;
using System.Linq;
using System.Threading.Tasks;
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
            Assert.Equal((2, 1), (await service.GetNoBinsForWarehouseItemAsync(200, 2), await service.GetNoBinsForWarehouseItemWithStockAsync(200, 2)));
            Assert.Equal(2000, await service.GetBestBinItemIdWithStockAsync(200, 2));
            Assert.Equal(20, await service.GetWareHouseItemIDFromItemID(200, 2, false, 1));
            Assert.Equal(0, await service.GetWareHouseItemIDFromItemID(200, 1, false, 1));
            Assert.Equal(2, await service.GetNoOfWarehousesForStockTakeItem(200));
            var bins = await service.GetStockBinsForWarehouse(200, 2, 1, false);
            Assert.Equal(new[] { "Y1", "Y2" }, bins.Select(b => b.BinName).OrderBy(n => n));
            Assert.All(bins, b => Assert.Equal(20, b.WareHouseItemID));
            Assert.Empty(await service.GetStockBinsForWarehouse(200, 1, 1, false));
            Assert.Equal("Yard", await service.GetNameFromIdAsync(2));
        }
    }
}
