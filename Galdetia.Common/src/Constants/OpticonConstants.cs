/*
 * Fully qualified Java class names from the com.extbcr.scannersdk package, held as strings. Each
 * must match the package and class name exactly, since Java names are case-sensitive.
 */
namespace Galdetia.Common.Constants
{
    public static class OpticonConstants
    {
        public const string BarcodeManager = "com.extbcr.scannersdk.BarcodeManager";
        public const string EventListener = "com.extbcr.scannersdk.EventListener";
        public const string BarcodeData = "com.extbcr.scannersdk.BarcodeData";
        public const string BarcodeDataEx = "com.extbcr.scannersdk.BarcodeDataEx";
        public const string AllSettings = "com.extbcr.scannersdk.AllSettings";
        public const string PropertyID = "com.extbcr.scannersdk.PropertyID";
        public const string CodeID = "com.extbcr.scannersdk.CodeID";
    }
}
