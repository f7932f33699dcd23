/*
 * Pairs scanned item details with the raw scanned data text.
 */
namespace Galdetia.Common.DTO
{
    public class ScannedMemory
    {
        public ScannedItemDetailsDTO ScannedItem { get; set; }
        public string ScannedData { get; set; }
    }
}
