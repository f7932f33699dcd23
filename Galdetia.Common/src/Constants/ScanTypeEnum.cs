namespace Galdetia.Common.Constants
{
    /// <summary>
    /// The prefixes printed in front of the ID on case, pallet and split-stock labels, so a scan
    /// can be told apart from an item barcode. Each prefix is two characters.
    /// </summary>
    public static class ScanTypeEnum
    {
        public const string CaseLabelPrefix = "$C";
        public const string PalletLabelPrefix = "$P";
        public const string SplitStockLabelPrefix = "$S";

        /// <summary>
        /// The label prefix of the scan type, or an empty string for a type that has no label.
        /// </summary>
        public static string GetBarcodePrefix(StockScanTypeEnum scanType)
        {
            switch (scanType)
            {
                case StockScanTypeEnum.ScanCaseLabel:
                    return CaseLabelPrefix;
                case StockScanTypeEnum.ScanPalletLabel:
                    return PalletLabelPrefix;
                case StockScanTypeEnum.ScanSplitStockLabel:
                    return SplitStockLabelPrefix;
                default:
                    return string.Empty;
            }
        }
    }
}
