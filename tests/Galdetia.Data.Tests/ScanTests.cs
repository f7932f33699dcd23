using System;
using System.Threading.Tasks;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Data.Models;
using Galdetia.Data.Services;
using Xunit;

namespace Galdetia.Data.Tests
{
    /// <summary>
    /// Resolving a scan to a stock item, and maintaining barcodes.
    /// </summary>
    public class ScanTests
    {
        /// <summary>
        /// Sticker 5, serial SN-77, lot LOT-9 and pallet 42 (content 8) all point at item 101.
        /// </summary>
        private static TestDatabase SeedLabels(TestDatabase db)
        {
            db.Seed(new BSMSplitStockSticker { ID = 5, ItemID = 101 },
                new BSMTraceableTransaction { ID = 1, StockItemID = 101, SerialNumber = "SN-77", BatchNumber = "LOT-9" },
                new BSMPalletContentVw { BSMPalletContentID = 8, BSMPalletID = 42, StockItemID = 101 });
            return db;
        }

        [Theory]
        [InlineData(null, "0105012345678900", 100, StockScanTypeEnum.PrintLabel)]
        [InlineData(null, "5012345678900", 100, StockScanTypeEnum.ScanLooseUnitItem)]
        [InlineData(null, "100", 100, StockScanTypeEnum.ScanLooseUnitItem)]
        [InlineData(null, "BOLT", 101, StockScanTypeEnum.ScanLooseUnitItem)]
        [InlineData(null, "1002", 101, StockScanTypeEnum.ScanBincode)]
        [InlineData(StockScanTypeEnum.ScanSplitStockLabel, "5", 101, StockScanTypeEnum.ScanSplitStockLabel)]
        [InlineData(null, "SN-77", 101, StockScanTypeEnum.ScanSerialLabel)]
        [InlineData(null, "LOT-9", 101, StockScanTypeEnum.ScanSerialLabel)]
        [InlineData(StockScanTypeEnum.ScanPalletLabel, "42", 101, StockScanTypeEnum.ScanPalletLabel)]
        [InlineData(StockScanTypeEnum.ScanCaseLabel, "8", 101, StockScanTypeEnum.ScanCaseLabel)]
        public async Task ScanResolvesToItsStockItem(StockScanTypeEnum? labelPrefix, string text, long itemId, StockScanTypeEnum scanType)
        {
            using var db = SeedLabels(new TestDatabase());
            // Label cases get the prefix for their label type prepended. The others are scanned as
            // typed.
            var code = labelPrefix.HasValue ? ScanTypeEnum.GetBarcodePrefix(labelPrefix.Value) + text : text;

            // Every case passes EAN13, so the different ScanType results come from the text and
            // its prefix alone.
            var found = await new ScanService(db.Services, db.User).CentralizedStockSearchAsync(code, ScanInputType.EAN13);

            Assert.Equal(itemId, found.StockItem.ItemID);
            Assert.Equal(scanType, found.StockItem.ScanType);
        }

        [Fact]
        public async Task GS1AndBarcodeScansCarryThePackMultiplier()
        {
            using var db = new TestDatabase();
            var scan = new ScanService(db.Services, db.User);

            var gs1 = await scan.CentralizedStockSearchAsync("0105012345678900", ScanInputType.EAN128);
            var plain = await scan.CentralizedStockSearchAsync("5012345678900", ScanInputType.EAN13);

            Assert.True(gs1.StockItemFoundFromGS1);
            // A GS1 scan and a plain EAN of the same product both carry a multiplier of 6.
            Assert.Equal(6, gs1.StockItem.Multiplier);
            Assert.Equal(6, plain.StockItem.Multiplier);
            // Scanning bin item 1000 returns its stock item limited to that one bin.
            Assert.Equal(1000, Assert.Single((await scan.CentralizedStockSearchAsync("1000", ScanInputType.CODE128)).StockItem.BinItems).BinItemID);
        }

