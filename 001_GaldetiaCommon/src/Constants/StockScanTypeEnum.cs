namespace Galdetia.Common.Constants
{
    /// <summary>
    /// Explicit values give the kind of thing a scanned code was resolved as.
    /// </summary>
    public enum StockScanTypeEnum
    {
        GS1 = 0,
        StockItem = 1,
        BinItem = 2,
        SplitSticker = 3,
        TraceableItem = 4,
        Pallet = 5,
        Case = 6
    }
}
