/*
 * Kinds of scanned label, 0 to 7, each reachable under several alias names.
 */
namespace Galdetia.Common.Constants
{
    public enum StockScanTypeEnum
    {
        GS1 = 0,
        StockItem = 1,
        BinItem = 2,
        SplitSticker = 3,
        TraceableItem = 4,
        Pallet = 5,
        Case = 6,
        PrintLabel = 7,
        // The same kinds under the names the services and the pick screens use
        ScanLooseUnitItem = StockItem,
        Barcode = StockItem,
        ItemBarcode = StockItem,
        ProductBarcode = StockItem,
        ScanBincode = BinItem,
        Bin = BinItem,
        BinBarcode = BinItem,
        BinLabel = BinItem,
        ScanSplitStockLabel = SplitSticker,
        ScanSerialLabel = TraceableItem,
        /// <summary>
        /// Lot, GRVLotNumber and SingleLotSerial are all TraceableItem (4).
        /// </summary>
        Lot = TraceableItem,
        GRVLotNumber = TraceableItem,
        SingleLotSerial = TraceableItem,
        ScanPalletLabel = Pallet,
        SSCC = Pallet,
        ScanCaseLabel = Case
    }
}