        [Fact]
        public async Task UnknownBarcodeFindsNothing()
        {
            using var db = SeedLabels(new TestDatabase());

            var found = await new ScanService(db.Services, db.User).CentralizedStockSearchAsync("NOPE", ScanInputType.CODE128);

            // When nothing matches, the result is not null. It has no stock item and echoes the
            // scanned text.
            Assert.Null(found.StockItem);
            Assert.Equal("NOPE", found.ScannedBarcode);
        }

        [Fact]
        public async Task BinInAWarehouseTheUserDoesNotWorkInGivesTheItemWithoutTheBin()
        {
            using var db = new TestDatabase();

            var found = await new StockService(db.Services, db.User).NonGS1ScanGetStockItemAsync(await new ServerSettingService(db.Services).GetAsync(), "1001");

            Assert.Equal(100, found.ItemID);
            // The item is still found, but its BinItems are null rather than empty.
            Assert.Null(found.BinItems);
        }

        [Fact]
        public async Task StockItemsAreReadByIdBinOrList()
        {
            using var db = new TestDatabase();
            var stock = new StockService(db.Services);

            Assert.Equal("Widget", (await stock.GetStockItemAsync(1001)).Name);
            Assert.Equal("B1", Assert.Single((await stock.GetStockItemFromBinItemIdAsync(1001)).BinItems).BinName);
            Assert.Equal(2, (await stock.GetStockItemInList(new() { 100, 101 })).Count);
            // A2 is counted as a bin code once.
            Assert.Equal(1, await stock.BinCodeCountAsync("A2"));
        }

        [Fact]
        public async Task BarcodesAreAddedChangedAndCheckedForUse()
        {
            using var db = new TestDatabase();
            var barcodes = new BarcodeService(db.Services);

            var added = await barcodes.InsertBarcodeAsync(new BarcodeDTO { ItemId = 101, GTIN = "5000000000017", Multiplier = 12 });
            var multiplier = await barcodes.GetBarcodeMultiplierAsync("5000000000017");
            var updated = await barcodes.UpdateBarcodeAsync(new BarcodeDTO { ItemId = 101, GTIN = "5000000000017", Multiplier = 24 });
            var check = await barcodes.CheckBarcodeAsync("5000000000017");

            Assert.Equal(101, added.ItemId);
            Assert.Equal(12, multiplier);
            Assert.Equal(24, updated.Multiplier);
            Assert.True(check.IsInUse);
            Assert.Equal("BOLT", check.ItemCode);
            // An unknown barcode gives a multiplier of 1, not 0.
            Assert.Equal(1, await barcodes.GetBarcodeMultiplierAsync("NOPE"));
            // The same check that finds a barcode in use reports "999" as not in use.
            Assert.False((await barcodes.CheckBarcodeAsync("999")).IsInUse);
            // A bin ID is in use too, though the check runs with no user.
            Assert.Equal("WIDGET", (await barcodes.CheckBarcodeAsync("1001")).ItemCode);
        }

        [Fact]
        public async Task ExternalBarcodeIsWrittenToTheConfiguredTable()
        {
            using var db = new TestDatabase();
            db.Sql("CREATE TABLE ExtBarcode (ItemRef bigint, Barcode nvarchar(50));"
                + "UPDATE BSMSetting SET BarcodeTableName = 'ExtBarcode', BarcodeColumnName = 'Barcode', BarcodeMappingColumnName = 'ItemRef', BarcodeMappingType = 1");
            var settings = await new ServerSettingService(db.Services).GetAsync();

            // The code does not yet read an external barcode back, but the write goes through.
            await Assert.ThrowsAsync<NotImplementedException>(() => new BarcodeService(db.Services).InsertBarcodeAsync(new BarcodeDTO { ItemId = 101, GTIN = "777" }));

            // Item 101 is found by "777", so the row was stored before the exception.
            Assert.Equal(101, (await new StockService(db.Services, db.User).NonGS1ScanGetStockItemAsync(settings, "777")).ItemID);
        }
    }
}
