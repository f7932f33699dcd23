namespace Galdetia.Common.DTO
{
    /// <summary>
    /// What the server made of a scanned barcode.
    /// </summary>
    public class BarcodeParseResult
    {
    }
}
